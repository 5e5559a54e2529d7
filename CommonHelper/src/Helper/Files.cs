using System.IO;

namespace CommonHelper.Helper
{
    public static class Files
    {
        public static string GetDirectoryFromPath(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Replaces the characters a file name may not contain (e.g. from an item's text) by '_'.
        /// </summary>
        public static string GetSafePath(string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(c, '_');
            return fileName;
        }
    }
}
