/*
 * Main window of a folder-mirroring tool. The constructor loads a binary-serialized job collection
 * from local application data and adds one hidden panel and one strip button per job. It also
 * deletes expired dated folders under each job's "_sealed" backup folder. Timers started in
 * InitializeComponent drive the work: every 50 seconds due scheduled jobs go through Mirror, every
 * second a background Queue file-copy thread starts, and every half second the tray icon animates
 * while the queue is processing. Static Queue, Mirror and JunkCopy events update the status strip
 * and tray menu through Invoker. The saved Activated setting gates scheduled and queued work.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Text;
using Bern.BernSerialize;
using Cydedor.CLONEdir2.MV6;
using Timer = System.Windows.Forms.Timer;

namespace Cydedor.CLONEdir2
{	
	public class MainForm : Form
	{
		#region variable declarations
			/// <summary>
			/// Window class style OR'd into CreateParams.ClassStyle, so the form is hidden with
			/// btnClose and ended with btnExit instead.
			/// </summary>
			const int CP_NOCLOSE_BUTTON = 0x200;
			/// <summary>
			/// The single home panel created by AddHomeTab; its strip button is always item 0 of
			/// toolStripJobs.
			/// </summary>
			private HomeTab ht;			
			/// <summary>
			/// Culture applied to the UI thread and every worker thread, and used to parse the
			/// "_sealed" folder names.
			/// </summary>
			private CultureInfo ci;
			/// <summary>
			/// Flipped on each timDeactivated tick so the toolbar toggle alternates between two
			/// images while the tool is deactivated.
			/// </summary>
			private bool isButtonDisabled;
			/// <summary>
			/// Current tray animation frame, 0 to 7; timAni_Tick wraps it back to 0 after frame 7.
			/// </summary>
			private int currentIco = 0;
			/// <summary>
			/// Job file path, set in the constructor and re-read on each scheduled run, manual run
			/// and job addition, so those always see the saved state.
			/// </summary>
			private string serFile = String.Empty;
			/// <summary>
			/// True only while the key being processed is Escape; tells ReAttachJobTab to discard
			/// the typed name.
			/// </summary>
			private bool isEscape = false;
			private FolderBrowserDialog folderBrowser;
			private NotifyIcon notifyIcon;
			private ContextMenuStrip contextMenu;
			private ToolStripMenuItem miExit;
			private ErrorProvider errorProvider;
			private Button btnSetBackupDir;
			private Button btnRemove;
			private Button btnAdd;
			private ToolStripMenuItem mPlayPause;
			private ToolStripMenuItem mTerminateJob;
			private ToolStripMenuItem mOpen;
			private ToolStrip toolStrip;
			private ToolStripButton toolJobsExecute;
			private ToolStripButton toolAddNewJob;
			private ToolStripSeparator toolStripSeparator1;
			private ToolStripButton toolSuspendJob;
			private ToolStripButton toolTerminateJob;
			private StatusStrip statusStrip1;
			private ToolStripStatusLabel stripStatus;
			private ToolStripButton toolEnableDisableCD;
			private ToolStripSeparator toolStripSeparator2;
			private ToolStripMenuItem mDisableEnable;
			private ToolStrip toolStripJobs;
			private Panel panelTabs;
			private Panel panel1;
			private Button btnExit;
			private Button btnClose;
			private PictureBox pictureBox1;
			private Label label1;
			private Timer timAni;
			private Timer timFileQueue;
			private Timer timDeactivated;
			private ToolStripProgressBar toolStripProgressBar;
			private ToolStripStatusLabel toolStripStatusLabel;
			/// <summary>
			/// Created once, on the first confirmed exit.
			/// </summary>
			private static ThreadStart shutdownThreadStart;
			/// <summary>
			/// Localized strings come from the embedded i18n resources in the current UI culture,
			/// which the constructor sets before any lookup.
			/// </summary>
			private ResourceManager rm = new ResourceManager("Cydedor.CLONEdir2.Properties.i18n",Assembly.GetExecutingAssembly());

			/// <summary>
			/// Brings the restored window to the front in notifyIcon_DoubleClick; a failure there
			/// is only logged.
			/// </summary>
			[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
			public static extern int SetForegroundWindow(IntPtr hwnd);
		#endregion

		#region Windows Form Designer generated code

			private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// The tray icon is disposed explicitly before the component container.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    if (notifyIcon != null)
                        notifyIcon.Dispose();

                    components.Dispose();
                }
                base.Dispose(disposing);
            }

			/// <summary>
			/// Designer layout. timerJob is only a local, kept alive by the component container;
			/// its 50000 ms interval gives a scheduled-job check every 50 seconds. All four timers
			/// start enabled. btnClose is wired to MouseDown, not Click.
			/// </summary>
			private void InitializeComponent()
			{
				components = new System.ComponentModel.Container();
				ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
				this.folderBrowser = new FolderBrowserDialog();
				this.notifyIcon = new NotifyIcon(this.components);
				this.contextMenu = new ContextMenuStrip(this.components);
				this.mOpen = new ToolStripMenuItem();
				this.mPlayPause = new ToolStripMenuItem();
				this.mTerminateJob = new ToolStripMenuItem();
				this.mDisableEnable = new ToolStripMenuItem();
				this.miExit = new ToolStripMenuItem();
				this.errorProvider = new ErrorProvider(this.components);
				this.pictureBox1 = new PictureBox();
				this.btnSetBackupDir = new Button();
				this.btnRemove = new Button();
				this.btnAdd = new Button();
				this.toolStrip = new ToolStrip();
				this.toolAddNewJob = new ToolStripButton();
				this.toolJobsExecute = new ToolStripButton();
				this.toolStripSeparator1 = new ToolStripSeparator();
				this.toolSuspendJob = new ToolStripButton();
				this.toolTerminateJob = new ToolStripButton();
				this.toolStripSeparator2 = new ToolStripSeparator();
				this.toolEnableDisableCD = new ToolStripButton();
				this.statusStrip1 = new StatusStrip();
				this.stripStatus = new ToolStripStatusLabel();
				this.toolStripProgressBar = new ToolStripProgressBar();
				this.toolStripStatusLabel = new ToolStripStatusLabel();
				this.toolStripJobs = new ToolStrip();
				this.panelTabs = new Panel();
				this.panel1 = new Panel();
				this.label1 = new Label();
				this.btnExit = new Button();
				this.btnClose = new Button();
				this.timAni = new Timer(this.components);
				this.timFileQueue = new Timer(this.components);
				this.timDeactivated = new Timer(this.components);
				Timer timerJob;
				timerJob = new Timer(this.components);
				((ISupportInitialize)(this.errorProvider)).BeginInit();
				this.contextMenu.SuspendLayout();
				((ISupportInitialize)(this.pictureBox1)).BeginInit();
				this.toolStrip.SuspendLayout();
				this.statusStrip1.SuspendLayout();
				this.panel1.SuspendLayout();
				this.SuspendLayout();
				// 
				// timerJob
				// 
				timerJob.Enabled = true;
				timerJob.Interval = 50000;
				timerJob.Tick += new EventHandler(this.timerJob_Tick);
				// 
				// folderBrowser
				// 
				resources.ApplyResources(this.folderBrowser, "folderBrowser");
				// 
				// notifyIcon
				// 
				this.notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
				resources.ApplyResources(this.notifyIcon, "notifyIcon");
				this.notifyIcon.ContextMenuStrip = this.contextMenu;
				this.notifyIcon.DoubleClick += new EventHandler(this.notifyIcon_DoubleClick);
				// 
				// contextMenu
				// 
				this.contextMenu.AccessibleDescription = null;
				this.contextMenu.AccessibleName = null;
				resources.ApplyResources(this.contextMenu, "contextMenu");
				this.contextMenu.BackgroundImage = null;
				this.errorProvider.SetError(this.contextMenu, resources.GetString("contextMenu.Error"));
				this.contextMenu.Font = null;
				this.errorProvider.SetIconAlignment(this.contextMenu, ((ErrorIconAlignment)(resources.GetObject("contextMenu.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.contextMenu, ((int)(resources.GetObject("contextMenu.IconPadding"))));
				this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.mOpen,
            this.mPlayPause,
            this.mTerminateJob,
            this.mDisableEnable,
            this.miExit});
				this.contextMenu.Name = "contextMenu";
				this.contextMenu.RenderMode = ToolStripRenderMode.Professional;
				// 
				// mOpen
				// 
				this.mOpen.AccessibleDescription = null;
				this.mOpen.AccessibleName = null;
				resources.ApplyResources(this.mOpen, "mOpen");
				this.mOpen.BackgroundImage = null;
				this.mOpen.Image = Cydedor.CLONEdir2.Properties.Resources.Clonedir;
				this.mOpen.Name = "mOpen";
				this.mOpen.ShortcutKeyDisplayString = null;
				this.mOpen.Click += new EventHandler(this.mOpen_Click);
				// 
				// mPlayPause
				// 
				this.mPlayPause.AccessibleDescription = null;
				this.mPlayPause.AccessibleName = null;
				resources.ApplyResources(this.mPlayPause, "mPlayPause");
				this.mPlayPause.BackgroundImage = null;
				this.mPlayPause.Image = global::Cydedor.CLONEdir2.Properties.Resources.pause_activ;
				this.mPlayPause.Name = "mPlayPause";
				this.mPlayPause.ShortcutKeyDisplayString = null;
				// 
				// mTerminateJob
				// 
				this.mTerminateJob.AccessibleDescription = null;
				this.mTerminateJob.AccessibleName = null;
				resources.ApplyResources(this.mTerminateJob, "mTerminateJob");
				this.mTerminateJob.BackgroundImage = null;
				this.mTerminateJob.Image = global::Cydedor.CLONEdir2.Properties.Resources.stop_activ;
				this.mTerminateJob.Name = "mTerminateJob";
				this.mTerminateJob.ShortcutKeyDisplayString = null;
				// 
				// mDisableEnable
				// 
				this.mDisableEnable.AccessibleDescription = null;
				this.mDisableEnable.AccessibleName = null;
				resources.ApplyResources(this.mDisableEnable, "mDisableEnable");
				this.mDisableEnable.BackgroundImage = null;
				this.mDisableEnable.Image = Cydedor.CLONEdir2.Properties.Resources.disable;
				this.mDisableEnable.Name = "mDisableEnable";
				this.mDisableEnable.ShortcutKeyDisplayString = null;
				this.mDisableEnable.Click += new EventHandler(this.mDisableEnable_Click);
				// 
				// miExit
				// 
				this.miExit.AccessibleDescription = null;
				this.miExit.AccessibleName = null;
				resources.ApplyResources(this.miExit, "miExit");
				this.miExit.BackgroundImage = null;
				this.miExit.Name = "miExit";
				this.miExit.ShortcutKeyDisplayString = null;
				this.miExit.Click += new EventHandler(this.miExit_Click);
				// 
				// errorProvider
				// 
				this.errorProvider.BlinkRate = 400;
				this.errorProvider.ContainerControl = this;
				resources.ApplyResources(this.errorProvider, "errorProvider");
				// 
				// pictureBox1
				// 
				this.pictureBox1.AccessibleDescription = null;
				this.pictureBox1.AccessibleName = null;
				resources.ApplyResources(this.pictureBox1, "pictureBox1");
				this.pictureBox1.BackgroundImage = null;
				this.errorProvider.SetError(this.pictureBox1, resources.GetString("pictureBox1.Error"));
				this.pictureBox1.Font = null;
				this.errorProvider.SetIconAlignment(this.pictureBox1, ((ErrorIconAlignment)(resources.GetObject("pictureBox1.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.pictureBox1, ((int)(resources.GetObject("pictureBox1.IconPadding"))));
				this.pictureBox1.Image = global::Cydedor.CLONEdir2.Properties.Resources.CyviTo;
				this.pictureBox1.ImageLocation = null;
				this.pictureBox1.Name = "pictureBox1";
				this.pictureBox1.TabStop = false;
				// 
				// btnSetBackupDir
				// 
				this.btnSetBackupDir.AccessibleDescription = null;
				this.btnSetBackupDir.AccessibleName = null;
				resources.ApplyResources(this.btnSetBackupDir, "btnSetBackupDir");
				this.btnSetBackupDir.BackColor = System.Drawing.SystemColors.Control;
				this.btnSetBackupDir.BackgroundImage = null;
				this.errorProvider.SetError(this.btnSetBackupDir, resources.GetString("btnSetBackupDir.Error"));
				this.errorProvider.SetIconAlignment(this.btnSetBackupDir, ((ErrorIconAlignment)(resources.GetObject("btnSetBackupDir.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.btnSetBackupDir, ((int)(resources.GetObject("btnSetBackupDir.IconPadding"))));
				this.btnSetBackupDir.Name = "btnSetBackupDir";
				this.btnSetBackupDir.UseVisualStyleBackColor = false;
				// 
				// btnRemove
				// 
				this.btnRemove.AccessibleDescription = null;
				this.btnRemove.AccessibleName = null;
				resources.ApplyResources(this.btnRemove, "btnRemove");
				this.btnRemove.BackColor = System.Drawing.SystemColors.Control;
				this.btnRemove.BackgroundImage = null;
				this.errorProvider.SetError(this.btnRemove, resources.GetString("btnRemove.Error"));
				this.errorProvider.SetIconAlignment(this.btnRemove, ((ErrorIconAlignment)(resources.GetObject("btnRemove.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.btnRemove, ((int)(resources.GetObject("btnRemove.IconPadding"))));
				this.btnRemove.Name = "btnRemove";
				this.btnRemove.UseVisualStyleBackColor = false;
				// 
				// btnAdd
				// 
				this.btnAdd.AccessibleDescription = null;
				this.btnAdd.AccessibleName = null;
				resources.ApplyResources(this.btnAdd, "btnAdd");
				this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
				this.btnAdd.BackgroundImage = null;
				this.errorProvider.SetError(this.btnAdd, resources.GetString("btnAdd.Error"));
				this.errorProvider.SetIconAlignment(this.btnAdd, ((ErrorIconAlignment)(resources.GetObject("btnAdd.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.btnAdd, ((int)(resources.GetObject("btnAdd.IconPadding"))));
				this.btnAdd.Name = "btnAdd";
				this.btnAdd.UseVisualStyleBackColor = false;
				// 
				// toolStrip
				// 
				this.toolStrip.AccessibleDescription = null;
				this.toolStrip.AccessibleName = null;
				resources.ApplyResources(this.toolStrip, "toolStrip");
				this.toolStrip.BackColor = System.Drawing.Color.LightGray;
				this.toolStrip.BackgroundImage = null;
				this.errorProvider.SetError(this.toolStrip, resources.GetString("toolStrip.Error"));
				this.toolStrip.Font = null;
				this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
				this.errorProvider.SetIconAlignment(this.toolStrip, ((ErrorIconAlignment)(resources.GetObject("toolStrip.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.toolStrip, ((int)(resources.GetObject("toolStrip.IconPadding"))));
				this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolAddNewJob,
            this.toolJobsExecute,
            this.toolStripSeparator1,
            this.toolSuspendJob,
            this.toolTerminateJob,
            this.toolStripSeparator2,
            this.toolEnableDisableCD});
				this.toolStrip.Name = "toolStrip";
				this.toolStrip.RenderMode = ToolStripRenderMode.System;
				// 
				// toolAddNewJob
				// 
				this.toolAddNewJob.AccessibleDescription = null;
				this.toolAddNewJob.AccessibleName = null;
				resources.ApplyResources(this.toolAddNewJob, "toolAddNewJob");
				this.toolAddNewJob.BackgroundImage = null;
				this.toolAddNewJob.Image = Cydedor.CLONEdir2.Properties.Resources.add;
				this.toolAddNewJob.Name = "toolAddNewJob";
				this.toolAddNewJob.Click += new EventHandler(this.toolAddNewJob_Click);
				// 
				// toolJobsExecute
				// 
				this.toolJobsExecute.AccessibleDescription = null;
				this.toolJobsExecute.AccessibleName = null;
				resources.ApplyResources(this.toolJobsExecute, "toolJobsExecute");
				this.toolJobsExecute.BackgroundImage = null;
				this.toolJobsExecute.Image = Cydedor.CLONEdir2.Properties.Resources.sync;
				this.toolJobsExecute.Name = "toolJobsExecute";
				this.toolJobsExecute.Click += new EventHandler(this.toolJobsExecute_Click);
				// 
				// toolStripSeparator1
				// 
				this.toolStripSeparator1.AccessibleDescription = null;
				this.toolStripSeparator1.AccessibleName = null;
				resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
				this.toolStripSeparator1.Name = "toolStripSeparator1";
				// 
				// toolSuspendJob
				// 
				this.toolSuspendJob.AccessibleDescription = null;
				this.toolSuspendJob.AccessibleName = null;
				resources.ApplyResources(this.toolSuspendJob, "toolSuspendJob");
				this.toolSuspendJob.BackgroundImage = null;
				this.toolSuspendJob.Image = global::Cydedor.CLONEdir2.Properties.Resources.pause_activ;
				this.toolSuspendJob.Name = "toolSuspendJob";
				// 
				// toolTerminateJob
				// 
				this.toolTerminateJob.AccessibleDescription = null;
				this.toolTerminateJob.AccessibleName = null;
				resources.ApplyResources(this.toolTerminateJob, "toolTerminateJob");
				this.toolTerminateJob.BackgroundImage = null;
				this.toolTerminateJob.Image = global::Cydedor.CLONEdir2.Properties.Resources.stop_activ;
				this.toolTerminateJob.Name = "toolTerminateJob";
				// 
				// toolStripSeparator2
				// 
				this.toolStripSeparator2.AccessibleDescription = null;
				this.toolStripSeparator2.AccessibleName = null;
				resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
				this.toolStripSeparator2.Name = "toolStripSeparator2";
				// 
				// toolEnableDisableCD
				// 
				this.toolEnableDisableCD.AccessibleDescription = null;
				this.toolEnableDisableCD.AccessibleName = null;
				resources.ApplyResources(this.toolEnableDisableCD, "toolEnableDisableCD");
				this.toolEnableDisableCD.BackgroundImage = null;
				this.toolEnableDisableCD.Image = Cydedor.CLONEdir2.Properties.Resources.disable;
				this.toolEnableDisableCD.Name = "toolEnableDisableCD";
				this.toolEnableDisableCD.Click += new EventHandler(this.toolEnableDisableCD_Click);
				// 
				// statusStrip1
				// 
				this.statusStrip1.AccessibleDescription = null;
				this.statusStrip1.AccessibleName = null;
				resources.ApplyResources(this.statusStrip1, "statusStrip1");
				this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
				this.statusStrip1.BackgroundImage = null;
				this.errorProvider.SetError(this.statusStrip1, resources.GetString("statusStrip1.Error"));
				this.statusStrip1.Font = null;
				this.errorProvider.SetIconAlignment(this.statusStrip1, ((ErrorIconAlignment)(resources.GetObject("statusStrip1.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.statusStrip1, ((int)(resources.GetObject("statusStrip1.IconPadding"))));
				this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.stripStatus,
            this.toolStripProgressBar,
            this.toolStripStatusLabel});
				this.statusStrip1.Name = "statusStrip1";
				// 
				// stripStatus
				// 
				this.stripStatus.AccessibleDescription = null;
				this.stripStatus.AccessibleName = null;
				resources.ApplyResources(this.stripStatus, "stripStatus");
				this.stripStatus.BackgroundImage = null;
				this.stripStatus.Name = "stripStatus";
				// 
				// toolStripProgressBar
				// 
				this.toolStripProgressBar.AccessibleDescription = null;
				this.toolStripProgressBar.AccessibleName = null;
				resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
				this.toolStripProgressBar.Name = "toolStripProgressBar";
				this.toolStripProgressBar.Style = ProgressBarStyle.Continuous;
				// 
				// toolStripStatusLabel
				// 
				this.toolStripStatusLabel.AccessibleDescription = null;
				this.toolStripStatusLabel.AccessibleName = null;
				resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
				this.toolStripStatusLabel.BackgroundImage = null;
				this.toolStripStatusLabel.Name = "toolStripStatusLabel";
				// 
				// toolStripJobs
				// 
				this.toolStripJobs.AccessibleDescription = null;
				this.toolStripJobs.AccessibleName = null;
				this.toolStripJobs.AllowItemReorder = true;
				resources.ApplyResources(this.toolStripJobs, "toolStripJobs");
				this.toolStripJobs.BackColor = System.Drawing.Color.Orange;
				this.toolStripJobs.BackgroundImage = null;
				this.toolStripJobs.CanOverflow = false;
				this.errorProvider.SetError(this.toolStripJobs, resources.GetString("toolStripJobs.Error"));
				this.toolStripJobs.GripStyle = ToolStripGripStyle.Hidden;
				this.errorProvider.SetIconAlignment(this.toolStripJobs, ((ErrorIconAlignment)(resources.GetObject("toolStripJobs.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.toolStripJobs, ((int)(resources.GetObject("toolStripJobs.IconPadding"))));
				// 
				// toolStripJobs.MinimumSize
				// 
				this.toolStripJobs.MinimumSize = new System.Drawing.Size(130, 0);
				this.toolStripJobs.Name = "toolStripJobs";
				this.toolStripJobs.RenderMode = ToolStripRenderMode.System;
				this.toolStripJobs.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStripJobs_ItemClicked);
				// 
				// panelTabs
				// 
				this.panelTabs.AccessibleDescription = null;
				this.panelTabs.AccessibleName = null;
				resources.ApplyResources(this.panelTabs, "panelTabs");
				this.panelTabs.BackgroundImage = null;
				this.errorProvider.SetError(this.panelTabs, resources.GetString("panelTabs.Error"));
				this.panelTabs.Font = null;
				this.errorProvider.SetIconAlignment(this.panelTabs, ((ErrorIconAlignment)(resources.GetObject("panelTabs.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.panelTabs, ((int)(resources.GetObject("panelTabs.IconPadding"))));
				this.panelTabs.Name = "panelTabs";
				// 
				// panel1
				// 
				this.panel1.AccessibleDescription = null;
				this.panel1.AccessibleName = null;
				resources.ApplyResources(this.panel1, "panel1");
				this.panel1.BackColor = System.Drawing.Color.LightSlateGray;
				this.panel1.BackgroundImage = null;
				this.panel1.BorderStyle = BorderStyle.FixedSingle;
				this.panel1.Controls.Add(this.label1);
				this.panel1.Controls.Add(this.pictureBox1);
				this.panel1.Controls.Add(this.btnExit);
				this.panel1.Controls.Add(this.btnClose);
				this.errorProvider.SetError(this.panel1, resources.GetString("panel1.Error"));
				this.panel1.Font = null;
				this.errorProvider.SetIconAlignment(this.panel1, ((ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
				this.panel1.Name = "panel1";
				// 
				// label1
				// 
				this.label1.AccessibleDescription = null;
				this.label1.AccessibleName = null;
				resources.ApplyResources(this.label1, "label1");
				this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
				this.label1.Font = null;
				this.label1.ForeColor = System.Drawing.Color.White;
				this.errorProvider.SetIconAlignment(this.label1, ((ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
				this.label1.Name = "label1";
				// 
				// btnExit
				// 
				this.btnExit.AccessibleDescription = null;
				this.btnExit.AccessibleName = null;
				resources.ApplyResources(this.btnExit, "btnExit");
				this.btnExit.BackgroundImage = null;
				this.errorProvider.SetError(this.btnExit, resources.GetString("btnExit.Error"));
				this.btnExit.Font = null;
				this.errorProvider.SetIconAlignment(this.btnExit, ((ErrorIconAlignment)(resources.GetObject("btnExit.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.btnExit, ((int)(resources.GetObject("btnExit.IconPadding"))));
				this.btnExit.Name = "btnExit";
				this.btnExit.UseVisualStyleBackColor = true;
				this.btnExit.Click += new EventHandler(this.btnExit_Click);
				// 
				// btnClose
				// 
				this.btnClose.AccessibleDescription = null;
				this.btnClose.AccessibleName = null;
				resources.ApplyResources(this.btnClose, "btnClose");
				this.btnClose.BackgroundImage = null;
				this.errorProvider.SetError(this.btnClose, resources.GetString("btnClose.Error"));
				this.btnClose.Font = null;
				this.errorProvider.SetIconAlignment(this.btnClose, ((ErrorIconAlignment)(resources.GetObject("btnClose.IconAlignment"))));
				this.errorProvider.SetIconPadding(this.btnClose, ((int)(resources.GetObject("btnClose.IconPadding"))));
				this.btnClose.Name = "btnClose";
				this.btnClose.UseVisualStyleBackColor = true;
				this.btnClose.MouseDown += new MouseEventHandler(this.btnClose_Click);
				// 
				// timAni
				// 
				this.timAni.Enabled = true;
				this.timAni.Interval = 500;
				this.timAni.Tick += new EventHandler(this.timAni_Tick);
				// 
				// timFileQueue
				// 
				this.timFileQueue.Enabled = true;
				this.timFileQueue.Interval = 1000;
				this.timFileQueue.Tick += new EventHandler(this.timFileQueue_Tick);
				// 
				// timDeactivated
				// 
				this.timDeactivated.Enabled = true;
				this.timDeactivated.Interval = 500;
				this.timDeactivated.Tick += new EventHandler(this.timDeactivated_Tick);
				// 
				// MainForm
				// 
				this.AccessibleDescription = null;
				this.AccessibleName = null;
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = AutoScaleMode.Font;
				this.BackColor = System.Drawing.Color.LightSteelBlue;
				this.BackgroundImage = null;
				this.Controls.Add(this.panelTabs);
				this.Controls.Add(this.toolStripJobs);
				this.Controls.Add(this.toolStrip);
				this.Controls.Add(this.panel1);
				this.Controls.Add(this.statusStrip1);
				this.Font = null;
				this.Name = "MainForm";
				this.Load += new EventHandler(this.MainForm_Load);
				this.contextMenu.ResumeLayout(false);
				((ISupportInitialize)(this.errorProvider)).EndInit();
				((ISupportInitialize)(this.pictureBox1)).EndInit();
				this.toolStrip.ResumeLayout(false);
				this.toolStrip.PerformLayout();
				this.statusStrip1.ResumeLayout(false);
				this.statusStrip1.PerformLayout();
				this.panel1.ResumeLayout(false);
				this.panel1.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();

			}

 		#endregion


		#region Constructor Code
			public MainForm()
			{
				try{
					// An invalid saved language name throws here; the fallback to en-US is saved
					// so the next start succeeds.
					ci = new CultureInfo(Properties.Settings.Default.Language);
				}catch{
					ci = new CultureInfo("en-US");
					Properties.Settings.Default.Language = ci.Name;
					Properties.Settings.Default.Save();
				}
                // Set before InitializeComponent so ApplyResources loads the localized layout and
                // texts.
                Thread.CurrentThread.CurrentCulture = ci;
				Thread.CurrentThread.CurrentUICulture=ci;
				InitializeComponent();

				Version v = new Version(Application.ProductVersion);
				this.Text="Clonedir " + v.Major + "." + v.Minor + "." + v.Build;
				Queue.State = QueueState.Waiting; 			
				// These are static events, so the handlers are attached to the types rather than
				// to instances.
				Queue.OnQueueStarted += new EventHandler(Queue_OnQueueStarted);
				Queue.OnQueueFinished += new EventHandler(Queue_OnQueueFinished);
				Mirror.OnFileCheckedEvent += new MessageEventHandler(Mirror_OnFileCheckedEvent);
				JunkCopy.OnCopyStartedEvent += new JunkCopy.MessageEventHandler(JunkCopy_OnCopyStartedEvent);
				JunkCopy.OnCopyFinishedEvent += new JunkCopy.MessageEventHandler(JunkCopy_OnCopyFinishedEvent);
				JunkCopy.OnCopyProgressChangedEvent +=new JunkCopy.MessageEventHandler(JunkCopy_OnCopyProgressChangedEvent);
			
				// Runs before serFile is set; it touches only settings, texts and icons.
				EnableClonedir(Properties.Settings.Default.Activated);
                          
				serFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\" + "Clonedir2\\Clonedirjobs.dat"; 
				
				// Hidden until Queue_OnQueueStarted shows it.
				Invoker.SetProgressBarVisibility(this.toolStripProgressBar,false);
				MV6.JobCollection c = new MV6.JobCollection();
				if (File.Exists(serFile)){
					// The existing file is passed through BinaryFormatterFile.Convert with its own
					// version before it is deserialized.
					BinaryFormatterFile bff = new BinaryFormatterFile(serFile);
					bff.Convert(bff.Version);
					c = (MV6.JobCollection)(Serialize.Read(serFile,Serialize.FormatterType.BINARY));

				}
				// A missing file, or one with no job list, is replaced by an empty collection; the
				// Clonedir2 folder (the path up to the last backslash) is created first.
				if(!File.Exists(serFile) || c.Clondirjobs==null){
					c = new MV6.JobCollection();
					Mirror.CreateDirectoryStructure(serFile.Substring(0, serFile.LastIndexOf("\\")));
					Serialize.Write(c,serFile,Serialize.FormatterType.BINARY);
				}

                
				// Added before any job button so the home button stays at index 0; the rename,
				// delete and strip-click handlers rely on that.
				AddHomeTab();
				if (!Properties.Settings.Default.Activated){
					ThreadStart ts = new ThreadStart(this.FadeInDeactiveNotification);
					Thread t = new Thread(ts);
					t.CurrentCulture = ci;
					t.CurrentUICulture = ci;
					t.IsBackground=true;
					t.Start();
				}
				if (c.Clondirjobs!= null){
					foreach (MV6.Job tmpJob in c.Clondirjobs){
						// With setfocus false, each job panel starts hidden and its button
						// unchecked, leaving the home panel in view.
						AddJobTab(tmpJob,false);
						
						string sealed_root = tmpJob.BackupRoot+"\\_sealed";
						if(!Directory.Exists(sealed_root))
							Mirror.CreateDirectoryStructure(sealed_root);
						if(Directory.Exists(sealed_root)){
							string[]sealed_dir = Directory.GetDirectories(sealed_root);
							foreach(string isolated in sealed_dir){
								if(Directory.Exists(isolated)){
									DirectoryInfo di = new DirectoryInfo(isolated);
									DateTime dt;
									// Names that are not yyyyMMdd fail to parse, leave dt at
									// MinValue and are skipped by the check below.
									DateTime.TryParseExact(di.Name,"yyyyMMdd",ci,DateTimeStyles.None,out dt);
									// A folder named for day D with SealLifeCycle 30 is deleted
									// once the current time reaches midnight of D plus 30 days.
									if(dt!=DateTime.MinValue && DateTime.Compare(dt.AddDays(tmpJob.SealLifeCycle),DateTime.Now)<1){
										Directory.Delete(isolated,true);
									}
								}
							}
						}
					}
				}
			}
		#endregion


		#region TabPage functions
		
		private void JunkCopy_OnCopyProgressChangedEvent(object sender, JunkCopyEventArgs jcea)
		{
			// Progress updates are dropped while the window is minimized.
			if (!(this.WindowState == FormWindowState.Minimized))
				Invoker.SetToolStripProgressBarValue(this.toolStripProgressBar,jcea.progressPercentage);
		}
		
		private void JunkCopy_OnCopyStartedEvent(object sender, JunkCopyEventArgs cde){
			Invoker.SetToolStripStatusLabelText(this.toolStripStatusLabel, cde.source);
		}

		private void JunkCopy_OnCopyFinishedEvent(object sender, JunkCopyEventArgs cde){
			// Resets the bar after each copy; the bar stays visible until the queue finishes.
			Invoker.SetToolStripProgressBarValue(this.toolStripProgressBar, 0);
        }
      

		private void Mirror_OnFileCheckedEvent(object sender, MessageEventArgs e)
		{
			// File-check messages are shown only while the window is not minimized.
			if (!(this.WindowState==FormWindowState.Minimized))
				Invoker.SetToolStripStatusLabelText(this.toolStripStatusLabel,e.message);
		}

		private void Queue_OnQueueStarted(object sender, EventArgs e)
		{
			try{
				Invoker.SetProgressBarVisibility(this.toolStripProgressBar,true);
				// Tray menu items are found by the Name set in InitializeComponent; errors are
				// only written to the console.
				Invoker.EnableToolStripItem(this.contextMenu.Items["mPlayPause"],true);
				Invoker.EnableToolStripItem(this.contextMenu.Items["mTerminateJob"],true);
            }catch(Exception ex){
                Console.WriteLine("Queue_OnQueueStarted: " + ex.Message);
            }
		}

		private void Queue_OnQueueFinished(object sender, EventArgs e)
		{
			try{
				Invoker.EnableToolStripItem(this.contextMenu.Items["mPlayPause"],false);
				Invoker.EnableToolStripItem(this.contextMenu.Items["mTerminateJob"],false);
				// Restores the idle tray frame that timAni_Tick may have left mid-animation; a
				// single space clears the status label.
				this.notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy0;
				Invoker.SetToolStripStatusLabelText(this.toolStripStatusLabel, " ");
				Invoker.SetProgressBarVisibility(this.toolStripProgressBar,false);
			}catch(Exception ex){
				Console.WriteLine("1: " +ex.Message );}
		}
		#endregion

		#region private functions
	
		
		private void AddHomeTab(){
			// Button text is the trimmed localized "msg_home" string.
			ToolStripButton stripButton = new ToolStripButton(rm.GetString("msg_home").Trim());
			stripButton.Image = global::Cydedor.CLONEdir2.Properties.Resources.info1;
			stripButton.Click += new EventHandler(this.stripButton_Click);
			stripButton.AutoSize = true;
			stripButton.ImageAlign = ContentAlignment.MiddleCenter;
			stripButton.Padding = new Padding(20,0,0,0);
			stripButton.Margin = new Padding(0,1,0,2);
			stripButton.MergeIndex=-1;
			stripButton.Alignment = ToolStripItemAlignment.Left;
			ht = new HomeTab();
			panelTabs.Controls.Add(ht);
			toolStripJobs.Items.Add(stripButton); 
		}
		/// <summary>
		/// Escape or Return while a job's rename text box is in the strip puts the job button back;
		/// Escape also drops the typed name. Only the first text box found is handled, and the key
		/// still goes to the base handler.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData==Keys.Escape)
				this.isEscape=true;
			else 
				this.isEscape=false;

			if(this.isEscape || keyData==Keys.Return){
				ToolStripTextBox textbox = new ToolStripTextBox();
				int index=0;
				foreach(ToolStripItem item in this.toolStripJobs.Items){
					if(item.GetType() == typeof(ToolStripTextBox)){
						textbox = (ToolStripTextBox)item;
						this.ReAttachJobTab(textbox,index,isEscape);
						break;
					}
					index++;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);

		}
		
		/// <summary>
		/// Shows only the home panel and hides every job panel.
		/// </summary>
		private void stripButton_Click(object sender, EventArgs e){			
			foreach(Control ctrl in this.panelTabs.Controls){							
				ctrl.Visible = ctrl.GetType() ==  typeof(HomeTab);
			}			
		}
		
		/// <summary>
		/// With setfocus true, the new job's panel and button become the only visible and checked
		/// ones.
		/// </summary>
		private void AddJobTab(MV6.Job Clonedirjob,bool setfocus){	
			if (setfocus){					
				foreach(Control ctrl in this.panelTabs.Controls){											
					ctrl.Visible=false;										
				}
				
				// An open rename's text box is not a button and is skipped.
				foreach(ToolStripItem tsi in this.toolStripJobs.Items){									
					if(tsi is ToolStripButton) ((ToolStripButton)tsi).Checked=false;									
				}
			}
			JobTab jobTab = new JobTab(Clonedirjob);
			// OnJobDeleted is subscribed on the JobTab type, while rename is subscribed on this
			// instance.
			JobTab.OnJobDeleted += new EventHandler(this.jobTab_OnDeleteClickedEvent);
			jobTab.OnRenameClickedEvent += new EventHandler(this.jobTab_OnRenameClickedEvent);			
			jobTab.Visible=setfocus;			
			panelTabs.Controls.Add(jobTab);		
			
			JobStripButton jobtabButton = new JobStripButton(Clonedirjob);
			jobtabButton.Checked=setfocus;
			jobtabButton.Click += new EventHandler(this.jobStripButton_Click);
			jobtabButton.Width=130;
			toolStripJobs.Items.Add(jobtabButton);	
			// The panel keeps its button so ReAttachJobTab can put it back after a rename.
			jobTab.JobStripButton = jobtabButton;
		}
	
		/// <summary>
		/// Index 0 (home) is skipped. If another rename text box is already open, it is restored
		/// and the method returns without starting a new rename. Otherwise the job's button is
		/// swapped for a text box at the same index, holding the job Guid in its Tag.
		/// </summary>
		private void jobTab_OnRenameClickedEvent(object sender, EventArgs e){
			JobTab jobTab = (JobTab) sender;
			int index=0;
			string text = "";
			Guid guid = new Guid();
			foreach(ToolStripItem tsi in this.toolStripJobs.Items){
				if(index > 0 ){
					if(tsi.GetType()==typeof(ToolStripTextBox)){
						ToolStripTextBox _ToolStripTextBox = (ToolStripTextBox)tsi;
						ReAttachJobTab(_ToolStripTextBox,index);
						return;
					}else{											
						JobStripButton jsb = (JobStripButton)tsi;
						if(jobTab.JobGuid == jsb.JobGuid){
							text = jsb.Text;
							guid = jsb.JobGuid;
							break;
						}
					}
				}
				index++;
			}
			this.toolStripJobs.Items.RemoveAt(index);
			ToolStripTextBox tstb = new ToolStripTextBox();
			tstb.Text = text;
			tstb.Tag = guid.ToString();
			jobTab.ToolStripTextBox=tstb;						
			this.toolStripJobs.Items.Insert(index,tstb);			
			// The strip is selected first so focus can move into the new text box.
			this.toolStripJobs.Select();			
			tstb = (ToolStripTextBox)this.toolStripJobs.Items[index];			
			tstb.Focus();
			tstb.SelectAll();
		}
	
		/// <summary>
		/// Finds the job panel by the Guid kept in the text box Tag and reinserts its saved button,
		/// checked, at the text box's index. On cancel, the text box text is first reset to the
		/// button text. The text box is then removed and disposed.
		/// </summary>
		private void ReAttachJobTab(ToolStripTextBox textbox,int index,bool cancel){
			foreach(Control ctrl in this.panelTabs.Controls){
				if(ctrl.GetType()==typeof(JobTab)){
					JobTab jobTab = (JobTab) ctrl;
					if(jobTab.JobGuid == new Guid(textbox.Tag.ToString())){
						JobStripButton jsb = jobTab.JobStripButton;
						if(cancel)
							jobTab.ToolStripTextBox.Text=jobTab.JobStripButton.Text;
						jsb.Checked=true;
						jsb.Click += new EventHandler(this.jobStripButton_Click);
						jsb.Width=130;
						this.toolStripJobs.Items.Insert(index,jsb);						
						this.toolStripJobs.Items.Remove(textbox);
						textbox.Dispose();
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Restores the button and keeps whatever was typed.
		/// </summary>
		private void ReAttachJobTab(ToolStripTextBox textbox,int index){
			this.ReAttachJobTab(textbox,index,false);
		}

		private void jobTab_OnDeleteClickedEvent(object sender, EventArgs e){
			JobTab jobtab = (JobTab)sender;
			// Starts at 1 to skip the home button. An open text box is restored first, so the cast
			// on the next line meets the job button that now sits at that index.
			for(int index=1;index<this.toolStripJobs.Items.Count;index++){
				if(toolStripJobs.Items[index].GetType()==typeof(ToolStripTextBox)){
					ToolStripTextBox tstb = (ToolStripTextBox)toolStripJobs.Items[index];
					this.ReAttachJobTab(tstb,index);
				}
				JobStripButton jsb = (JobStripButton)toolStripJobs.Items[index];
				if(jsb.JobGuid == jobtab.JobGuid){
					toolStripJobs.Items.Remove(jsb);
					jsb.Dispose();
					break;
				}
			}			
			this.panelTabs.Controls.Remove(jobtab);
			jobtab.Dispose();
			// After a delete the home panel and home button become the visible, checked pair.
			this.panelTabs.Controls["HomeTab"].Visible=true;
			ToolStripButton firstButton = (ToolStripButton)(this.toolStripJobs.Items[0]);
			firstButton.Checked=true;		
		}

		/// <summary>
		/// Hides every panel, then shows only the job panel whose Guid matches the clicked button.
		/// </summary>
		private void jobStripButton_Click(object sender, EventArgs e)
		{
			JobStripButton button = (JobStripButton)sender;

			foreach(Control _ctrl in this.panelTabs.Controls){
				_ctrl.Visible=false;
				if(_ctrl.GetType()==typeof(JobTab)){					
					JobTab jobTab = (JobTab)_ctrl;
					if(button.JobGuid==jobTab.JobGuid){//set the tab visible which is equal to the selected taskstripmenu
						jobTab.Visible=true;
					}
				}
			}
		}
		#endregion

		#region Mainform Events

		private void notifyIcon_DoubleClick(object sender, EventArgs e){
			this.WindowState=FormWindowState.Normal;
			this.Visible=true;
			this.ShowInTaskbar=true;			
			try{
				SetForegroundWindow(this.Handle);
			}catch(Exception ex){
				Console.WriteLine("notifyIcon_DoubleClick: " + ex.Message);
			}
			// The deactivated notice is shown again each time the window is restored while the
			// tool is inactive.
			if (!Properties.Settings.Default.Activated){
				ThreadStart ts = new ThreadStart(this.FadeInDeactiveNotification);
				Thread t = new Thread(ts);
				t.CurrentCulture = ci;
				t.CurrentUICulture = ci;
				t.IsBackground=true;
				t.Start();
			}
		}

		private void btnExit_Click(object sender, EventArgs e){
			if (MessageBox.Show(rm.GetString("msg_exit_text"),rm.GetString("msg_exit"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.No)
				return;

			this.toolStripStatusLabel.Text="Shutting down. Please wait....";			
			// The tray icon is disposed before exit so it does not remain in the tray, and Refresh
			// paints the shutdown text first.
			notifyIcon.Dispose();
			this.Refresh();
            if (shutdownThreadStart == null) shutdownThreadStart = new ThreadStart(ShutDown);
			Thread t = new Thread(shutdownThreadStart);
			// Environment.Exit(1) runs on a separate thread; the UI thread waits up to 10 seconds
			// for it.
			t.Start();
			t.Join(10000);
		}

		private static void ShutDown(){
			Console.WriteLine("Asynchronous shutdown started");
			Environment.Exit(1);
		}
		
		private void btnClose_Click(object sender, EventArgs e){
			// Hides the form from the screen and the taskbar without closing it.
			this.Visible=false;
			this.ShowInTaskbar=false;
			this.WindowState=FormWindowState.Minimized;
		}

		private void miExit_Click(object sender, EventArgs e){
			this.btnExit_Click(null,null);
		}

		private void mOpen_Click(object sender, EventArgs e){
			this.notifyIcon_DoubleClick(null,null);
		}

		/// <summary>
		/// Does nothing while deactivated. The job file is re-read on each tick. Every enabled job
		/// that is not CopyImmediately and whose ScheduledAt is at or before now is copied; a
		/// RemoveAfterDays of -1 skips the deletion step.
		/// </summary>
		private void timerJob_Tick(object sender, EventArgs e){
			if(!Properties.Settings.Default.Activated)
				return;

			MV6.JobCollection c = (MV6.JobCollection)(Serialize.Read(this.serFile,Serialize.FormatterType.BINARY));
			if (c ==null)
				return;

			foreach (MV6.Job tmpJob in c.Clondirjobs)
			{
				if (tmpJob.IsEnabled && tmpJob.IntervallType != JobIntervallType.CopyImmediately){
					if(DateTime.Compare(tmpJob.ScheduledAt,DateTime.Now)<1){
						Mirror.CopyFiles(tmpJob);
						if(tmpJob.RemoveAfterDays>-1){
							Mirror.DeleteFiles(tmpJob);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Manual run: same job filter as timerJob_Tick, but ScheduledAt and the Activated setting
		/// are not checked.
		/// </summary>
		private void toolJobsExecute_Click(object sender, EventArgs e){
			MV6.JobCollection c = (MV6.JobCollection)(Serialize.Read(this.serFile,Serialize.FormatterType.BINARY));
			foreach (MV6.Job tmpJob in c.Clondirjobs)
				{
				if (tmpJob.IsEnabled && tmpJob.IntervallType != JobIntervallType.CopyImmediately){
					Mirror.CopyFiles(tmpJob);
					if(tmpJob.RemoveAfterDays>-1){
						Mirror.DeleteFiles(tmpJob);
					}
				}
			}
		}
		
		/// <summary>
		/// The new job gets a fresh Guid, is enabled, and is saved to the job file before its tab
		/// is created and focused.
		/// </summary>
		private void toolAddNewJob_Click(object sender, EventArgs e){
			MV6.JobCollection c = (MV6.JobCollection)(Serialize.Read(this.serFile,Serialize.FormatterType.BINARY));
			if (c == null)	c = new MV6.JobCollection();
            MV6.Job j = new MV6.Job(rm.GetString("msg_newjob"));
            j.GUID = Guid.NewGuid();
            j.IsEnabled = true;
			if (c.Clondirjobs==null) c.Clondirjobs = new ArrayList();
			c.Clondirjobs.Add(j);
			Serialize.Write(c,serFile,Serialize.FormatterType.BINARY);
			AddJobTab(j,true);
		}

		private void toolEnableDisableCD_Click(object sender, EventArgs e){
			// A queue suspend is requested before the Activated setting is toggled.
			Queue.State = QueueState.SuspendRequested;
			this.EnableClonedir(!Properties.Settings.Default.Activated);
		}

		/// <summary>
		/// Saves the new state and starts the blinking toolbar timer only when disabling. Menu
		/// text, menu image, tray icon and tray tooltip are all set for the new state.
		/// </summary>
		private void EnableClonedir(bool enable){
			Properties.Settings.Default.Activated=enable;
			Properties.Settings.Default.Save();
			this.timDeactivated.Enabled = !enable;
			this.toolEnableDisableCD.Image = global::Cydedor.CLONEdir2.Properties.Resources.disable;
			this.toolEnableDisableCD.Text = enable ? rm.GetString("msg_deactivateClonedir") : rm.GetString("msg_activateClonedir");
			this.mDisableEnable.Image = (enable ? global::Cydedor.CLONEdir2.Properties.Resources.enable : global::Cydedor.CLONEdir2.Properties.Resources.disable);
			this.mDisableEnable.Text = enable ? rm.GetString("msg_deactivateClonedir") : rm.GetString("msg_activateClonedir");
			this.notifyIcon.Icon = enable ? global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy0 : Cydedor.CLONEdir2.Properties.Resources.cd2_pause;
			this.notifyIcon.Text = enable ? rm.GetString("msg_isactive") : rm.GetString("msg_isinactive");
		}
		
		private void mDisableEnable_Click(object sender, EventArgs e)
		{
			this.toolEnableDisableCD_Click(this,null);
		}
		
		/// <summary>
		/// Every open rename text box is restored first, then all strip buttons are unchecked and
		/// the clicked one is checked. Errors are only logged.
		/// </summary>
		private void toolStripJobs_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try{
				// By index, because committing the rename puts its button in the text box's place.
				for(int index = 0; index < this.toolStripJobs.Items.Count; index++){
					if(this.toolStripJobs.Items[index].GetType()==typeof(ToolStripTextBox)){
						ToolStripTextBox _ToolStripTextBox = (ToolStripTextBox)this.toolStripJobs.Items[index];
						this.ReAttachJobTab(_ToolStripTextBox,index);
					}
					ToolStripButton tsb = (ToolStripButton)this.toolStripJobs.Items[index];
					tsb.Checked=false;
				}
				ToolStripButton clickedItem = (ToolStripButton)e.ClickedItem;			
				clickedItem.Checked=true;
			}catch(Exception ex){
				Console.WriteLine("toolStripJobs_ItemClicked: " + ex.Message);
			}
		}
		
		private void MainForm_Load(object sender, EventArgs e){
			try{
				// GetUpperBound(0) above 0 means at least one argument after the program path;
				// "/minimized" as that first argument starts the form hidden from the taskbar.
				if(Environment.GetCommandLineArgs().GetUpperBound(0)>0 && Environment.GetCommandLineArgs()[1].ToString()=="/minimized"){
					this.WindowState = FormWindowState.Minimized;
					this.ShowInTaskbar=false;
				}
				else{
					this.WindowState = FormWindowState.Normal;
					this.ShowInTaskbar = true;
				}
			}catch(Exception ex){
				Console.WriteLine("MainForm_Load: " +ex.Message );}
		}

		private void timAni_Tick(object sender, EventArgs e){
			// Animates only while the queue is processing, one frame per 500 ms tick.
			if (Queue.State!=QueueState.Processing)
				return;
			try{
				switch(currentIco){
					case 0:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy1;
						break;
					case 1:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy2;
						break;
					case 2:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy3;
						break;
					case 3:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy4;
						break;
					case 4:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy5;
						break;
					case 5:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy6;
						break;
					case 6:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy7;
						break;
					// Frame 7 shows busy0 and sets -1, so the increment below returns it to 0; a
					// full cycle of eight frames takes 4 seconds.
					case 7:
						notifyIcon.Icon=global::Cydedor.CLONEdir2.Properties.Resources.cd2_busy0;
						currentIco=-1;
						break;
				}
				currentIco++;
				Application.DoEvents();
			}catch(Exception ex){
				Mirror.OnException(ex.Message);
			}
		}

		public void FadeInDeactiveNotification()
		{
			FadeForm fade = new FadeForm();
			// "CLONEdir" replaces {0} in the localized notice text.
			fade.FadeIn(String.Format(rm.GetString("msg_inactivenotification"),"CLONEdir"),6000,70,170);
		}
		// remove the close button from the form		
		protected override CreateParams CreateParams
		{
			get{
				CreateParams cp = base.CreateParams;
				cp.ClassStyle |= CP_NOCLOSE_BUTTON;
				return cp;
			}
		}

		private void timFileQueue_Tick(object sender, EventArgs e)
		{									
			// While activated, a new Queue and background thread running FileCopy are started
			// every second; nothing here waits for an earlier thread.
			if(!Properties.Settings.Default.Activated)
				return;
			Queue q = new Queue();
			ThreadStart ts = new ThreadStart(q.FileCopy);
			Thread t = new Thread(ts);
			t.IsBackground=true;
			t.CurrentCulture=ci;
			t.CurrentUICulture=ci;
			t.Start();
		}
		
		private void timDeactivated_Tick(object sender, EventArgs e)
		{			
			// Runs only while deactivated, because EnableClonedir enables this timer only then;
			// the image alternates every 500 ms.
			this.isButtonDisabled=!this.isButtonDisabled;
			this.toolEnableDisableCD.Image = (this.isButtonDisabled ? global::Cydedor.CLONEdir2.Properties.Resources.pause : Cydedor.CLONEdir2.Properties.Resources.enable);
		}
		
		/// <summary>
		/// The MouseDown handler for btnClose minimizes the form and removes it from the taskbar
		/// without setting Visible.
		/// </summary>
		private void btnClose_Click(object sender, MouseEventArgs e)
		{			
			this.WindowState=FormWindowState.Minimized;
			this.ShowInTaskbar = false;
		}

		#endregion
	}
}
