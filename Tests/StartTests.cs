using System;
using System.Linq;
using System.Windows.Forms;
using Cydedor.CLONEdir2;
using Job = Cydedor.CLONEdir2.MV6.Job;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        static void WriteJobs(params string[] names)
        {
            // Each job gets its own GUID, since tabs are looked up by it.
            Ui.WriteJobs(names.Select(name => new Job(name) { GUID = Guid.NewGuid() }).ToArray());
        }

        [Fact]
        public void MainWindowShowsHomeFirstAndATabAndButtonPerJob()
        {
            Ui.Reset();
            WriteJobs("Docs", "Photos");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ToolStrip strip = Ui.Get<ToolStrip>(form, "toolStripJobs");
                Panel tabs = Ui.Get<Panel>(form, "panelTabs");

                Assert.Equal("Home", strip.Items[0].Text);
                Assert.IsType<HomeTab>(tabs.Controls[0]);
                // Buttons follow the order of the jobs in the file.
                Assert.Equal(new[] { "Docs", "Photos" }, strip.Items.OfType<JobStripButton>().Select(b => b.Text));
                Assert.Equal(2, tabs.Controls.OfType<JobTab>().Count());
            }
        }
    }
}
