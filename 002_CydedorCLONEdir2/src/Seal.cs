/*
 * Seal copies of backed-up files live under the backup root's "_sealed" folder, grouped by day and
 * then by quarter-hour. SealFile asks GetCurrentSeal for the current slot's path and copies the
 * file there, while GetSeals and GetDereclictedSeals search the same tree. GetSeals returns the
 * paths of a file's existing seals, and GetDereclictedSeals returns Seal objects for seals whose
 * original file is gone.
 */
using System;
using System.IO;
using System.Collections;

namespace Cydedor.CLONEdir2
{
	public class Seal
	{
		public string OriginPath;
		public string SealPath;
		private DateTime _sealDate;

		public Seal()
		{
		}

        public Seal(string originPath, string sealPath) {
            this.OriginPath = originPath;
            this.SealPath = sealPath;
        }

		public DateTime SealDate
		{
			get
			{
				// The file's last write time is read again on every get, so it tracks the seal
				// file as it is now.
				_sealDate = new FileInfo(this.SealPath).LastWriteTime;
				return _sealDate;
			}
		}



		public static ArrayList GetSeals(string filename, string backuproot)
		{
			ArrayList sealArray = new ArrayList();
			string sealPath = backuproot + @"\_sealed";

			if (!Directory.Exists(sealPath)) return new ArrayList();

			// The part of the path below the backup root is what identifies the file inside each
			// dated seal folder.
			string pathInBackup = filename.Substring(backuproot.Length);
			string backupFilename = new FileInfo(filename).Name; // "foo.txt"
			DirectoryInfo di = new DirectoryInfo(sealPath);

			FileInfo[] lFiles = di.GetFiles(backupFilename, SearchOption.AllDirectories);
			for (int i = 0; i < lFiles.Length; i++) 
			{
                FileInfo fi = lFiles[i];

                // Only files with the same name whose path also contains the relative backup path
                // count as seals of this file.
                if (fi.FullName.IndexOf(pathInBackup) > -1) 
                {
                    sealArray.Add(fi.FullName);
                }
            }

			return sealArray;
		}

		public static void SealFile(string filename, string backuproot)
		{
			string sealPath = GetCurrentSeal(filename, backuproot);
            string sealDirectory = new FileInfo(sealPath).Directory.FullName;
            Mirror.CreateDirectoryStructure(sealDirectory);

			// Only one seal is made per quarter-hour slot, so an existing copy is left as it is.
			if (File.Exists(sealPath)) return;
			JunkCopy.Copy(filename, sealPath, true);
		}


		public static string GetCurrentSeal(string filename, string backuproot)
		{
			string sealRoot = backuproot + @"\_sealed";
			string date = DateTime.Now.ToString("yyyyMMdd");
			string sealDir = sealRoot + @"\" + date;

			int min = DateTime.Now.Minute;
			string _min = string.Empty;
			// Minutes are rounded down to a slot, so 10:47 on a given day gives the folder
			// "yyyyMMdd\1045".
			if (min >= 0 && min < 16) _min = "00";
			if (min >= 16 && min < 31) _min = "15";
			if (min >= 31 && min < 46) _min = "30";
			if (min >= 46) _min = "45";
			
			string sealPath = Mirror.BackupPath(filename, sealDir + @"\" + DateTime.Now.ToString("HH") + _min);
			return sealPath;
		}

        public static ArrayList GetDereclictedSeals(string startBackupDirectory, string backupRoot)
        {
            ArrayList al = new ArrayList();
            string sealPath = backupRoot + @"\_sealed";

            if (!Directory.Exists(sealPath)) return new ArrayList();

            string pathInBackup = startBackupDirectory.Substring(backupRoot.ToString().Length);
            string _startDir = new DirectoryInfo(startBackupDirectory).Name;  //Foo //"Documents and Settings"

            string[] filenames = Directory.GetFiles(sealPath, "*.*", System.IO.SearchOption.AllDirectories);
            for (int i = 0; i < filenames.Length; i++)
            {
                string filename = filenames[i];
                if (filename.IndexOf(pathInBackup) > -1)
                {
                    // The 22 characters are "\_sealed" (8), "\yyyyMMdd" (9) and "\HHmm" (5).
                    string backupOriginPath = backupRoot + filename.Substring(backupRoot.Length + 22); //we use +22 because we want to step over the "date and time nonsense"
                    string backupOriginFile = HomeTab.OrigPath(backupOriginPath, backupRoot);
                    // A seal is kept in the result only when its original file no longer exists.
                    if (!File.Exists(backupOriginFile))
                    {
                        Seal seal = new Seal();
                        seal.SealPath = filename;
                        seal.OriginPath = backupOriginFile;
                        al.Add(seal);
                    }
                }
            }
            return al;
        }
	}
}
