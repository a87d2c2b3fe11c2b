/*
 * Provides the home tab of the backup tool. It keeps a SQLite log of copy, delete and exception
 * events, counts archived files, and offers an archive browser tree from which archived files,
 * folders and seals can be restored. The constructor loads the job list from a binary-serialized
 * file and opens the database under LocalAppData. It also subscribes to static events of Mirror,
 * JobTab and JunkCopy, whose handlers add rows to the lists and to the Log table. The tree is
 * built from each job's source directories mapped into its backup root, and NodeClick fills in a
 * node's children only when the node is clicked. A restore clears the Activated setting and runs
 * either a JunkCopy file copy or a threaded Mirror.DirectoryCopy; its finish code writes the saved
 * value back, and controls touched off the UI thread are updated through Invoker.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Bern.BernFile;
using Bern.BernSerialize;
using Microsoft.Win32;
using System.Data.SQLite;
using Cydedor.CLONEdir2.MV6;

namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// UserControl that fills its parent, because Dock is set to Fill at the end of the
	/// constructor. One instance owns the open database connection until Dispose closes it.
	/// </summary>
	public class HomeTab : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Index of the next busy-animation frame shown by timAni_Tick, running from 0 to 7. It is
		/// kept across directory restores and not reset between them.
		/// </summary>
		int currentIco = 0;
		/// <summary>
		/// Thread-pool timer that drives the animation during a directory restore.
		/// CopyDirectoryThread creates and disposes it.
		/// </summary>
		System.Threading.Timer timAni;

		/// <summary>
		/// LocalAppData folder plus Clonedir2. It holds the job file and the SQLite log database.
		/// </summary>
		private string localAppDataPath;
		/// <summary>
		/// The job file read by Serialize.Read. The jobs field is reloaded from it by
		/// CreateArchiveBrowser, so CountArchivedFiles sees the jobs as of the last tree rebuild.
		/// </summary>
		private Bern.BernFile.LocalFile cdDat;
		private MV6.JobCollection jobs;
		/// <summary>
		/// A single connection opened in the constructor and shared by every log read, insert and
		/// delete. Dispose closes it.
		/// </summary>
		private SQLiteConnection sqlConnection;
		/// <summary>
		/// Replaced by a new command before each statement, so parameters added for one insert
		/// never carry over into the next.
		/// </summary>
		private SQLiteCommand sqlCommand;
		/// <summary>
		/// Culture of the saved Language setting. It is handed to background threads so that their
		/// number formatting and resource strings follow it.
		/// </summary>
		private System.Globalization.CultureInfo ci;
		private ResourceManager rm = new ResourceManager("Cydedor.CLONEdir2.Properties.i18n", Assembly.GetExecutingAssembly());
		/// <summary>
		/// Counters since this control was created. They are shown in the statistics panel and are
		/// not read back from the database.
		/// </summary>
		int filesCopied    = 0;
		int filesDeleted   = 0;
		/// <summary>
		/// Value of the Activated setting saved before a restore sets it false. The restore's
		/// finish or cancel code writes it back.
		/// </summary>
		bool wasActivated  = false;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panelHolder;
		private System.Windows.Forms.Panel panelStatistik;
		private System.Windows.Forms.Label lbSinceStart;
		public System.Windows.Forms.Label lbCheckedFiles;
		public System.Windows.Forms.Label lbFilesChecked;
		public System.Windows.Forms.Label lbSavedFiles;
		public System.Windows.Forms.Label lbFilesCopied;
		public System.Windows.Forms.Label lbDeletedFiles;
		public System.Windows.Forms.Label lbFilesDeleted;
		private System.Windows.Forms.Panel panelSettings;
		private System.Windows.Forms.Panel panelLog;
		private System.Windows.Forms.ListView lstCopyLog;
		private System.Windows.Forms.ColumnHeader colCopyDate;
		private System.Windows.Forms.ColumnHeader colCopyFile;
		private System.Windows.Forms.ColumnHeader colCopySize;
		private System.Windows.Forms.ListView lstDeleteLog;
		private System.Windows.Forms.ColumnHeader colDeleteDate;
		private System.Windows.Forms.ColumnHeader colDeleteFile;
		private System.Windows.Forms.ColumnHeader colDeleteSize;
		private System.Windows.Forms.ListView lstExceptionLog;
		private System.Windows.Forms.ColumnHeader colExceptionDate;
		private System.Windows.Forms.ColumnHeader colException;
		private System.Windows.Forms.CheckBox chkAutostart;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ImageList imageFlags;
		private ImageCombo cmbLanguage;
		private System.Windows.Forms.Label lblAutostart;
		private System.Windows.Forms.LinkLabel linkClonedir;
		private System.Windows.Forms.TrackBar trackProcessPriority;
		private System.Windows.Forms.Label lbProcessPriority;
		private System.Windows.Forms.Label lbProcessPriorityValue;
		private System.Windows.Forms.Label lblVisit;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelRestore;
		private System.Windows.Forms.Label lbArchiveBrowserHeader;
		private System.Windows.Forms.Panel panelTree;
		private System.Windows.Forms.TreeView treeDirectories;
		private System.Windows.Forms.Panel panelFileDetails;
		private System.Windows.Forms.GroupBox grpOrigDetail;
		private System.Windows.Forms.Label lbOrigSizeValue;
		private System.Windows.Forms.Label lbOrigSavedValue;
		private System.Windows.Forms.Label lbOrigSize;
		private System.Windows.Forms.Label lbOrigSaved;
		private System.Windows.Forms.GroupBox grpCopyDetail;
		private System.Windows.Forms.Label lbCopySizeValue;
		private System.Windows.Forms.Label lbCopySavedValue;
		private System.Windows.Forms.Label lbCopySize;
		private System.Windows.Forms.Label lbCopySaved;
		private System.Windows.Forms.Label lbMissing;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelFileRestore;
		private System.Windows.Forms.ProgressBar progressBarRestore;
		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.Panel panelDirectoryRestore;
		private System.Windows.Forms.PictureBox pictureProgress;
		private System.Windows.Forms.Label lblDirectoryRestore;
		private Cydedor.VerticalLabel.VerticalLabel lbHome;
		private System.Windows.Forms.Panel panelTool;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton toolBtnArchive;
		private System.Windows.Forms.ToolStripButton toolBtnCopy;
		private System.Windows.Forms.ToolStripButton toolBtnDelete;
		private System.Windows.Forms.ToolStripButton toolBtnException;
		private System.Windows.Forms.ToolStripButton toolStatistik;
		private System.Windows.Forms.ToolStripButton toolSettings;
		private System.Windows.Forms.Panel panelFooter;
		private System.Windows.Forms.Button btnClearLog;
		private System.Windows.Forms.Panel panelLatestVersion;
		private System.Windows.Forms.ImageList imageListHome;
		private System.Windows.Forms.Label lbAvailableSealsValue;
		private System.Windows.Forms.Label lbAvailableSeals;
		private System.Windows.Forms.Label lbFilesInArchiveValue;
		private System.Windows.Forms.Label lbFilesInArchive;
		private System.Windows.Forms.Button btRestore;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.Button btRefreshCounter;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The order matters. Controls must exist before settings are applied to them, the folder
		/// must exist before the job file and database are touched, and the database must be open
		/// before the Log rows are read.
		/// </summary>
		public HomeTab()
		{
			InitializeComponent();
			wasActivated = Properties.Settings.Default.Activated;

			localAppDataPath                = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\Clonedir2";
			Mirror.CreateDirectoryStructure(localAppDataPath); // just in case LocalAppData doesn't exist.
			cdDat = new Bern.BernFile.LocalFile(localAppDataPath + "\\Clonedirjobs.dat",true);            

			// If the database is missing, the template Database\Clonedir.db (relative to the
			// working directory) is copied into place. An existing database is never overwritten.
			if(!File.Exists(localAppDataPath+"\\Clonedir.db")) File.Copy(Path.Combine("Database","Clonedir.db"),localAppDataPath+"\\Clonedir.db");
			// Backslashes are swapped for the platform separator, so the same string also works
			// where the separator is '/'.
			sqlConnection					= new SQLiteConnection("data source="+(localAppDataPath+"\\Clonedir.db").Replace('\\',Path.DirectorySeparatorChar)+";Version=3;New=True;Compress=True;");
			sqlConnection.Open();
			
			jobs = (MV6.JobCollection)Serialize.Read(cdDat.FilePath, Serialize.FormatterType.BINARY);

			ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);

			// The track bar is set after the priority is applied. If the saved value differs from
			// the designer's 1, ValueChanged fires, which saves the setting again and reapplies
			// the same priority.
			SetProcessPriority(Properties.Settings.Default.ProcessPriority);
			trackProcessPriority.Value = Properties.Settings.Default.ProcessPriority;

			// These static events outlive this control. Their handlers log files checked, deleted
			// and failed while mirroring runs.
			Mirror.OnFileDeleteEvent   += new MessageEventHandler(Mirror_OnFileDeleteEvent);
			Mirror.OnExceptionEvent    += new MessageEventHandler(Mirror_OnExceptionEvent);
			Mirror.OnFileCheckedEvent  += new MessageEventHandler(Mirror_OnFileCheckedEvent);

			// Saving or deleting a job rebuilds the archive tree from the job file.
			JobTab.OnJobSaved          += new EventHandler(JobTab_OnJobSaved);
			JobTab.OnJobDeleted        += new EventHandler(JobTab_OnJobDeleted);
			// Permanent subscription that logs finished copies. Restores attach their own
			// temporary handlers to the same event.
			JunkCopy.OnCopyFinishedEvent += new JunkCopy.MessageEventHandler(JunkCopy_OnCopyFinishedEvent);

			if(!Directory.Exists(localAppDataPath)) Directory.CreateDirectory(localAppDataPath); // no one knows.

			sqlCommand						= new SQLiteCommand(sqlConnection);
			// Log row types are 0 for copy, 1 for delete and 9 for exception. Each type goes to
			// its own list, in the order the database returns the rows.
			sqlCommand.CommandText			= "select type, description, filesize, timestamp from Log";
			SQLiteDataReader dr				= sqlCommand.ExecuteReader();
			ListViewItem lvi;
			while(dr.Read())
			{
				lvi							= new ListViewItem();
				lvi.Text					= dr["timestamp"].ToString();
				lvi.SubItems.Add(dr["description"].ToString());
				if(Convert.ToInt32(dr["type"]) == 0) {
					// Copy sizes get thousands separators, so 1234567 shows as 1,234,567 in en-US.
					// Delete rows show the raw value, and exception rows have no size column.
					lvi.SubItems.Add(String.Format("{0:#,0}",dr["filesize"]));
					Invoker.AddListViewItem(lstCopyLog,lvi);
				} else if (Convert.ToInt32(dr["type"]) == 1) {
					lvi.SubItems.Add(dr["filesize"].ToString());
					Invoker.AddListViewItem(lstDeleteLog,lvi);
				} else if (Convert.ToInt32(dr["type"]) == 9) {
					Invoker.AddListViewItem(lstExceptionLog,lvi);
				}
			}
			dr.Close();

			cmbLanguage.Items.Add(new ImageComboItem("English", 0, false, Color.Black, "en-US"));
			cmbLanguage.Items.Add(new ImageComboItem("Deutsch", 1, false, Color.Black, "de-DE"));
			// Any culture other than de-DE selects English. The change handler is attached only
			// afterwards, so this initial selection neither saves the setting nor shows the
			// restart message.
			cmbLanguage.SelectedIndex		= (ci.Name=="de-DE")?1:0;
			cmbLanguage.SelectedIndexChanged+=new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);

			CreateArchiveBrowser();

			// setup autostart entry
			RegistryKey key					= Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");			
			// GetValue returns null when the Run value is missing, so ToString throws and the
			// catch unchecks the box. Checking the box raises chkAutostart_CheckedChanged, which
			// writes the Run value itself. A stored path that differs from the current executable
			// is rewritten to it with /minimized.
			try
			{
				string cdPath               = key.GetValue("Clonedir").ToString();
				chkAutostart.Checked        = true;
				if(cdPath != Application.ExecutablePath) key.SetValue("Clonedir", Application.ExecutablePath+" /minimized");
			}
			catch(Exception e)
			{
				System.Console.WriteLine("Registry autostart entry not found: "+e.Message);
				chkAutostart.Checked		= false;
			}

			// The count runs in the background, so a large archive does not hold up the
			// constructor.
			CountArchivedFilesAsync();

			// Makes the first 32 characters of the label a link; linkClonedir_LinkClicked opens
			// its LinkData.
			linkClonedir.Links.Add(0, 32, "http://sf.net/projects/clonedir");

			// The tool strip is stretched one pixel past its parent in both width and height.
			toolStrip.Top					= toolStrip.Parent.Top;
			toolStrip.Left					= 0;
			toolStrip.Width					= toolStrip.Parent.Width + 1;
			toolStrip.Height				= toolStrip.Parent.Height + 1;

			// Start state: the copy log list is shown, while statistics, settings and the clear
			// button are hidden.
			lstCopyLog.Visible				= true;
			lstDeleteLog.Visible			= false;
			lstExceptionLog.Visible			= false;
			panelStatistik.Visible			= false;
			panelSettings.Visible			= false;
			btnClearLog.Visible				= false;			

			// The detail labels show a dash until a file or seal is selected.
			lbCopySavedValue.Text           = "-";
			lbCopySizeValue.Text            = "-";
			lbOrigSavedValue.Text           = "-";
			lbOrigSizeValue.Text            = "-";

			this.Dock						= DockStyle.Fill;
		}

		/// <summary>
		/// Runs for each finished JunkCopy copy. Copies whose destination contains _sealed are
		/// neither counted nor logged. Otherwise the counter is raised and a list row is added with
		/// the size in whole KB; 1536 bytes shows as 1 KB because the division truncates. A type 0
		/// row is then inserted with the size in bytes. Errors, such as a source already gone so
		/// that FileInfo.Length throws, go only to the console.
		/// </summary>
		private void JunkCopy_OnCopyFinishedEvent(object sender, JunkCopyEventArgs cde)
		{
			try
			{
				if(cde.destination.IndexOf("_sealed") > -1) return;

				FileInfo fi					= new FileInfo(cde.source);
				filesCopied++;
				Invoker.SetLabelText(lbFilesCopied,filesCopied.ToString("#,0"));
				
				ListViewItem lvi			= new ListViewItem(DateTime.Now.ToLocalTime().ToString());
				lvi.SubItems.Add(cde.source);
				lvi.SubItems.Add(String.Format("{0:#,0} KB", fi.Length/1024));
				Invoker.AddListViewItem(lstCopyLog,lvi);

				sqlCommand					= new SQLiteCommand(sqlConnection);
				sqlCommand.CommandText		= "insert into Log(type, timestamp, description,filesize) values (0,current_timestamp,@description,@filesize)";
				sqlCommand.Parameters.AddWithValue("@description", cde.source);
				sqlCommand.Parameters.AddWithValue("@filesize", fi.Length);
				int i						= sqlCommand.ExecuteNonQuery();
				fi							= null;

			}
			catch(Exception e)
			{
				Console.WriteLine("JunkCopy_OnCopyFinishedEvent: "+e.Message);
			}
		}

		/// <summary>
		/// Starts CountArchivedFiles on a background thread at lowest priority with the chosen
		/// culture. The culture makes the number formatting follow the language setting, and the
		/// background flag keeps the thread from holding the process open.
		/// </summary>
		private void CountArchivedFilesAsync()
		{
			ThreadStart threadStart											= new ThreadStart(CountArchivedFiles);
			Thread thread													= new Thread(threadStart);
			thread.CurrentCulture											= ci;
			thread.CurrentUICulture											= ci;
			thread.IsBackground												= true;
			thread.Priority													= ThreadPriority.Lowest;
			thread.Start();			
		}

		/// <summary>
		/// For each job, adds the files found recursively under each source directory's archive
		/// folder, plus the files under the job's _sealed folder. GetUpperBound(0)+1 is the array
		/// length, so an empty folder adds 0. The refresh button is disabled while counting and
		/// enabled again afterwards, also when an exception ends the count early; in that case the
		/// labels keep their old values.
		/// </summary>
		private void CountArchivedFiles()
		{
			try
			{
				Invoker.EnableControl(btRefreshCounter,false);
				int fileCount												= 0;
				int sealCount												= 0;
				foreach(MV6.Job job in jobs.Clondirjobs)
					{
					foreach(string sdir in job.SourceDirectories)
						{
							if(Directory.Exists(Mirror.BackupPath(sdir,job.BackupRoot)))
								fileCount					+= Directory.GetFiles(Mirror.BackupPath(sdir,job.BackupRoot), "*", SearchOption.AllDirectories).GetUpperBound(0)+1;
						}
 					if(Directory.Exists(job.BackupRoot+"\\_sealed"))
						sealCount													+= Directory.GetFiles(job.BackupRoot+"\\_sealed", "*", SearchOption.AllDirectories).GetUpperBound(0)+1;
				}
				// Format N with zero decimals gives group separators only: 12345 shows as 12,345
				// in en-US and 12.345 in de-DE.
				System.Globalization.CultureInfo culture						= Thread.CurrentThread.CurrentCulture;
				System.Globalization.NumberFormatInfo nfi						= culture.NumberFormat;
				nfi.NumberDecimalDigits											= 0;
				Invoker.SetLabelText(lbFilesInArchiveValue,fileCount.ToString("N", nfi));
				Invoker.SetLabelText(lbAvailableSealsValue,sealCount.ToString("N", nfi));
			}
			catch(Exception e)
			{
				Console.WriteLine("countarchivedfiles: "+e.Message);
			}
			Invoker.EnableControl(btRefreshCounter,true);
		}

		#region JobTab Events
		/// <summary>
		/// Both job events rebuild the whole tree, which also rereads the job file.
		/// </summary>
		private void JobTab_OnJobDeleted(object sender, EventArgs e)
		{
			CreateArchiveBrowser();
		}
		private void JobTab_OnJobSaved(object sender, EventArgs e)
		{
			CreateArchiveBrowser();
		}
		#endregion

		#region Archive-Browser

		/// <summary>
		/// Rebuilds the archive tree from scratch. It reloads the job list from the job file and
		/// skips jobs whose backup root is missing or that have no source directories. Each
		/// remaining source directory is added, with its ancestors, through AddNodeRecursively.
		/// Only the top-level drive nodes are ordered afterwards.
		/// </summary>
		private void CreateArchiveBrowser()
		{
			jobs														= (MV6.JobCollection)Serialize.Read(cdDat.FilePath,Serialize.FormatterType.BINARY);
			treeDirectories.Nodes.Clear();

			if(jobs != null && jobs.Clondirjobs != null)
			{
				foreach(MV6.Job job in jobs.Clondirjobs)
				{
					if(Directory.Exists(job.BackupRoot) && job.SourceDirectories != null)
					{
						foreach(string sourcedir in job.SourceDirectories)
						{
							AddNodeRecursively(sourcedir,job.BackupRoot);
						}
					}
				}
			}
			// Bubble sort of the top-level nodes by text. A node moves one place down whenever
			// CompareTo with its neighbour returns 1, and passes repeat until one makes no move.
			// Child nodes stay in insertion order.
			while(true)
			{
				bool sorted = false;
				for(int i = 0; i < treeDirectories.Nodes.Count-1; i++)
				{
					if(treeDirectories.Nodes[i].Text.CompareTo(treeDirectories.Nodes[i+1].Text) == 1) 
					{
						TreeNode temp = treeDirectories.Nodes[i];
						treeDirectories.Nodes.RemoveAt(i);
						treeDirectories.Nodes.Insert(i+1,temp);
						sorted = true;
					}
				}
				if(!sorted) return;
			}
		}

		/// <summary>
		/// Adds directory to the tree under its ancestors. It recurses on the parent first, so the
		/// parent node exists by the time this node is attached. A node's Name is its archive path
		/// and its Tag is the backup root; NodeClick and OrigPath read both later. Drive-level
		/// folders become a root node titled like 'C: (label)' with no Tag. Any exception is passed
		/// to Mirror.OnException, and that branch is not added.
		/// </summary>
		private void AddNodeRecursively(string directory, string backuproot)
		{
			try
			{
				DirectoryInfo di						= new DirectoryInfo(directory);
				TreeNode tn								= new TreeNode();
				// Builds the archive path the same way OrigPath reverses it (Mirror.BackupPath).
				// "C:\Data\Sub" under root "E:\Backup" becomes "E:\Backup\C\Data\Sub". For a drive
				// root "C:\" (or "/" without a drive letter) this leaves a trailing separator, and
				// the next line removes it ("E:\Backup\C").
				string tempNodeName						= Mirror.BackupPath(directory, backuproot);
				if(tempNodeName.EndsWith("\\") || tempNodeName.EndsWith("/")) tempNodeName = tempNodeName.Remove(tempNodeName.Length-1);
				// A folder already in the tree, with its ancestors, as the parent of another
				// source, is not added again.
				if(treeDirectories.Nodes.Find(tempNodeName,true).Length > 0) return;
				if(di.Parent != null) // create new one
				{
					AddNodeRecursively(di.Parent.FullName,backuproot);
					tn									= new TreeNode(di.Name,2,3);
					tn.Name								= tempNodeName;
					tn.Tag								= backuproot; // important! we later switch over backuproot
				}
				else // check for existing one
				{
					if(treeDirectories.Nodes[di.FullName]==null) // create new one
					{
						tn								= new TreeNode(di.Name,2,3);
						tn.Name							= tempNodeName;
						tn.Tag							= backuproot;
					}
					else // use existing one
					{
						tn								= treeDirectories.Nodes[di.FullName];
					}
				}

				// For a drive root, the title uses the first two characters plus the volume label.
				// The Name is the trimmed archive path, such as E:\Backup\C, which child nodes
				// look up below.
				if(di.Parent == null)
				{
					DriveInfo drive						= new DriveInfo(directory.Substring(0,1));
					TreeNode rootNode					= new TreeNode(directory.Substring(0,Math.Min(2,directory.Length))+" ("+drive.VolumeLabel+")",0,1);
					if(treeDirectories.Nodes[tempNodeName] == null)
					{
						rootNode.Name					= tempNodeName;
						treeDirectories.Nodes.Add(rootNode);
					}
				}
				else
				{
					// The parent's archive path is the Name of the node added by the recursive
					// call, e.g. E:\Backup\C\Data for E:\Backup\C\Data\Sub. Find searches all
					// levels and takes the first match.
					string parentNodeName				= new DirectoryInfo(tempNodeName).Parent.FullName;
					treeDirectories.Nodes.Find(parentNodeName,true)[0].Nodes.Add(tn);
				}
				di											= null;
			}
			catch(Exception e)
			{
				Mirror.OnException("AddNodeRecursively: " + e.Message);
			}
		}

		/// <summary>
		/// Shows the running count carried by the event; the sender keeps that counter, not this
		/// control.
		/// </summary>
		private void Mirror_OnFileCheckedEvent(object sender, MessageEventArgs e)
		{
			try
			{
				Invoker.SetLabelText(lbFilesChecked,e.counter.ToString("#,0"));
			}
			catch(Exception ex)
			{
				Console.WriteLine("Mirror_OnFileChecked: "+ex.Message);
			}
		}

		/// <summary>
		/// Adds the message to the exception list and stores it as a type 9 row without a size.
		/// Failures here are written to the console only.
		/// </summary>
		private void Mirror_OnExceptionEvent(object sender, MessageEventArgs e)
		{
			try
			{
				ListViewItem lvi						= new ListViewItem(DateTime.Now.ToLocalTime().ToString());
				lvi.SubItems.Add(e.message);
				Invoker.AddListViewItem(lstExceptionLog,lvi);
				
				sqlCommand								= new SQLiteCommand(sqlConnection);
				sqlCommand.CommandText					= "insert into Log(type, timestamp, description) values (9,current_timestamp,@description)";
				sqlCommand.Parameters.AddWithValue("@description", e.message);
				int i									= sqlCommand.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Mirror_OnExceptionEvent: "+ex.Message);
			}
		}

		/// <summary>
		/// Counts and lists a deleted file and stores it as a type 1 row. The message is the only
		/// description kept, and no size is written.
		/// </summary>
		private void Mirror_OnFileDeleteEvent(object sender, MessageEventArgs e)
		{
			try
			{
				filesDeleted ++;
				Invoker.SetLabelText(lbFilesDeleted,filesDeleted.ToString("#,0"));
				ListViewItem lvi						= new ListViewItem(DateTime.Now.ToLocalTime().ToString());
				lvi.SubItems.Add(e.message);
				Invoker.AddListViewItem(lstDeleteLog,lvi);
				
				sqlCommand								= new SQLiteCommand(sqlConnection);
				sqlCommand.CommandText					= "insert into Log(type, timestamp, description) values (1,current_timestamp,@description)";
				sqlCommand.Parameters.AddWithValue("@description", e.message);
				int i									= sqlCommand.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Mirror_OnFileDeleteEvent: "+ex.Message);
			}
		}

		/// <summary>
		/// Each toolbar handler checks only its own button and shows only its own panel.
		/// btnClearLog_Click relies on this: it reads which log button is checked to decide which
		/// log to clear, so the Checked flags must stay exclusive.
		/// </summary>
		private void toolBtnCopy_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = true;
			toolBtnDelete.Checked		    = false;
			toolBtnException.Checked	    = false;
			toolStatistik.Checked		    = false;
			toolSettings.Checked		    = false;
			toolBtnArchive.Checked		    = false;

			panelLog.Visible			    = true;
			lstCopyLog.Visible			    = true;
			lstDeleteLog.Visible		    = false;
			lstExceptionLog.Visible		    = false;
			panelStatistik.Visible		    = false;
			panelSettings.Visible		    = false;
			btnClearLog.Visible			    = true;
			panelRestore.Visible            = false;
			// Scrolls to the newest row, which is the last one because rows are appended.
			if(lstCopyLog.Items.Count > 0) 
			{
				lstCopyLog.Focus();
				lstCopyLog.EnsureVisible(lstCopyLog.Items.Count-1);
			}
		}

		/// <summary>
		/// Shows the delete log and scrolls to its last row.
		/// </summary>
		private void toolBtnDelete_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = false;
			toolBtnDelete.Checked		    = true;
			toolBtnException.Checked	    = false;
			toolStatistik.Checked		    = false;
			toolSettings.Checked		    = false;
			toolBtnArchive.Checked		    = false;

			panelLog.Visible			    = true;
			lstCopyLog.Visible			    = false;
			lstDeleteLog.Visible		    = true;
			lstExceptionLog.Visible		    = false;
			panelStatistik.Visible		    = false;
			panelSettings.Visible		    = false;
			btnClearLog.Visible			    = true;
			panelRestore.Visible            = false;

			if(lstDeleteLog.Items.Count > 0) lstDeleteLog.EnsureVisible(lstDeleteLog.Items.Count-1);
		}

		/// <summary>
		/// Shows the exception log and scrolls to its last row.
		/// </summary>
		private void toolBtnException_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = false;
			toolBtnDelete.Checked		    = false;
			toolBtnException.Checked	    = true;
			toolStatistik.Checked		    = false;
			toolSettings.Checked		    = false;
			toolBtnArchive.Checked		    = false;

			panelLog.Visible			    = true;
			lstCopyLog.Visible			    = false;
			lstDeleteLog.Visible		    = false;
			lstExceptionLog.Visible		    = true;
			panelStatistik.Visible		    = false;
			panelSettings.Visible		    = false;
			btnClearLog.Visible			    = true;
			panelRestore.Visible            = false;

			if(lstExceptionLog.Items.Count > 0) lstExceptionLog.EnsureVisible(lstExceptionLog.Items.Count-1);
		}

		/// <summary>
		/// Statistics and settings hide the clear button, since neither view has a log to clear.
		/// </summary>
		private void toolStatistik_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = false;
			toolBtnDelete.Checked		    = false;
			toolBtnException.Checked	    = false;
			toolStatistik.Checked		    = true;
			toolSettings.Checked		    = false;
			toolBtnArchive.Checked		    = false;

			panelLog.Visible			    = false;
			panelStatistik.Visible		    = true;
			panelSettings.Visible		    = false;
			btnClearLog.Visible			    = false;
			panelRestore.Visible            = false;
		}

		private void toolSettings_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = false;
			toolBtnDelete.Checked		    = false;
			toolBtnException.Checked	    = false;
			toolStatistik.Checked		    = false;
			toolSettings.Checked		    = true;
			toolBtnArchive.Checked		    = false;

			panelLog.Visible			    = false;
			panelStatistik.Visible		    = false;
			panelSettings.Visible		    = true;
			btnClearLog.Visible			    = false;
			panelRestore.Visible            = false;
		}

		/// <summary>
		/// Shows the archive browser, with panelRestore as the only visible panel.
		/// </summary>
		private void toolBtnArchive_Click(object sender, System.EventArgs e)
		{
			toolBtnCopy.Checked			    = false;
			toolBtnDelete.Checked		    = false;
			toolBtnException.Checked	    = false;
			toolStatistik.Checked		    = false;
			toolSettings.Checked		    = false;
			toolBtnArchive.Checked		    = true;

			btnClearLog.Visible			    = false;
			panelLog.Visible			    = false;
			panelStatistik.Visible		    = false;
			panelSettings.Visible		    = false;
			panelRestore.Visible            = true;
		}

		/// <summary>
		/// Empties the list and the Log rows of the type that matches the checked log button (0
		/// copy, 1 delete, 9 exception). It then runs VACUUM so SQLite releases the freed space
		/// from the file. Any database error is shown in a message box.
		/// </summary>
		private void btnClearLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				sqlCommand						= new SQLiteCommand(sqlConnection);
				if(toolBtnCopy.CheckState == CheckState.Checked)
				{
					lstCopyLog.Items.Clear();
					sqlCommand.CommandText		= "delete from Log where type = 0";
				}
				else if(toolBtnDelete.CheckState == CheckState.Checked)
				{
					lstDeleteLog.Items.Clear();
					sqlCommand.CommandText		= "delete from Log where type = 1";
				}
				else if(toolBtnException.CheckState == CheckState.Checked)
				{
					lstExceptionLog.Items.Clear();
					sqlCommand.CommandText		= "delete from Log where type = 9";
				}
				sqlCommand.ExecuteNonQuery();
				sqlCommand						= new SQLiteCommand(sqlConnection);				
				sqlCommand.CommandText			= "vacuum";
				sqlCommand.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The file or message column takes the width left after the fixed columns, minus 20
		/// pixels. For example, a 600-pixel panel with 120 for the date and 80 for the size gives
		/// 380.
		/// </summary>
		private void panelLog_Resize(object sender, System.EventArgs e)
		{
			colCopyFile.Width				= panelLog.Width-colCopyDate.Width-colCopySize.Width-20;
			colDeleteFile.Width				= panelLog.Width-colDeleteDate.Width-colDeleteSize.Width-20;
			colException.Width				= panelLog.Width-colExceptionDate.Width-20;
		}

		/// <summary>
		/// The tooltip shows the second column, which holds the path or message. Rows with only one
		/// column show their date.
		/// </summary>
		private void log_ItemMouseHover(object sender, System.Windows.Forms.ListViewItemMouseHoverEventArgs e)
		{
			toolTip1.AutoPopDelay   = 5000;
			toolTip1.InitialDelay   = 300;
			toolTip1.ReshowDelay    = 100;
			toolTip1.ShowAlways     = true;
			if(e.Item.SubItems.Count > 1) toolTip1.SetToolTip((ListView)sender, e.Item.SubItems[1].Text);
			else toolTip1.SetToolTip((ListView)sender, e.Item.SubItems[0].Text);
		}

		/// <summary>
		/// Hovering turns the button text black; leaving turns it back to the white set in the
		/// designer.
		/// </summary>
		private void toolBtn_MouseEnter(object sender, System.EventArgs e)
		{
			ToolStripButton temp			= (ToolStripButton)sender;
			temp.ForeColor					= Color.Black;
		}

		private void toolBtn_MouseLeave(object sender, System.EventArgs e)
		{
			ToolStripButton temp			= (ToolStripButton)sender;
			temp.ForeColor					= Color.White;
		}

		/// <summary>
		/// The item Tag holds a culture name such as de-DE. Nothing happens when the chosen culture
		/// is already saved. Otherwise the setting is saved and the restart message is shown in the
		/// new language, because texts already loaded keep their current language.
		/// </summary>
		private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			ImageComboItem ici				= (ImageComboItem)cmbLanguage.Items[cmbLanguage.SelectedIndex];
			if(Properties.Settings.Default.Language.ToString() != ici.Tag.ToString()) 
			{
				Properties.Settings.Default.Language = ici.Tag.ToString();
				Properties.Settings.Default.Save();
				ci = new System.Globalization.CultureInfo(Properties.Settings.Default.Language);
				MessageBox.Show(rm.GetString("msg_applicationneedsrestart",ci),"Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Writes or removes the current user's Run value, so the program starts minimized at
		/// sign-in. Removing a value that is absent throws; this is caught and logged to the
		/// console.
		/// </summary>
		private void chkAutostart_CheckedChanged(object sender, System.EventArgs e)
		{
			RegistryKey key					= Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");			
			if(chkAutostart.Checked)
			{
				key.SetValue("Clonedir", Application.ExecutablePath+" /minimized");
			}
			else
			{
				try
				{
					key.DeleteValue("Clonedir");
				}
				catch(Exception ex)
				{
					Console.WriteLine("chkAutostart_CheckedChanged: "+ex.Message);
				}
			}
			key.Close();
		}

		/// <summary>
		/// Starts the link data through the shell's default handler.
		/// </summary>
		private void linkClonedir_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string target			= e.Link.LinkData as string;
			System.Diagnostics.Process.Start(target);		
		}

		/// <summary>
		/// Saves the chosen level and applies it at once. The constructor reads the same setting
		/// back on the next start.
		/// </summary>
		private void trackProcessPriority_ValueChanged(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.ProcessPriority = trackProcessPriority.Value;
			Properties.Settings.Default.Save();
			SetProcessPriority(trackProcessPriority.Value);
		}

		/// <summary>
		/// Maps the track bar value to a process priority class: 1 High, 2 AboveNormal, 3 Normal,
		/// and 4 or any other value BelowNormal. A lower value therefore means a higher priority.
		/// If setting the class throws, BelowNormal is set and shown instead. Label texts come from
		/// the resource strings in the current UI culture.
		/// </summary>
		private void SetProcessPriority(int priority)
		{
			try
			{
				switch(priority)
				{
					case 1:
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.High;
						lbProcessPriorityValue.Text = rm.GetString("msg_high");
						break;
					case 2:
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.AboveNormal;
						lbProcessPriorityValue.Text = rm.GetString("msg_abovenormal");
						break;
					case 3:
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.Normal;
						lbProcessPriorityValue.Text = rm.GetString("msg_normal");
						break;
					case 4:
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;
						lbProcessPriorityValue.Text = rm.GetString("msg_belownormal");
						break;
					default:
						System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;
						lbProcessPriorityValue.Text = rm.GetString("msg_belownormal");
						break;
				}
			}
			catch
			{
				System.Diagnostics.Process.GetCurrentProcess().PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;
				lbProcessPriorityValue.Text = rm.GetString("msg_belownormal");
			}
		}

		/// <summary>
		/// Reverses the archive mapping of Mirror.BackupPath. Take backuppath E:\Backup\C\Data\Sub
		/// and backuproot E:\Backup (9 characters): index 9 holds a backslash, the character at
		/// index 10 is the drive letter C, and the rest from index 12 gives C:\Data\Sub. Both
		/// strings must share the root prefix, and the path must be longer than the root, or
		/// indexing throws.
		/// </summary>
		public static string OrigPath(string backuppath, string backuproot)
		{
			// A path archived without a drive letter follows the root as it was: "/bak/home/u"
			// gives "/home/u".
			if(backuppath[backuproot.Length] == '/') return backuppath.Substring(backuproot.Length);
			// Steps past the separator that follows the root.
			int bogusLength										= backuproot.Length+1;
			string drive										= backuppath.Substring(bogusLength,1);
			return drive+":\\"+backuppath.Substring(bogusLength+2);
		}

		/// <summary>
		/// Children are loaded on node clicks rather than on AfterSelect, so clicking an already
		/// selected node reloads it.
		/// </summary>
		private void treeDirectories_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			NodeClick(e.Node);
		}

		/// <summary>
		/// Handles a click according to the node's Tag. Seal nodes enable restore when the seal
		/// file exists. Folder nodes have their children rebuilt from the archive folder on disk,
		/// and file nodes get their seals as children. Because children load only on click, the
		/// tree from CreateArchiveBrowser goes no deeper than the source directories. Drive nodes
		/// have no Tag and return at once.
		/// </summary>
		private void NodeClick(TreeNode treenode)
		{
			TreeNode tn                                     = treenode;
			Seal s;
			TreeNode child;
			if(treenode.Tag == null) return;
			if(tn.Tag.GetType() == typeof(Seal))
			{
				s                                           = (Seal)tn.Tag;
				btRestore.Enabled                           = File.Exists(s.SealPath);
				GetFileInfo(tn);
			}
			else
			{
				Cursor.Current                              = Cursors.WaitCursor;
				if(tn.Level == 0) return;
				// Children are cleared first, so each click lists the folder afresh and files
				// removed from disk disappear.
				tn.Nodes.Clear();
				if(Directory.Exists(tn.Name))
				{
					DirectoryInfo di                        = new DirectoryInfo(tn.Name);
					
					foreach(DirectoryInfo d in di.GetDirectories())
					{
						child                               = new TreeNode(d.Name,2,3);
						// A folder whose original no longer exists is shown in red with a
						// source-missing note.
						if(DirectoryComparer.Compare(OrigPath(d.FullName,tn.Tag.ToString()),d.FullName) == DirectoryComparer.CompareResult.Directory1NotFound)
						{
							child.Text                      = child.Text + " ("+rm.GetString("msg_sourcemissing")+")";
							child.ForeColor                 = Color.Red;
						}
						child.Name                          = d.FullName;
						child.Tag                           = tn.Tag;
						if(tn.Nodes[child.Name] == null)
						{
							tn.Nodes.Add(child);
						}
						else
						{
							tn.Nodes[child.Name].Text       = child.Text;
							tn.Nodes[child.Name].Name       = child.Name;
							tn.Nodes[child.Name].Tag        = child.Tag;
						}
					}
					// Only on first-level folders, directly under a drive, are the seals returned
					// by Seal.GetDereclictedSeals added. Each becomes a chain of seal-icon nodes,
					// one per path segment below this folder.
					if(tn.Level == 1) // add derelicted seals (dirs only)
					{
						ArrayList seals						= Seal.GetDereclictedSeals(tn.Name,tn.Tag.ToString());
						foreach(Seal seal in seals)
						{
							// pathPlus is the part of the seal's archive path below this node. For
							// node E:\Backup\C\Data and basisPath E:\Backup\C\Data\Old\a.txt, it
							// is Old\a.txt.
							string pathPlus					= Mirror.BackupPath(seal.OriginPath,tn.Tag.ToString()).Substring(tn.Name.Length+1);
							string basisPath				= Mirror.BackupPath(seal.OriginPath,tn.Tag.ToString());
							TreeNode sealContainer			= tn;
							int segmentEnd					= tn.Name.Length;
							foreach(string tempPath in pathPlus.Split('\\'))
							{
								// Cuts basisPath off after this segment to get that folder's full
								// archive path, which becomes the node's Name so later passes can
								// find it.
								segmentEnd					+= 1+tempPath.Length;
								// Continuing the example, segmentEnd starts at 16. Old moves it to
								// 20, giving E:\Backup\C\Data\Old, and a.txt moves it to 26, the
								// whole path.
								string tempPath2			= basisPath.Substring(0,segmentEnd);
								TreeNode derelictFolder		= new TreeNode(tempPath,6,6);
								derelictFolder.Name			= tempPath2;
								// Only the last segment carries the real seal. Folder segments get
								// an empty Seal, whose null SealPath makes GetFileInfo show
								// dashes.
								if(pathPlus.Split('\\')[pathPlus.Split('\\').GetUpperBound(0)] == tempPath) 
									derelictFolder.Tag		= seal;
								else
									derelictFolder.Tag		= new Seal();
								// An existing node with the same Name is reused and walked into
								// instead of being added twice.
								if(sealContainer.Nodes[tempPath2] == null)
								{
									// For the last segment, the seal goes under a node named after
									// the seal's origin path, found anywhere in the tree or newly
									// created. Its text becomes the seal date.
									if(pathPlus.Split('\\')[pathPlus.Split('\\').GetUpperBound(0)] == tempPath) 
									{
										int isAlreadyThere	= treeDirectories.Nodes.Find(seal.OriginPath,true).GetUpperBound(0);
										if(isAlreadyThere < 0) 
										{
											TreeNode newD   = new TreeNode(tempPath,6,6);
											newD.Tag        = new Seal();
											newD.Name       = seal.OriginPath;
											sealContainer.Nodes.Add(newD);
											sealContainer   = newD;
										}
										else
										{
											sealContainer   = treeDirectories.Nodes.Find(seal.OriginPath,true)[0];
										}
										derelictFolder.Text = seal.SealDate.ToString();
									}
									sealContainer.Nodes.Add(derelictFolder);
									sealContainer             = derelictFolder;
								}
								else
								{
									sealContainer             = sealContainer.Nodes[tempPath2];
								}
							}
						}
					}
					// Each archived file is compared with its original. It is shown blue when they
					// differ, red when the original is missing, and orange for the OlderSameSize
					// result; any other result keeps the plain name.
					foreach(FileInfo f in di.GetFiles())
					{
						child                               = new TreeNode(f.Name,4,5);						
						child.Name                          = f.FullName;
						child.Tag                           = tn.Tag;
						FileInfo f2                         = new FileInfo(OrigPath(child.Name,child.Tag.ToString()));
						switch(FileComparer.Compare(f2.FullName,f.FullName))
						{
							case FileComparer.CompareResult.Differ:
								child.Text                  = child.Text+" ("+rm.GetString("msg_differs")+")";
								child.ForeColor             = Color.Blue;
								break;
							case FileComparer.CompareResult.File1NotFound:
								child.Text                  = child.Text+" ("+rm.GetString("msg_sourcemissing")+")";
								child.ForeColor             = Color.Red;
								break;
							case FileComparer.CompareResult.OlderSameSize:
								child.Text                  = child.Text+" ("+rm.GetString("msg_outdated")+")";
								child.ForeColor             = Color.Orange;
								break;
						}
						if(tn.Nodes[child.Name] == null) 
						{
							tn.Nodes.Add(child);
						}
						else
						{
							tn.Nodes[child.Name].Text       = child.Text;
							tn.Nodes[child.Name].Name       = child.Name;
							tn.Nodes[child.Name].Tag        = child.Tag;
							tn.Nodes[child.Name].ForeColor  = child.ForeColor;
						}
						f2                                  = null;
					}
					// Listing a folder clears the detail labels.
					lbCopySizeValue.Text                    = "-";
					lbCopySavedValue.Text                   = "-";
					lbOrigSizeValue.Text                    = "-";
					lbOrigSavedValue.Text                   = "-";
					di                                      = null;
				}
				else if(File.Exists(tn.Name) && tn.Tag.GetType() != typeof(Seal))
				{
					
					// A file node lists its seal files as children. Each child is titled with the
					// seal file's last write time and tagged with a Seal holding the seal path and
					// the file's original path.
					ArrayList seals                         = Seal.GetSeals(treenode.Name,treenode.Tag.ToString());
					foreach(string seal in seals)
					{
						if(tn.Nodes[seal] == null) // if already present (because of derelicted seals) do nothing here!
						{
							TreeNode tempNode               = new TreeNode(new FileInfo(seal).LastWriteTime.ToString(),6,6);
							tempNode.Name                   = seal;
							s                               = new Seal();
							s.SealPath                      = seal;
							s.OriginPath                    = HomeTab.OrigPath(tn.Name,tn.Tag.ToString());
							tempNode.Tag                    = s;
							
							tn.Nodes.Add(tempNode);
						}
					}

				}
				
				GetFileInfo(tn);
				Cursor.Current                              = Cursors.Default;
			}
		}

		/// <summary>
		/// Keyboard selection also updates the detail labels.
		/// </summary>
		private void  treeDirectories_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			GetFileInfo(e.Node);
		}

		/// <summary>
		/// Fills the detail panel for node: a seal is compared with its origin file, an archived
		/// file with its original. Sizes are shown in whole KB. When the original does not exist,
		/// or reading either file fails, the original's labels are hidden and the missing note is
		/// shown. The restore button follows the tree's selected node rather than node: it is off
		/// with no selection, a drive node, or a node without Tag.
		/// </summary>
		private void GetFileInfo(TreeNode node)
		{
			if(node.Tag == null) return;
			if(File.Exists(node.Name) || node.Tag.GetType() == typeof(Seal))
			{
				try
				{
					FileInfo f;
					FileInfo f2;
					
					if(node.Tag.GetType() == typeof(Seal))
					{
						Seal s              = (Seal)node.Tag;
						if(s.SealPath == null)
						{
							lbCopySavedValue.Text = "-";
							lbCopySizeValue.Text = "-";
							lbOrigSavedValue.Text = "-";
							lbOrigSizeValue.Text = "-";
							return;
						}
						grpCopyDetail.Text  = rm.GetString("msg_detailseal");
						f2                  = new FileInfo(s.OriginPath);
						f                   = new FileInfo(s.SealPath);
					}
					else 
					{
						grpCopyDetail.Text  = rm.GetString("msg_detailcopy");
						f                   = new FileInfo(node.Name);
						f2                  = new FileInfo(HomeTab.OrigPath(node.Name,node.Tag.ToString()));
					}
					// Length throws if the copy or seal file is gone; the catch then shows the
					// original as missing.
					lbCopySizeValue.Text    = String.Format("{0:#,0} KB", f.Length/1024);
					lbCopySavedValue.Text   = f.LastWriteTime.ToString();
					if(f2.Exists) 
					{
						lbOrigSizeValue.Text    = String.Format("{0:#,0} KB", f2.Length/1024);
						lbOrigSavedValue.Text   = f2.LastWriteTime.ToString();
					}
					lbOrigSizeValue.Visible = f2.Exists;
					lbOrigSavedValue.Visible= f2.Exists;
					lbOrigSaved.Visible     = f2.Exists;
					lbOrigSize.Visible      = f2.Exists;
					lbMissing.Visible       = !f2.Exists;
					f                       = null;
					f2                      = null;
				}
				catch
				{
					lbOrigSizeValue.Visible = false;
					lbOrigSavedValue.Visible= false;
					lbOrigSaved.Visible     = false;
					lbOrigSize.Visible      = false;
					lbMissing.Visible       = true;
				}
			}
			if((treeDirectories.SelectedNode == null) || (treeDirectories.SelectedNode.Level == 0) || treeDirectories.SelectedNode.Tag == null) btRestore.Enabled = false;
			else btRestore.Enabled = true;
		}

		/// <summary>
		/// Asks whether to restore to the original place (Yes), to a chosen place (No) or not at
		/// all (Cancel). A file, or a seal's file, is copied by JunkCopy, with progress shown
		/// through the three jc_ handlers. A folder is copied on a background thread by
		/// CopyDirectoryThread. The Activated setting is saved in wasActivated and set false while
		/// the restore runs, and both cancel paths write it back at once.
		/// </summary>
		private void btRestore_Click(object sender, System.EventArgs e)
		{
			TreeNode tn                             = treeDirectories.SelectedNode;
			if(tn == null) return;
			Seal seal                               = null;
			string source                           = String.Empty;
			string destination                      = String.Empty;
			DialogResult result                     = MessageBox.Show(rm.GetString("msg_wantrestore")+"\n\n"+treeDirectories.SelectedNode.Name,rm.GetString("msg_restore"),MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
			if(result == System.Windows.Forms.DialogResult.Cancel) return;
			// A seal node restores its seal file; any other node restores the archive file or
			// folder named by the node.
			if(tn.Tag.GetType() == typeof(Seal))
			{
				seal                                = (Seal)tn.Tag;
				source                              = seal.SealPath;
			}
			else
			{
				source                              = treeDirectories.SelectedNode.Name;
			}
			
			if(File.Exists(source)) // file restore
			{
				// Handlers are attached before the copy starts so its start and progress events
				// are not missed. jc_OnCopyFinishedEvent removes them again.
				JunkCopy.OnCopyStartedEvent        += new JunkCopy.MessageEventHandler(jc_OnCopyStartedEvent);
				JunkCopy.OnCopyProgressChangedEvent+= new JunkCopy.MessageEventHandler(jc_OnCopyProgressChangedEvent);
				JunkCopy.OnCopyFinishedEvent       += new JunkCopy.MessageEventHandler(jc_OnCopyFinishedEvent);
				
				try
				{
					wasActivated = Properties.Settings.Default.Activated;
					Properties.Settings.Default.Activated               = false;
					Properties.Settings.Default.Save();
					if(result == System.Windows.Forms.DialogResult.No)  // different restore location
					{
						SaveFileDialog sfd                              = new System.Windows.Forms.SaveFileDialog();
						sfd.FileName                                    = new FileInfo(source).Name;
						if(sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							destination                                 = sfd.FileName;
							JunkCopy.Copy(source,destination,false);
						}
						else // cancelled: no copy finishes to put the state back
						{
							JunkCopy.OnCopyStartedEvent        -= new JunkCopy.MessageEventHandler(jc_OnCopyStartedEvent);
							JunkCopy.OnCopyProgressChangedEvent-= new JunkCopy.MessageEventHandler(jc_OnCopyProgressChangedEvent);
							JunkCopy.OnCopyFinishedEvent       -= new JunkCopy.MessageEventHandler(jc_OnCopyFinishedEvent);
							Properties.Settings.Default.Activated               = wasActivated;
							Properties.Settings.Default.Save();
						}
					}
					else // restore to original location
					{
						// A seal goes back to the origin path stored in it; an archive file's
						// target is derived by OrigPath.
						if(seal != null)
						{
							destination                                 = seal.OriginPath;
						}
						else
						{
							destination                                 = HomeTab.OrigPath(tn.Name,tn.Tag.ToString());
						}
						JunkCopy.Copy(source,destination,false);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			else if(Directory.Exists(source)) // directory restore
			{
				try
				{
					wasActivated = Properties.Settings.Default.Activated;
					Properties.Settings.Default.Activated               = false; 
					Properties.Settings.Default.Save();
					if(result == System.Windows.Forms.DialogResult.No) // different directory location
					{
						FolderBrowserDialog fbd                         = new FolderBrowserDialog();
						fbd.ShowNewFolderButton                         = true;
						if(fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							destination                                 = fbd.SelectedPath;
						}
					}
					else // original directory
					{
						destination                                     = HomeTab.OrigPath(tn.Name,tn.Tag.ToString());
					}
					// An empty destination means the folder dialog was cancelled, so nothing is
					// started and the former state is put back.
					if(destination != String.Empty)
					{
						// The two paths travel to the thread boxed in one struct, because
						// ParameterizedThreadStart takes a single object.
						Thread thread								= new Thread(new ParameterizedThreadStart(CopyDirectoryThread));
						DirectoryCopyParamStruct parms;
						parms.Source								= source;
						parms.Destination							= destination;
						thread.IsBackground							= true;
						thread.CurrentCulture						= ci;
						thread.CurrentUICulture						= ci;
						thread.Start(parms);
					}
					else
					{
						Properties.Settings.Default.Activated               = wasActivated;
						Properties.Settings.Default.Save();
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			// Reselecting the node refreshes the details. A file or folder node loses any status
			// note and colour that NodeClick added, since its text is rebuilt from the path.
			treeDirectories.Focus();
			treeDirectories.SelectedNode							= tn; // get default details view
			if(tn.Tag.GetType() != typeof(Seal))
			{
				tn.Text												= new FileInfo(tn.Name).Name;
				tn.ForeColor										= Color.Black;
			}
		}

		/// <summary>
		/// Pair of paths handed to CopyDirectoryThread.
		/// </summary>
		private struct DirectoryCopyParamStruct
		{
			public string Source;
			public string Destination;
		}

		/// <summary>
		/// Starts the folder copy through Mirror.DirectoryCopy, then shows the restoring panel with
		/// an animation that ticks every 250 ms. After a 2-second pause it polls Queue.State every
		/// 250 ms until the state leaves Processing. It then stops the animation, shows the done
		/// image and folder name, and writes back the saved Activated value.
		/// </summary>
		private void CopyDirectoryThread(object param)
		{
			DirectoryCopyParamStruct parms						= (DirectoryCopyParamStruct)param;
			Mirror.DirectoryCopy(parms.Source,parms.Destination);
			Invoker.SetVisibility(panelDirectoryRestore,true);
			Invoker.SetLabelText(lblDirectoryRestore,rm.GetString("msg_restoring"));
			timAni												= new System.Threading.Timer(new TimerCallback(timAni_Tick));
			timAni.Change(0,250); // start, interval
			System.Threading.Thread.Sleep(2000);
			while(Queue.State == QueueState.Processing)
			{
				System.Threading.Thread.Sleep(250);
			}
			timAni.Dispose();

			Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.FolderRestoreOK);
			Invoker.SetLabelText(lblDirectoryRestore,new DirectoryInfo(parms.Destination).Name+" "+rm.GetString("msg_restored"));
			Properties.Settings.Default.Activated               = wasActivated;
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Finishes a file restore. At 100 percent, the restored file's attributes are reset to
		/// Normal, its last write time is set to now, and the done image and name are shown;
		/// otherwise both progress panels are hidden. Errors are shown in a message box. The
		/// finally block re-enables the restore button and the tree and writes back Activated, so
		/// this happens even when the copy fails.
		/// </summary>
		private void jc_OnCopyFinishedEvent(object sender, JunkCopyEventArgs jcea)
		{
			// The three handlers are subscribed on each restore click and act for that restore only.
			JunkCopy.OnCopyStartedEvent        -= new JunkCopy.MessageEventHandler(jc_OnCopyStartedEvent);
			JunkCopy.OnCopyProgressChangedEvent-= new JunkCopy.MessageEventHandler(jc_OnCopyProgressChangedEvent);
			JunkCopy.OnCopyFinishedEvent       -= new JunkCopy.MessageEventHandler(jc_OnCopyFinishedEvent);
			try
			{
				Thread.Sleep(1000);
				if(jcea.progressPercentage == 100)
				{
					DateTime restoreDateTime				= DateTime.Now;
					File.SetAttributes(jcea.destination,System.IO.FileAttributes.Normal);
					File.SetLastWriteTime(jcea.destination,restoreDateTime);

					Invoker.SetVisibility(panelFileRestore,false);
					Invoker.SetVisibility(panelDirectoryRestore,true);
					Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.fileRestoreOK);
					Invoker.SetLabelText(lblDirectoryRestore,new FileInfo(jcea.source).Name+" "+rm.GetString("msg_restored"));
				}
				else
				{
					Invoker.SetVisibility(panelFileRestore,false);
					Invoker.SetVisibility(panelDirectoryRestore,false);
				}
				Console.WriteLine("onCopyfinished: setting activation back");
				Properties.Settings.Default.Activated               = wasActivated;
				Properties.Settings.Default.Save();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,rm.GetString("msg_copyerror"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				Invoker.SetVisibility(panelFileRestore,false);
				Invoker.SetVisibility(panelDirectoryRestore,false);
			}
			finally
			{
				Invoker.EnableControl(btRestore,true);
				Invoker.EnableControl(treeDirectories,true);
				Console.WriteLine("onCopyfinished2: setting activation back");
				Properties.Settings.Default.Activated               = wasActivated;
				Properties.Settings.Default.Save();
			}
		}

		#region Progressbar File Restore
		/// <summary>
		/// Shows the copy's percentage on the restore progress bar.
		/// </summary>
		private void jc_OnCopyProgressChangedEvent(object sender, JunkCopyEventArgs jcea)
		{
			Invoker.SetProgressBarValue(progressBarRestore,jcea.progressPercentage);
		}

		/// <summary>
		/// Locks the restore button and the tree while a file copy runs; jc_OnCopyFinishedEvent
		/// unlocks them in its finally block.
		/// </summary>
		private void jc_OnCopyStartedEvent(object sender, JunkCopyEventArgs jcea)
		{
			Invoker.EnableControl(btRestore,false);
			Invoker.EnableControl(treeDirectories,false);
			Invoker.SetVisibility(panelFileRestore,true);
			Invoker.SetVisibility(lblProgress,true);
			Invoker.SetVisibility(progressBarRestore,true);
		}
		#endregion
		#region ANI in archiv view
		/// <summary>
		/// Shows the next busy frame on each tick. Values 0 to 6 show frames busy1 to busy7. At 7,
		/// busy0 is shown and the index is reset to 0, and the increment after the switch then
		/// makes it 1, so the next tick shows busy2. Exceptions go to Mirror.OnException.
		/// </summary>
		private void timAni_Tick(object state)
		{
			try
			{
				switch(currentIco)
				{
					case 0:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy1_png);
						break;
					case 1:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy2_png);
						break;
					case 2:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy3_png);
						break;
					case 3:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy4_png);
						break;
					case 4:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy5_png);
						break;
					case 5:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy6_png);
						break;
					case 6:
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy7_png);
						break;
					case 7:
						currentIco = 0;
						Invoker.SetPictureBoxImage(pictureProgress,Properties.Resources.cd2_busy0_png);
						break;
				}
				currentIco++;
			}
			catch(Exception ex)
			{
				Mirror.OnException(ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// Recounts archive and seal files in the background; the button stays disabled until the
		/// count ends.
		/// </summary>
		private void btRefreshCounter_Click(object sender, System.EventArgs e)
		{
			CountArchivedFilesAsync();
		}

		#endregion

		/// <summary>
		/// Closes the shared database connection along with the designer components, but only when
		/// disposing and components exist.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				if (sqlConnection.State != ConnectionState.Closed )
				{
					sqlConnection.Close();
				}
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		// Required method for Designer support
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeTab));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btRefreshCounter = new System.Windows.Forms.Button();
			this.panelHolder = new System.Windows.Forms.Panel();
			this.panelRestore = new System.Windows.Forms.Panel();
			this.panelTree = new System.Windows.Forms.Panel();
			this.treeDirectories = new System.Windows.Forms.TreeView();
			this.imageListHome = new System.Windows.Forms.ImageList(this.components);
			this.panelFileDetails = new System.Windows.Forms.Panel();
			this.btRestore = new System.Windows.Forms.Button();
			this.grpOrigDetail = new System.Windows.Forms.GroupBox();
			this.lbMissing = new System.Windows.Forms.Label();
			this.lbOrigSizeValue = new System.Windows.Forms.Label();
			this.lbOrigSavedValue = new System.Windows.Forms.Label();
			this.lbOrigSize = new System.Windows.Forms.Label();
			this.lbOrigSaved = new System.Windows.Forms.Label();
			this.grpCopyDetail = new System.Windows.Forms.GroupBox();
			this.lbCopySizeValue = new System.Windows.Forms.Label();
			this.lbCopySavedValue = new System.Windows.Forms.Label();
			this.lbCopySize = new System.Windows.Forms.Label();
			this.lbCopySaved = new System.Windows.Forms.Label();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelDirectoryRestore = new System.Windows.Forms.Panel();
			this.lblDirectoryRestore = new System.Windows.Forms.Label();
			this.pictureProgress = new System.Windows.Forms.PictureBox();
			this.panelFileRestore = new System.Windows.Forms.Panel();
			this.progressBarRestore = new System.Windows.Forms.ProgressBar();
			this.lblProgress = new System.Windows.Forms.Label();
			this.lbArchiveBrowserHeader = new System.Windows.Forms.Label();
			this.panelStatistik = new System.Windows.Forms.Panel();
			this.lbSinceStart = new System.Windows.Forms.Label();
			this.lbCheckedFiles = new System.Windows.Forms.Label();
			this.lbFilesChecked = new System.Windows.Forms.Label();
			this.lbSavedFiles = new System.Windows.Forms.Label();
			this.lbFilesCopied = new System.Windows.Forms.Label();
			this.lbDeletedFiles = new System.Windows.Forms.Label();
			this.lbFilesDeleted = new System.Windows.Forms.Label();
			this.panelSettings = new System.Windows.Forms.Panel();
			this.panelLatestVersion = new System.Windows.Forms.Panel();
			this.linkClonedir = new System.Windows.Forms.LinkLabel();
			this.lblVisit = new System.Windows.Forms.Label();
			this.lbProcessPriorityValue = new System.Windows.Forms.Label();
			this.lbProcessPriority = new System.Windows.Forms.Label();
			this.trackProcessPriority = new System.Windows.Forms.TrackBar();
			this.lblAutostart = new System.Windows.Forms.Label();
			this.cmbLanguage = new ImageCombo();
			this.imageFlags = new System.Windows.Forms.ImageList(this.components);
			this.chkAutostart = new System.Windows.Forms.CheckBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.panelLog = new System.Windows.Forms.Panel();
			this.lstDeleteLog = new System.Windows.Forms.ListView();
			this.colDeleteDate = new System.Windows.Forms.ColumnHeader();
			this.colDeleteFile = new System.Windows.Forms.ColumnHeader();
			this.colDeleteSize = new System.Windows.Forms.ColumnHeader();
			this.lstCopyLog = new System.Windows.Forms.ListView();
			this.colCopyDate = new System.Windows.Forms.ColumnHeader();
			this.colCopyFile = new System.Windows.Forms.ColumnHeader();
			this.colCopySize = new System.Windows.Forms.ColumnHeader();
			this.lstExceptionLog = new System.Windows.Forms.ListView();
			this.colExceptionDate = new System.Windows.Forms.ColumnHeader();
			this.colException = new System.Windows.Forms.ColumnHeader();
			this.panelFooter = new System.Windows.Forms.Panel();
			this.btnClearLog = new System.Windows.Forms.Button();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelTool = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lbAvailableSealsValue = new System.Windows.Forms.Label();
			this.lbAvailableSeals = new System.Windows.Forms.Label();
			this.lbFilesInArchiveValue = new System.Windows.Forms.Label();
			this.lbFilesInArchive = new System.Windows.Forms.Label();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolBtnArchive = new System.Windows.Forms.ToolStripButton();
			this.toolBtnCopy = new System.Windows.Forms.ToolStripButton();
			this.toolBtnDelete = new System.Windows.Forms.ToolStripButton();
			this.toolBtnException = new System.Windows.Forms.ToolStripButton();
			this.toolStatistik = new System.Windows.Forms.ToolStripButton();
			this.toolSettings = new System.Windows.Forms.ToolStripButton();
			this.lbHome = new Cydedor.VerticalLabel.VerticalLabel();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.panelHolder.SuspendLayout();
			this.panelRestore.SuspendLayout();
			this.panelTree.SuspendLayout();
			this.panelFileDetails.SuspendLayout();
			this.grpOrigDetail.SuspendLayout();
			this.grpCopyDetail.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.panelDirectoryRestore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureProgress)).BeginInit();
			this.panelFileRestore.SuspendLayout();
			this.panelStatistik.SuspendLayout();
			this.panelSettings.SuspendLayout();
			this.panelLatestVersion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackProcessPriority)).BeginInit();
			this.panelLog.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelTool.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// btRefreshCounter
			// 
			this.btRefreshCounter.AccessibleDescription = null;
			this.btRefreshCounter.AccessibleName = null;
			resources.ApplyResources(this.btRefreshCounter, "btRefreshCounter");
			this.btRefreshCounter.BackgroundImage = null;
			this.btRefreshCounter.FlatAppearance.BorderSize = 0;
			this.btRefreshCounter.Font = null;
			this.btRefreshCounter.Image = global::Cydedor.CLONEdir2.Properties.Resources.sync;
			this.btRefreshCounter.Name = "btRefreshCounter";
			this.toolTip1.SetToolTip(this.btRefreshCounter, resources.GetString("btRefreshCounter.ToolTip"));
			this.btRefreshCounter.UseVisualStyleBackColor = true;
			this.btRefreshCounter.Click += new System.EventHandler(this.btRefreshCounter_Click);
			// 
			// panelHolder
			// 
			this.panelHolder.AccessibleDescription = null;
			this.panelHolder.AccessibleName = null;
			resources.ApplyResources(this.panelHolder, "panelHolder");
			this.panelHolder.BackColor = System.Drawing.Color.Transparent;
			this.panelHolder.BackgroundImage = null;
			this.panelHolder.Controls.Add(this.panelRestore);
			this.panelHolder.Controls.Add(this.panelStatistik);
			this.panelHolder.Controls.Add(this.panelSettings);
			this.panelHolder.Controls.Add(this.panelLog);
			this.panelHolder.Font = null;
			this.panelHolder.Name = "panelHolder";
			this.toolTip1.SetToolTip(this.panelHolder, resources.GetString("panelHolder.ToolTip"));
			// 
			// panelRestore
			// 
			this.panelRestore.AccessibleDescription = null;
			this.panelRestore.AccessibleName = null;
			resources.ApplyResources(this.panelRestore, "panelRestore");
			this.panelRestore.BackColor = System.Drawing.Color.Linen;
			this.panelRestore.BackgroundImage = null;
			this.panelRestore.Controls.Add(this.panelTree);
			this.panelRestore.Controls.Add(this.panelFileDetails);
			this.panelRestore.Controls.Add(this.lbArchiveBrowserHeader);
			this.panelRestore.Font = null;
			this.panelRestore.Name = "panelRestore";
			this.toolTip1.SetToolTip(this.panelRestore, resources.GetString("panelRestore.ToolTip"));
			// 
			// panelTree
			// 
			this.panelTree.AccessibleDescription = null;
			this.panelTree.AccessibleName = null;
			resources.ApplyResources(this.panelTree, "panelTree");
			this.panelTree.BackgroundImage = null;
			this.panelTree.Controls.Add(this.treeDirectories);
			this.panelTree.Font = null;
			this.panelTree.Name = "panelTree";
			this.toolTip1.SetToolTip(this.panelTree, resources.GetString("panelTree.ToolTip"));
			// 
			// treeDirectories
			// 
			this.treeDirectories.AccessibleDescription = null;
			this.treeDirectories.AccessibleName = null;
			resources.ApplyResources(this.treeDirectories, "treeDirectories");
			this.treeDirectories.BackColor = System.Drawing.Color.White;
			this.treeDirectories.BackgroundImage = null;
			this.treeDirectories.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeDirectories.Font = null;
			this.treeDirectories.ImageList = this.imageListHome;
			this.treeDirectories.Name = "treeDirectories";
			this.toolTip1.SetToolTip(this.treeDirectories, resources.GetString("treeDirectories.ToolTip"));
			this.treeDirectories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDirectories_AfterSelect);
			this.treeDirectories.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDirectories_NodeMouseClick);
			// 
			// imageListHome
			// 
			this.imageListHome.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHome.ImageStream")));
			this.imageListHome.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListHome.Images.SetKeyName(0, "drive.ico");
			this.imageListHome.Images.SetKeyName(1, "driveOpen.ico");
			this.imageListHome.Images.SetKeyName(2, "Folder.ico");
			this.imageListHome.Images.SetKeyName(3, "FolderOpen.ico");
			this.imageListHome.Images.SetKeyName(4, "file.png");
			this.imageListHome.Images.SetKeyName(5, "fileOpen.png");
			this.imageListHome.Images.SetKeyName(6, "seal.ico");
			// 
			// panelFileDetails
			// 
			this.panelFileDetails.AccessibleDescription = null;
			this.panelFileDetails.AccessibleName = null;
			resources.ApplyResources(this.panelFileDetails, "panelFileDetails");
			this.panelFileDetails.BackColor = System.Drawing.Color.LightGray;
			this.panelFileDetails.BackgroundImage = null;
			this.panelFileDetails.Controls.Add(this.btRestore);
			this.panelFileDetails.Controls.Add(this.grpOrigDetail);
			this.panelFileDetails.Controls.Add(this.grpCopyDetail);
			this.panelFileDetails.Controls.Add(this.panelBottom);
			this.panelFileDetails.Font = null;
			this.panelFileDetails.Name = "panelFileDetails";
			this.toolTip1.SetToolTip(this.panelFileDetails, resources.GetString("panelFileDetails.ToolTip"));
			// 
			// btRestore
			// 
			this.btRestore.AccessibleDescription = null;
			this.btRestore.AccessibleName = null;
			resources.ApplyResources(this.btRestore, "btRestore");
			this.btRestore.BackgroundImage = null;
			this.btRestore.Font = null;
			this.btRestore.Name = "btRestore";
			this.toolTip1.SetToolTip(this.btRestore, resources.GetString("btRestore.ToolTip"));
			this.btRestore.UseVisualStyleBackColor = true;
			this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
			// 
			// grpOrigDetail
			// 
			this.grpOrigDetail.AccessibleDescription = null;
			this.grpOrigDetail.AccessibleName = null;
			resources.ApplyResources(this.grpOrigDetail, "grpOrigDetail");
			this.grpOrigDetail.BackgroundImage = null;
			this.grpOrigDetail.Controls.Add(this.lbMissing);
			this.grpOrigDetail.Controls.Add(this.lbOrigSizeValue);
			this.grpOrigDetail.Controls.Add(this.lbOrigSavedValue);
			this.grpOrigDetail.Controls.Add(this.lbOrigSize);
			this.grpOrigDetail.Controls.Add(this.lbOrigSaved);
			this.grpOrigDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpOrigDetail.Font = null;
			this.grpOrigDetail.Name = "grpOrigDetail";
			this.grpOrigDetail.TabStop = false;
			this.toolTip1.SetToolTip(this.grpOrigDetail, resources.GetString("grpOrigDetail.ToolTip"));
			// 
			// lbMissing
			// 
			this.lbMissing.AccessibleDescription = null;
			this.lbMissing.AccessibleName = null;
			resources.ApplyResources(this.lbMissing, "lbMissing");
			this.lbMissing.Font = null;
			this.lbMissing.Name = "lbMissing";
			this.toolTip1.SetToolTip(this.lbMissing, resources.GetString("lbMissing.ToolTip"));
			// 
			// lbOrigSizeValue
			// 
			this.lbOrigSizeValue.AccessibleDescription = null;
			this.lbOrigSizeValue.AccessibleName = null;
			resources.ApplyResources(this.lbOrigSizeValue, "lbOrigSizeValue");
			this.lbOrigSizeValue.Font = null;
			this.lbOrigSizeValue.Name = "lbOrigSizeValue";
			this.toolTip1.SetToolTip(this.lbOrigSizeValue, resources.GetString("lbOrigSizeValue.ToolTip"));
			// 
			// lbOrigSavedValue
			// 
			this.lbOrigSavedValue.AccessibleDescription = null;
			this.lbOrigSavedValue.AccessibleName = null;
			resources.ApplyResources(this.lbOrigSavedValue, "lbOrigSavedValue");
			this.lbOrigSavedValue.Font = null;
			this.lbOrigSavedValue.Name = "lbOrigSavedValue";
			this.toolTip1.SetToolTip(this.lbOrigSavedValue, resources.GetString("lbOrigSavedValue.ToolTip"));
			// 
			// lbOrigSize
			// 
			this.lbOrigSize.AccessibleDescription = null;
			this.lbOrigSize.AccessibleName = null;
			resources.ApplyResources(this.lbOrigSize, "lbOrigSize");
			this.lbOrigSize.Font = null;
			this.lbOrigSize.Name = "lbOrigSize";
			this.toolTip1.SetToolTip(this.lbOrigSize, resources.GetString("lbOrigSize.ToolTip"));
			// 
			// lbOrigSaved
			// 
			this.lbOrigSaved.AccessibleDescription = null;
			this.lbOrigSaved.AccessibleName = null;
			resources.ApplyResources(this.lbOrigSaved, "lbOrigSaved");
			this.lbOrigSaved.Font = null;
			this.lbOrigSaved.Name = "lbOrigSaved";
			this.toolTip1.SetToolTip(this.lbOrigSaved, resources.GetString("lbOrigSaved.ToolTip"));
			// 
			// grpCopyDetail
			// 
			this.grpCopyDetail.AccessibleDescription = null;
			this.grpCopyDetail.AccessibleName = null;
			resources.ApplyResources(this.grpCopyDetail, "grpCopyDetail");
			this.grpCopyDetail.BackgroundImage = null;
			this.grpCopyDetail.Controls.Add(this.lbCopySizeValue);
			this.grpCopyDetail.Controls.Add(this.lbCopySavedValue);
			this.grpCopyDetail.Controls.Add(this.lbCopySize);
			this.grpCopyDetail.Controls.Add(this.lbCopySaved);
			this.grpCopyDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grpCopyDetail.Font = null;
			this.grpCopyDetail.Name = "grpCopyDetail";
			this.grpCopyDetail.TabStop = false;
			this.toolTip1.SetToolTip(this.grpCopyDetail, resources.GetString("grpCopyDetail.ToolTip"));
			// 
			// lbCopySizeValue
			// 
			this.lbCopySizeValue.AccessibleDescription = null;
			this.lbCopySizeValue.AccessibleName = null;
			resources.ApplyResources(this.lbCopySizeValue, "lbCopySizeValue");
			this.lbCopySizeValue.Font = null;
			this.lbCopySizeValue.Name = "lbCopySizeValue";
			this.toolTip1.SetToolTip(this.lbCopySizeValue, resources.GetString("lbCopySizeValue.ToolTip"));
			// 
			// lbCopySavedValue
			// 
			this.lbCopySavedValue.AccessibleDescription = null;
			this.lbCopySavedValue.AccessibleName = null;
			resources.ApplyResources(this.lbCopySavedValue, "lbCopySavedValue");
			this.lbCopySavedValue.Font = null;
			this.lbCopySavedValue.Name = "lbCopySavedValue";
			this.toolTip1.SetToolTip(this.lbCopySavedValue, resources.GetString("lbCopySavedValue.ToolTip"));
			// 
			// lbCopySize
			// 
			this.lbCopySize.AccessibleDescription = null;
			this.lbCopySize.AccessibleName = null;
			resources.ApplyResources(this.lbCopySize, "lbCopySize");
			this.lbCopySize.Font = null;
			this.lbCopySize.Name = "lbCopySize";
			this.toolTip1.SetToolTip(this.lbCopySize, resources.GetString("lbCopySize.ToolTip"));
			// 
			// lbCopySaved
			// 
			this.lbCopySaved.AccessibleDescription = null;
			this.lbCopySaved.AccessibleName = null;
			resources.ApplyResources(this.lbCopySaved, "lbCopySaved");
			this.lbCopySaved.Font = null;
			this.lbCopySaved.Name = "lbCopySaved";
			this.toolTip1.SetToolTip(this.lbCopySaved, resources.GetString("lbCopySaved.ToolTip"));
			// 
			// panelBottom
			// 
			this.panelBottom.AccessibleDescription = null;
			this.panelBottom.AccessibleName = null;
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.BackgroundImage = null;
			this.panelBottom.Controls.Add(this.panelDirectoryRestore);
			this.panelBottom.Controls.Add(this.panelFileRestore);
			this.panelBottom.Font = null;
			this.panelBottom.Name = "panelBottom";
			this.toolTip1.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
			// 
			// panelDirectoryRestore
			// 
			this.panelDirectoryRestore.AccessibleDescription = null;
			this.panelDirectoryRestore.AccessibleName = null;
			resources.ApplyResources(this.panelDirectoryRestore, "panelDirectoryRestore");
			this.panelDirectoryRestore.BackColor = System.Drawing.Color.LightGray;
			this.panelDirectoryRestore.BackgroundImage = null;
			this.panelDirectoryRestore.Controls.Add(this.lblDirectoryRestore);
			this.panelDirectoryRestore.Controls.Add(this.pictureProgress);
			this.panelDirectoryRestore.Font = null;
			this.panelDirectoryRestore.Name = "panelDirectoryRestore";
			this.toolTip1.SetToolTip(this.panelDirectoryRestore, resources.GetString("panelDirectoryRestore.ToolTip"));
			// 
			// lblDirectoryRestore
			// 
			this.lblDirectoryRestore.AccessibleDescription = null;
			this.lblDirectoryRestore.AccessibleName = null;
			resources.ApplyResources(this.lblDirectoryRestore, "lblDirectoryRestore");
			this.lblDirectoryRestore.Font = null;
			this.lblDirectoryRestore.Name = "lblDirectoryRestore";
			this.toolTip1.SetToolTip(this.lblDirectoryRestore, resources.GetString("lblDirectoryRestore.ToolTip"));
			// 
			// pictureProgress
			// 
			this.pictureProgress.AccessibleDescription = null;
			this.pictureProgress.AccessibleName = null;
			resources.ApplyResources(this.pictureProgress, "pictureProgress");
			this.pictureProgress.BackgroundImage = null;
			this.pictureProgress.Font = null;
			this.pictureProgress.ImageLocation = null;
			this.pictureProgress.Name = "pictureProgress";
			this.pictureProgress.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureProgress, resources.GetString("pictureProgress.ToolTip"));
			// 
			// panelFileRestore
			// 
			this.panelFileRestore.AccessibleDescription = null;
			this.panelFileRestore.AccessibleName = null;
			resources.ApplyResources(this.panelFileRestore, "panelFileRestore");
			this.panelFileRestore.BackgroundImage = null;
			this.panelFileRestore.Controls.Add(this.progressBarRestore);
			this.panelFileRestore.Controls.Add(this.lblProgress);
			this.panelFileRestore.Font = null;
			this.panelFileRestore.Name = "panelFileRestore";
			this.toolTip1.SetToolTip(this.panelFileRestore, resources.GetString("panelFileRestore.ToolTip"));
			// 
			// progressBarRestore
			// 
			this.progressBarRestore.AccessibleDescription = null;
			this.progressBarRestore.AccessibleName = null;
			resources.ApplyResources(this.progressBarRestore, "progressBarRestore");
			this.progressBarRestore.BackgroundImage = null;
			this.progressBarRestore.Font = null;
			this.progressBarRestore.Name = "progressBarRestore";
			this.progressBarRestore.Step = 1;
			this.toolTip1.SetToolTip(this.progressBarRestore, resources.GetString("progressBarRestore.ToolTip"));
			// 
			// lblProgress
			// 
			this.lblProgress.AccessibleDescription = null;
			this.lblProgress.AccessibleName = null;
			resources.ApplyResources(this.lblProgress, "lblProgress");
			this.lblProgress.Font = null;
			this.lblProgress.Name = "lblProgress";
			this.toolTip1.SetToolTip(this.lblProgress, resources.GetString("lblProgress.ToolTip"));
			// 
			// lbArchiveBrowserHeader
			// 
			this.lbArchiveBrowserHeader.AccessibleDescription = null;
			this.lbArchiveBrowserHeader.AccessibleName = null;
			resources.ApplyResources(this.lbArchiveBrowserHeader, "lbArchiveBrowserHeader");
			this.lbArchiveBrowserHeader.BackColor = System.Drawing.Color.LightGray;
			this.lbArchiveBrowserHeader.Name = "lbArchiveBrowserHeader";
			this.toolTip1.SetToolTip(this.lbArchiveBrowserHeader, resources.GetString("lbArchiveBrowserHeader.ToolTip"));
			// 
			// panelStatistik
			// 
			this.panelStatistik.AccessibleDescription = null;
			this.panelStatistik.AccessibleName = null;
			resources.ApplyResources(this.panelStatistik, "panelStatistik");
			this.panelStatistik.BackColor = System.Drawing.Color.White;
			this.panelStatistik.BackgroundImage = null;
			this.panelStatistik.Controls.Add(this.lbSinceStart);
			this.panelStatistik.Controls.Add(this.lbCheckedFiles);
			this.panelStatistik.Controls.Add(this.lbFilesChecked);
			this.panelStatistik.Controls.Add(this.lbSavedFiles);
			this.panelStatistik.Controls.Add(this.lbFilesCopied);
			this.panelStatistik.Controls.Add(this.lbDeletedFiles);
			this.panelStatistik.Controls.Add(this.lbFilesDeleted);
			this.panelStatistik.Font = null;
			this.panelStatistik.Name = "panelStatistik";
			this.toolTip1.SetToolTip(this.panelStatistik, resources.GetString("panelStatistik.ToolTip"));
			// 
			// lbSinceStart
			// 
			this.lbSinceStart.AccessibleDescription = null;
			this.lbSinceStart.AccessibleName = null;
			resources.ApplyResources(this.lbSinceStart, "lbSinceStart");
			this.lbSinceStart.Name = "lbSinceStart";
			this.toolTip1.SetToolTip(this.lbSinceStart, resources.GetString("lbSinceStart.ToolTip"));
			// 
			// lbCheckedFiles
			// 
			this.lbCheckedFiles.AccessibleDescription = null;
			this.lbCheckedFiles.AccessibleName = null;
			resources.ApplyResources(this.lbCheckedFiles, "lbCheckedFiles");
			this.lbCheckedFiles.Name = "lbCheckedFiles";
			this.toolTip1.SetToolTip(this.lbCheckedFiles, resources.GetString("lbCheckedFiles.ToolTip"));
			// 
			// lbFilesChecked
			// 
			this.lbFilesChecked.AccessibleDescription = null;
			this.lbFilesChecked.AccessibleName = null;
			resources.ApplyResources(this.lbFilesChecked, "lbFilesChecked");
			this.lbFilesChecked.Name = "lbFilesChecked";
			this.toolTip1.SetToolTip(this.lbFilesChecked, resources.GetString("lbFilesChecked.ToolTip"));
			// 
			// lbSavedFiles
			// 
			this.lbSavedFiles.AccessibleDescription = null;
			this.lbSavedFiles.AccessibleName = null;
			resources.ApplyResources(this.lbSavedFiles, "lbSavedFiles");
			this.lbSavedFiles.Name = "lbSavedFiles";
			this.toolTip1.SetToolTip(this.lbSavedFiles, resources.GetString("lbSavedFiles.ToolTip"));
			// 
			// lbFilesCopied
			// 
			this.lbFilesCopied.AccessibleDescription = null;
			this.lbFilesCopied.AccessibleName = null;
			resources.ApplyResources(this.lbFilesCopied, "lbFilesCopied");
			this.lbFilesCopied.Name = "lbFilesCopied";
			this.toolTip1.SetToolTip(this.lbFilesCopied, resources.GetString("lbFilesCopied.ToolTip"));
			// 
			// lbDeletedFiles
			// 
			this.lbDeletedFiles.AccessibleDescription = null;
			this.lbDeletedFiles.AccessibleName = null;
			resources.ApplyResources(this.lbDeletedFiles, "lbDeletedFiles");
			this.lbDeletedFiles.Name = "lbDeletedFiles";
			this.toolTip1.SetToolTip(this.lbDeletedFiles, resources.GetString("lbDeletedFiles.ToolTip"));
			// 
			// lbFilesDeleted
			// 
			this.lbFilesDeleted.AccessibleDescription = null;
			this.lbFilesDeleted.AccessibleName = null;
			resources.ApplyResources(this.lbFilesDeleted, "lbFilesDeleted");
			this.lbFilesDeleted.Name = "lbFilesDeleted";
			this.toolTip1.SetToolTip(this.lbFilesDeleted, resources.GetString("lbFilesDeleted.ToolTip"));
			// 
			// panelSettings
			// 
			this.panelSettings.AccessibleDescription = null;
			this.panelSettings.AccessibleName = null;
			resources.ApplyResources(this.panelSettings, "panelSettings");
			this.panelSettings.BackColor = System.Drawing.Color.White;
			this.panelSettings.BackgroundImage = null;
			this.panelSettings.Controls.Add(this.panelLatestVersion);
			this.panelSettings.Controls.Add(this.lbProcessPriorityValue);
			this.panelSettings.Controls.Add(this.lbProcessPriority);
			this.panelSettings.Controls.Add(this.trackProcessPriority);
			this.panelSettings.Controls.Add(this.lblAutostart);
			this.panelSettings.Controls.Add(this.cmbLanguage);
			this.panelSettings.Controls.Add(this.chkAutostart);
			this.panelSettings.Controls.Add(this.lblLanguage);
			this.panelSettings.Font = null;
			this.panelSettings.Name = "panelSettings";
			this.toolTip1.SetToolTip(this.panelSettings, resources.GetString("panelSettings.ToolTip"));
			// 
			// panelLatestVersion
			// 
			this.panelLatestVersion.AccessibleDescription = null;
			this.panelLatestVersion.AccessibleName = null;
			resources.ApplyResources(this.panelLatestVersion, "panelLatestVersion");
			this.panelLatestVersion.BackColor = System.Drawing.Color.LightGray;
			this.panelLatestVersion.BackgroundImage = null;
			this.panelLatestVersion.Controls.Add(this.linkClonedir);
			this.panelLatestVersion.Controls.Add(this.lblVisit);
			this.panelLatestVersion.Font = null;
			this.panelLatestVersion.Name = "panelLatestVersion";
			this.toolTip1.SetToolTip(this.panelLatestVersion, resources.GetString("panelLatestVersion.ToolTip"));
			// 
			// linkClonedir
			// 
			this.linkClonedir.AccessibleDescription = null;
			this.linkClonedir.AccessibleName = null;
			resources.ApplyResources(this.linkClonedir, "linkClonedir");
			this.linkClonedir.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.linkClonedir.LinkColor = System.Drawing.Color.Black;
			this.linkClonedir.Name = "linkClonedir";
			this.linkClonedir.TabStop = true;
			this.toolTip1.SetToolTip(this.linkClonedir, resources.GetString("linkClonedir.ToolTip"));
			this.linkClonedir.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClonedir_LinkClicked);
			// 
			// lblVisit
			// 
			this.lblVisit.AccessibleDescription = null;
			this.lblVisit.AccessibleName = null;
			resources.ApplyResources(this.lblVisit, "lblVisit");
			this.lblVisit.Name = "lblVisit";
			this.toolTip1.SetToolTip(this.lblVisit, resources.GetString("lblVisit.ToolTip"));
			// 
			// lbProcessPriorityValue
			// 
			this.lbProcessPriorityValue.AccessibleDescription = null;
			this.lbProcessPriorityValue.AccessibleName = null;
			resources.ApplyResources(this.lbProcessPriorityValue, "lbProcessPriorityValue");
			this.lbProcessPriorityValue.Font = null;
			this.lbProcessPriorityValue.Name = "lbProcessPriorityValue";
			this.toolTip1.SetToolTip(this.lbProcessPriorityValue, resources.GetString("lbProcessPriorityValue.ToolTip"));
			// 
			// lbProcessPriority
			// 
			this.lbProcessPriority.AccessibleDescription = null;
			this.lbProcessPriority.AccessibleName = null;
			resources.ApplyResources(this.lbProcessPriority, "lbProcessPriority");
			this.lbProcessPriority.Name = "lbProcessPriority";
			this.toolTip1.SetToolTip(this.lbProcessPriority, resources.GetString("lbProcessPriority.ToolTip"));
			// 
			// trackProcessPriority
			// 
			this.trackProcessPriority.AccessibleDescription = null;
			this.trackProcessPriority.AccessibleName = null;
			resources.ApplyResources(this.trackProcessPriority, "trackProcessPriority");
			this.trackProcessPriority.BackgroundImage = null;
			this.trackProcessPriority.Font = null;
			this.trackProcessPriority.LargeChange = 4;
			this.trackProcessPriority.Maximum = 4;
			this.trackProcessPriority.Minimum = 1;
			this.trackProcessPriority.Name = "trackProcessPriority";
			this.trackProcessPriority.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.toolTip1.SetToolTip(this.trackProcessPriority, resources.GetString("trackProcessPriority.ToolTip"));
			this.trackProcessPriority.Value = 1;
			this.trackProcessPriority.ValueChanged += new System.EventHandler(this.trackProcessPriority_ValueChanged);
			// 
			// lblAutostart
			// 
			this.lblAutostart.AccessibleDescription = null;
			this.lblAutostart.AccessibleName = null;
			resources.ApplyResources(this.lblAutostart, "lblAutostart");
			this.lblAutostart.Name = "lblAutostart";
			this.toolTip1.SetToolTip(this.lblAutostart, resources.GetString("lblAutostart.ToolTip"));
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.AccessibleDescription = null;
			this.cmbLanguage.AccessibleName = null;
			resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
			this.cmbLanguage.BackgroundImage = null;
			this.cmbLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLanguage.FormattingEnabled = true;
			this.cmbLanguage.ImageList = this.imageFlags;
			this.cmbLanguage.Name = "cmbLanguage";
			this.toolTip1.SetToolTip(this.cmbLanguage, resources.GetString("cmbLanguage.ToolTip"));
			// 
			// imageFlags
			// 
			this.imageFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFlags.ImageStream")));
			this.imageFlags.TransparentColor = System.Drawing.Color.Transparent;
			this.imageFlags.Images.SetKeyName(0, "uk.gif");
			this.imageFlags.Images.SetKeyName(1, "de.png");
			this.imageFlags.Images.SetKeyName(2, "hr.png");
			// 
			// chkAutostart
			// 
			this.chkAutostart.AccessibleDescription = null;
			this.chkAutostart.AccessibleName = null;
			resources.ApplyResources(this.chkAutostart, "chkAutostart");
			this.chkAutostart.BackgroundImage = null;
			this.chkAutostart.Name = "chkAutostart";
			this.toolTip1.SetToolTip(this.chkAutostart, resources.GetString("chkAutostart.ToolTip"));
			this.chkAutostart.UseVisualStyleBackColor = true;
			this.chkAutostart.CheckedChanged += new System.EventHandler(this.chkAutostart_CheckedChanged);
			// 
			// lblLanguage
			// 
			this.lblLanguage.AccessibleDescription = null;
			this.lblLanguage.AccessibleName = null;
			resources.ApplyResources(this.lblLanguage, "lblLanguage");
			this.lblLanguage.Name = "lblLanguage";
			this.toolTip1.SetToolTip(this.lblLanguage, resources.GetString("lblLanguage.ToolTip"));
			// 
			// panelLog
			// 
			this.panelLog.AccessibleDescription = null;
			this.panelLog.AccessibleName = null;
			resources.ApplyResources(this.panelLog, "panelLog");
			this.panelLog.BackgroundImage = null;
			this.panelLog.Controls.Add(this.lstDeleteLog);
			this.panelLog.Controls.Add(this.lstCopyLog);
			this.panelLog.Controls.Add(this.lstExceptionLog);
			this.panelLog.Controls.Add(this.panelFooter);
			this.panelLog.Font = null;
			this.panelLog.Name = "panelLog";
			this.toolTip1.SetToolTip(this.panelLog, resources.GetString("panelLog.ToolTip"));
			this.panelLog.Resize += new System.EventHandler(this.panelLog_Resize);
			// 
			// lstDeleteLog
			// 
			this.lstDeleteLog.AccessibleDescription = null;
			this.lstDeleteLog.AccessibleName = null;
			resources.ApplyResources(this.lstDeleteLog, "lstDeleteLog");
			this.lstDeleteLog.BackgroundImage = null;
			this.lstDeleteLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstDeleteLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDeleteDate,
            this.colDeleteFile,
            this.colDeleteSize});
			this.lstDeleteLog.Font = null;
			this.lstDeleteLog.FullRowSelect = true;
			this.lstDeleteLog.Name = "lstDeleteLog";
			this.toolTip1.SetToolTip(this.lstDeleteLog, resources.GetString("lstDeleteLog.ToolTip"));
			this.lstDeleteLog.UseCompatibleStateImageBehavior = false;
			this.lstDeleteLog.View = System.Windows.Forms.View.Details;
			this.lstDeleteLog.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.log_ItemMouseHover);
			// 
			// colDeleteDate
			// 
			resources.ApplyResources(this.colDeleteDate, "colDeleteDate");
			// 
			// colDeleteFile
			// 
			resources.ApplyResources(this.colDeleteFile, "colDeleteFile");
			// 
			// colDeleteSize
			// 
			resources.ApplyResources(this.colDeleteSize, "colDeleteSize");
			// 
			// lstCopyLog
			// 
			this.lstCopyLog.AccessibleDescription = null;
			this.lstCopyLog.AccessibleName = null;
			resources.ApplyResources(this.lstCopyLog, "lstCopyLog");
			this.lstCopyLog.AllowColumnReorder = true;
			this.lstCopyLog.BackgroundImage = null;
			this.lstCopyLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstCopyLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCopyDate,
            this.colCopyFile,
            this.colCopySize});
			this.lstCopyLog.Font = null;
			this.lstCopyLog.FullRowSelect = true;
			this.lstCopyLog.Name = "lstCopyLog";
			this.toolTip1.SetToolTip(this.lstCopyLog, resources.GetString("lstCopyLog.ToolTip"));
			this.lstCopyLog.UseCompatibleStateImageBehavior = false;
			this.lstCopyLog.View = System.Windows.Forms.View.Details;
			this.lstCopyLog.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.log_ItemMouseHover);
			// 
			// colCopyDate
			// 
			resources.ApplyResources(this.colCopyDate, "colCopyDate");
			// 
			// colCopyFile
			// 
			resources.ApplyResources(this.colCopyFile, "colCopyFile");
			// 
			// colCopySize
			// 
			resources.ApplyResources(this.colCopySize, "colCopySize");
			// 
			// lstExceptionLog
			// 
			this.lstExceptionLog.AccessibleDescription = null;
			this.lstExceptionLog.AccessibleName = null;
			resources.ApplyResources(this.lstExceptionLog, "lstExceptionLog");
			this.lstExceptionLog.BackgroundImage = null;
			this.lstExceptionLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstExceptionLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colExceptionDate,
            this.colException});
			this.lstExceptionLog.Font = null;
			this.lstExceptionLog.FullRowSelect = true;
			this.lstExceptionLog.Name = "lstExceptionLog";
			this.toolTip1.SetToolTip(this.lstExceptionLog, resources.GetString("lstExceptionLog.ToolTip"));
			this.lstExceptionLog.UseCompatibleStateImageBehavior = false;
			this.lstExceptionLog.View = System.Windows.Forms.View.Details;
			this.lstExceptionLog.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.log_ItemMouseHover);
			// 
			// colExceptionDate
			// 
			resources.ApplyResources(this.colExceptionDate, "colExceptionDate");
			// 
			// colException
			// 
			resources.ApplyResources(this.colException, "colException");
			// 
			// panelFooter
			// 
			this.panelFooter.AccessibleDescription = null;
			this.panelFooter.AccessibleName = null;
			resources.ApplyResources(this.panelFooter, "panelFooter");
			this.panelFooter.BackColor = System.Drawing.Color.LightGray;
			this.panelFooter.BackgroundImage = null;
			this.panelFooter.Controls.Add(this.btnClearLog);
			this.panelFooter.Font = null;
			this.panelFooter.Name = "panelFooter";
			this.toolTip1.SetToolTip(this.panelFooter, resources.GetString("panelFooter.ToolTip"));
			// 
			// btnClearLog
			// 
			this.btnClearLog.AccessibleDescription = null;
			this.btnClearLog.AccessibleName = null;
			resources.ApplyResources(this.btnClearLog, "btnClearLog");
			this.btnClearLog.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.btnClearLog.BackgroundImage = null;
			this.btnClearLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
			this.btnClearLog.Name = "btnClearLog";
			this.toolTip1.SetToolTip(this.btnClearLog, resources.GetString("btnClearLog.ToolTip"));
			this.btnClearLog.UseVisualStyleBackColor = false;
			this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
			// 
			// panelLeft
			// 
			this.panelLeft.AccessibleDescription = null;
			this.panelLeft.AccessibleName = null;
			resources.ApplyResources(this.panelLeft, "panelLeft");
			this.panelLeft.BackColor = System.Drawing.Color.RosyBrown;
			this.panelLeft.BackgroundImage = global::Cydedor.CLONEdir2.Properties.Resources.fader;
			this.panelLeft.Controls.Add(this.panelTool);
			this.panelLeft.Controls.Add(this.lbHome);
			this.panelLeft.Font = null;
			this.panelLeft.Name = "panelLeft";
			this.toolTip1.SetToolTip(this.panelLeft, resources.GetString("panelLeft.ToolTip"));
			// 
			// panelTool
			// 
			this.panelTool.AccessibleDescription = null;
			this.panelTool.AccessibleName = null;
			resources.ApplyResources(this.panelTool, "panelTool");
			this.panelTool.BackColor = System.Drawing.Color.Transparent;
			this.panelTool.BackgroundImage = null;
			this.panelTool.Controls.Add(this.btRefreshCounter);
			this.panelTool.Controls.Add(this.label1);
			this.panelTool.Controls.Add(this.lbAvailableSealsValue);
			this.panelTool.Controls.Add(this.lbAvailableSeals);
			this.panelTool.Controls.Add(this.lbFilesInArchiveValue);
			this.panelTool.Controls.Add(this.lbFilesInArchive);
			this.panelTool.Controls.Add(this.toolStrip);
			this.panelTool.Font = null;
			this.panelTool.Name = "panelTool";
			this.toolTip1.SetToolTip(this.panelTool, resources.GetString("panelTool.ToolTip"));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// lbAvailableSealsValue
			// 
			this.lbAvailableSealsValue.AccessibleDescription = null;
			this.lbAvailableSealsValue.AccessibleName = null;
			resources.ApplyResources(this.lbAvailableSealsValue, "lbAvailableSealsValue");
			this.lbAvailableSealsValue.ForeColor = System.Drawing.Color.White;
			this.lbAvailableSealsValue.Name = "lbAvailableSealsValue";
			this.toolTip1.SetToolTip(this.lbAvailableSealsValue, resources.GetString("lbAvailableSealsValue.ToolTip"));
			// 
			// lbAvailableSeals
			// 
			this.lbAvailableSeals.AccessibleDescription = null;
			this.lbAvailableSeals.AccessibleName = null;
			resources.ApplyResources(this.lbAvailableSeals, "lbAvailableSeals");
			this.lbAvailableSeals.ForeColor = System.Drawing.Color.White;
			this.lbAvailableSeals.Name = "lbAvailableSeals";
			this.toolTip1.SetToolTip(this.lbAvailableSeals, resources.GetString("lbAvailableSeals.ToolTip"));
			// 
			// lbFilesInArchiveValue
			// 
			this.lbFilesInArchiveValue.AccessibleDescription = null;
			this.lbFilesInArchiveValue.AccessibleName = null;
			resources.ApplyResources(this.lbFilesInArchiveValue, "lbFilesInArchiveValue");
			this.lbFilesInArchiveValue.ForeColor = System.Drawing.Color.White;
			this.lbFilesInArchiveValue.Name = "lbFilesInArchiveValue";
			this.toolTip1.SetToolTip(this.lbFilesInArchiveValue, resources.GetString("lbFilesInArchiveValue.ToolTip"));
			// 
			// lbFilesInArchive
			// 
			this.lbFilesInArchive.AccessibleDescription = null;
			this.lbFilesInArchive.AccessibleName = null;
			resources.ApplyResources(this.lbFilesInArchive, "lbFilesInArchive");
			this.lbFilesInArchive.ForeColor = System.Drawing.Color.White;
			this.lbFilesInArchive.Name = "lbFilesInArchive";
			this.toolTip1.SetToolTip(this.lbFilesInArchive, resources.GetString("lbFilesInArchive.ToolTip"));
			// 
			// toolStrip
			// 
			this.toolStrip.AccessibleDescription = null;
			this.toolStrip.AccessibleName = null;
			resources.ApplyResources(this.toolStrip, "toolStrip");
			this.toolStrip.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip.BackgroundImage = null;
			this.toolStrip.Font = null;
			this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolBtnArchive,
            this.toolBtnCopy,
            this.toolBtnDelete,
            this.toolBtnException,
            this.toolStatistik,
            this.toolSettings});
			this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolTip1.SetToolTip(this.toolStrip, resources.GetString("toolStrip.ToolTip"));
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.AccessibleDescription = null;
			this.toolStripLabel1.AccessibleName = null;
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.BackgroundImage = null;
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// toolBtnArchive
			// 
			this.toolBtnArchive.AccessibleDescription = null;
			this.toolBtnArchive.AccessibleName = null;
			resources.ApplyResources(this.toolBtnArchive, "toolBtnArchive");
			this.toolBtnArchive.BackgroundImage = null;
			this.toolBtnArchive.Checked = true;
			this.toolBtnArchive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolBtnArchive.ForeColor = System.Drawing.Color.White;
			this.toolBtnArchive.Image = global::Cydedor.CLONEdir2.Properties.Resources.browser;
			this.toolBtnArchive.Name = "toolBtnArchive";
			this.toolBtnArchive.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolBtnArchive.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolBtnArchive.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolBtnArchive.Click += new System.EventHandler(this.toolBtnArchive_Click);
			// 
			// toolBtnCopy
			// 
			this.toolBtnCopy.AccessibleDescription = null;
			this.toolBtnCopy.AccessibleName = null;
			resources.ApplyResources(this.toolBtnCopy, "toolBtnCopy");
			this.toolBtnCopy.BackgroundImage = null;
			this.toolBtnCopy.ForeColor = System.Drawing.Color.White;
			this.toolBtnCopy.Image = global::Cydedor.CLONEdir2.Properties.Resources.copy;
			this.toolBtnCopy.Name = "toolBtnCopy";
			this.toolBtnCopy.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolBtnCopy.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolBtnCopy.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolBtnCopy.Click += new System.EventHandler(this.toolBtnCopy_Click);
			// 
			// toolBtnDelete
			// 
			this.toolBtnDelete.AccessibleDescription = null;
			this.toolBtnDelete.AccessibleName = null;
			resources.ApplyResources(this.toolBtnDelete, "toolBtnDelete");
			this.toolBtnDelete.BackgroundImage = null;
			this.toolBtnDelete.ForeColor = System.Drawing.Color.White;
			this.toolBtnDelete.Image = global::Cydedor.CLONEdir2.Properties.Resources.delete;
			this.toolBtnDelete.Name = "toolBtnDelete";
			this.toolBtnDelete.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolBtnDelete.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolBtnDelete.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolBtnDelete.Click += new System.EventHandler(this.toolBtnDelete_Click);
			// 
			// toolBtnException
			// 
			this.toolBtnException.AccessibleDescription = null;
			this.toolBtnException.AccessibleName = null;
			resources.ApplyResources(this.toolBtnException, "toolBtnException");
			this.toolBtnException.BackgroundImage = null;
			this.toolBtnException.ForeColor = System.Drawing.Color.White;
			this.toolBtnException.Image = global::Cydedor.CLONEdir2.Properties.Resources.error;
			this.toolBtnException.Name = "toolBtnException";
			this.toolBtnException.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolBtnException.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolBtnException.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolBtnException.Click += new System.EventHandler(this.toolBtnException_Click);
			// 
			// toolStatistik
			// 
			this.toolStatistik.AccessibleDescription = null;
			this.toolStatistik.AccessibleName = null;
			resources.ApplyResources(this.toolStatistik, "toolStatistik");
			this.toolStatistik.BackgroundImage = null;
			this.toolStatistik.ForeColor = System.Drawing.Color.White;
			this.toolStatistik.Image = global::Cydedor.CLONEdir2.Properties.Resources.statistik;
			this.toolStatistik.Name = "toolStatistik";
			this.toolStatistik.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolStatistik.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolStatistik.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolStatistik.Click += new System.EventHandler(this.toolStatistik_Click);
			// 
			// toolSettings
			// 
			this.toolSettings.AccessibleDescription = null;
			this.toolSettings.AccessibleName = null;
			resources.ApplyResources(this.toolSettings, "toolSettings");
			this.toolSettings.BackgroundImage = null;
			this.toolSettings.ForeColor = System.Drawing.Color.White;
			this.toolSettings.Image = global::Cydedor.CLONEdir2.Properties.Resources.settings;
			this.toolSettings.Name = "toolSettings";
			this.toolSettings.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.toolSettings.MouseLeave += new System.EventHandler(this.toolBtn_MouseLeave);
			this.toolSettings.MouseEnter += new System.EventHandler(this.toolBtn_MouseEnter);
			this.toolSettings.Click += new System.EventHandler(this.toolSettings_Click);
			// 
			// lbHome
			// 
			this.lbHome.AccessibleDescription = null;
			this.lbHome.AccessibleName = null;
			resources.ApplyResources(this.lbHome, "lbHome");
			this.lbHome.BackColor = System.Drawing.Color.LightSlateGray;
			this.lbHome.BackgroundImage = null;
			this.lbHome.ForeColor = System.Drawing.Color.White;
			this.lbHome.Name = "lbHome";
			this.lbHome.RenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbHome.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.lbHome.TextDrawMode = Cydedor.VerticalLabel.DrawMode.VERTICAL_ROT90;
			this.toolTip1.SetToolTip(this.lbHome, resources.GetString("lbHome.ToolTip"));
			this.lbHome.TransparentBackground = false;
			// 
			// folderBrowser
			// 
			resources.ApplyResources(this.folderBrowser, "folderBrowser");
			// 
			// HomeTab
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = null;
			this.Controls.Add(this.panelHolder);
			this.Controls.Add(this.panelLeft);
			this.Font = null;
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "HomeTab";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panelHolder.ResumeLayout(false);
			this.panelHolder.PerformLayout();
			this.panelRestore.ResumeLayout(false);
			this.panelTree.ResumeLayout(false);
			this.panelFileDetails.ResumeLayout(false);
			this.grpOrigDetail.ResumeLayout(false);
			this.grpOrigDetail.PerformLayout();
			this.grpCopyDetail.ResumeLayout(false);
			this.grpCopyDetail.PerformLayout();
			this.panelBottom.ResumeLayout(false);
			this.panelDirectoryRestore.ResumeLayout(false);
			this.panelDirectoryRestore.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureProgress)).EndInit();
			this.panelFileRestore.ResumeLayout(false);
			this.panelFileRestore.PerformLayout();
			this.panelStatistik.ResumeLayout(false);
			this.panelStatistik.PerformLayout();
			this.panelSettings.ResumeLayout(false);
			this.panelSettings.PerformLayout();
			this.panelLatestVersion.ResumeLayout(false);
			this.panelLatestVersion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackProcessPriority)).EndInit();
			this.panelLog.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelTool.ResumeLayout(false);
			this.panelTool.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
