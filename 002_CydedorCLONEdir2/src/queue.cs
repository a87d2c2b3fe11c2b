using System;
using System.Threading;
using System.IO;
using System.Security.Permissions;
using System.Collections;

namespace Cydedor.CLONEdir2
{

	public class QueuedObject
	{
		public string source;
		public string destination;
		public string backuproot;
		public bool enableSealing;

	}
	
	/// <summary>
	/// Summary description for Queue.
	/// </summary>
	public class Queue
	{
		/// <summary>
		/// Shared, keyed by destination path; the scanner and the watchers add to it and FileCopy
		/// removes entries once they are processed. Synchronized, because the watchers add from
		/// pool threads while a pass runs.
		/// </summary>
		public static Hashtable FileQueue = Hashtable.Synchronized(new Hashtable());
		
		public static event EventHandler OnQueueStarted;
		public static event EventHandler OnQueueFinished;
		public static QueueState State;

		public Queue()
		{
		}

		public void FileCopy()
		{

			// Returns if a pass is already running, so only one pass works at a time.
			if (State == QueueState.Processing) return;
			if (FileQueue.Count == 0) return;
			State = QueueState.Processing;

			Hashtable xFileQueue;

			// Works on a snapshot so that new entries can be added while the pass runs; they wait
			// for the next pass.
			xFileQueue = (Hashtable)FileQueue.Clone();
			
			
			

			if (OnQueueStarted != null) OnQueueStarted(null, null);
			
			foreach (object key in xFileQueue.Keys)
			{
				// A suspend request ends the pass early; the unprocessed entries stay in FileQueue
				// for later.
				if (State == QueueState.SuspendRequested) 
				{
					State = QueueState.Waiting;
					if (OnQueueFinished != null) OnQueueFinished(null, null);
					return;
				}
				
				string sorcefile = ((QueuedObject)xFileQueue[key]).source;
				string destfile = ((QueuedObject)xFileQueue[key]).destination;

				// try up to 6 times
				for (int mycount = 0; mycount < 6; mycount++)
				{
					// could have been deleted until this was beeing processed
					if (!File.Exists(sorcefile))
					{
						break;
					}

					try
					{
						if (File.Exists(destfile))
						{
							// ändern wurde festgestellt
							// auch ein schneller gibt hier mehr fehler
							if (File.GetLastWriteTime(destfile) < File.GetLastWriteTime(sorcefile))
							{

								// better not compare really huge files,
								// they can be compressed or anything else
								if (new FileInfo(destfile).Length < 50000000*1 && new FileInfo(sorcefile).Length < 50000000*1)
									if (FileComparer.SHA1Compare(sorcefile, destfile) == FileComparer.CompareResult.Identical) 
										break;

								// should be ok, test in test/testeres
								// may be time more sensetive
								FileStream myfilestream = new FileStream(sorcefile,FileMode.Open,FileAccess.Read, FileShare.Read);

								// OK, closed and ready to continue with moving stuff

								try
								{
									myfilestream.Close();

									// Sealing runs only when an older backup exists and is about
									// to be overwritten.
									if (((QueuedObject)xFileQueue[key]).enableSealing && File.Exists(destfile)) Seal.SealFile(sorcefile,((QueuedObject)xFileQueue[key]).backuproot);

									Mirror.CreateDirectoryStructure(Path.GetDirectoryName(destfile));
									JunkCopy.Copy(sorcefile, destfile, true);
									
									
									File.SetAttributes(destfile, FileAttributes.Normal);
								}
								finally
								{
									if (myfilestream != null) myfilestream.Dispose();
								}
							}
						}
						else
						{
							Mirror.CreateDirectoryStructure(Path.GetDirectoryName(destfile));
							JunkCopy.Copy(sorcefile, destfile, true);
							File.SetAttributes(destfile, FileAttributes.Normal);
						}

						break;
					}
					catch (Exception exp)
					{
						Mirror.OnException(exp.Message + "(I/O.1)");
					}
					

					// Each failed attempt waits 5 seconds, so six tries span about 30 seconds
					// before the entry is dropped.
					Thread.Sleep(5000);
				}

				//remove item, unless a watcher has put a newer entry in its place meanwhile
				lock (FileQueue.SyncRoot)
				{
					if (FileQueue[key] == xFileQueue[key]) FileQueue.Remove(key);
				}
			}
			
			State = QueueState.Waiting;
			if (OnQueueFinished != null) OnQueueFinished(null, null);

		}
	}
}
