using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Bern.BernSerialize;
using Cydedor.CLONEdir2;
using Job = Cydedor.CLONEdir2.MV6.Job;
using JobCollection = Cydedor.CLONEdir2.MV6.JobCollection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// C1 to C7: the jobs of the main window and the job tab, run as a user runs them.
    /// </summary>
    public class JobTests
    {
        /// <summary>Writes the type names as clonedir2 version 2.5 did.</summary>
        class Version25Binder : SerializationBinder
        {
            public override void BindToName(Type type, out string assemblyName, out string typeName)
            {
                // Only the program's own types get the 2.5 assembly name. null keeps the default
                // for others and, as typeName, each type's own name.
                assemblyName = type.Assembly == typeof(MainForm).Assembly ? "clonedir2, Version=2.5.0.0, Culture=neutral, PublicKeyToken=null" : null;
                typeName = null;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Used only for writing here. null leaves reading to the formatter's own lookup.
                return null;
            }
        }

        static Job[] StoredJobs()
        {
            // Throws when no job file is stored, because Read then returns null.
            return ((JobCollection)Serialize.Read(Ui.JobFile, Serialize.FormatterType.BINARY)).Clondirjobs.Cast<Job>().ToArray();
        }

        static JobTab[] Tabs(MainForm form)
        {
            return Ui.Get<Panel>(form, "panelTabs").Controls.OfType<JobTab>().ToArray();
        }

        static JobStripButton[] Buttons(MainForm form)
        {
            return Ui.Get<ToolStrip>(form, "toolStripJobs").Items.OfType<JobStripButton>().ToArray();
        }

        /// <summary>Raises a control's event (Leave, Click) to whatever the program wired to it.</summary>
        static void Raise(object control, string evt)
        {
            // Calls the protected On-method, which raises the event as the control itself would.
            Ui.Call(control, "On" + evt, EventArgs.Empty);
        }

        [Fact]
        public void FirstStartWritesAnEmptyJobFileThatExecuteAllReads()
        {
            Ui.Reset();
            // No data folder exists before the first start.
            Assert.False(Directory.Exists(Ui.DataFolder));
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The first start has written a job file that reads back as empty.
                Assert.Empty(StoredJobs());
                Assert.Empty(Tabs(form));
                // Running all jobs with none stored must not throw.
                Ui.Get<ToolStrip>(form, "toolStrip").Items["toolJobsExecute"].PerformClick();
            }
        }

        [Fact]
        public void JobFileOfVersion25IsConvertedOnStart()
        {
            string files = Ui.Reset();
            Cydedor.CLONEdir2.Job old = new Cydedor.CLONEdir2.Job("Old");
            old.JobGUID = Guid.NewGuid();
            old.AutoMirror = true;
            old.BackupDirectory = files;
            old.MirrorDirectories.Add("/tmp/src");
            old.IntervallType = Cydedor.CLONEdir2.Job.JobIntervallType.CopyDaily;
            Cydedor.CLONEdir2.JobCollection jobs = new Cydedor.CLONEdir2.JobCollection();
            jobs.Clondirjobs.Add(old);
            Directory.CreateDirectory(Ui.DataFolder);
            using (FileStream stream = File.Create(Ui.JobFile))
                new BinaryFormatter { Binder = new Version25Binder() }.Serialize(stream, jobs);
            // Checks that the file really reads as 2.5 before the program converts it.
            Assert.Equal(new Version(2, 5, 0, 0), new BinaryFormatterFile(Ui.JobFile).Version);

            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(new[] { "Old" }, Buttons(form).Select(b => b.Text));
                // The job's GUID survives the conversion.
                Assert.Equal(old.JobGUID, Tabs(form).Single().JobGuid);
            }
            Job job = StoredJobs().Single();
            // AutoMirror becomes IsEnabled, BackupDirectory BackupRoot and MirrorDirectories
            // SourceDirectories.
            Assert.Equal(new object[] { "Old", true, files, "/tmp/src", Cydedor.CLONEdir2.MV6.JobIntervallType.CopyDaily },
                new object[] { job.Name, job.IsEnabled, job.BackupRoot, job.SourceDirectories[0], job.IntervallType });
        }
    
        static void WriteJob(Job job)
        {
            // Each stored job gets its own GUID.
            job.GUID = Guid.NewGuid();
            // Appends to the jobs already stored, so repeated calls accumulate.
            Ui.WriteJobs(StoredJobsOrNew().Clondirjobs.Cast<Job>().Concat(new[] { job }).ToArray());
        }

        static JobCollection StoredJobsOrNew()
        {
            // Stands in for a missing or unreadable job file.
            return (JobCollection)Serialize.Read(Ui.JobFile, Serialize.FormatterType.BINARY) ?? new JobCollection();
        }

        [Fact]
        public void NewJobFromTheToolbarIsNamedEnabledSavedAndShown()
        {
            Ui.Reset();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.Get<ToolStrip>(form, "toolStrip").Items["toolAddNewJob"].PerformClick();
                JobTab tab = Tabs(form).Single();
                JobStripButton button = Buttons(form).Single();
                Assert.True(tab.Visible);
                Assert.True(button.Checked);
                Assert.Equal("New Job", button.Text);
                Job job = StoredJobs().Single();
                Assert.Equal(new object[] { "New Job", true, tab.JobGuid }, new object[] { job.Name, job.IsEnabled, job.GUID });
            }
        }

        [Fact]
        public void EditedJobIsSavedMarkedAndShownAgainAfterARestart()
        {
            string files = Ui.Reset();
            string src1 = Directory.CreateDirectory(Path.Combine(files, "src1")).FullName;
            string src2 = Directory.CreateDirectory(Path.Combine(files, "src2")).FullName;
            string dest = Directory.CreateDirectory(Path.Combine(files, "dest")).FullName;
            // The ErrorProvider text for an empty source list or destination.
            string empty = "must not be left empty!";
            using (MainForm form = new MainForm())
            {
                form.Show();
                Ui.Get<ToolStrip>(form, "toolStrip").Items["toolAddNewJob"].PerformClick();
                JobTab tab = Tabs(form).Single();
                ErrorProvider errors = Ui.Get<ErrorProvider>(tab, "errorProvider");
                // A new job has both fields marked.
                Assert.Equal(new[] { empty, empty }, new[] { errors.GetError(tab.lbSources), errors.GetError(tab.txtDestination) });

                // A source without a destination: saved, no "sync now" (the destination is missing).
                Ui.Answer("folder:" + src1);
                tab.btAdd.PerformClick();
                Assert.Equal(new[] { src1 }, StoredJobs().Single().SourceDirectories.Cast<string>());
                // An empty string means the mark is cleared.
                Assert.Equal(new[] { "", empty }, new[] { errors.GetError(tab.lbSources), errors.GetError(tab.txtDestination) });

                // Picking the destination and adding a source each offer "sync now".
                Ui.Answer("folder:" + dest, "No", "folder:" + src2, "No");
                tab.btBrowse.PerformClick();
                tab.btAdd.PerformClick();
                Assert.Equal(0, Ui.PendingAnswers);
                Assert.Equal(dest, StoredJobs().Single().BackupRoot);
                Assert.Equal("", errors.GetError(tab.txtDestination));
                tab.lbSources.SelectedItem = src2;
                tab.btRemove.PerformClick();
                Assert.Equal(new[] { src1 }, StoredJobs().Single().SourceDirectories.Cast<string>());

                // The harmless mistake: an empty destination is saved with the error mark and
                // leaves the sources alone; then the destination is typed again.
                tab.txtDestination.Text = "";
                Raise(tab.txtDestination, "Leave");
                Assert.Equal(empty, errors.GetError(tab.txtDestination));
                Assert.Equal("", StoredJobs().Single().BackupRoot);
                Assert.True(Directory.Exists(src1));
                tab.txtDestination.Text = dest;
                Raise(tab.txtDestination, "Leave");

                // Commas become semicolons, and each pattern is stored separately.
                tab.txtExcludes.Text = "*.tmp,~*;*.bak";
                Raise(tab.txtExcludes, "Leave");
                Assert.Equal("*.tmp;~*;*.bak", tab.txtExcludes.Text);

                // Confirms the message box shown when immediate copying is chosen.
                Ui.Answer("OK");
                Ui.Get<RadioButton>(tab, "radioImmediately").PerformClick();
                Assert.Equal(Cydedor.CLONEdir2.MV6.JobIntervallType.CopyImmediately, StoredJobs().Single().IntervallType);
                Ui.Get<RadioButton>(tab, "radioDaily").PerformClick();
                Assert.Equal(Cydedor.CLONEdir2.MV6.JobIntervallType.CopyDaily, StoredJobs().Single().IntervallType);
                Ui.Get<DateTimePicker>(tab, "executeDailyAt").Value = DateTime.Today.AddHours(23).AddMinutes(59);
                Raise(Ui.Get<DateTimePicker>(tab, "executeDailyAt"), "Leave");
                Assert.Equal(new TimeSpan(23, 59, 0), StoredJobs().Single().ScheduledAt.TimeOfDay);
                Ui.Get<RadioButton>(tab, "radioAfterMinutes").PerformClick();
                tab.nuMirrorInterval.Value = 45;
                Raise(tab.nuMirrorInterval, "Leave");

                CheckBox cleanUp = Ui.Get<CheckBox>(tab, "chkArchivCleansing");
                cleanUp.Checked = false;
                Raise(cleanUp, "Leave");
                // -1 is stored while archive cleansing is off.
                Assert.Equal(-1, StoredJobs().Single().RemoveAfterDays);
                Assert.False(tab.nuCleanInterval.Enabled);
                cleanUp.Checked = true;
                tab.nuCleanInterval.Value = 14;
                Raise(tab.nuCleanInterval, "Leave");

                CheckBox sealing = Ui.Get<CheckBox>(tab, "chkSealing");
                // OnClick toggles the box through AutoCheck, turning sealing on.
                Raise(sealing, "Click");
                tab.numKeepSnapshots.Value = 10;
                Raise(tab.numKeepSnapshots, "Click");
            }
            Job job = StoredJobs().Single();
            // BackupIntervall is compared as decimal 45m, while RemoveAfterDays is an int.
            Assert.Equal(new object[] { dest, "*.tmp|~*|*.bak", Cydedor.CLONEdir2.MV6.JobIntervallType.CopyAfterMinutes, 45m, 14, true, 10 },
                new object[] { job.BackupRoot, string.Join("|", job.ExcludePattern.Cast<string>()), job.IntervallType, job.BackupIntervall,
                    job.RemoveAfterDays, job.EnableSealing, job.SealLifeCycle });

            using (MainForm form = new MainForm())
            {
                form.Show();
                JobTab tab = Tabs(form).Single();
                // NumericUpDown values are decimals, hence 14m and 10m.
                Assert.Equal(new object[] { src1, dest, "*.tmp;~*;*.bak", 45m, 14m, true, 10m, true },
                    new object[] { tab.lbSources.Items[0], tab.txtDestination.Text, tab.txtExcludes.Text, tab.nuMirrorInterval.Value,
                        tab.nuCleanInterval.Value, Ui.Get<CheckBox>(tab, "chkSealing").Checked, tab.numKeepSnapshots.Value,
                        Ui.Get<RadioButton>(tab, "radioAfterMinutes").Checked });
            }
        }

        [Fact]
        public void RenameCommitsOnEnterOrLeavingAndEscapeKeepsTheName()
        {
            Ui.Reset();
            WriteJob(new Job("Docs"));
            using (MainForm form = new MainForm())
            {
                form.Show();
                ToolStrip strip = Ui.Get<ToolStrip>(form, "toolStripJobs");
                JobTab tab = Tabs(form).Single();
                tab.JobStripButton.PerformClick();
                Func<string, ToolStripTextBox> rename = name =>
                {
                    Ui.Get<ToolStripButton>(tab, "toolBtnRename").PerformClick();
                    // While renaming, Items[1] is the text box standing in for the job button.
                    ToolStripTextBox box = (ToolStripTextBox)strip.Items[1];
                    box.Text = name;
                    return box;
                };
                // Joins the type and text of item 1, the tab's label and the stored name.
                Func<string> shown = () => string.Join("|", strip.Items[1].GetType().Name, strip.Items[1].Text,
                    Ui.Get<Control>(tab, "lbJobname").Text, StoredJobs().Single().Name);

                rename("Papers");
                // ProcessCmdKey is called directly with an empty Message. Return commits the new
                // name.
                Ui.Call(form, "ProcessCmdKey", new Message(), Keys.Return);
                Assert.True(Ui.WaitFor(() => shown() == "JobStripButton|Papers|Papers|Papers", 2000), shown());

                rename("Junk");
                // Escape drops "Junk" and keeps "Papers".
                Ui.Call(form, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.True(Ui.WaitFor(() => shown() == "JobStripButton|Papers|Papers|Papers", 2000), shown());

                // Losing focus commits the name like Return does.
                Ui.Call(rename("Letters"), "OnLostFocus", EventArgs.Empty);
                Assert.Equal("Letters|Letters|Letters", string.Join("|", tab.JobStripButton.Text, Ui.Get<Control>(tab, "lbJobname").Text, StoredJobs().Single().Name));

                // A new job while the rename box still stands on the strip.
                Ui.Get<ToolStrip>(form, "toolStrip").Items["toolAddNewJob"].PerformClick();
                Assert.True(Tabs(form).Single(t => t != tab).Visible);
            }
        }

        [Fact]
        public void DeleteAsksThenRemovesTheJobWithOrWithoutItsArchive()
        {
            string files = Ui.Reset();
            string dest = Path.Combine(files, "dest");
            string[] sources = { Path.Combine(files, "a"), Path.Combine(files, "b") };
            foreach (string source in sources)
            {
                Job job = new Job(Path.GetFileName(source));
                job.BackupRoot = dest;
                job.SourceDirectories.Add(source);
                WriteJob(job);
                // Each source gets an archive folder, so deleting the archive can be checked.
                Directory.CreateDirectory(Mirror.BackupPath(source, dest));
            }
            using (MainForm form = new MainForm())
            {
                form.Show();
                Panel tabs = Ui.Get<Panel>(form, "panelTabs");
                Action<int> delete = index =>
                {
                    Buttons(form)[index].PerformClick();
                    Tabs(form)[index].toolBtnDelete.PerformClick();
                    Assert.Equal(0, Ui.PendingAnswers);
                };

                // "No" to the first question deletes nothing.
                Ui.Answer("No");
                delete(0);
                Assert.Equal(2, StoredJobs().Length);

                // "Yes" to deleting the job, then "Yes" to deleting its archive.
                Ui.Answer("Yes", "Yes");
                delete(0);
                Assert.False(Directory.Exists(Mirror.BackupPath(sources[0], dest)));
                Assert.Equal(new[] { "b" }, Buttons(form).Select(b => b.Text));
                Assert.Equal(new[] { "b" }, StoredJobs().Select(j => j.Name));
                // After a delete the Home tab is shown.
                Assert.True(tabs.Controls.OfType<HomeTab>().Single().Visible);

                // "Yes" to deleting the job, then "No" keeps its archive.
                Ui.Answer("Yes", "No");
                delete(0);
                Assert.True(Directory.Exists(Mirror.BackupPath(sources[1], dest)));
                Assert.Empty(Buttons(form));
                Assert.Empty(Tabs(form));
                Assert.Empty(StoredJobs());
                Assert.True(tabs.Controls.OfType<HomeTab>().Single().Visible);
            }
        }

        [Fact]
        public void JobIsActivatedOnlyWithSourcesAndDestination()
        {
            string files = Ui.Reset();
            Job stored = new Job("Docs");
            // A destination but no source, so activating is refused.
            stored.BackupRoot = files;
            WriteJob(stored);
            using (MainForm form = new MainForm())
            {
                form.Show();
                JobTab tab = Tabs(form).Single();
                tab.JobStripButton.PerformClick();
                ToolStripButton toggle = Ui.Get<ToolStripButton>(tab, "toolBtnDeactivate");
                Assert.Equal("Activate", toggle.Text);

                // Confirms the refusal message.
                Ui.Answer("OK");
                toggle.PerformClick();
                Assert.Equal(0, Ui.PendingAnswers);
                Assert.Equal("Activate", toggle.Text);
                Assert.False(StoredJobs().Single().IsEnabled);

                // The source folder, then "No" to syncing now.
                Ui.Answer("folder:" + files, "No");
                tab.btAdd.PerformClick();
                System.Drawing.Image image = tab.JobStripButton.Image;
                toggle.PerformClick();
                Assert.Equal("Deactivate", toggle.Text);
                // The job button's image changes with its active state.
                Assert.NotSame(image, tab.JobStripButton.Image);
                Assert.True(StoredJobs().Single().IsEnabled);

                toggle.PerformClick();
                Assert.Equal("Activate", toggle.Text);
                Assert.False(StoredJobs().Single().IsEnabled);
            }
        }
}
}
