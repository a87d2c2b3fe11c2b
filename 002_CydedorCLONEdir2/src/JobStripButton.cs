/*
 * Shows one MV6 job as a toolbar button with its name and an image: a busy image, or a deactivated
 * one for a disabled job. It keeps the job's GUID so the button can be matched to its job.
 * SetImage changes the image from any thread by handing the call to the thread that owns the
 * parent control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Cydedor.CLONEdir2
{
	/// <summary>
	/// Toolbar button representing one job.
	/// </summary>
	public class JobStripButton : System.Windows.Forms.ToolStripButton
	{
		/// <summary>
		/// Holds eight busy frames keyed cd2_busy0 to cd2_busy7.
		/// </summary>
		private ImageList imageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerAni;

		private System.Guid jobGuid;

        private delegate void SetImageCallback(JobStripButton jobStripButton,Image image);
		/// <summary>
		/// The base constructor takes the job name as the button text.
		/// </summary>
		public JobStripButton(MV6.Job ClonedirJob):base(ClonedirJob.Name)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.TextImageRelation=TextImageRelation.ImageBeforeText;
			this.DisplayStyle=ToolStripItemDisplayStyle.ImageAndText;
			this.Image=Properties.Resources.cd2_busy0_png;
			// Runs after InitializeComponent, so a disabled job replaces the busy image set there.
			if(ClonedirJob.IsEnabled==false) this.Image=Properties.Resources.job_deactivated;
			this.jobGuid=ClonedirJob.GUID;
		}

		public Guid JobGuid
		{
			get {return this.jobGuid;}
			set 
			{
				this.jobGuid=value;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobStripButton));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.timerAni = new System.Windows.Forms.Timer(this.components);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "cd2_busy0.ico");
			this.imageList.Images.SetKeyName(1, "cd2_busy1.ico");
			this.imageList.Images.SetKeyName(2, "cd2_busy2.ico");
			this.imageList.Images.SetKeyName(3, "cd2_busy3.ico");
			this.imageList.Images.SetKeyName(4, "cd2_busy4.ico");
			this.imageList.Images.SetKeyName(5, "cd2_busy5.ico");
			this.imageList.Images.SetKeyName(6, "cd2_busy6.ico");
			this.imageList.Images.SetKeyName(7, "cd2_busy7.ico");
			// 
			// timerAni
			// 
			this.timerAni.Interval = 1000;
			// 
			// JobStripButton
			// 
			this.Image = Properties.Resources.cd2_busy0_png;
			this.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Padding=new Padding(4,0,4,0);
            this.TextAlign=ContentAlignment.MiddleRight;
			this.Paint+=new PaintEventHandler(JobStripButton_Paint);

			this.LocationChanged+=new EventHandler(JobStripButton_LocationChanged);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Releases the image list and the timer with the button.
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		private void JobStripButton_Paint( object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Turns AutoSize back on whenever a paint finds it off.
			if (!this.AutoSize) this.AutoSize=true;
		}


        private void SetImage(JobStripButton jobStripButton, System.Drawing.Image image)
        { 
            try
            {
                // When the parent belongs to another thread, Invoke calls SetImage again on that
                // thread, where InvokeRequired is false and the image is assigned; a null parent
                // throws and is logged.
                if (jobStripButton.Parent.InvokeRequired)
                {
                    SetImageCallback d = new SetImageCallback(SetImage);
                    this.Parent.Invoke(d, new object[] { jobStripButton,image });
                }
                else
                {
                    jobStripButton.Image=image;
                }		
            }
            catch(Exception ex)
            {
                System.Console.WriteLine("SetImage: " + ex.Message);
            }
        }
		
		private void JobStripButton_LocationChanged(object sender, System.EventArgs e)
		{
			JobStripButton button=(JobStripButton)sender;
			// Logs the time and the button text on each move.
			System.Console.WriteLine(System.DateTime.Now.ToString() + ": " + button.Text);

		}
	}
}
