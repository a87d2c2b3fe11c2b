using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Cydedor.CLONEdir2;
using Cydedor.CLONEdir2.Properties;
using Microsoft.Win32;
using Job = Cydedor.CLONEdir2.MV6.Job;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Home tab (archive browser, restore, logs, statistics, settings), the program switch and
	/// the tray, after a job's Execute has filled an archive.
	/// </summary>
	public class HomeTests
	{
		/// <summary>
		/// Reaches the private fields of the file dialog in AnswerFile.
		/// </summary>
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// Expected texts are read from the same resources, so the assertions follow the selected
		/// language.
		/// </summary>
		static readonly ResourceManager rm = new ResourceManager("Cydedor.CLONEdir2.Properties.i18n", typeof(HomeTab).Assembly);
		string src, dst;
		/// <summary>
		/// Counted by the handlers added in Open. Idle compares the two counts.
		/// </summary>
		int passesStarted, passesFinished;

		/// <summary>Source folder with the given files (name, size), one job on it, and the main window.</summary>
		MainForm Open(bool sealing, int removeAfterDays, params object[] files)
		{
			string root = Ui.Reset();
			src = Path.Combine(root, "src");
			dst = Path.Combine(root, "dst");
			Directory.CreateDirectory(src);
			Directory.CreateDirectory(dst);
			// Files come in name/size pairs. An odd count throws at files[i + 1].
			for (int i = 0; i < files.Length; i += 2) Write((string)files[i], (int)files[i + 1]);
			Job job = new Job("Docs");
			job.GUID = Guid.NewGuid();
			job.IsEnabled = true;
			job.IntervallType = Cydedor.CLONEdir2.MV6.JobIntervallType.CopyDaily;
			// Scheduled a day ahead, so the daily time lies outside the test's run.
			job.ScheduledAt = DateTime.Now.AddDays(1);
			job.SourceDirectories.Add(src);
			job.BackupRoot = dst;
			job.EnableSealing = sealing;
			job.SealLifeCycle = 7;
			job.RemoveAfterDays = removeAfterDays;
			Ui.WriteJobs(job);
			MainForm form = new MainForm();
			form.Show();
			// Subscribed after the window's own handlers, so a finished pass has run all of them.
			Queue.OnQueueStarted += delegate { passesStarted++; };
			Queue.OnQueueFinished += delegate { passesFinished++; };
			return form;
		}

		void Write(string name, int size)
		{
			string path = Path.Combine(src, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// One letter repeated size times, taken from size % 26. A size thus names its content:
			// 30 gives 'e'. ASCII keeps the byte count equal to size.
			File.WriteAllText(path, new string((char)('a' + size % 26), size));
		}

		string Archived(string name)
		{
			return Mirror.BackupPath(Path.Combine(src, name), dst);
		}

		static HomeTab Home(MainForm form)
		{
			return Ui.Get<Panel>(form, "panelTabs").Controls.OfType<HomeTab>().First();
		}

		/// <summary>The job tab's "Execute", then the queue timer copies until the queue is empty.</summary>
		void Execute(MainForm form)
		{
			Ui.Get<ToolStrip>(form, "toolStripJobs").Items.OfType<JobStripButton>().First().PerformClick();
			JobTab tab = Ui.Get<Panel>(form, "panelTabs").Controls.OfType<JobTab>().First();
			Ui.Get<ToolStripButton>(tab, "toolBtnExecute").PerformClick();
			// Fails the test if the queue never empties within WaitFor's time.
			Assert.True(Ui.WaitFor(Idle));
			Ui.Get<ToolStrip>(form, "toolStripJobs").Items[0].PerformClick();
		}

		bool Idle()
		{
			// An empty queue alone can hold while a pass is still running. Equal start and finish
			// counts rule that out.
			return Queue.FileQueue.Count == 0 && passesStarted == passesFinished;
		}

		static void Click(TreeView tree, TreeNode node)
		{
			// Raises NodeMouseClick as a left click would. The tests click a folder before reading
			// its child nodes.
			Ui.Call(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
		}

		/// <summary>Types a full path into Mono's file dialog and presses its Save/Open button.</summary>
		static void AnswerFile(string path)
		{
			// The file dialog is modal and blocks the calling code. This timer ticks inside the
			// dialog's message loop and answers it every 100 ms.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					// Under Mono a FileDialog shows itself in a form of type DialogForm, whose
					// field "owner" holds the dialog.
					FileDialog dialog = form.GetType().Name == "DialogForm" ? form.GetType().GetField("owner", All).GetValue(form) as FileDialog : null;
					if (dialog == null) continue;
					// Stopped before answering, so a later dialog is not answered by this timer.
					timer.Dispose();
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = path;
					((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(dialog)).PerformClick();
					return;
				}
			};
			timer.Start();
		}

		[Fact]
		public void ArchiveTreeShowsSourceFoldersMarksDetailsAndSeals()
		{
			using (MainForm form = Open(true, -1, "a.txt", 2048, "b.txt", 2048, "d.txt", 2048, "e.txt", 2048))
			{
				Execute(form);
				// The second Execute finds a.txt changed and seals its older copy.
				Write("a.txt", 3000);
				Execute(form);
				Assert.True(Ui.WaitFor(() => Directory.GetFiles(dst + "/_sealed", "a.txt", SearchOption.AllDirectories).Length == 1));
				// Leaves one file of each state: a.txt missing, b.txt differing, d.txt newer than
				// its copy and e.txt unchanged.
				File.Delete(Path.Combine(src, "a.txt"));
				Write("b.txt", 5120);
				File.SetLastWriteTime(Path.Combine(src, "d.txt"), DateTime.Now.AddHours(1));

				// A second source beside the first: the folders above both stand in the tree once.
				ToolStrip strip = Ui.Get<ToolStrip>(form, "toolStripJobs");
				strip.Items.OfType<JobStripButton>().First().PerformClick();
				// The folder to add, then "No" to the offer to synchronise now.
				Ui.Answer("folder:" + Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(src), "beside")).FullName, "No");
				Ui.Get<Panel>(form, "panelTabs").Controls.OfType<JobTab>().First().btAdd.PerformClick();
				strip.Items[0].PerformClick();

				HomeTab home = Home(form);
				Ui.Get<ToolStripButton>(home, "toolBtnArchive").PerformClick();
				TreeView tree = Ui.Get<TreeView>(home, "treeDirectories");
				Assert.StartsWith("/ (", tree.Nodes[0].Text);
				// The folder above both sources is found exactly once.
				Assert.Single(tree.Nodes.Find(Path.GetDirectoryName(Mirror.BackupPath(src, dst)), true));
				TreeNode folder = tree.Nodes.Find(Mirror.BackupPath(src, dst), true).Single();
				Click(tree, folder);
				Func<string, TreeNode> child = name => folder.Nodes[Archived(name)];
				Assert.Equal("a.txt (" + rm.GetString("msg_sourcemissing") + ")", child("a.txt").Text);
				Assert.Equal("b.txt (" + rm.GetString("msg_differs") + ")", child("b.txt").Text);
				Assert.Equal("d.txt (" + rm.GetString("msg_outdated") + ")", child("d.txt").Text);
				Assert.Equal("e.txt", child("e.txt").Text);

				tree.SelectedNode = child("b.txt");
				// 2048 bytes show as "2 KB" and 5120 as "5 KB".
				Assert.Equal("2 KB", Ui.Get<Label>(home, "lbCopySizeValue").Text);
				Assert.Equal("5 KB", Ui.Get<Label>(home, "lbOrigSizeValue").Text);
				Assert.False(Ui.Get<Label>(home, "lbMissing").Visible);
				tree.SelectedNode = child("a.txt");
				Assert.True(Ui.Get<Label>(home, "lbMissing").Visible);

				TreeNode a = child("a.txt");
				Click(tree, a);
				// The single child is the seal made by the second Execute.
				Seal seal = (Seal)a.Nodes.Cast<TreeNode>().Single().Tag;
				Assert.Equal(Path.Combine(src, "a.txt"), seal.OriginPath);

				// The seal of the vanished a.txt also shows under the first level ("/tmp").
				TreeNode first = folder;
				while (first.Level > 1) first = first.Parent;
				Click(tree, first);
				TreeNode derelict = first.Nodes.Find(Path.Combine(src, "a.txt"), false).Single();
				Assert.Equal(seal.SealPath.Replace('\\', '/'), ((Seal)derelict.Nodes[0].Tag).SealPath.Replace('\\', '/'));
			}
		}

		[Fact]
		public void RestoreBringsBackFileSealAndFolderAndReactivates()
		{
			using (MainForm form = Open(true, -1, "a.txt", 10, "sub/c.txt", 20))
			{
				Execute(form);
				// Size 30 writes 'e' thirty times, which the restore checks below.
				Write("a.txt", 30);
				Execute(form);
				Assert.True(Ui.WaitFor(() => Directory.GetFiles(dst + "/_sealed", "a.txt", SearchOption.AllDirectories).Length == 1));
				File.Delete(Path.Combine(src, "a.txt"));
				Directory.Delete(Path.Combine(src, "sub"), true);

				HomeTab home = Home(form);
				Ui.Get<ToolStripButton>(home, "toolBtnArchive").PerformClick();
				TreeView tree = Ui.Get<TreeView>(home, "treeDirectories");
				Button restore = Ui.Get<Button>(home, "btRestore");
				TreeNode folder = tree.Nodes.Find(Mirror.BackupPath(src, dst), true).Single();
				Click(tree, folder);
				// A restore has ended once the program is active again and the button and tree are
				// enabled.
				Func<bool> done = () => Settings.Default.Activated && restore.Enabled && tree.Enabled;

				// A file to its original place.
				tree.SelectedNode = folder.Nodes[Archived("a.txt")];
				Ui.Answer("Yes");
				restore.PerformClick();
				// The program stays inactive while a restore runs.
				Assert.False(Settings.Default.Activated);
				Assert.True(Ui.WaitFor(() => done() && File.Exists(Path.Combine(src, "a.txt"))));
				Assert.Equal(new string('e', 30), File.ReadAllText(Path.Combine(src, "a.txt")));
				Assert.Equal("a.txt " + rm.GetString("msg_restored"), Ui.Get<Label>(home, "lblDirectoryRestore").Text);

				// To another place, but the file dialog is cancelled: the program is active again.
				Ui.Answer("No", "Cancel");
				restore.PerformClick();
				Assert.True(done());

				// A seal of it to another place, named in the file dialog.
				TreeNode a = folder.Nodes[Archived("a.txt")];
				Click(tree, a);
				tree.SelectedNode = a.Nodes[0];
				string other = Path.Combine(dst, "..", "a-old.txt");
				Ui.Answer("No");
				AnswerFile(other);
				restore.PerformClick();
				Assert.True(Ui.WaitFor(() => done() && File.Exists(other) && new FileInfo(other).Length == 30));

				// A folder to another place, picked in the folder dialog; the queue copies it.
				string elsewhere = Path.Combine(dst, "..", "elsewhere");
				Directory.CreateDirectory(elsewhere);
				tree.SelectedNode = folder.Nodes[Archived("sub")];
				Ui.Answer("No", "folder:" + elsewhere);
				restore.PerformClick();
				Assert.True(Ui.WaitFor(() => done() && File.Exists(Path.Combine(elsewhere, "c.txt")) && Idle()));
				// Every queued answer was taken, so each dialog appeared as expected.
				Assert.Equal(0, Ui.PendingAnswers);
			}
		}

		[Fact]
		public void LogsSurviveARestartAndClearEmptiesTheShownOne()
		{
			// Column 1 of each row holds the logged path or message.
			Func<MainForm, string, string[]> rows = (form, list) =>
				Ui.Get<ListView>(Home(form), list).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
			string[] copies, deletes, errors;
			using (MainForm form = Open(false, 0, "a.txt", 10, "b.txt", 10))
			{
				Execute(form);
				File.Delete(Path.Combine(src, "b.txt"));
				Execute(form);
				// Logs an error directly, without a failing copy.
				Mirror.OnException("disk gone");
				copies = rows(form, "lstCopyLog");
				deletes = rows(form, "lstDeleteLog");
				errors = rows(form, "lstExceptionLog");
				Assert.Equal(new[] { "a.txt", "b.txt" }, copies.Select(Path.GetFileName).OrderBy(n => n));
				// The delete log holds the path in the archive, not the source path.
				Assert.Equal(new[] { Archived("b.txt") }, deletes);
				Assert.Equal(new[] { "disk gone" }, errors);
			}
			// A new window reads the logs back as after a restart.
			using (MainForm form = new MainForm())
			{
				form.Show();
				Assert.Equal(copies, rows(form, "lstCopyLog"));
				Assert.Equal(deletes, rows(form, "lstDeleteLog"));
				Assert.Equal(errors, rows(form, "lstExceptionLog"));
				Ui.Get<ToolStripButton>(Home(form), "toolBtnCopy").PerformClick();
				// The Copy view is shown first, so only its log is cleared.
				Ui.Get<Button>(Home(form), "btnClearLog").PerformClick();
				Assert.Empty(rows(form, "lstCopyLog"));
			}
			// A third start shows that the clear was stored and the other logs were kept.
			using (MainForm form = new MainForm())
			{
				form.Show();
				Assert.Empty(rows(form, "lstCopyLog"));
				Assert.Equal(deletes, rows(form, "lstDeleteLog"));
				Assert.Equal(errors, rows(form, "lstExceptionLog"));
			}
		}

		[Fact]
		public void StatisticsCountCheckedCopiedDeletedArchivedAndSealed()
		{
			using (MainForm form = Open(true, 0, "a.txt", 10, "b.txt", 10))
			{
				Execute(form);
				Write("a.txt", 20);
				File.Delete(Path.Combine(src, "b.txt"));
				Execute(form);
				HomeTab home = Home(form);
				Ui.Get<ToolStripButton>(home, "toolStatistik").PerformClick();
				// Three copies: a.txt and b.txt in the first pass, and a.txt again in the second.
				Assert.True(Ui.WaitFor(() => Ui.Get<Label>(home, "lbFilesCopied").Text == "3"));
				Assert.Equal("1", Ui.Get<Label>(home, "lbFilesDeleted").Text);
				// The checked count is Mirror.skipper with group separators.
				Assert.Equal(Mirror.skipper.ToString("#,0"), Ui.Get<Label>(home, "lbFilesChecked").Text);
				Ui.Get<Button>(home, "btRefreshCounter").PerformClick();
				// After a.txt changed and b.txt was deleted, one file remains in the archive and
				// one seal.
				Assert.True(Ui.WaitFor(() => Ui.Get<Label>(home, "lbFilesInArchiveValue").Text == "1"
					&& Ui.Get<Label>(home, "lbAvailableSealsValue").Text == "1" && Ui.Get<Button>(home, "btRefreshCounter").Enabled));
			}
		}

		[Fact]
		public void SettingsSaveLanguageWriteAutostartAndSetPriority()
		{
			using (MainForm form = Open(false, -1))
			{
				HomeTab home = Home(form);
				Ui.Get<ToolStripButton>(home, "toolSettings").PerformClick();
				// Confirms the message box the language change shows.
				Ui.Answer("OK");
				Ui.Get<ComboBox>(home, "cmbLanguage").SelectedIndex = 1;
				// Index 1 of the language list is de-DE.
				Assert.Equal("de-DE", Settings.Default.Language);
				Assert.Equal(0, Ui.PendingAnswers);

				CheckBox autostart = Ui.Get<CheckBox>(home, "chkAutostart");
				// Read through a new key each time: under Mono a key the program has closed hides
				// later changes from keys opened before.
				Func<object> run = () => Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").GetValue("Clonedir");
				autostart.Checked = true;
				Assert.Equal(Application.ExecutablePath + " /minimized", run());
				autostart.Checked = false;
				Assert.Null(run());

				TrackBar priority = Ui.Get<TrackBar>(home, "trackProcessPriority");
				// Restores priority 3 even after a failed assertion, so later tests run at Normal.
				try
				{
					priority.Value = 1;
					Assert.Equal(ProcessPriorityClass.High, Process.GetCurrentProcess().PriorityClass);
					Assert.Equal(rm.GetString("msg_high"), Ui.Get<Label>(home, "lbProcessPriorityValue").Text);
					Assert.Equal(1, Settings.Default.ProcessPriority);
				}
				finally
				{
					priority.Value = 3;
				}
				Assert.Equal(ProcessPriorityClass.Normal, Process.GetCurrentProcess().PriorityClass);
			}
		}

		[Fact]
		public void DeactivatingStopsCopyingUntilActivatedAgain()
		{
			using (MainForm form = Open(false, -1, "a.txt", 10))
			{
				// This switch turns off the whole program, not a single job.
				Ui.Get<ToolStripButton>(form, "toolEnableDisableCD").PerformClick();
				Assert.False(Settings.Default.Activated);
				Assert.True(Ui.Get<Timer>(form, "timDeactivated").Enabled);
				Assert.Equal(rm.GetString("msg_isinactive"), Ui.Get<NotifyIcon>(form, "notifyIcon").Text);
				Assert.Equal(rm.GetString("msg_activateClonedir"), Ui.Get<ToolStripMenuItem>(form, "mDisableEnable").Text);

				Ui.Get<ToolStrip>(form, "toolStripJobs").Items.OfType<JobStripButton>().First().PerformClick();
				JobTab tab = Ui.Get<Panel>(form, "panelTabs").Controls.OfType<JobTab>().First();
				Ui.Get<ToolStripButton>(tab, "toolBtnExecute").PerformClick();
				// WaitFor returns false after 2500 ms without the copy appearing.
				Assert.False(Ui.WaitFor(() => File.Exists(Archived("a.txt")), 2500));

				// Opening the window from the tray while inactive shows the fading notice.
				Ui.Get<ToolStripMenuItem>(form, "mOpen").PerformClick();
				Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<FadeForm>().Any()));

				Ui.Get<ToolStripMenuItem>(form, "mDisableEnable").PerformClick();
				Assert.True(Settings.Default.Activated);
				Assert.False(Ui.Get<Timer>(form, "timDeactivated").Enabled);
				Assert.True(Ui.WaitFor(() => File.Exists(Archived("a.txt")) && Idle()));
			}
		}

		[Fact]
		public void CloseHidesToTrayOpenShowsAndExitAsks()
		{
			using (MainForm form = Open(false, -1))
			{
				Button close = Ui.Get<Button>(form, "btnClose");
				// The close button is driven through OnMouseDown.
				Ui.Call(close, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
				// Xvfb has no window manager to iconify the window: only the taskbar entry is seen to go.
				Assert.False(form.ShowInTaskbar);

				Ui.Get<ToolStripMenuItem>(form, "mOpen").PerformClick();
				Assert.Equal(FormWindowState.Normal, form.WindowState);
				Assert.True(form.Visible && form.ShowInTaskbar);

				Ui.Answer("No");
				// "No" to the exit question keeps the program running in the tray.
				Ui.Get<ToolStripMenuItem>(form, "miExit").PerformClick();
				Assert.Equal(0, Ui.PendingAnswers);
				Assert.True(form.Visible && !form.IsDisposed);
				Assert.True(Ui.Get<NotifyIcon>(form, "notifyIcon").Visible);
			}
		}
	}
}
