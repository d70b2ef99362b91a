/*
 * Picks an output path that never overwrites an existing file, adding a numeric suffix or, as a
 * last resort, a GUID.
 */
namespace MY
{
    public static class MyFile
    {
        public static string GetFirstFreeFilename(string filenameCompleto)
        {
            if (!File.Exists(filenameCompleto))
            {
                return filenameCompleto;
            }

            int counter = 0;

            string nuovoFileName;

            string directory = Path.GetDirectoryName(filenameCompleto) ?? ".";

            string filename = Path.GetFileNameWithoutExtension(filenameCompleto);
            string extension = Path.GetExtension(filenameCompleto);

            // Tries name_1 up to name_10; for "a.pdf" with a.pdf and a_1.pdf present it returns
            // a_2.pdf, and if all ten are taken a GUID is inserted, giving a.<guid>.pdf.
            do
            {
                counter += 1;
                nuovoFileName = Path.Combine(directory, filename + "_" + counter.ToString() + extension);
            } while ((counter <= 9) && (File.Exists(nuovoFileName)));

            if (File.Exists(nuovoFileName))
            {
                nuovoFileName = Path.Combine(directory, filename + "." + Guid.NewGuid().ToString() + extension);
            }

            return nuovoFileName;

        }

    }
}
