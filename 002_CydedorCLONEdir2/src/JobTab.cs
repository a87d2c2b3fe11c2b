/*
 * Shows one copy job in a tab, lets the user edit it, and keeps it in the job collection stored in
 * the dat file. The constructor copies the job's fields into the controls and subscribes to the
 * static queue and mirror events. Most edits end in SaveJob, which reads the whole collection,
 * rebuilds the job from the controls, replaces or appends it by GUID, writes the collection back
 * and raises OnJobSaved. The queue-finished handler moves the schedule forward through
 * GetNextExecutionTime and writes the collection the same way. The watcher exists only while
 * immediate copying is chosen, and Dispose removes the static handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cydedor.CLONEdir2.MV6;
using Bern.BernFile;
using Bern.BernSerialize;

namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Each tab edits its own _job, while the dat file is shared by all tabs, so every write here
	/// reads the latest collection first and replaces only the entry with this job's GUID.
	/// </summary>
	public class JobTab : System.Windows.Forms.UserControl
	{
		//Watcher for Copy changed directories
		private Watcher w = new Watcher();
        /// <summary>
        /// Panel for Archivenames and serveral toolbuttons
        /// </summary>
		private System.Windows.Forms.Panel panelLeft;
        /// <summary>
        /// Container for joobname
        /// </summary>
		private System.Windows.Forms.Panel panelJobname;
		/// <summary>
		/// Textcontrol for exclude pattern
		/// </summary>
		public System.Windows.Forms.TextBox txtExcludes;
        /// <summary>
        /// Main containerpaneol for all controls surrounding
        /// </summary>
		public System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// Numeric for setting Archiv cleanup intervall
        /// </summary>
		public System.Windows.Forms.NumericUpDown nuCleanInterval;
        /// <summary>
        /// Listbox for all sourcedirectories
        /// </summary>
		public System.Windows.Forms.ListBox lbSources;
        /// <summary>
        /// Numeric for setting mirror intervall in minutes
        /// </summary>
		public System.Windows.Forms.NumericUpDown nuMirrorInterval;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Errorprovider for displaying errors
        /// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Directory Selection dialog
        /// </summary>
		private FolderBrowserDialog folderBrowser;
		public System.Windows.Forms.Label lbDays;
		public System.Windows.Forms.Label lbMinutes;
		public System.Windows.Forms.Label lbCleanUpInfo;
		public System.Windows.Forms.Label lbExample;
        /// <summary>
        /// Textcontrol for mirror destination
        /// </summary>
		public System.Windows.Forms.TextBox txtDestination;
		// Resource manager for localization
		private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Cydedor.CLONEdir2.Properties.i18n", System.Reflection.Assembly.GetExecutingAssembly());
		// local application dat folder
		string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Clonedir2";
		public System.Windows.Forms.Button btBrowse;
		public System.Windows.Forms.Button btAdd;
		public System.Windows.Forms.Button btRemove;
		public System.Windows.Forms.Label lbOClock;
        private System.Windows.Forms.RadioButton radioDaily;
		private System.Windows.Forms.RadioButton radioAfterMinutes;
        private System.Windows.Forms.RadioButton radioImmediately;
		/// <summary>
		/// Its hour and minute set the daily time, but GetNextExecutionTime also looks at its date,
		/// which the constructor sets to today.
		/// </summary>
		private System.Windows.Forms.DateTimePicker executeDailyAt;
		private System.Windows.Forms.CheckBox chkArchivCleansing;
		//The xml file that holds the jobs
		LocalFile cdXML;
        //The Dat-file for serialized job collection
		LocalFile cdDat;
        /// <summary>
        /// Raised by toolBtnRename_Click with this tab as sender and null arguments; the tab itself
        /// changes no name on this event.
        /// </summary>
        public event System.EventHandler OnRenameClickedEvent;
		/// <summary>
		/// Raised with a null sender and null arguments at the end of every SaveJob, so a handler
		/// cannot tell which tab saved.
		/// </summary>
		public static event System.EventHandler OnJobSaved;
		/// <summary>
        /// Fired when job is deleted
		/// </summary>
		public static event System.EventHandler OnJobDeleted;
        private System.Windows.Forms.Timer timerAni;
        private System.Windows.Forms.Label lblSources;
        private System.Windows.Forms.Label lblDestination;
        private System.Windows.Forms.Label lblExcludes;
        private System.Windows.Forms.Label lblMirror;
        private System.Windows.Forms.Label lblArchivCleanUp;
        private System.Windows.Forms.Panel panelToolAndExecutions;
        private System.Windows.Forms.Panel panelExecutions;
		public System.Windows.Forms.Label lbLastExecution;
		public System.Windows.Forms.Label lbExecutions;
        /// <summary>
        /// Vertical text control with job name
        /// </summary>
        private Cydedor.VerticalLabel.VerticalLabel lbJobname;
		public System.Windows.Forms.Label lbNextExecutionHeader;
		public System.Windows.Forms.Label lbNextExecution;
        private System.Windows.Forms.Label lbLastExecutionDate;
        private System.Windows.Forms.Panel panelTool;
		private System.Windows.Forms.ToolStrip toolJobOps;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolBtnExecute;
		private System.Windows.Forms.ToolStripButton toolBtnDeactivate;
        private System.Windows.Forms.ToolStripButton toolBtnRename;
        public System.Windows.Forms.ToolStripButton toolBtnDelete;
        private System.Windows.Forms.CheckBox chkSealing;
		private System.Windows.Forms.Label lblSealing;
        public System.Windows.Forms.Label lblDays;
        public System.Windows.Forms.NumericUpDown numKeepSnapshots;
        public System.Windows.Forms.Label lblKeepSealingsFor;
        public System.Windows.Forms.Label lblSealingInfo;
        /// <summary>
        /// Assigned only through the ToolStripTextBox property, whose setter attaches the LostFocus
        /// save.
        /// </summary>
        private ToolStripTextBox toolStripTextBox;
        /// <summary>
        /// Must be assigned through JobStripButton before the deactivate button is clicked or the
        /// name box loses focus, because both handlers dereference it.
        /// </summary>
        private JobStripButton jobStripButton;
        /// <summary>
        /// Taken from the job in the constructor. SaveJob copies it back into _job.GUID, so setting
        /// JobGuid re-keys the job in the file on the next save.
        /// </summary>
        private Guid jobGuid;
        /// <summary>
        /// List of Jobs
        /// </summary>
        private MV6.JobCollection jobCollection = new MV6.JobCollection();
        private MV6.Job _job = new MV6.Job();

        /// <summary>
        /// InitializeComponent must run first, because everything below writes into its controls
        /// and overrides its defaults (after-minutes checked, 30 minutes). Assigning
        /// txtDestination.Text raises txtDestination_TextChanged, but no move starts because
        /// BackupRoot equals the new text. Setting a radio's Checked in code raises no Click, so
        /// loading never calls SaveJob.
        /// </summary>
        public JobTab(MV6.Job job)
        {
            InitializeComponent();
            // Each open tab adds its own handler to these static events, so one queue finish or
            // missing-directory report runs once per tab.
            Queue.OnQueueFinished += new EventHandler(Queue_OnQueueFinished);
            Mirror.OnDirectoryMissingEvent += new MessageEventHandler(Mirror_OnDirectoryMissingEvent);
    
            cdXML = new LocalFile(localAppDataPath + "\\Clonedirjobs.xml", true);
            // Every read and write of the job collection in this class uses this path with the
            // binary formatter.
            cdDat = new LocalFile(localAppDataPath + "\\Clonedirjobs.dat", true);

            _job = job;
            this.jobGuid = _job.GUID;
            this.lbJobname.Text = _job.Name;

            // Sizes the toolbar to its parent, panelTool, plus one pixel each way; the parent is
            // only set once InitializeComponent has run.
            this.toolJobOps.Top = this.toolJobOps.Parent.Top;
            this.toolJobOps.Left = this.toolJobOps.Parent.Left;
            this.toolJobOps.Width = this.toolJobOps.Parent.Width + 1;
            this.toolJobOps.Height = this.toolJobOps.Parent.Height + 1;

            //Display sources
            if (_job.SourceDirectories != null)
            {
                // Sources are shown in stored order, and SaveJob later rebuilds the stored list
                // from these items in the same order.
                foreach (string directory in _job.SourceDirectories)
                {
                    this.lbSources.Items.Add(directory);
                }
            }
            //Display destination
            txtDestination.Text = _job.BackupRoot;
            //Display execution time
            if (_job.IntervallType == JobIntervallType.CopyImmediately)
            {
                // An immediate job has no scheduled time, so a fixed message is shown instead.
                lbNextExecution.Text = rm.GetString("msg_immediateexecution");
            }
            else
            {
                // Shows the stored ScheduledAt, at which the job timer runs the job.
                lbNextExecution.Text = job.ScheduledAt.DayOfWeek.ToString() + "\n" + job.ScheduledAt.ToShortDateString() + "\n" + job.ScheduledAt.ToShortTimeString(); ;
            }
            //Display Copy intervall
            if (_job.IntervallType == JobIntervallType.CopyAfterMinutes)
                this.nuMirrorInterval.Value = _job.BackupIntervall;

            // SaveJob always stores the text box's string, never null, so a null BackupRoot is
            // treated as a new job: the picker gets the current time, the type becomes
            // after-minutes and the interval 30. This runs after the interval line above and
            // before the radio switch, so such a job shows 30 with after-minutes checked.
            if (_job.BackupRoot == null)
            {
                executeDailyAt.Value = DateTime.Now;
                _job.IntervallType = JobIntervallType.CopyAfterMinutes;
                nuMirrorInterval.Value = 30;
            }
            else
            {
                DateTime FullExecutionDate;
                // If building the date or assigning the picker fails, the picker falls back to the
                // current time.
                try
                {
                    // Uses today's date with the stored hour and minute. A job scheduled for 22:15
                    // shows today at 22:15 with seconds at zero, whatever day ScheduledAt falls
                    // on.
                    int YY = DateTime.Now.Year;
                    int MM = DateTime.Now.Month;
                    int DD = DateTime.Now.Day;
                    int HH = _job.ScheduledAt.Hour;
                    int NN = _job.ScheduledAt.Minute;
                    FullExecutionDate = new DateTime(YY, MM, DD, HH, NN, 0);
                    executeDailyAt.Value = FullExecutionDate;
                }
                catch { executeDailyAt.Value = DateTime.Now; }
            }
            //DIsplay last Execution
            if (_job.LastExecutedAt.Year == 1)
            {
                // A year of 1 means LastExecutedAt still holds default(DateTime), so the job has
                // not run yet.
                this.lbLastExecution.Text = "-";
            }
            else
            {
                // Immediate jobs show the fixed message even after a run, as they do for the next
                // execution.
                if (_job.IntervallType == JobIntervallType.CopyImmediately)
                {
                    this.lbLastExecution.Text = rm.GetString("msg_immediateexecution");
                }
                else
                {
                    this.lbLastExecution.Text = _job.LastExecutedAt.DayOfWeek.ToString() + "\n" + _job.LastExecutedAt.ToShortDateString() + "\n" + job.LastExecutedAt.ToShortTimeString();
                }
            }
            // -1 stores "no cleanup". The box starts unchecked, so setting it to false raises no
            // CheckedChanged, and the spinner must be disabled here. In the other branch, checking
            // the box raises CheckedChanged, which enables the spinner.
            if (_job.RemoveAfterDays == -1)
            {
                this.nuCleanInterval.Value = 0;
                this.nuCleanInterval.Enabled = false;
                this.chkArchivCleansing.Checked = false;
            }
            else
            {
                this.chkArchivCleansing.Checked = true;
                // RemoveAfterDays must lie within the spinner's range of 0 to 999, or the
                // assignment throws.
                this.nuCleanInterval.Value = _job.RemoveAfterDays;
            }
            // Display exclusion patterns
            if (_job.ExcludePattern != null)
                this.txtExcludes.Text = String.Join(";",(string[])this._job.ExcludePattern.ToArray(typeof(string)));

            // Only the immediate case starts the watcher here; the other two types start nothing
            // in this constructor.
            switch (_job.IntervallType)
            {
                case JobIntervallType.CopyImmediately:
                    this.radioImmediately.Checked = true;
                    w.Watch( _job );
                    break;
                case JobIntervallType.CopyDaily:
                    this.radioDaily.Checked = true;
                    break;
                case JobIntervallType.CopyAfterMinutes:
                    this.radioAfterMinutes.Checked = true;
                    break;
            }
            
            // A SealLifeCycle of 0 or less keeps the designer defaults (sealing unchecked, 30
            // kept). Any other value must fit the spinner's range of 1 to 365.
            if( _job.SealLifeCycle > 0 ){
				this.chkSealing.Checked = _job.EnableSealing;
				this.numKeepSnapshots.Value = _job.SealLifeCycle;
			}

			this.errorProvider.Clear();
            
            // Applies the same empty-field marks as SaveJob, so a job loaded without sources or a
            // destination shows them at once.
            if(this.lbSources.Items.Count < 1 || this.txtDestination.Text.Length == 0)
			{
                if (this.lbSources.Items.Count < 1)
				{
					errorProvider.SetIconAlignment( this.lbSources, ErrorIconAlignment.BottomLeft );
					errorProvider.SetError( this.lbSources, rm.GetString("msg_fieldmustntbeempty") );
				}
                if (this.txtDestination.Text.Length == 0)
				{
					errorProvider.SetIconAlignment( this.txtDestination, ErrorIconAlignment.BottomLeft );
					errorProvider.SetError( this.txtDestination, rm.GetString("msg_fieldmustntbeempty") );
				}
			}

            // The button names the action it would take: an enabled job offers deactivation with
            // the disable image, and a disabled job the reverse.
            this.toolBtnDeactivate.Image = _job.IsEnabled ?  Cydedor.CLONEdir2.Properties.Resources.disable : Cydedor.CLONEdir2.Properties.Resources.enable ;
            this.toolBtnDeactivate.Text = _job.IsEnabled ?  rm.GetString("msg_deactivate") : rm.GetString("msg_activate") ;

			this.Dock = DockStyle.Fill;

        }
		/// <summary>
		/// Every tab receives each report. The path in cde.message is matched case-insensitively,
		/// first against the destination and then against each source, and only a tab with a match
		/// marks a field. When a path equals both, the destination wins.
		/// </summary>
		private void Mirror_OnDirectoryMissingEvent( object sender, MessageEventArgs cde )
		{
			if( String.Compare(this._job.BackupRoot, cde.message, true) == 0 )
			{
                Invoker.SetErrorProvider(this.errorProvider, txtDestination, rm.GetString("msg_missingdirectory") + " " + cde.message);
			}
			else
			{
				foreach( string dir in this._job.SourceDirectories )
				{
					if( dir.ToLower() == cde.message.ToLower() )
					{
                        Invoker.SetErrorProvider(this.errorProvider, lbSources, rm.GetString("msg_missingdirectory") + " " + cde.message);
						return;
					}
				}
			}
		}
        /// <summary>
        /// Each assignment adds one more LostFocus handler to the box it is given.
        /// </summary>
        public System.Windows.Forms.ToolStripTextBox ToolStripTextBox
        {
            get { return toolStripTextBox;}
            set
            {
                this.toolStripTextBox = value;
                this.toolStripTextBox.LostFocus += new EventHandler(toolStripTextBox_LostFocus);
            }
        }

        /// <summary>
        /// Copying the text into jobStripButton raises its TextChanged when the text differs, which
        /// writes the new name to the file; SaveJob then writes the whole job again.
        /// </summary>
        void toolStripTextBox_LostFocus(object sender, EventArgs e)
        {
            this.jobStripButton.Text = this.toolStripTextBox.Text;
            this.SaveJob();
        }

        /// <summary>
        /// Ties renames to the file: every later change of the button's text runs
        /// jobStripButton_TextChanged.
        /// </summary>
        public JobStripButton JobStripButton
        {
            get { return jobStripButton; }
            set
            {
                jobStripButton = value;
                jobStripButton.TextChanged += new EventHandler(jobStripButton_TextChanged);
            }
        }

        public Guid JobGuid
        {
            get { return jobGuid; }
            set { jobGuid = value; }
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The static events would keep a closed tab handling them, and its watcher copying.
				Queue.OnQueueFinished -= new EventHandler(Queue_OnQueueFinished);
				Mirror.OnDirectoryMissingEvent -= new MessageEventHandler(Mirror_OnDirectoryMissingEvent);
				// w can be null here, because control_Click disposes and clears it when immediate
				// copying is switched off.
				if(w != null) w.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobTab));
			this.lblExcludes = new System.Windows.Forms.Label();
			this.txtExcludes = new System.Windows.Forms.TextBox();
			this.lbExample = new System.Windows.Forms.Label();
			this.panelMain = new System.Windows.Forms.Panel();
            this.lblSealingInfo = new System.Windows.Forms.Label();
			this.lblDays = new System.Windows.Forms.Label();
			this.numKeepSnapshots = new System.Windows.Forms.NumericUpDown();
			this.lblKeepSealingsFor = new System.Windows.Forms.Label();
			this.chkSealing = new System.Windows.Forms.CheckBox();
			this.lblSealing = new System.Windows.Forms.Label();
			this.lblSources = new System.Windows.Forms.Label();
			this.lblDestination = new System.Windows.Forms.Label();
			this.lbSources = new System.Windows.Forms.ListBox();
			this.btRemove = new System.Windows.Forms.Button();
			this.btAdd = new System.Windows.Forms.Button();
			this.txtDestination = new System.Windows.Forms.TextBox();
			this.lblArchivCleanUp = new System.Windows.Forms.Label();
			this.btBrowse = new System.Windows.Forms.Button();
			this.lblMirror = new System.Windows.Forms.Label();
			this.lbDays = new System.Windows.Forms.Label();
			this.nuCleanInterval = new System.Windows.Forms.NumericUpDown();
			this.chkArchivCleansing = new System.Windows.Forms.CheckBox();
			this.lbCleanUpInfo = new System.Windows.Forms.Label();
			this.executeDailyAt = new System.Windows.Forms.DateTimePicker();
			this.nuMirrorInterval = new System.Windows.Forms.NumericUpDown();
			this.lbOClock = new System.Windows.Forms.Label();
			this.lbMinutes = new System.Windows.Forms.Label();
			this.radioDaily = new System.Windows.Forms.RadioButton();
			this.radioImmediately = new System.Windows.Forms.RadioButton();
			this.radioAfterMinutes = new System.Windows.Forms.RadioButton();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.timerAni = new System.Windows.Forms.Timer(this.components);
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelToolAndExecutions = new System.Windows.Forms.Panel();
			this.panelTool = new System.Windows.Forms.Panel();
			this.toolJobOps = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolBtnRename = new System.Windows.Forms.ToolStripButton();
			this.toolBtnDelete = new System.Windows.Forms.ToolStripButton();
			this.toolBtnExecute = new System.Windows.Forms.ToolStripButton();
			this.toolBtnDeactivate = new System.Windows.Forms.ToolStripButton();
			this.panelExecutions = new System.Windows.Forms.Panel();
			this.lbNextExecutionHeader = new System.Windows.Forms.Label();
			this.lbNextExecution = new System.Windows.Forms.Label();
			this.lbLastExecutionDate = new System.Windows.Forms.Label();
			this.lbLastExecution = new System.Windows.Forms.Label();
			this.lbExecutions = new System.Windows.Forms.Label();
			this.panelJobname = new System.Windows.Forms.Panel();
			this.lbJobname = new Cydedor.VerticalLabel.VerticalLabel();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numKeepSnapshots)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuCleanInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nuMirrorInterval)).BeginInit();
			this.panelLeft.SuspendLayout();
			this.panelToolAndExecutions.SuspendLayout();
			this.panelTool.SuspendLayout();
			this.toolJobOps.SuspendLayout();
			this.panelExecutions.SuspendLayout();
			this.panelJobname.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// lblExcludes
			// 
			this.lblExcludes.AccessibleDescription = null;
            this.lblExcludes.AccessibleName = null;
            resources.ApplyResources(this.lblExcludes, "lblExcludes");
			this.errorProvider.SetError(this.lblExcludes, resources.GetString("lblExcludes.Error"));
			this.errorProvider.SetIconAlignment(this.lblExcludes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblExcludes.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblExcludes, ((int)(resources.GetObject("lblExcludes.IconPadding"))));
			this.lblExcludes.Name = "lblExcludes";
			// 
			// txtExcludes
			// 
			this.txtExcludes.AccessibleDescription = null;
            this.txtExcludes.AccessibleName = null;
            resources.ApplyResources(this.txtExcludes, "txtExcludes");
			this.txtExcludes.BackgroundImage = null;
			this.txtExcludes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.txtExcludes, resources.GetString("txtExcludes.Error"));
			this.errorProvider.SetIconAlignment(this.txtExcludes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtExcludes.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtExcludes, ((int)(resources.GetObject("txtExcludes.IconPadding"))));
			this.txtExcludes.Name = "txtExcludes";
			this.txtExcludes.Leave += new System.EventHandler(this.control_Leave);
			// 
			// lbExample
			// 
			this.lbExample.AccessibleDescription = null;
            this.lbExample.AccessibleName = null;
            resources.ApplyResources(this.lbExample, "lbExample");
			this.lbExample.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbExample, resources.GetString("lbExample.Error"));
			this.lbExample.ForeColor = System.Drawing.Color.DarkSlateBlue;
			this.errorProvider.SetIconAlignment(this.lbExample, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbExample.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbExample, ((int)(resources.GetObject("lbExample.IconPadding"))));
			this.lbExample.Name = "lbExample";
			// 
			// panelMain
			// 
			this.panelMain.AccessibleDescription = null;
            this.panelMain.AccessibleName = null;
            resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.BackColor = System.Drawing.Color.White;
			this.panelMain.BackgroundImage = null;
			this.panelMain.Controls.Add(this.lblSealingInfo);
			this.panelMain.Controls.Add(this.lblDays);
			this.panelMain.Controls.Add(this.numKeepSnapshots);
			this.panelMain.Controls.Add(this.lblKeepSealingsFor);
			this.panelMain.Controls.Add(this.chkSealing);
			this.panelMain.Controls.Add(this.lblSealing);
			this.panelMain.Controls.Add(this.lblSources);
			this.panelMain.Controls.Add(this.lblDestination);
			this.panelMain.Controls.Add(this.lbSources);
			this.panelMain.Controls.Add(this.btRemove);
			this.panelMain.Controls.Add(this.lblExcludes);
			this.panelMain.Controls.Add(this.btAdd);
			this.panelMain.Controls.Add(this.txtDestination);
			this.panelMain.Controls.Add(this.lblArchivCleanUp);
			this.panelMain.Controls.Add(this.btBrowse);
			this.panelMain.Controls.Add(this.txtExcludes);
			this.panelMain.Controls.Add(this.lbExample);
			this.panelMain.Controls.Add(this.lblMirror);
			this.panelMain.Controls.Add(this.lbDays);
			this.panelMain.Controls.Add(this.nuCleanInterval);
			this.panelMain.Controls.Add(this.chkArchivCleansing);
			this.panelMain.Controls.Add(this.lbCleanUpInfo);
			this.panelMain.Controls.Add(this.executeDailyAt);
			this.panelMain.Controls.Add(this.nuMirrorInterval);
			this.panelMain.Controls.Add(this.lbOClock);
			this.panelMain.Controls.Add(this.lbMinutes);
			this.panelMain.Controls.Add(this.radioDaily);
			this.panelMain.Controls.Add(this.radioImmediately);
			this.panelMain.Controls.Add(this.radioAfterMinutes);
			this.errorProvider.SetError(this.panelMain, resources.GetString("panelMain.Error"));
            this.panelMain.Font = null;
			this.errorProvider.SetIconAlignment(this.panelMain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelMain.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelMain, ((int)(resources.GetObject("panelMain.IconPadding"))));
			this.panelMain.Name = "panelMain";
			// 
			// lblSealingInfo
			// 
			this.lblSealingInfo.AccessibleDescription = null;
            this.lblSealingInfo.AccessibleName = null;
            resources.ApplyResources(this.lblSealingInfo, "lblSealingInfo");
			this.lblSealingInfo.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lblSealingInfo, resources.GetString("lblSealingInfo.Error"));
			this.lblSealingInfo.ForeColor = System.Drawing.Color.DarkSlateBlue;
			this.errorProvider.SetIconAlignment(this.lblSealingInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSealingInfo.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblSealingInfo, ((int)(resources.GetObject("lblSealingInfo.IconPadding"))));
			this.lblSealingInfo.Name = "lblSealingInfo";
			// 
			// lblDays
			// 
			this.lblDays.AccessibleDescription = null;
            this.lblDays.AccessibleName = null;
            resources.ApplyResources(this.lblDays, "lblDays");
			this.lblDays.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lblDays, resources.GetString("lblDays.Error"));
			this.lblDays.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.lblDays, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDays.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblDays, ((int)(resources.GetObject("lblDays.IconPadding"))));
			this.lblDays.Name = "lblDays";
			// 
			// numKeepSnapshots
			// 
			this.numKeepSnapshots.AccessibleDescription = null;
            this.numKeepSnapshots.AccessibleName = null;
            resources.ApplyResources(this.numKeepSnapshots, "numKeepSnapshots");
			this.numKeepSnapshots.BackColor = System.Drawing.Color.White;
			this.numKeepSnapshots.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.numKeepSnapshots, resources.GetString("numKeepSnapshots.Error"));
			this.errorProvider.SetIconAlignment(this.numKeepSnapshots, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("numKeepSnapshots.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.numKeepSnapshots, ((int)(resources.GetObject("numKeepSnapshots.IconPadding"))));
			this.numKeepSnapshots.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
			this.numKeepSnapshots.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numKeepSnapshots.Name = "numKeepSnapshots";
			this.numKeepSnapshots.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numKeepSnapshots.Click += new System.EventHandler(this.control_Click);
			// 
			// lblKeepSealingsFor
			// 
			this.lblKeepSealingsFor.AccessibleDescription = null;
            this.lblKeepSealingsFor.AccessibleName = null;
            resources.ApplyResources(this.lblKeepSealingsFor, "lblKeepSealingsFor");
			this.lblKeepSealingsFor.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lblKeepSealingsFor, resources.GetString("lblKeepSealingsFor.Error"));
			this.lblKeepSealingsFor.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.lblKeepSealingsFor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblKeepSealingsFor.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblKeepSealingsFor, ((int)(resources.GetObject("lblKeepSealingsFor.IconPadding"))));
			this.lblKeepSealingsFor.Name = "lblKeepSealingsFor";
			// 
			// chkSealing
			// 
			this.chkSealing.AccessibleDescription = null;
            this.chkSealing.AccessibleName = null;
            resources.ApplyResources(this.chkSealing, "chkSealing");
			this.chkSealing.BackgroundImage = null;
			this.errorProvider.SetError(this.chkSealing, resources.GetString("chkSealing.Error"));
			this.errorProvider.SetIconAlignment(this.chkSealing, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSealing.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkSealing, ((int)(resources.GetObject("chkSealing.IconPadding"))));
			this.chkSealing.Name = "chkSealing";
			this.chkSealing.UseVisualStyleBackColor = true;
			this.chkSealing.Click += new System.EventHandler(this.control_Click);
			// 
			// lblSealing
			// 
			this.lblSealing.AccessibleDescription = null;
            this.lblSealing.AccessibleName = null;
            resources.ApplyResources(this.lblSealing, "lblSealing");
			this.errorProvider.SetError(this.lblSealing, resources.GetString("lblSealing.Error"));
			this.errorProvider.SetIconAlignment(this.lblSealing, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSealing.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblSealing, ((int)(resources.GetObject("lblSealing.IconPadding"))));
			this.lblSealing.Name = "lblSealing";
			// 
			// lblSources
			// 
			this.lblSources.AccessibleDescription = null;
            this.lblSources.AccessibleName = null;
            resources.ApplyResources(this.lblSources, "lblSources");
			this.errorProvider.SetError(this.lblSources, resources.GetString("lblSources.Error"));
			this.errorProvider.SetIconAlignment(this.lblSources, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblSources.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblSources, ((int)(resources.GetObject("lblSources.IconPadding"))));
			this.lblSources.Name = "lblSources";
			// 
			// lblDestination
			// 
			this.lblDestination.AccessibleDescription = null;
            this.lblDestination.AccessibleName = null;
            resources.ApplyResources(this.lblDestination, "lblDestination");
			this.errorProvider.SetError(this.lblDestination, resources.GetString("lblDestination.Error"));
			this.errorProvider.SetIconAlignment(this.lblDestination, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDestination.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblDestination, ((int)(resources.GetObject("lblDestination.IconPadding"))));
			this.lblDestination.Name = "lblDestination";
			// 
			// lbSources
			// 
			this.lbSources.AccessibleDescription = null;
            this.lbSources.AccessibleName = null;
            resources.ApplyResources(this.lbSources, "lbSources");
			this.lbSources.BackColor = System.Drawing.Color.White;
			this.lbSources.BackgroundImage = null;
			this.lbSources.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.lbSources, resources.GetString("lbSources.Error"));
			this.errorProvider.SetIconAlignment(this.lbSources, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbSources.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbSources, ((int)(resources.GetObject("lbSources.IconPadding"))));
			this.lbSources.Name = "lbSources";
			this.lbSources.Leave += new System.EventHandler(this.control_Leave);
			// 
			// btRemove
			// 
			this.btRemove.AccessibleDescription = null;
            this.btRemove.AccessibleName = null;
            resources.ApplyResources(this.btRemove, "btRemove");
			this.btRemove.BackColor = System.Drawing.SystemColors.Control;
			this.btRemove.BackgroundImage = null;
			this.errorProvider.SetError(this.btRemove, resources.GetString("btRemove.Error"));
			this.btRemove.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.btRemove, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btRemove.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btRemove, ((int)(resources.GetObject("btRemove.IconPadding"))));
			this.btRemove.Name = "btRemove";
			this.btRemove.UseVisualStyleBackColor = false;
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btAdd
			// 
			this.btAdd.AccessibleDescription = null;
            this.btAdd.AccessibleName = null;
            resources.ApplyResources(this.btAdd, "btAdd");
			this.btAdd.BackColor = System.Drawing.SystemColors.Control;
			this.btAdd.BackgroundImage = null;
			this.errorProvider.SetError(this.btAdd, resources.GetString("btAdd.Error"));
			this.btAdd.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.btAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btAdd.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btAdd, ((int)(resources.GetObject("btAdd.IconPadding"))));
			this.btAdd.Name = "btAdd";
			this.btAdd.UseVisualStyleBackColor = false;
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// txtDestination
			// 
			this.txtDestination.AccessibleDescription = null;
            this.txtDestination.AccessibleName = null;
            resources.ApplyResources(this.txtDestination, "txtDestination");
			this.txtDestination.BackColor = System.Drawing.Color.White;
			this.txtDestination.BackgroundImage = null;
			this.txtDestination.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.txtDestination, resources.GetString("txtDestination.Error"));
			this.errorProvider.SetIconAlignment(this.txtDestination, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDestination.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtDestination, ((int)(resources.GetObject("txtDestination.IconPadding"))));
			this.txtDestination.Name = "txtDestination";
			this.txtDestination.ReadOnly = true;
			this.txtDestination.Leave += new System.EventHandler(this.control_Leave);
			this.txtDestination.TextChanged += new System.EventHandler(this.txtDestination_TextChanged);
			// 
			// lblArchivCleanUp
			// 
			this.lblArchivCleanUp.AccessibleDescription = null;
            this.lblArchivCleanUp.AccessibleName = null;
            resources.ApplyResources(this.lblArchivCleanUp, "lblArchivCleanUp");
			this.errorProvider.SetError(this.lblArchivCleanUp, resources.GetString("lblArchivCleanUp.Error"));
			this.errorProvider.SetIconAlignment(this.lblArchivCleanUp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblArchivCleanUp.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblArchivCleanUp, ((int)(resources.GetObject("lblArchivCleanUp.IconPadding"))));
			this.lblArchivCleanUp.Name = "lblArchivCleanUp";
			// 
			// btBrowse
			// 
			this.btBrowse.AccessibleDescription = null;
            this.btBrowse.AccessibleName = null;
            resources.ApplyResources(this.btBrowse, "btBrowse");
			this.btBrowse.BackColor = System.Drawing.SystemColors.Control;
			this.btBrowse.BackgroundImage = null;
			this.errorProvider.SetError(this.btBrowse, resources.GetString("btBrowse.Error"));
			this.btBrowse.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.btBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btBrowse.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.btBrowse, ((int)(resources.GetObject("btBrowse.IconPadding"))));
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.UseVisualStyleBackColor = false;
			this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
			// 
			// lblMirror
			// 
			this.lblMirror.AccessibleDescription = null;
            this.lblMirror.AccessibleName = null;
            resources.ApplyResources(this.lblMirror, "lblMirror");
			this.errorProvider.SetError(this.lblMirror, resources.GetString("lblMirror.Error"));
			this.errorProvider.SetIconAlignment(this.lblMirror, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMirror.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lblMirror, ((int)(resources.GetObject("lblMirror.IconPadding"))));
			this.lblMirror.Name = "lblMirror";
			// 
			// lbDays
			// 
			this.lbDays.AccessibleDescription = null;
            this.lbDays.AccessibleName = null;
            resources.ApplyResources(this.lbDays, "lbDays");
			this.errorProvider.SetError(this.lbDays, resources.GetString("lbDays.Error"));
			this.lbDays.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.lbDays, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbDays.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbDays, ((int)(resources.GetObject("lbDays.IconPadding"))));
			this.lbDays.Name = "lbDays";
			this.lbDays.Tag = "highlight";
			// 
			// nuCleanInterval
			// 
			this.nuCleanInterval.AccessibleDescription = null;
            this.nuCleanInterval.AccessibleName = null;
            resources.ApplyResources(this.nuCleanInterval, "nuCleanInterval");
			this.nuCleanInterval.BackColor = System.Drawing.Color.White;
			this.nuCleanInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.nuCleanInterval, resources.GetString("nuCleanInterval.Error"));
			this.errorProvider.SetIconAlignment(this.nuCleanInterval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nuCleanInterval.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.nuCleanInterval, ((int)(resources.GetObject("nuCleanInterval.IconPadding"))));
			this.nuCleanInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nuCleanInterval.Name = "nuCleanInterval";
			this.nuCleanInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nuCleanInterval.Leave += new System.EventHandler(this.control_Leave);
			// 
			// chkArchivCleansing
			// 
			this.chkArchivCleansing.AccessibleDescription = null;
            this.chkArchivCleansing.AccessibleName = null;
            resources.ApplyResources(this.chkArchivCleansing, "chkArchivCleansing");
			this.chkArchivCleansing.BackgroundImage = null;
			this.errorProvider.SetError(this.chkArchivCleansing, resources.GetString("chkArchivCleansing.Error"));
			this.errorProvider.SetIconAlignment(this.chkArchivCleansing, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkArchivCleansing.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.chkArchivCleansing, ((int)(resources.GetObject("chkArchivCleansing.IconPadding"))));
			this.chkArchivCleansing.Name = "chkArchivCleansing";
			this.chkArchivCleansing.UseVisualStyleBackColor = true;
			this.chkArchivCleansing.Leave += new System.EventHandler(this.control_Leave);
			this.chkArchivCleansing.CheckedChanged += new System.EventHandler(this.chkArchivCleansing_CheckedChanged);
			// 
			// lbCleanUpInfo
			// 
			this.lbCleanUpInfo.AccessibleDescription = null;
            this.lbCleanUpInfo.AccessibleName = null;
            resources.ApplyResources(this.lbCleanUpInfo, "lbCleanUpInfo");
			this.lbCleanUpInfo.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbCleanUpInfo, resources.GetString("lbCleanUpInfo.Error"));
			this.lbCleanUpInfo.ForeColor = System.Drawing.Color.DarkSlateBlue;
			this.errorProvider.SetIconAlignment(this.lbCleanUpInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbCleanUpInfo.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbCleanUpInfo, ((int)(resources.GetObject("lbCleanUpInfo.IconPadding"))));
			this.lbCleanUpInfo.Name = "lbCleanUpInfo";
			// 
			// executeDailyAt
			// 
			this.executeDailyAt.AccessibleDescription = null;
            this.executeDailyAt.AccessibleName = null;
            resources.ApplyResources(this.executeDailyAt, "executeDailyAt");
			this.executeDailyAt.BackgroundImage = null;
			this.executeDailyAt.CalendarFont = null;
			this.errorProvider.SetError(this.executeDailyAt, resources.GetString("executeDailyAt.Error"));
			this.executeDailyAt.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.errorProvider.SetIconAlignment(this.executeDailyAt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("executeDailyAt.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.executeDailyAt, ((int)(resources.GetObject("executeDailyAt.IconPadding"))));
			this.executeDailyAt.Name = "executeDailyAt";
			this.executeDailyAt.ShowUpDown = true;
			this.executeDailyAt.Leave += new System.EventHandler(this.control_Leave);
			// 
			// nuMirrorInterval
			// 
			this.nuMirrorInterval.AccessibleDescription = null;
            this.nuMirrorInterval.AccessibleName = null;
            resources.ApplyResources(this.nuMirrorInterval, "nuMirrorInterval");
			this.nuMirrorInterval.BackColor = System.Drawing.Color.White;
			this.nuMirrorInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorProvider.SetError(this.nuMirrorInterval, resources.GetString("nuMirrorInterval.Error"));
			this.errorProvider.SetIconAlignment(this.nuMirrorInterval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nuMirrorInterval.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.nuMirrorInterval, ((int)(resources.GetObject("nuMirrorInterval.IconPadding"))));
			this.nuMirrorInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.nuMirrorInterval.Name = "nuMirrorInterval";
			this.nuMirrorInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.nuMirrorInterval.Leave += new System.EventHandler(this.control_Leave);
			// 
			// lbOClock
			// 
			this.lbOClock.AccessibleDescription = null;
            this.lbOClock.AccessibleName = null;
            resources.ApplyResources(this.lbOClock, "lbOClock");
			this.errorProvider.SetError(this.lbOClock, resources.GetString("lbOClock.Error"));
			this.lbOClock.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.lbOClock, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbOClock.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbOClock, ((int)(resources.GetObject("lbOClock.IconPadding"))));
			this.lbOClock.Name = "lbOClock";
			this.lbOClock.Tag = "highlight";
			// 
			// lbMinutes
			// 
			this.lbMinutes.AccessibleDescription = null;
            this.lbMinutes.AccessibleName = null;
            resources.ApplyResources(this.lbMinutes, "lbMinutes");
			this.errorProvider.SetError(this.lbMinutes, resources.GetString("lbMinutes.Error"));
			this.lbMinutes.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this.lbMinutes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbMinutes.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbMinutes, ((int)(resources.GetObject("lbMinutes.IconPadding"))));
			this.lbMinutes.Name = "lbMinutes";
			this.lbMinutes.Tag = "highlight";
			// 
			// radioDaily
			// 
			this.radioDaily.AccessibleDescription = null;
            this.radioDaily.AccessibleName = null;
            resources.ApplyResources(this.radioDaily, "radioDaily");
			this.radioDaily.BackgroundImage = null;
			this.errorProvider.SetError(this.radioDaily, resources.GetString("radioDaily.Error"));
			this.errorProvider.SetIconAlignment(this.radioDaily, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioDaily.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioDaily, ((int)(resources.GetObject("radioDaily.IconPadding"))));
			this.radioDaily.Name = "radioDaily";
			this.radioDaily.UseVisualStyleBackColor = true;
			this.radioDaily.Click += new System.EventHandler(this.control_Click);
			// 
			// radioImmediately
			// 
			this.radioImmediately.AccessibleDescription = null;
            this.radioImmediately.AccessibleName = null;
            resources.ApplyResources(this.radioImmediately, "radioImmediately");
			this.radioImmediately.BackgroundImage = null;
			this.errorProvider.SetError(this.radioImmediately, resources.GetString("radioImmediately.Error"));
			this.errorProvider.SetIconAlignment(this.radioImmediately, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioImmediately.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioImmediately, ((int)(resources.GetObject("radioImmediately.IconPadding"))));
			this.radioImmediately.Name = "radioImmediately";
			this.radioImmediately.UseVisualStyleBackColor = true;
			this.radioImmediately.Click += new System.EventHandler(this.control_Click);
			// 
			// radioAfterMinutes
			// 
			this.radioAfterMinutes.AccessibleDescription = null;
            this.radioAfterMinutes.AccessibleName = null;
            resources.ApplyResources(this.radioAfterMinutes, "radioAfterMinutes");
			this.radioAfterMinutes.BackgroundImage = null;
			this.radioAfterMinutes.Checked = true;
			this.errorProvider.SetError(this.radioAfterMinutes, resources.GetString("radioAfterMinutes.Error"));
			this.errorProvider.SetIconAlignment(this.radioAfterMinutes, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioAfterMinutes.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.radioAfterMinutes, ((int)(resources.GetObject("radioAfterMinutes.IconPadding"))));
			this.radioAfterMinutes.Name = "radioAfterMinutes";
			this.radioAfterMinutes.TabStop = true;
			this.radioAfterMinutes.UseVisualStyleBackColor = true;
			this.radioAfterMinutes.Click += new System.EventHandler(this.control_Click);
			// 
			// folderBrowser
			// 
            resources.ApplyResources(this.folderBrowser, "folderBrowser");
			// 
			// timerAni
			// 
			this.timerAni.Interval = 1000;
			// 
			// panelLeft
			// 
			this.panelLeft.AccessibleDescription = null;
            this.panelLeft.AccessibleName = null;
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.BackColor = System.Drawing.Color.LightSlateGray;
			this.panelLeft.BackgroundImage = global::Cydedor.CLONEdir2.Properties.Resources.fader;
			this.panelLeft.Controls.Add(this.panelToolAndExecutions);
			this.panelLeft.Controls.Add(this.panelJobname);
			this.errorProvider.SetError(this.panelLeft, resources.GetString("panelLeft.Error"));
            this.panelLeft.Font = null;
			this.errorProvider.SetIconAlignment(this.panelLeft, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelLeft.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelLeft, ((int)(resources.GetObject("panelLeft.IconPadding"))));
			this.panelLeft.Name = "panelLeft";
			// 
			// panelToolAndExecutions
			// 
			this.panelToolAndExecutions.AccessibleDescription = null;
            this.panelToolAndExecutions.AccessibleName = null;
            resources.ApplyResources(this.panelToolAndExecutions, "panelToolAndExecutions");
			this.panelToolAndExecutions.BackColor = System.Drawing.Color.Transparent;
			this.panelToolAndExecutions.BackgroundImage = null;
			this.panelToolAndExecutions.Controls.Add(this.panelTool);
			this.panelToolAndExecutions.Controls.Add(this.panelExecutions);
			this.errorProvider.SetError(this.panelToolAndExecutions, resources.GetString("panelToolAndExecutions.Error"));
            this.panelToolAndExecutions.Font = null;
			this.errorProvider.SetIconAlignment(this.panelToolAndExecutions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelToolAndExecutions.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelToolAndExecutions, ((int)(resources.GetObject("panelToolAndExecutions.IconPadding"))));
			this.panelToolAndExecutions.Name = "panelToolAndExecutions";
			// 
			// panelTool
			// 
			this.panelTool.AccessibleDescription = null;
            this.panelTool.AccessibleName = null;
            resources.ApplyResources(this.panelTool, "panelTool");
			this.panelTool.BackgroundImage = null;
			this.panelTool.Controls.Add(this.toolJobOps);
			this.errorProvider.SetError(this.panelTool, resources.GetString("panelTool.Error"));
            this.panelTool.Font = null;
			this.errorProvider.SetIconAlignment(this.panelTool, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelTool.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelTool, ((int)(resources.GetObject("panelTool.IconPadding"))));
			this.panelTool.Name = "panelTool";
			// 
			// toolJobOps
			// 
			this.toolJobOps.AccessibleDescription = null;
            this.toolJobOps.AccessibleName = null;
            resources.ApplyResources(this.toolJobOps, "toolJobOps");
			this.toolJobOps.BackColor = System.Drawing.Color.Transparent;
			this.toolJobOps.BackgroundImage = null;
			this.errorProvider.SetError(this.toolJobOps, resources.GetString("toolJobOps.Error"));
            this.toolJobOps.Font = null;
			this.toolJobOps.GripMargin = new System.Windows.Forms.Padding(0);
			this.toolJobOps.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.errorProvider.SetIconAlignment(this.toolJobOps, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toolJobOps.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.toolJobOps, ((int)(resources.GetObject("toolJobOps.IconPadding"))));
			this.toolJobOps.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolBtnRename,
            this.toolBtnDelete,
            this.toolBtnExecute,
            this.toolBtnDeactivate});
			this.toolJobOps.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolJobOps.Name = "toolJobOps";
			this.toolJobOps.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.toolJobOps.ShowItemToolTips = false;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.AccessibleDescription = null;
            this.toolStripLabel1.AccessibleName = null;
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			this.toolStripLabel1.BackgroundImage = null;
			this.toolStripLabel1.Name = "toolStripLabel1";
			// 
			// toolBtnRename
			// 
			this.toolBtnRename.AccessibleDescription = null;
            this.toolBtnRename.AccessibleName = null;
            resources.ApplyResources(this.toolBtnRename, "toolBtnRename");
			this.toolBtnRename.BackgroundImage = null;
			this.toolBtnRename.ForeColor = System.Drawing.Color.White;
			this.toolBtnRename.Image = global::Cydedor.CLONEdir2.Properties.Resources.edit;
			this.toolBtnRename.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
			this.toolBtnRename.Name = "toolBtnRename";
			this.toolBtnRename.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.toolBtnRename.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.toolBtnRename.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.toolBtnRename.Click += new System.EventHandler(this.toolBtnRename_Click);
			// 
			// toolBtnDelete
			// 
			this.toolBtnDelete.AccessibleDescription = null;
            this.toolBtnDelete.AccessibleName = null;
            resources.ApplyResources(this.toolBtnDelete, "toolBtnDelete");
			this.toolBtnDelete.BackgroundImage = null;
			this.toolBtnDelete.ForeColor = System.Drawing.Color.White;
			this.toolBtnDelete.Image = global::Cydedor.CLONEdir2.Properties.Resources.deleteJob;
			this.toolBtnDelete.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
			this.toolBtnDelete.Name = "toolBtnDelete";
			this.toolBtnDelete.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.toolBtnDelete.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.toolBtnDelete.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.toolBtnDelete.Click += new System.EventHandler(this.toolBtnDelete_Click);
			// 
			// toolBtnExecute
			// 
			this.toolBtnExecute.AccessibleDescription = null;
            this.toolBtnExecute.AccessibleName = null;
            resources.ApplyResources(this.toolBtnExecute, "toolBtnExecute");
			this.toolBtnExecute.BackgroundImage = null;
			this.toolBtnExecute.ForeColor = System.Drawing.Color.White;
			this.toolBtnExecute.Image = global::Cydedor.CLONEdir2.Properties.Resources.execute;
			this.toolBtnExecute.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
			this.toolBtnExecute.Name = "toolBtnExecute";
			this.toolBtnExecute.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.toolBtnExecute.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.toolBtnExecute.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.toolBtnExecute.Click += new System.EventHandler(this.toolBtnExecute_Click);
			// 
			// toolBtnDeactivate
			// 
			this.toolBtnDeactivate.AccessibleDescription = null;
            this.toolBtnDeactivate.AccessibleName = null;
            resources.ApplyResources(this.toolBtnDeactivate, "toolBtnDeactivate");
			this.toolBtnDeactivate.BackgroundImage = null;
			this.toolBtnDeactivate.ForeColor = System.Drawing.Color.White;
			this.toolBtnDeactivate.Image = global::Cydedor.CLONEdir2.Properties.Resources.disable;
			this.toolBtnDeactivate.Margin = new System.Windows.Forms.Padding(1, 1, 0, 2);
			this.toolBtnDeactivate.Name = "toolBtnDeactivate";
			this.toolBtnDeactivate.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.toolBtnDeactivate.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.toolBtnDeactivate.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.toolBtnDeactivate.Click += new System.EventHandler(this.toolBtnDeactivate_Click);
			// 
			// panelExecutions
			// 
			this.panelExecutions.AccessibleDescription = null;
            this.panelExecutions.AccessibleName = null;
            resources.ApplyResources(this.panelExecutions, "panelExecutions");
			this.panelExecutions.BackgroundImage = null;
			this.panelExecutions.Controls.Add(this.lbNextExecutionHeader);
			this.panelExecutions.Controls.Add(this.lbNextExecution);
			this.panelExecutions.Controls.Add(this.lbLastExecutionDate);
			this.panelExecutions.Controls.Add(this.lbLastExecution);
			this.panelExecutions.Controls.Add(this.lbExecutions);
			this.errorProvider.SetError(this.panelExecutions, resources.GetString("panelExecutions.Error"));
            this.panelExecutions.Font = null;
			this.errorProvider.SetIconAlignment(this.panelExecutions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelExecutions.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelExecutions, ((int)(resources.GetObject("panelExecutions.IconPadding"))));
			this.panelExecutions.Name = "panelExecutions";
			// 
			// lbNextExecutionHeader
			// 
			this.lbNextExecutionHeader.AccessibleDescription = null;
            this.lbNextExecutionHeader.AccessibleName = null;
            resources.ApplyResources(this.lbNextExecutionHeader, "lbNextExecutionHeader");
			this.lbNextExecutionHeader.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbNextExecutionHeader, resources.GetString("lbNextExecutionHeader.Error"));
			this.lbNextExecutionHeader.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbNextExecutionHeader, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbNextExecutionHeader.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbNextExecutionHeader, ((int)(resources.GetObject("lbNextExecutionHeader.IconPadding"))));
			this.lbNextExecutionHeader.Name = "lbNextExecutionHeader";
			// 
			// lbNextExecution
			// 
			this.lbNextExecution.AccessibleDescription = null;
            this.lbNextExecution.AccessibleName = null;
            resources.ApplyResources(this.lbNextExecution, "lbNextExecution");
			this.lbNextExecution.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbNextExecution, resources.GetString("lbNextExecution.Error"));
			this.lbNextExecution.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbNextExecution, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbNextExecution.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbNextExecution, ((int)(resources.GetObject("lbNextExecution.IconPadding"))));
			this.lbNextExecution.Name = "lbNextExecution";
			// 
			// lbLastExecutionDate
			// 
			this.lbLastExecutionDate.AccessibleDescription = null;
            this.lbLastExecutionDate.AccessibleName = null;
            resources.ApplyResources(this.lbLastExecutionDate, "lbLastExecutionDate");
			this.errorProvider.SetError(this.lbLastExecutionDate, resources.GetString("lbLastExecutionDate.Error"));
			this.lbLastExecutionDate.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbLastExecutionDate, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbLastExecutionDate.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbLastExecutionDate, ((int)(resources.GetObject("lbLastExecutionDate.IconPadding"))));
			this.lbLastExecutionDate.Name = "lbLastExecutionDate";
			// 
			// lbLastExecution
			// 
			this.lbLastExecution.AccessibleDescription = null;
            this.lbLastExecution.AccessibleName = null;
            resources.ApplyResources(this.lbLastExecution, "lbLastExecution");
			this.lbLastExecution.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbLastExecution, resources.GetString("lbLastExecution.Error"));
			this.lbLastExecution.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbLastExecution, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbLastExecution.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbLastExecution, ((int)(resources.GetObject("lbLastExecution.IconPadding"))));
			this.lbLastExecution.Name = "lbLastExecution";
			// 
			// lbExecutions
			// 
			this.lbExecutions.AccessibleDescription = null;
            this.lbExecutions.AccessibleName = null;
            resources.ApplyResources(this.lbExecutions, "lbExecutions");
			this.lbExecutions.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.lbExecutions, resources.GetString("lbExecutions.Error"));
			this.lbExecutions.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbExecutions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbExecutions.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbExecutions, ((int)(resources.GetObject("lbExecutions.IconPadding"))));
			this.lbExecutions.Name = "lbExecutions";
			// 
			// panelJobname
			// 
			this.panelJobname.AccessibleDescription = null;
            this.panelJobname.AccessibleName = null;
            resources.ApplyResources(this.panelJobname, "panelJobname");
			this.panelJobname.BackColor = System.Drawing.Color.Transparent;
			this.panelJobname.BackgroundImage = null;
			this.panelJobname.Controls.Add(this.lbJobname);
			this.errorProvider.SetError(this.panelJobname, resources.GetString("panelJobname.Error"));
            this.panelJobname.Font = null;
			this.errorProvider.SetIconAlignment(this.panelJobname, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelJobname.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelJobname, ((int)(resources.GetObject("panelJobname.IconPadding"))));
			this.panelJobname.Name = "panelJobname";
			// 
			// lbJobname
			// 
			this.lbJobname.AccessibleDescription = null;
            this.lbJobname.AccessibleName = null;
            resources.ApplyResources(this.lbJobname, "lbJobname");
			this.lbJobname.BackColor = System.Drawing.Color.LightSlateGray;
			this.lbJobname.BackgroundImage = null;
			this.errorProvider.SetError(this.lbJobname, resources.GetString("lbJobname.Error"));
			this.lbJobname.ForeColor = System.Drawing.Color.White;
			this.errorProvider.SetIconAlignment(this.lbJobname, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lbJobname.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.lbJobname, ((int)(resources.GetObject("lbJobname.IconPadding"))));
			this.lbJobname.Name = "lbJobname";
			this.lbJobname.RenderingMode = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbJobname.TextAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.lbJobname.TextDrawMode = Cydedor.VerticalLabel.DrawMode.LeftDown;
			this.lbJobname.TransparentBackground = false;
			this.lbJobname.TextChanged += new System.EventHandler(this.lbJobname_TextChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkRate = 350;
			this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// JobTab
			// 
			this.AccessibleDescription = null;
            this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = null;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panelLeft);
			this.errorProvider.SetError(this, resources.GetString("$this.Error"));
			this.Font = null;
			this.ForeColor = System.Drawing.Color.Black;
			this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.MinimumSize = new System.Drawing.Size(580, 417);
			this.Name = "JobTab";
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numKeepSnapshots)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuCleanInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nuMirrorInterval)).EndInit();
			this.panelLeft.ResumeLayout(false);
			this.panelToolAndExecutions.ResumeLayout(false);
			this.panelTool.ResumeLayout(false);
			this.toolJobOps.ResumeLayout(false);
			this.toolJobOps.PerformLayout();
			this.panelExecutions.ResumeLayout(false);
			this.panelExecutions.PerformLayout();
			this.panelJobname.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Writes only the new name plus whatever _job already holds; unlike SaveJob, it does not
		/// read the other controls. Setting lbJobname.Text raises lbJobname_TextChanged, which
		/// repaints the vertical label.
		/// </summary>
		private void jobStripButton_TextChanged(object sender, EventArgs e)
		{
			MV6.JobCollection jobCollection = (MV6.JobCollection)Bern.BernSerialize.Serialize.Read(this.cdDat.FilePath,Serialize.FormatterType.BINARY);
			this._job.Name = jobStripButton.Text;
            this.lbJobname.Text = this.JobStripButton.Text;
            jobCollection[this._job.GUID] = this._job;
			Serialize.Write(jobCollection,this.cdDat.FilePath,Serialize.FormatterType.BINARY);
		}
		/// <summary>
		/// Raised by the queue for every job, not only this one, so a tab advances its schedule only
		/// when its job was enabled and due, as the job timer runs those. This may run off the UI
		/// thread, which is why labels are set through Invoker.
		/// </summary>
		private void Queue_OnQueueFinished(object sender, EventArgs ea)
		{
			try
			{
				// The file is read before anything changes, so the write below keeps the latest
				// entries of other tabs.
				MV6.JobCollection jobCollection = (MV6.JobCollection)Bern.BernSerialize.Serialize.Read(this.cdDat.FilePath,Serialize.FormatterType.BINARY);
			
				// Jobs that copy immediately have no schedule, so only their stored copy is
				// refreshed; so is that of a job that was not due.
				if(this._job.IntervallType != JobIntervallType.CopyImmediately && this._job.IsEnabled && DateTime.Compare(this._job.ScheduledAt, DateTime.Now) < 1)
				{
					// The condition above holds when ScheduledAt is at or before now. The next
					// time comes from the controls: after-minutes with the spinner at 30 gives now
					// plus 30 minutes, and daily at 08:00 with now at 08:05 gives tomorrow at
					// 08:00.
					_job.ScheduledAt = GetNextExecutionTime();
					_job.LastExecutedAt = DateTime.Now;
                    Invoker.SetLabelText(lbNextExecution, this._job.ScheduledAt.DayOfWeek.ToString() + "\n" + this._job.ScheduledAt.ToShortDateString() + "\n" + this._job.ScheduledAt.ToShortTimeString());
					Invoker.SetLabelText(lbLastExecution, DateTime.Now.DayOfWeek.ToString() + "\n" + DateTime.Now.ToShortDateString() + "\n" + DateTime.Now.ToShortTimeString());
				}
				jobCollection[this._job.GUID] = this._job;
				Serialize.Write(jobCollection,cdDat.FilePath,Serialize.FormatterType.BINARY);
			}
			catch(Exception e){Mirror.OnException("Queue_OnQueueFinished: " + e.Message);}
            // Runs even when the read or write above failed, and removes every mark on this tab,
            // including empty-field and missing-directory marks.
            Invoker.ClearErrorProvider(this.errorProvider);
		}
		//Add directory
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			//Create a new folder-browsing-dialog
			folderBrowser = new FolderBrowserDialog();
			//Defining the title
			this.folderBrowser.Description = rm.GetString("msg_choosesourcedirectory");
			//If DialogResult.Cancel was returned, then abort....
			if( this.folderBrowser.ShowDialog() == DialogResult.Cancel) return;
			
			//Add the selected path to the listbox
			this.lbSources.Items.Add(this.folderBrowser.SelectedPath);
			// SaveJob copies the list into _job.SourceDirectories, which ShowSyncNowDialog checks
			// next, so this order matters. Nothing filters duplicates, so the same folder can be
			// added twice.
			this.SaveJob();
			ShowSyncNowDialog();
		}
		/// <summary>
		/// Offers a full sync only when every source and the destination exist. With no sources the
		/// loop passes and only the destination is checked. A missing folder or a No answer returns
		/// silently.
		/// </summary>
		private void ShowSyncNowDialog()
		{
			//Do nothing if any source directory don`t exists
			foreach( String directory in this._job.SourceDirectories)
				if(!Directory.Exists( directory) ) return;
			//Do nothing if destination directory don`t exists
			if(!Directory.Exists( this.txtDestination.Text ) ) return;
			//Ask for copying now
			if (MessageBox.Show(rm.GetString("msg_syncronizenow"), "Clonedir", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)	return;
			//Copy directories

			System.Threading.ParameterizedThreadStart pts = new System.Threading.ParameterizedThreadStart(Mirror.SyncronizeFolders);
			// The sync runs on a background thread, so the UI thread returns at once, and the
			// thread does not keep the process running when the application exits.
			System.Threading.Thread thrdSync = new System.Threading.Thread(pts);
            thrdSync.IsBackground = true;
			thrdSync.Start((object)this._job);
		}
		//Remove selected source directory
		private void btRemove_Click(object sender, System.EventArgs e)
		{
			if(this.lbSources.SelectedItem == null) return;
			//Get corresponding directory in the archive
			string dirToRemove = Mirror.BackupPath(this.lbSources.SelectedItem.ToString(), this._job.BackupRoot);
			// The user is asked only when the archive folder for this source exists. Answering No
			// keeps the archive but still removes the entry. A failed delete shows the error and
			// keeps the entry.
			if(Directory.Exists(dirToRemove))
			{
				if(MessageBox.Show(rm.GetString("msg_removefoldersfromarchive"), "Clonedir", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					try
					{
						//Delete directory from file system
						Directory.Delete(dirToRemove, true);
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message, "Clonedir", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			//Remove entry
			this.lbSources.Items.Remove(this.lbSources.SelectedItem);
			// Saves the shortened list, so the stored job no longer contains this source.
			this.SaveJob();
		}
		private void btBrowse_Click(object sender, System.EventArgs e)
		{
			this.folderBrowser = new FolderBrowserDialog();
			this.folderBrowser.Description = rm.GetString("msg_choosemirrordirectory");
			if( this.folderBrowser.ShowDialog() == DialogResult.Cancel) return;
			// Setting the text raises txtDestination_TextChanged while _job.BackupRoot still holds
			// the old root, which is how the archive move gets both paths; SaveJob then stores the
			// new root. Swapping these two steps would make the paths equal and skip the move.
			this.txtDestination.Text = this.folderBrowser.SelectedPath;
			this.SaveJob();
			this.ShowSyncNowDialog();
		}
		//Save current job parameters
		private void SaveJob()
		{	
			// A fresh read on each save keeps entries written by other tabs; a null result starts
			// a new collection.
			this.jobCollection = (MV6.JobCollection)Bern.BernSerialize.Serialize.Read(this.cdDat.FilePath,Serialize.FormatterType.BINARY);
			if(this.jobCollection == null) this.jobCollection = new MV6.JobCollection();
			
			//Reset error provider....
			this.errorProvider.Clear();
			//...to check for missing parameter
			if(this.lbSources.Items.Count < 1)
			{
				// The marks only inform the user: the job is still saved with empty fields.
				this.errorProvider.SetIconAlignment( this.lbSources, ErrorIconAlignment.BottomLeft );
				this.errorProvider.SetError( this.lbSources, rm.GetString("msg_fieldmustntbeempty") );
			}
            //Same as above
			if(this.txtDestination.Text.Length == 0)
			{
                errorProvider.SetIconAlignment(this.txtDestination, ErrorIconAlignment.BottomLeft);
                errorProvider.SetError(this.txtDestination, rm.GetString("msg_fieldmustntbeempty"));
			}

			// The GUID comes from jobGuid, not from the loaded job, so JobGuid decides which entry
			// is replaced.
			this._job.GUID = new Guid(this.jobGuid.ToString());

            // If several radios were checked, the last of these lines would win; as one radio
            // group, only one is checked.
            if (this.radioAfterMinutes.Checked) this._job.IntervallType = JobIntervallType.CopyAfterMinutes;
			if(this.radioDaily.Checked)	this._job.IntervallType = JobIntervallType.CopyDaily;
			if(this.radioImmediately.Checked) this._job.IntervallType = JobIntervallType.CopyImmediately;
			// Must follow the type lines, because GetNextExecutionTime branches on the new type.
			// It also runs before BackupIntervall is updated, so a first after-minutes schedule
			// uses the interval stored before this save.
			_job.ScheduledAt = this.GetNextExecutionTime();
			if(this.radioImmediately.Checked)
			{
				this.lbNextExecution.Text = rm.GetString("msg_immediateexecution");
				this.lbLastExecution.Text = rm.GetString("msg_immediateexecution");
			}
			else
			{
                lbNextExecution.Text = this._job.ScheduledAt.DayOfWeek.ToString() + "\n" + this._job.ScheduledAt.ToShortDateString() + "\n" + this._job.ScheduledAt.ToShortTimeString();
			}
			// The (int) cast drops any fraction; the spinner holds whole minutes from 0 to 999.
			this._job.BackupIntervall = (decimal)(int)this.nuMirrorInterval.Value;
			if(!this.chkArchivCleansing.Checked)
				this._job.RemoveAfterDays = -1;
			else
				this._job.RemoveAfterDays = (int)this.nuCleanInterval.Value;
			// The exclude list is rebuilt from the text. Commas become semicolons, in the box as
			// well, and each piece is stored as typed: "*.tmp, *.bak" gives "*.tmp" and " *.bak"
			// with its leading space, and an empty box gives one empty pattern.
			this._job.ExcludePattern.Clear();
			this.txtExcludes.Text = this.txtExcludes.Text.Replace(",", ";");
			string[] excludePattern = this.txtExcludes.Text.Split(";".ToCharArray());
			for(int i=0;i<excludePattern.Length;i++)
			{
				string excl = excludePattern[i];
				this._job.ExcludePattern.Add(excl);
			}
			// Sources are rebuilt in list order, so duplicates in the list stay duplicates.
			this._job.SourceDirectories.Clear();
            foreach (String dir in this.lbSources.Items)
            {
				this._job.SourceDirectories.Add( dir );
			}
			this._job.BackupRoot = this.txtDestination.Text;
			this._job.EnableSealing = chkSealing.Checked;
			this._job.SealLifeCycle = (int)this.numKeepSnapshots.Value;



			// Insert copy job to list of jobs
			if(this.jobCollection[this._job.GUID] == null)
			{
				// A null lookup means the GUID is not yet in the file, so the job is appended.
				this.jobCollection.Clondirjobs.Add(this._job);
			}
			else //Update existing job
			{
				this.jobCollection[this._job.GUID] = this._job;
			}

			// The whole collection is written back and replaces the file's content.
			Serialize.Write(this.jobCollection,this.cdDat.FilePath,Serialize.FormatterType.BINARY);
			//Update joblist and overview tab
			if (OnJobSaved != null) OnJobSaved( null, null );
            Console.WriteLine("job saved");
		}
		//Calculates the next start date/time
		private DateTime GetNextExecutionTime()
		{
			int comp;
			// Immediate jobs use the daily rule too, so their ScheduledAt holds a time based on
			// the picker, though the label shows the fixed message. Any type not handled below
			// gets default(DateTime).
			if(this._job.IntervallType == JobIntervallType.CopyDaily || this._job.IntervallType == JobIntervallType.CopyImmediately)
			{
				DateTime dt;
				//Create a new date
				comp = this.executeDailyAt.Value.CompareTo(DateTime.Now);
				// CompareTo returns -1, 0 or 1, so "< 1" also catches a picker time equal to now.
				// That branch adds one day to the picker's full date, so it is taken only when
				// that date is today; an older date is stale and left to the branch below.
				if(comp < 1 && this.executeDailyAt.Value.Date == DateTime.Now.Date)
				{
					// With the picker today at 08:00 and now at 09:00, the result is tomorrow at
					// 08:00, keeping the picker's seconds.
					return this.executeDailyAt.Value.AddDays(1);
				}
				else
				{
					// Here the picker is later today or holds another date. The result is its hour
					// and minute on today's date with seconds at zero, moved a day on if already
					// past. Picker yesterday at 08:00 with now at 09:00 gives tomorrow at 08:00;
					// picker today at 10:00 with now at 09:00 gives today at 10:00.
					dt = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, DateTime.Now.Date.Day, this.executeDailyAt.Value.Hour, this.executeDailyAt.Value.Minute, 0);
					if(dt.CompareTo(DateTime.Now) < 0 ) dt = dt.AddDays(1);
					return dt;
				}
			}
			else if(this._job.IntervallType == JobIntervallType.CopyAfterMinutes)
			{
				// A year of 1 means there is no schedule yet. The stored BackupIntervall is used
				// rather than the spinner, so 30 gives now plus 30 minutes.
				if(this._job.ScheduledAt.Year == 1)
				{
					return DateTime.Now.AddMinutes((double)((double)this._job.BackupIntervall));
				}
				else
				{
					DateTime dt = this._job.ScheduledAt;
					// With a schedule already set, the next time is now plus the spinner's
					// minutes; a spinner at 0 gives now.
					dt = DateTime.Now.AddMinutes((double)this.nuMirrorInterval.Value);
					if(dt.CompareTo(DateTime.Now) < 0 ) dt = DateTime.Now;
					return dt;
				}
			}
			else return new DateTime();
		}
		private void toolBtnExecute_Click(object sender, System.EventArgs e)
		{
			// Copies and then cleans up, in that order, with no prompt, and leaves ScheduledAt and
			// LastExecutedAt unchanged.
			Mirror.CopyFiles(this._job);
			// -1 turns cleanup off; 0 or more days runs DeleteFiles.
			if(this._job.RemoveAfterDays > -1)
			{
				Mirror.DeleteFiles(this._job);
			}
		}
		private void toolBtnDelete_Click(object sender, System.EventArgs e)
		{
			// A No on the first prompt cancels everything. The second prompt decides only whether
			// archive folders are removed before the job is.
			if (MessageBox.Show(rm.GetString("msg_deletethisjob") + " '" + this._job.Name + "'", rm.GetString("msg_deletejob"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)	return;

			if(MessageBox.Show(rm.GetString("msg_removearchive"), 
				rm.GetString("msg_deletejob"), 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try//delete sources in archive
				{
					// Stops at the first failed delete and keeps the job, so folders of earlier
					// sources may already be gone.
					foreach( string sourceDir in this._job.SourceDirectories )
					{
						string destDir = Mirror.BackupPath(sourceDir, this._job.BackupRoot);
						if(Directory.Exists(destDir))
							Directory.Delete(destDir, true);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, rm.GetString("msg_deletejob"), MessageBoxButtons.OK);
					return;
				}
			}

			//Update list
			this.jobCollection = (MV6.JobCollection)Bern.BernSerialize.Serialize.Read(this.cdDat.FilePath,Serialize.FormatterType.BINARY);
			// The entry is looked up by this job's GUID in the collection just read, then the
			// collection is written back.
			this.jobCollection.Clondirjobs.Remove(this.jobCollection[_job.GUID]);
			Serialize.Write(this.jobCollection,this.cdDat.FilePath,Serialize.FormatterType.BINARY);

            // Unlike OnJobSaved, this event passes the tab as sender.
            if (OnJobDeleted != null) OnJobDeleted(this, null);
		}
		//Toggle deactiviation of selected job. Copy job won`t run if deactivated
		private void toolBtnDeactivate_Click(object sender, System.EventArgs e)
		{
			//Prevent activation when paths are missing
			if((this.lbSources.Items.Count < 1 || this.txtDestination.Text.Length == 0) && !this._job.IsEnabled)
			{
				// Only activation is blocked; an enabled job can be deactivated even when paths
				// are empty.
				MessageBox.Show(rm.GetString("msg_cannotactivatejob"), rm.GetString("msg_incompletejob"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//Toggle activation/deactivation
			this._job.IsEnabled = !this._job.IsEnabled;
			//Change labeltext and buttonimage
            this.toolBtnDeactivate.Text = this._job.IsEnabled ? rm.GetString("msg_deactivate") : rm.GetString("msg_activate");
			// Text and image change together, matching the constructor's choice.
			this.toolBtnDeactivate.Image = this._job.IsEnabled ?  Cydedor.CLONEdir2.Properties.Resources.disable : Cydedor.CLONEdir2.Properties.Resources.enable ;
			if( this._job.IsEnabled )
			{
				// The strip button's image follows the new state.
				this.jobStripButton.Image = Cydedor.CLONEdir2.Properties.Resources.cd2_busy0_png;
			}
			else
			{
                this.JobStripButton.Image = Cydedor.CLONEdir2.Properties.Resources.job_deactivated;
			}
			// SaveJob leaves IsEnabled as _job holds it, so the toggled state is what gets
			// written.
			SaveJob();
		}
		//Enable/disable cleanup nu-spinbox
		private void chkArchivCleansing_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires during the constructor, when a stored cleanup period checks the box.
			this.nuCleanInterval.Enabled = this.chkArchivCleansing.Checked;
		}
		private void button_MouseEnter(object sender, System.EventArgs e)
		{
			// Attached only to the toolbar buttons, so the cast holds.
			ToolStripButton b = (ToolStripButton)sender;
			b.ForeColor = Color.Black;

		}
		private void button_MouseLeave(object sender, System.EventArgs e)
		{
			ToolStripButton b = (ToolStripButton)sender;
			// A checked button keeps the black hover colour.
			if(b.Checked) return;
			b.ForeColor = Color.White;

		}
		//Save job on any control change
		private void control_Leave(object sender, System.EventArgs e)
		{
			// Attached to the sources list, destination, excludes, both interval spinners, the
			// cleanup box and the time picker. Each leave saves, which also recomputes
			// ScheduledAt.
			this.SaveJob();
		}
		//Save job on immediate command
		private void control_Click(object sender, System.EventArgs e)
		{
            //Prevent immediate exection if source or dest path is missing
            if (radioImmediately.Checked && this._job.IntervallType != JobIntervallType.CopyImmediately)
			{
				// A radio's Click arrives after it became checked, so radioImmediately already
				// shows the new choice while _job.IntervallType still holds the old one. Both
				// paths must be filled before the switch is allowed.
				if( this.txtDestination.Text.Length == 0 ||  this.lbSources.Items.Count == 0)
				{
                    MessageBox.Show(rm.GetString("msg_selectalldirs"), "Clonedir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					//Restore prev. state
                    switch (this._job.IntervallType)
                    { 
                        // Restoring the earlier radio sets Checked in code, which raises no Click,
                        // and the return skips SaveJob, so the stored type stays.
                        case JobIntervallType.CopyDaily:
                            this.radioDaily.Checked = true;
                            break;
                        case JobIntervallType.CopyAfterMinutes:
                            this.radioAfterMinutes.Checked = true;
                            break;
                        default: break;
                    }
					return;
				}
				//Step into immediate execution
				//Prompt
				if (MessageBox.Show(rm.GetString("msg_directoriesmirroredinbg"), "Clonedir2", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
				{
                    // Cancel restores the radio the same way and leaves the job unsaved.
                    switch (this._job.IntervallType)
                    {
                        case JobIntervallType.CopyDaily:
                            this.radioDaily.Checked = true;
                            break;
                        case JobIntervallType.CopyAfterMinutes:
                            this.radioAfterMinutes.Checked = true;
                            break;
                    }
					return;
				}
				//Change dependant controls
				this.lbNextExecution.Text = rm.GetString("msg_immediateexecution");
				this.lbLastExecution.Text = rm.GetString("msg_immediateexecution");
				//Start watcher
				if(this.w == null)this.w = new Watcher();
				this.w.Watch(this._job);
			}
			else
			{
				//Change dependant controls
				this.lbLastExecution.Text = "-";
			}
            // Any click that leaves a non-immediate radio checked, including clicks on the sealing
            // controls, disposes the watcher and clears w, so a later switch creates a new one.
            if (!this.radioImmediately.Checked)
            {
				if(this.w != null)
				{
					this.w.Dispose();
					this.w = null;
				}
			}
			// Reached only when the choice was accepted, so the new type is stored here.
			this.SaveJob();
		}
		//Jobname changed; refresh the vertical label control
		private void lbJobname_TextChanged(object sender, EventArgs e)
		{
			this.lbJobname.Refresh();
		}
		//Fires an event to rename the job
		private void toolBtnRename_Click(object sender, EventArgs e)
		{
            if (this.OnRenameClickedEvent != null) OnRenameClickedEvent(this, null);
		}

        /// <summary>
        /// Fires on every text change, including the constructor's load and btBrowse_Click. A move
        /// starts only while _job.BackupRoot still differs from the new text.
        /// </summary>
        private void txtDestination_TextChanged(object sender, EventArgs e)
        {
			try
			{
				DirectoryMoveParamStruct parms = new DirectoryMoveParamStruct();
				parms.Source = this._job.BackupRoot;
				parms.Destination = this.txtDestination.Text;
				// A job without a previous destination has no archive to move, so the first choice
				// of a destination only sets it; an emptied box, or the bare root "/" (under which a
				// source without a drive letter is its own archive), has nowhere to move it to.
				if( String.IsNullOrEmpty(parms.Source) || String.IsNullOrEmpty(parms.Destination.Trim('/')) ) return;
				// The comparison is case-sensitive, so "D:\Backup" and "d:\backup" count as
				// different and start a move.
				if( parms.Source != parms.Destination )
				{
					// The move runs on a background thread and can overlap SaveJob, which runs
					// next on the UI thread. parms is a struct and is boxed here, so the thread
					// gets its own copy of both paths.
					System.Threading.ParameterizedThreadStart pts = new System.Threading.ParameterizedThreadStart(this.MoveDirectory);
					System.Threading.Thread t = new System.Threading.Thread(pts);
					t.IsBackground = true;
					t.Start(parms);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show( ex.Message, "Clonedir2", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
        }
		/// <summary>
		/// Carries the old and new root to MoveDirectory as the one argument a thread start
		/// accepts.
		/// </summary>
		struct DirectoryMoveParamStruct
		{
			public String Source;
			public String Destination;
		}
		private void MoveDirectory( Object moveargs )
		{
			DirectoryMoveParamStruct parms = (DirectoryMoveParamStruct)moveargs;
			// A copy of the list is walked, because SaveJob on the UI thread clears and refills
			// SourceDirectories, which would break enumeration of the original.
			ArrayList SourceDirs = (ArrayList)this._job.SourceDirectories.Clone();
			try
			{
				// Each source is moved on its own; a failure in the inner block shows a message
				// and the loop goes on with the next source.
				foreach (String SourceDirectory in SourceDirs)
				{
					// Archive layout is BackupRoot\<drive letter>\<path after "X:\">:
					// "D:\Data\Docs" maps to "<root>\D\Data\Docs" (Mirror.BackupPath).
					String DirToMove = Mirror.BackupPath(SourceDirectory, parms.Source);
					String Destination = Mirror.BackupPath(SourceDirectory, parms.Destination);
					try 
					{
						// An existing folder at the target is deleted before the move, because
						// Directory.Move fails when the destination already exists; only when there
						// is an archive to move in its place.
						if(Directory.Exists(Destination) && Directory.Exists(DirToMove))
							Directory.Delete(Destination,true);
						// Directory.Move needs the target's parent, e.g. "<new root>\D\Data".
						Mirror.CreateDirectoryStructure(Path.GetDirectoryName(Destination));

						// A source with no archive under the old root fails here and is reported,
						// after its parent folder has already been created under the new root.
						Directory.Move(DirToMove, Destination);
					}
					catch(Exception e)
					{
						MessageBox.Show( e.Message, "Clonedir2", MessageBoxButtons.OK, MessageBoxIcon.Error );
					}
				}
			}
			catch(Exception ex)
			{
				// BackupPath runs outside the inner try, so a failure there is caught only here
				// and ends the loop for all remaining sources.
				MessageBox.Show( ex.Message, "Clonedir2", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}
	}
}
