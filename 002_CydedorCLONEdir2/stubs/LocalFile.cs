// Stand-in for the outside library Bern.BernFile, which can't be had: names a file in the local
// data folder. Only the members this program calls.
using System.IO;

namespace Bern.BernFile
{
    public class LocalFile
    {
        public string FilePath;

        /// <summary>
        /// With createFolder the file's folder is created when it is missing.
        /// </summary>
        public LocalFile(string path, bool createFolder)
        {
            FilePath = path;
            if (createFolder)
            {
                Directory.CreateDirectory(path.Substring(0, path.LastIndexOfAny(new char[] { '\\', '/' })));
            }
        }
    }
}
