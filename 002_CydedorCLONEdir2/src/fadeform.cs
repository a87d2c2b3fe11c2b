/*
 * Shows a borderless, topmost notification window that stays out of the taskbar at the
 * bottom-right corner of the primary screen, then fades it in, holds it and fades it out, all
 * inside one blocking call to FadeIn. Layout and image come from the form's resources in
 * InitializeComponent, and clicking the message, the side label or the picture disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cydedor.CLONEdir2
{
    public class FadeForm : Form
    {
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public FadeForm()
        {
            InitializeComponent();
        }

        public void FadeIn(String text, int duration, int height, int width)
        {
            Opacity = 0;
            Size = new Size(width, height);
            // The window sits 5 pixels above the bottom and 3 from the right of the working area;
            // with no border, ClientSize equals the Size just set.
            this.Top =
               Screen.PrimaryScreen.WorkingArea.Bottom -
               this.ClientSize.Height - 5;
            this.Left = Screen.PrimaryScreen.WorkingArea.Right - ClientSize.Width - 3;

            lbMessage.Text = text;

            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            this.Show();

            // Ten steps of 50 ms, each adding 0.1 opacity, give about half a second; DoEvents
            // keeps painting and clicks working while the calling thread sleeps.
            for (var i = 1; i <= 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                Opacity += .1;
                this.Refresh();
            }

            // Waits in 100 ms slices, rounding up: duration 150 runs i=0 and i=100, so 200 ms, and
            // zero or a negative duration skips the wait.
            for (int i = 0; i < duration; i += 100)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }

            for (var i = 1; i <= 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                Opacity -= .1;
                this.Refresh();
            }
        }

        private void lbMessage_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FadeForm));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.lbMessage = new System.Windows.Forms.Label();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelMain.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            this.panelMain.AccessibleDescription = null;
            this.panelMain.AccessibleName = null;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackgroundImage = null;
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.panelRight);
            this.panelMain.Controls.Add(this.panelLeft);
            this.panelMain.Font = null;
            this.panelMain.Name = "panelMain";

            this.panelRight.AccessibleDescription = null;
            this.panelRight.AccessibleName = null;
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.BackgroundImage = null;
            this.panelRight.Controls.Add(this.lbMessage);
            this.panelRight.Font = null;
            this.panelRight.Name = "panelRight";

            this.lbMessage.AccessibleDescription = null;
            this.lbMessage.AccessibleName = null;
            resources.ApplyResources(this.lbMessage, "lbMessage");
            this.lbMessage.BackColor = System.Drawing.Color.White;
            this.lbMessage.Font = null;
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Click += new System.EventHandler(this.lbMessage_Click);

            this.panelLeft.AccessibleDescription = null;
            this.panelLeft.AccessibleName = null;
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.BackColor = System.Drawing.Color.LightSlateGray;
            this.panelLeft.BackgroundImage = null;
            this.panelLeft.Controls.Add(this.label1);
            this.panelLeft.Controls.Add(this.pictureBox1);
            this.panelLeft.Font = null;
            this.panelLeft.Name = "panelLeft";

            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.lbMessage_Click);

            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::Cydedor.CLONEdir2.Properties.Resources.cd21;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.lbMessage_Click);

            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.panelMain);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FadeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.panelMain.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
