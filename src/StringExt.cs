/*
 * Shortens long strings for fixed-width console output, keeping either the end or both ends around
 * "...".
 */
namespace MY
{
    public static class StringExt
    {
        public static string Tail(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            if (value.Length > maxLength)
            {
                // For maxLength 5, "abcdefgh" becomes "...defgh"; the result is three characters
                // longer than maxLength.
                return "..." + value.Substring(value.Length - maxLength);
            }

            return value;
        }

        public static string HeadAndTail(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            int headLength = maxLength / 2;
            if (value.Length <= maxLength)
            {
                return value;
            }
            // With maxLength 6, "abcdefghij" becomes "abc...hij"; an odd maxLength such as 7 also
            // keeps 3 + 3 characters.
            return value.Substring(0, headLength) + "..." + value.Substring(value.Length - headLength);
        }

    }

}
