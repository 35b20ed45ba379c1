using System.IO;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// Password based file encryption for encrypted documents, in CryptHelper's format.
    /// </summary>
    public static class EncryptDecryptFile
    {
        public static void EncryptFile(string inputFile, string outputFile, string password)
        {
            // File.Create replaces an existing output file before anything is encrypted.
            using (var input = File.OpenRead(inputFile))
            using (var output = File.Create(outputFile))
                CryptHelper.EncryptStream(password, input, output);
        }

        public static void DecryptFile(string inputFile, string outputFile, string password)
        {
            // Decrypts into memory first, so a wrong password or a truncated file throws before
            // outputFile is created or overwritten.
            using (var input = File.OpenRead(inputFile))
            using (var output = new MemoryStream())
            {
                CryptHelper.DecryptStream(password, input, output);
                File.WriteAllBytes(outputFile, output.ToArray());
            }
        }
    }
}
