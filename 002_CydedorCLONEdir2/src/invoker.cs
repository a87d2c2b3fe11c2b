/*
 * Static helpers that change a WinForms control from any thread. Each method checks InvokeRequired
 * on the control that owns the target. If the caller is on another thread, the method passes
 * itself, through a private delegate type of matching signature, to Invoke with the same
 * arguments, so the call runs again on the UI thread and takes the direct branch. Invoke is
 * synchronous, so a worker calling these waits until the UI thread has applied the change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cydedor.CLONEdir2
{
    public class Invoker
    {
        /// <summary>
        /// There is one delegate per helper, each matching that helper's parameters, because Invoke
        /// calls the delegate with the object array in that order.
        /// </summary>
        private delegate void AddListViewItemCallback(ListView listview, ListViewItem item);
        private delegate void ClearErrorProviderCallback(ErrorProvider errorprovider);
        private delegate void EnableControlCallback(Control control, bool enable);
        private delegate void EnableTimerCallback(Timer timer, Form parentform, bool enabled);
        private delegate void EnableToolStripButtonCallback(ToolStripButton button, bool enabled);
        private delegate void EnableToolStripItemCallback(ToolStripItem item, bool enabled);
        private delegate void ErrorProviderCallback(ErrorProvider errorProvider, Control control, string message);
        private delegate void SetLabelTextCallback(Label label, string text);
        private delegate void SetPictureBoxImageCallback(PictureBox picturebox, Image image);
        private delegate void SetProgressBarValueCallback(ProgressBar progressbar, int value);
        private delegate void SetProgressBarVisibilityCallback(ToolStripProgressBar control, bool visible);
        private delegate void SetToolStripProgressBarValueCallback(ToolStripProgressBar progressbar, int value);
        private delegate void SetToolStripStatusLabelTextCallback(ToolStripStatusLabel label, string text);
        private delegate void SetVisibilityCallback(Control control, bool visible);

        /// <summary>
        /// A ToolStripProgressBar is a ToolStripItem with no InvokeRequired of its own, so both the
        /// thread check and the assignment go through the ProgressBar control it hosts.
        /// </summary>
        public static void SetToolStripProgressBarValue(ToolStripProgressBar progressbar, int value)
        {
            if (progressbar.ProgressBar.InvokeRequired)
            {

                SetToolStripProgressBarValueCallback d = new SetToolStripProgressBarValueCallback(Invoker.SetToolStripProgressBarValue);
                progressbar.ProgressBar.Invoke(d, new object[] { progressbar, value });
            }
            else
            {
                // The value must lie between the bar's Minimum and Maximum, or the setter throws
                // ArgumentOutOfRangeException; SetProgressBarValue has the same rule.
                progressbar.ProgressBar.Value = value;
            }
        }

        /// <summary>
        /// Toggle the enabled property of the ToolStripItem. Works in all conditions as it will invoke from the parent toolstrip is required
        /// </summary>
        /// <param name="item"></param>
        /// <param name="enabled"></param>
        public static void EnableToolStripItem(ToolStripItem item, bool enabled)
        {
            // ToolStripItem has no InvokeRequired, so the owning strip decides. Owner, unlike
            // GetCurrentParent, is also set for an item of a context menu that is not shown.
            if (item.Owner.InvokeRequired)
            {

                EnableToolStripItemCallback d = new EnableToolStripItemCallback(Invoker.EnableToolStripItem);
                item.Owner.Invoke(d, new object[] {item, enabled });
            }
            else
            {
                item.Enabled = enabled;
            }
        }

        /// <summary>
        /// The thread is decided by the strip the button currently sits on, not by Owner as in
        /// EnableToolStripItem.
        /// </summary>
        public static void EnableToolsStripButton(ToolStripButton button, bool enabled)
        {
            if (button.GetCurrentParent().InvokeRequired)
            {
                
                EnableToolStripButtonCallback d = new EnableToolStripButtonCallback(Invoker.EnableToolsStripButton);
                button.GetCurrentParent().Invoke(d, new object[] { button, enabled });
            }
            else
            {
                button.Enabled = enabled;
            }
        }

        /// <summary>
        /// Follows the same pattern, through the status strip that currently holds the label.
        /// </summary>
        public static void SetToolStripStatusLabelText(ToolStripStatusLabel label, string text)
        {
            if (label.GetCurrentParent().InvokeRequired)
            {

                SetToolStripStatusLabelTextCallback d = new SetToolStripStatusLabelTextCallback(Invoker.SetToolStripStatusLabelText);
                label.GetCurrentParent().Invoke(d, new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }   
        }

        /// <summary>
        /// The thread is tested on the hosted ProgressBar, but Visible is set on the
        /// ToolStripProgressBar item itself.
        /// </summary>
        public static void SetProgressBarVisibility(ToolStripProgressBar control, bool visible)
        {
            if (control.ProgressBar.InvokeRequired)
            {
                SetProgressBarVisibilityCallback d = new SetProgressBarVisibilityCallback(Invoker.SetProgressBarVisibility);
                control.ProgressBar.Invoke(d, new object[] { control, visible });
            }
            else control.Visible = visible;
        }

        public static void SetLabelText(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                SetLabelTextCallback d = new SetLabelTextCallback(Invoker.SetLabelText);
                label.Invoke(d, new object[] { label, text });
            }
            else
            {
                label.Text = text;
            }
        }

        /// <summary>
        /// The general form for any Control; SetLabelText, SetVisibility, SetPictureBoxImage,
        /// AddListViewItem and SetProgressBarValue follow the same shape on their own control.
        /// </summary>
        public static void EnableControl(Control control, bool enabled)
        {
            if (control.InvokeRequired)
            {
                EnableControlCallback d = new EnableControlCallback(Invoker.EnableControl);
                control.Invoke(d, new object[] { control, enabled });
            }
            else
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// A Timer has no InvokeRequired, so the caller supplies a form, and that form's thread is
        /// the one that sets Enabled.
        /// </summary>
        public static void EnableTimer(Timer timer,Form parentform, bool enabled)
        {
            if (parentform.InvokeRequired)
            {
                EnableTimerCallback d = new EnableTimerCallback(Invoker.EnableTimer);
                parentform.Invoke(d, new object[] {timer,parentform, enabled });
            }
            else
            {
                timer.Enabled = enabled;
            }
        }

        public static void SetVisibility(Control control, bool visible)
        {
            if (control.InvokeRequired)
            {
                SetVisibilityCallback d = new SetVisibilityCallback(Invoker.SetVisibility);
                control.Invoke(d, new object[] { control, visible });
            }
            else control.Visible = visible;
        }

        public static void SetPictureBoxImage(PictureBox picturebox, Image image)
        {
            if (picturebox.InvokeRequired)
            {
                SetPictureBoxImageCallback d = new SetPictureBoxImageCallback(Invoker.SetPictureBoxImage);
                picturebox.Invoke(d, new object[] { picturebox, image });
            }
            else
            {
                // Refresh repaints at once instead of waiting for the next paint message, so the
                // new image shows even if the UI thread stays busy afterwards.
                picturebox.Image = image;
                picturebox.Refresh();
            }
        }

        public static void AddListViewItem(ListView listview, ListViewItem item)
        {
            if (listview.InvokeRequired)
            {
                AddListViewItemCallback d = new AddListViewItemCallback(Invoker.AddListViewItem);
                listview.Invoke(d, new object[] { listview, item });
            }
            else
            {
                // Focuses the list, adds the item, then scrolls to the last index so the newest
                // row is in view; after the tenth item, for example, it calls EnsureVisible(9).
                listview.Focus();
                listview.Items.Add(item);
                listview.EnsureVisible(listview.Items.Count - 1);
            }
        }

        public static void SetProgressBarValue(ProgressBar progressbar, int value)
        {
            if (progressbar.InvokeRequired)
            {
                SetProgressBarValueCallback d = new SetProgressBarValueCallback(Invoker.SetProgressBarValue);
                progressbar.Invoke(d, new object[] { progressbar, value });
            }
            else
            {
                progressbar.Value = value;
            }
        }

        /// <summary>
        /// Marshals through the control being marked, since the ErrorProvider is a component with
        /// no thread check of its own.
        /// </summary>
        public static void SetErrorProvider(ErrorProvider errorProvider, Control control, string message)
        {
            if (control.InvokeRequired)
            {
                
                ErrorProviderCallback d = new ErrorProviderCallback(Invoker.SetErrorProvider);
                control.Invoke(d, new object[] { errorProvider, control, message });
            }
            else
            {
                // The icon goes at the bottom-left of the control; an empty message removes that
                // control's error.
                errorProvider.SetIconAlignment(control, ErrorIconAlignment.BottomLeft);
                errorProvider.SetError(control, message);
            }
        }

        public static void ClearErrorProvider(ErrorProvider errorprovider)
        {
            // Marshals through ContainerControl, the container the provider is attached to; Clear
            // then removes the error from every control the provider marks.
            if (errorprovider.ContainerControl.InvokeRequired)
            {
                ClearErrorProviderCallback d = new ClearErrorProviderCallback(Invoker.ClearErrorProvider);
                errorprovider.ContainerControl.Invoke(d, new object[] { errorprovider });
            }
            else
            {
                errorprovider.Clear();
            }
        }

    }
}
