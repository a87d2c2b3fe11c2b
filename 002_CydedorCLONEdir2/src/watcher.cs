using System;
using System.IO;
using System.Threading;
using Cydedor.CLONEdir2.MV6;
using System.Security.Permissions;
using System.Globalization;

namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Summary description for Watcher.
	/// </summary>
	/// 
	
	public class Watcher : IDisposable
	{


		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		public void Watch(MV6.Job job)
		{
			Mirror.OnFoldersSyncronized += new EventHandler(Mirror_OnFoldersSyncronized);

			CultureInfo culture = new CultureInfo(Properties.Settings.Default.Language);
		

			_Clonedirjob = job;
			// A job without source folders neither syncs nor gets watchers.
			if (_Clonedirjob.SourceDirectories == null || _Clonedirjob.SourceDirectories.Count == 0) return;

			// The first full sync runs on a background thread, and the watchers are only added
			// once it raises OnFoldersSyncronized.
			if (_Clonedirjob.IsEnabled == true && Properties.Settings.Default.Activated)
			{
				ParameterizedThreadStart myThread = new ParameterizedThreadStart(Mirror.SyncronizeFolders);
			
				Thread SyncronizeThread = new Thread(myThread);
				SyncronizeThread.IsBackground = true;
				SyncronizeThread.CurrentCulture = culture;
				SyncronizeThread.CurrentUICulture = culture;
				SyncronizeThread.Start(_Clonedirjob);
			}




		}

		private void Mirror_OnFoldersSyncronized(object sender, EventArgs e)
		{
			MV6.Job clondirjob = (MV6.Job)sender;
			// Every job's sync raises this static event; only this watcher's own job is watched.
			if (clondirjob.GUID != _Clonedirjob.GUID) return;
			System.Console.WriteLine("adding folders to watcher. (" + clondirjob.Name + ")");
			foreach (string dir in clondirjob.SourceDirectories)
			{
				DirectoryWatch(dir);
			}
		}



		FileSystemWatcher watcher;
		// Every watcher added for this job, so that Dispose stops them all.
		System.Collections.ArrayList watchers = new System.Collections.ArrayList();
		private MV6.Job _Clonedirjob;


		private void DirectoryWatch(string directory)
		{
			// watch directory for changes
			// thank you for the example guys, in msdn library


			

			if (!Directory.Exists(directory)) return;

			watcher = new FileSystemWatcher();
			watchers.Add(watcher);
			// Uses a 256 KB buffer so that bursts of changes are less likely to overflow it and
			// lose events.
			watcher.InternalBufferSize = 65536*4;
			watcher.Path = directory;

			watcher.IncludeSubdirectories = true;



			watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite;

			watcher.Changed    += new FileSystemEventHandler(this.OnChanged);
			watcher.Created    += new FileSystemEventHandler(this.OnChanged);
			watcher.Deleted    += new FileSystemEventHandler(this.OnChanged);
			watcher.Renamed    += new RenamedEventHandler(this.OnRenamed);
			watcher.Error	   += new ErrorEventHandler(this.OnError);


			try
			{
				watcher.EnableRaisingEvents = true;
			}
			catch (Exception exp)
			{
				System.Console.WriteLine("DirectoryWatch" + exp.Message);
			}
		}
	

		private void OnError(object sender, ErrorEventArgs e)
		{
			// On a buffer overflow, the folder is watched again with a new watcher so that later
			// changes are still seen; the old watcher is released.
			if (e.GetException().Message.IndexOf("Too many changes") == 0)
			{
				FileSystemWatcher watcher = (FileSystemWatcher)sender;
				DirectoryWatch(watcher.Path);
				watchers.Remove(watcher);
				watcher.Dispose();
			}
		}

		private void OnChanged(object source, FileSystemEventArgs e)
		{
			if (Properties.Settings.Default.Activated == false || _Clonedirjob.IsEnabled == false) 
				return;

			if (Mirror.Excluded(_Clonedirjob.ExcludePattern, e.FullPath))
				return;

			// file changed/created
			if (e.ChangeType == WatcherChangeTypes.Changed || e.ChangeType == WatcherChangeTypes.Created)
			{

				System.Console.WriteLine("OnChanged für: " + e.FullPath);
				// Created or Changed also fires for folders; a path that is not a file is treated
				// as a new folder and copied on its own thread, unless its backup folder already
				// exists.
				if (File.Exists(e.FullPath))
				{
					QueuedObject fileQueue = new QueuedObject();
					fileQueue.backuproot = _Clonedirjob.BackupRoot;
					fileQueue.source = e.FullPath;
					fileQueue.destination = Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot);
					fileQueue.enableSealing = _Clonedirjob.EnableSealing;

					// The entry replaces one still waiting, so that a pass copying the file right now
					// keeps it for the next pass.
					global::Cydedor.CLONEdir2.Queue.FileQueue[fileQueue.destination] = fileQueue;
				}
				else if (!Directory.Exists(Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot)))   // a directory has just been created
				{
					System.Console.WriteLine("kopiere directory: " + e.FullPath);
					DirectoryCopyArgsStruct dirInfo = new DirectoryCopyArgsStruct();
					dirInfo.destination = Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot);
					dirInfo.source = e.FullPath;
					dirInfo.excludePattern = _Clonedirjob.ExcludePattern;
					dirInfo.backupRoot = _Clonedirjob.BackupRoot;
					dirInfo.enableSealing = _Clonedirjob.EnableSealing;

					ParameterizedThreadStart myThread = new ParameterizedThreadStart(Mirror.DirectoryCopy);
					Thread SyncronizeThread = new Thread(myThread);
					SyncronizeThread.IsBackground = true;
					SyncronizeThread.Start(dirInfo);
				}
				else
				{
					// directory bereits angelegt (suckt aber trotzdem auch)
					return;
				}
			}
			else if (e.ChangeType == WatcherChangeTypes.Deleted)
			{
				// no longer existent files settime to now so delete event won't be raised
				// normaly, this lopp shoudln't give out the error, because its only raised, if the file
				// exists
				try
				{
					// Touching the backup of a deleted source restarts the retention period, so
					// the file survives RemoveAfterDays from the moment of deletion.
					File.SetLastWriteTime(Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot), DateTime.Now);
				}
				catch (Exception exp)
				{ 
					System.Console.WriteLine("Watcher_OnChanged: " + exp.Message ); 
				}
							
			}
			
		}


		private void OnRenamed(object source, RenamedEventArgs e)
		{
			if (Properties.Settings.Default.Activated == false) return;
			if (_Clonedirjob.IsEnabled == false) return;

			if (Mirror.Excluded(_Clonedirjob.ExcludePattern, e.FullPath))
				return;
			
			
			Console.WriteLine("File: {0} renamed to {1}",  e.OldFullPath, e.FullPath);


			if (File.Exists(e.FullPath))
			{
				// When the backup of the old name exists it is renamed in place to avoid a recopy,
				// over the backup of the new name (an editor saving by renaming a temp file over
				// its file); otherwise the file is copied fresh.
				if (File.Exists(Mirror.BackupPath(e.OldFullPath, _Clonedirjob.BackupRoot)))
				{
					
					try
					{
						if (File.Exists(Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot))) File.Delete(Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot));
						File.Move(Mirror.BackupPath(e.OldFullPath, _Clonedirjob.BackupRoot), Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot));
						JunkCopy.RaiseOnCopyFinishedEvent(e.FullPath, Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot));
					}
					catch (Exception exp)
					{
						Mirror.OnException(exp.Message);
					}
				}
				else
				{
					try
					{
						// Opening the file and closing it again fails while another process still
						// holds it exclusively, so the copy is skipped and the error is reported.
						FileStream newFileStream = new FileStream(e.FullPath,FileMode.Open,FileAccess.Read, FileShare.ReadWrite);
						newFileStream.Close();

						JunkCopy.Copy(e.FullPath, Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot),true);

					}
					catch (Exception exp)
					{
						Mirror.OnException(exp.Message);
					}
				}
			}

			if (Directory.Exists(e.FullPath))
			{
				try
				{
					if (Directory.Exists(Mirror.BackupPath(e.OldFullPath, _Clonedirjob.BackupRoot)))
						Directory.Move(Mirror.BackupPath(e.OldFullPath, _Clonedirjob.BackupRoot), Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot));
					else 
						Mirror.DirectoryCopy(e.FullPath,
							Mirror.BackupPath(e.FullPath, _Clonedirjob.BackupRoot),
							_Clonedirjob.ExcludePattern);
				}
				catch (Exception excp)
				{
					Console.WriteLine("OnRenamed:" + excp.Message);
				}
			}
		}



		public void Dispose()
		{
			// Stops and releases every watcher of this job, and lets go of the static sync event.
			Mirror.OnFoldersSyncronized -= new EventHandler(Mirror_OnFoldersSyncronized);
			foreach (FileSystemWatcher fsw in watchers)
			{
				fsw.EnableRaisingEvents = false;
				fsw.Dispose();
			}
			watchers.Clear();
		}

	}

}
