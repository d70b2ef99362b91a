/*
 * Parses text to an int, returning the given default for null, empty or non-numeric text such as
 * "abc".
 */
namespace MY
{
    public class MyInt
    {

        public static int StrToInt(string aString, int iDefault)
        {

            if (int.TryParse(aString, out int iOut))
            {
                return (iOut);
            }

            return (iDefault);

        }

    }
}
