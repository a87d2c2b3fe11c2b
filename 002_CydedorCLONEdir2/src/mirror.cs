using System;
using System.IO;
using System.Resources;
using System.Reflection;
using Cydedor.CLONEdir2.MV6;
using System.Collections;
using System.Security.Permissions;


namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Summary description for Mirror.
	/// </summary>
	public static class Mirror
	{
		private static MV6.Job _Clonedirjob;
		private static System.Resources.ResourceManager rm= new System.Resources.ResourceManager("Cydedor.CLONEdir2.Properties.i18n", System.Reflection.Assembly.GetExecutingAssembly());
		// Events -----------------------
		public static event MessageEventHandler OnFileDeleteEvent; 
		public static event MessageEventHandler OnExceptionEvent;
		public static event MessageEventHandler OnFileCheckedEvent;
		public static event MessageEventHandler OnDirectoryMissingEvent;
		public static event EventHandler OnDirectoryCopyStarted;
		public static event MessageEventHandler OnDirectoryCopyFinished;
		public static event EventHandler OnFoldersSyncronized;
		// Member variables
		public static int skipper = 0;

		/// <summary>
		/// copies files from source to destination directory using a queue
		/// processing queue in parallel thread. (started by queue.fileCopy())
		/// </summary>
		/// <param name="clondirjob"></param>
		public static void CopyFiles(MV6.Job clondirjob)
		{
			string curdir = "";
			bool dirmissing = false;
			try
			{
				_Clonedirjob = clondirjob;
				    
				// check if destination exists
				if (!Directory.Exists(clondirjob.BackupRoot))
				{
					OnDirectoryMissing(clondirjob.BackupRoot);
					dirmissing = true;
				}
				
				// check if source exists
				foreach (string curPath in clondirjob.SourceDirectories)
				{
					if (!Directory.Exists(curPath))
					{
						OnDirectoryMissing(curPath);
						dirmissing = true;
					}
				}
				// Nothing is copied if the backup root or any source folder is missing, so that a
				// detached drive never produces a partial mirror.
				if (dirmissing) return;
				
				OnFileChecked(rm.GetString("msg_readingdirectories"), skipper);

				foreach (string curPath in clondirjob.SourceDirectories)
				{
					ArrayList filenames = GetFiles(curPath, clondirjob.ExcludePattern);
					foreach (string curFile in filenames)
					{
						try
						{

							// check for exlude pattern in filename
							if (!Excluded(clondirjob.ExcludePattern,curFile))
							{
								skipper++;
								string destinationpath = BackupPath(curFile, clondirjob.BackupRoot);
								// Cuts the file name off the backup path to get its folder.
								string dir2 = Path.GetDirectoryName(destinationpath);

								
								// copy/create doesn't work that good with many dirs/sub
								// that's why this is here.
								try
								{
									// Remembers the last folder checked so that a run of files in
									// the same folder costs one Directory.Exists call instead of
									// one per file.
									if (curdir != dir2)
									{
										if (!Directory.Exists(dir2))
										{
											Directory.CreateDirectory(dir2);
										}
										curdir = dir2;
									}
								}
								catch (Exception e)
								{
									OnException(e.Message);
								}


								try
								{
									// A file is queued only when the backup is missing or older
									// than the source; equal or newer backups are left alone.
									if (!File.Exists(destinationpath) || File.GetLastWriteTime(destinationpath) < File.GetLastWriteTime(curFile))
									{
										QueuedObject fileQueue = new QueuedObject();
										fileQueue.backuproot = _Clonedirjob.BackupRoot;
										fileQueue.destination = destinationpath;
										fileQueue.source = curFile;
										fileQueue.enableSealing = _Clonedirjob.EnableSealing;

										// The queue is keyed by destination path, so a file
										// already waiting is not added twice and the pending entry
										// is kept.
										if (!global::Cydedor.CLONEdir2.Queue.FileQueue.ContainsKey(fileQueue.destination))
										{
											global::Cydedor.CLONEdir2.Queue.FileQueue.Add(fileQueue.destination, fileQueue);
										}
									}
									// If the source vanished while the scan was running, the
									// backup's time is set to now so the retention period in
									// DeleteFiles starts from this moment.
									if (File.Exists(curFile) == false) File.SetLastWriteTime(destinationpath, DateTime.Now);
								}
								catch (Exception e)
								{
									OnException(e.Message);
								}
							}
						}
						catch (Exception e)
						{
							OnException("CopyFiles: " + e.Message);
						}
					}
				}			
			}
			catch (Exception bigException)
			{
				Console.WriteLine("CopyFilesMain: " + bigException.Message);
			}
			// An empty name with the running count tells listeners that the scan has finished.
			OnFileChecked("", skipper);
		}


		// some stuff to allow calling events in queue.cs
		// because the queue should raise an eventmessage,
		// but is static and thats why raising an event inside
		// doesn't work (no delegates)
		private static void OnDirectoryMissing(string directory)
		{	
			if (OnDirectoryMissingEvent != null) OnDirectoryMissingEvent(_Clonedirjob, new MessageEventArgs(directory));
		}



		/// <summary>
		/// Patterns starting with "*." are matched as suffixes against the lower-cased path, so
		/// they should be written in lower case. Any other pattern has its asterisks removed and
		/// matches anywhere in the path; for example "temp*" excludes "C:\data\mytemp\a.txt". Blank
		/// entries are ignored.
		/// </summary>
		public static bool Excluded(ArrayList excludelist, string filename)
		{
			foreach (string curExclude in excludelist)
			{
				if (curExclude.Trim().Length >0)
				{
					if (curExclude.IndexOf("*.") == 0)
					{
						if (filename.ToLower().EndsWith(curExclude.Substring(1)))
							return true;
						continue;
					}
					if ( filename.ToLower().IndexOf(curExclude.ToLower().Replace("*", "")) > -1 )
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Deletes Files/Directories in destination directory with are no longer existent 
		/// in the source directoy.
		/// </summary>

		public static void DeleteFiles(MV6.Job clondirjob)
		{
			// check if source directories are existent


			if (!Directory.Exists(clondirjob.BackupRoot)) return;
			foreach (string curPath in clondirjob.SourceDirectories)
			{
				if (!Directory.Exists(curPath)) return;
			}

			
			// continue with deletion

			_Clonedirjob =clondirjob;
			
			// lets build an array with directories first	
			OnFileChecked(rm.GetString("msg_readingdirectories"), skipper);
			foreach (string curPath in _Clonedirjob.SourceDirectories)
			{
				if (Directory.Exists(BackupPath(curPath,_Clonedirjob.BackupRoot)))
				{
					string dir = BackupPath(curPath,_Clonedirjob.BackupRoot);
					
					string[] filenames = Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories);
					foreach (string curFile in filenames)
					{
						skipper++;
						if (!File.Exists(OrigPath(curFile)) || Excluded(_Clonedirjob.ExcludePattern, curFile))
						{
							// only delete nonexistent files older than RemoveAfterDays days
							if (DateTime.Compare(File.GetLastWriteTime(curFile).AddDays(_Clonedirjob.RemoveAfterDays), DateTime.Now) <= 0 || Excluded(_Clonedirjob.ExcludePattern, curFile))
							{
								try
								{
									// Clears read-only and other attributes first, because
									// File.Delete fails on a read-only file.
									File.SetAttributes(curFile, FileAttributes.Normal);
									File.Delete(curFile);
									OnFileDeleted(curFile);
								}
								catch (Exception e)
								{
									OnException("DeleteFiles(1): " + e.Message);
								}
							}
						}
					}

     
					string[] directories = Directory.GetDirectories(dir, "*.*", System.IO.SearchOption.AllDirectories);
					foreach (string curDir in directories)
					{
						skipper++;
						// Skips any folder whose path is exactly two characters longer than the
						// root, which is the length of a drive-letter folder such as root plus
						// "\C".
						if (curDir.Length != _Clonedirjob.BackupRoot.Length + 2) 
						{
							if (Directory.Exists(curDir))
							{
								// A folder is removed only when no files are left anywhere beneath
								// it, so a folder holding retained files stays.
								if (Directory.GetFiles(curDir,"*", System.IO.SearchOption.AllDirectories).Length == 0)
								{
									try
									{
										Directory.Delete(curDir, true);
										OnFileDeleted(curDir);
									}
									catch (Exception e)
									{
										OnException("DeleteFiles(2): " + e.Message);
									}
								}
							}
						}
					}
				}
			}

			Console.WriteLine("Mirror/Delete: Löse OnJobExecuted aus");
			OnFileChecked("", skipper);
		}




		/// <summary>
		/// Maps "C:\data\a.txt" with root "E:\bak" to "E:\bak\C\data\a.txt". A path without a
		/// drive letter is put under the root as it is: "/home/u/a.txt" with root "/bak" gives
		/// "/bak/home/u/a.txt".
		/// </summary>
		public static string BackupPath(string sourcepath, string backupRoot)
		{
			if (sourcepath.IndexOf(':') != 1) return backupRoot + sourcepath;
			return backupRoot + "\\" + sourcepath.Substring(0, 1) + "\\" + sourcepath.Substring(3);
		}

		/// <summary>
		/// Reverses BackupPath using the root of the last job passed to CopyFiles or DeleteFiles;
		/// for example, "E:\bak\C\data\a.txt" becomes "C:\data\a.txt".
		/// </summary>
		public static string OrigPath(string backuppath)
		{
			return HomeTab.OrigPath(backuppath, _Clonedirjob.BackupRoot);
		}

		public static void OnFileDeleted(string filename)
		{
			if (OnFileDeleteEvent != null) OnFileDeleteEvent(null, new MessageEventArgs(filename));
		}


		public static void OnException(string exception)
		{
			if (OnExceptionEvent != null) OnExceptionEvent(null, new MessageEventArgs(exception));
		}

		public static void OnFileChecked(string filename, int counter)
		{
			if (OnFileCheckedEvent != null) OnFileCheckedEvent(null, new MessageEventArgs(filename, counter));
		}





		public static ArrayList GetFiles(string directory, ArrayList excludePattern)
		{
			ArrayList retFiles = new ArrayList();
			try
			{
				// alle Unterdirectories, wenn mit GetFiles anfängt, nimmt er 
				// cpu last, ist langsamer und liefert bloss die dateien im 
				// ober directory, keine unterdirectories, drum bleibts so!
				string[] files = Directory.GetFiles(directory, "*.*", SearchOption.AllDirectories);
				foreach (string curFile in files)
				{
					if (!Excluded(excludePattern, curFile)) retFiles.Add(curFile);
				}
			}
			catch (Exception exp)
			{
				OnException(exp.Message);
			}
			return retFiles;
		}
		
		
		public static void CreateDirectoryStructure(string directory)
		{
			if (Directory.Exists(directory))
			{
				return;
			}

			try
			{
				// Builds missing parents from the top down before creating the folder itself. Any
				// failure is reported as an event and is not thrown.
				if (Directory.GetParent(directory).Exists == false )
				{
					CreateDirectoryStructure(Directory.GetParent(directory).FullName);
				}

				Directory.CreateDirectory(directory);

			}
			catch (Exception e)
			{
				OnException(e.Message);
			}			
		}

		public static void DirectoryCopy(string SourcePath, string DestinationPath, string backupRoot, bool enableSealing, ArrayList excludePattern)
		{
			if (OnDirectoryCopyStarted != null) OnDirectoryCopyStarted(null, new EventArgs());

			ArrayList FileName = GetFiles(SourcePath, excludePattern);
			// This local count hides the static skipper field, so the count sent here starts again
			// at zero.
			int skipper = 0;
			foreach (string curFile in FileName)
			{
				try
				{
					skipper++;
					QueuedObject fileQueue = new QueuedObject();
					fileQueue.backuproot = backupRoot;
					fileQueue.destination = DestinationPath + curFile.Substring(SourcePath.Length);
					fileQueue.source = curFile;
					fileQueue.enableSealing = enableSealing;
					if (!global::Cydedor.CLONEdir2.Queue.FileQueue.ContainsKey(fileQueue.destination))
						global::Cydedor.CLONEdir2.Queue.FileQueue.Add(fileQueue.destination, fileQueue);
				}
				catch (Exception exp)
				{
					OnException("DirectoryCopy: " + exp.Message);
				}
			}
			OnFileChecked("", skipper);

			if (OnDirectoryCopyFinished != null) OnDirectoryCopyFinished(null, new MessageEventArgs(SourcePath));
			
			
		}
		public static void DirectoryCopy(string SourcePath, string DestinationPath, ArrayList excludePattern)
		{
			DirectoryCopy(SourcePath, DestinationPath, "", false, excludePattern);

		}
		public static void DirectoryCopy(string SourcePath, string DestinationPath)
		{
			DirectoryCopy(SourcePath,DestinationPath, new ArrayList());
		}

		// allows using directory copy as parameterized thread
		public static void DirectoryCopy(object directoryCopyArgsStuct)
		{
			DirectoryCopyArgsStruct argsStuct = (DirectoryCopyArgsStruct)directoryCopyArgsStuct;
			DirectoryCopy(argsStuct.source, argsStuct.destination, argsStuct.backupRoot, argsStuct.enableSealing, argsStuct.excludePattern);
		}


		public static void SyncronizeFolders(Object Clonedirjob)
		{
			MV6.Job mydummyjob = (MV6.Job)Clonedirjob;
			CopyFiles(mydummyjob);

			// negative number means no delete or sync
			if (mydummyjob.RemoveAfterDays > -1)
				DeleteFiles(mydummyjob);

			if (OnFoldersSyncronized != null) OnFoldersSyncronized(Clonedirjob, new EventArgs());

		}

	}
}
