using System;
using ArrayList = System.Collections.ArrayList;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Bern.BernSerialize;
using Cydedor.CLONEdir2;
using Job = Cydedor.CLONEdir2.MV6.Job;
using JobCollection = Cydedor.CLONEdir2.MV6.JobCollection;
using JobIntervallType = Cydedor.CLONEdir2.MV6.JobIntervallType;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Mirroring as a user runs it from the main window (jobs C8 to C13): sources are two folders
    /// of nested files, one file excluded by a pattern, the archive in another folder.
    /// </summary>
    public class MirrorTests
    {
        /// <summary>
        /// Set by MakeSources; each test that calls it gets new paths under a fresh folder.
        /// </summary>
        string files, src1, src2, dest;

        /// <summary>
        /// A fresh data folder and sources src1 (a.txt, sub/b.txt, sub/skip.tmp) and src2
        /// (deep/er/c.txt); the destination folder exists.
        /// </summary>
        string[] MakeSources()
        {
            files = Ui.Reset();
            src1 = Path.Combine(files, "src1");
            src2 = Path.Combine(files, "src2");
            dest = Path.Combine(files, "dest");
            Directory.CreateDirectory(dest);
            string[] sources = { Path.Combine(src1, "a.txt"), Path.Combine(src1, "sub", "b.txt"), Path.Combine(src2, "deep", "er", "c.txt") };
            // skip.tmp is made but not returned, since the "*.tmp" pattern from NewJob keeps it
            // out of every archive.
            foreach (string file in sources.Concat(new[] { Path.Combine(src1, "sub", "skip.tmp") }))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, "one " + file);
                // Dated ten minutes back, so a later rewrite dated ahead of now is clearly newer
                // than what was copied.
                File.SetLastWriteTime(file, DateTime.Now.AddMinutes(-10));
            }
            return sources;
        }

        /// <summary>
        /// Two hours ahead and a 30-minute interval, so the job timer finds nothing due unless a
        /// test moves ScheduledAt back.
        /// </summary>
        Job NewJob(string name, string destination, params string[] sourceDirs)
        {
            Job job = new Job(name);
            job.GUID = Guid.NewGuid();
            job.IsEnabled = true;
            job.BackupRoot = destination;
            job.IntervallType = JobIntervallType.CopyAfterMinutes;
            job.BackupIntervall = 30;
            // The clean-up test sets 0 here and then expects copies to be removed.
            job.RemoveAfterDays = -1;
            job.ScheduledAt = DateTime.Now.AddHours(2);
            job.SourceDirectories = new ArrayList(sourceDirs);
            job.ExcludePattern = new ArrayList { "*.tmp" };
            return job;
        }

        /// <summary>
        /// Tabs are matched by GUID, so every job written needs its own; First throws if no tab has
        /// it.
        /// </summary>
        static JobTab Tab(MainForm form, Job job)
        {
            return Ui.Get<Panel>(form, "panelTabs").Controls.OfType<JobTab>().First(t => t.JobGuid == job.GUID);
        }

        /// <summary>Where the archive keeps a source file: destination + its full path.</summary>
        static string Copy(string root, string source)
        {
            // No separator is added because sources are absolute paths starting with "/":
            // "/t/dest" + "/t/src1/a.txt" gives "/t/dest/t/src1/a.txt".
            return root + source;
        }

        static string[] Logged(MainForm form, string list)
        {
            ListView view = Ui.Get<ListView>(Ui.Get<HomeTab>(form, "ht"), list);
            // The second column holds the path, which is compared with source or archive paths.
            return view.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        static string[] LogRows(MainForm form, int type)
        {
            DbConnection db = Ui.Get<DbConnection>(Ui.Get<HomeTab>(form, "ht"), "sqlConnection");
            using (DbCommand cmd = db.CreateCommand())
            {
                // Type 0 rows are compared with copied sources and type 1 rows with deleted paths.
                cmd.CommandText = "select description from Log where type = " + type;
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (r.Read()) rows.Add(r.GetString(0));
                    return rows.ToArray();
                }
            }
        }

        [Fact]
        public void ExecuteCopiesEveryFileNotExcludedAndLogsIt()
        {
            string[] sources = MakeSources();
            Job job = NewJob("Docs", dest, src1, src2);
            Ui.WriteJobs(job);
            using (MainForm form = new MainForm())
            {
                form.Show();
                ToolStripProgressBar progress = Ui.Get<ToolStripProgressBar>(form, "toolStripProgressBar");
                bool progressShown = false;
                // The bar can show and hide before the wait ends, so every change is recorded
                // instead of reading it once.
                progress.VisibleChanged += delegate { progressShown |= progress.Visible; };
                Ui.Call(Tab(form, job), "toolBtnExecute_Click", null, EventArgs.Empty);

                // Three, not four: skip.tmp is excluded.
                Assert.True(Ui.WaitFor(() => Logged(form, "lstCopyLog").Length == 3 && Queue.State == QueueState.Waiting && Queue.FileQueue.Count == 0));
                foreach (string source in sources)
                    Assert.Equal(File.ReadAllText(source), File.ReadAllText(Copy(dest, source)));
                Assert.False(File.Exists(Copy(dest, Path.Combine(src1, "sub", "skip.tmp"))));
                // Copy order is not fixed, so both sides are sorted.
                Assert.Equal(sources.OrderBy(s => s), Logged(form, "lstCopyLog").OrderBy(s => s));
                Assert.Equal(sources.OrderBy(s => s), LogRows(form, 0).OrderBy(s => s));
                Assert.True(progressShown);
                Assert.True(Ui.WaitFor(() => !progress.Visible));
            }
        }

        [Fact]
        public void ExecuteWithAMissingSourceMarksTheJobTabAndCopiesNothing()
        {
            MakeSources();
            // "gone" is never created.
            Job job = NewJob("Docs", dest, src1, Path.Combine(files, "gone"));
            // A new job without a destination, whose tab comes first, leaves the mark to this one.
            Ui.WriteJobs(new Job("New") { GUID = Guid.NewGuid() }, job);
            using (MainForm form = new MainForm())
            {
                form.Show();
                JobTab tab = Tab(form, job);
                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);
                // Only pumps messages for 1.5 s; the result is ignored and the asserts check that
                // nothing happened.
                Ui.WaitFor(() => false, 1500);

                Assert.Contains(Path.Combine(files, "gone"), Ui.Get<ErrorProvider>(tab, "errorProvider").GetError(tab.lbSources));
                Assert.Empty(Directory.GetFiles(dest, "*", SearchOption.AllDirectories));
                Assert.Equal(0, Queue.FileQueue.Count);
            }
        }

        static bool Idle()
        {
            return Queue.FileQueue.Count == 0 && Queue.State == QueueState.Waiting;
        }

        static Job Stored(Job job)
        {
            // Reads the job file back as the program saved it and picks this job by GUID.
            return ((JobCollection)Serialize.Read(Ui.JobFile, Serialize.FormatterType.BINARY))[job.GUID];
        }

        [Fact]
        public void CleanUpDeletesCopiesWhoseSourceIsGoneOrExcludedAndLogsThem()
        {
            string[] sources = MakeSources();
            Job job = NewJob("Docs", dest, src1, src2);
            // With 0, the clean-up deletes at once whatever no longer has a source.
            job.RemoveAfterDays = 0;
            Ui.WriteJobs(job);
            using (MainForm form = new MainForm())
            {
                form.Show();
                JobTab tab = Tab(form, job);
                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);
                // sources[2] is src2/deep/er/c.txt, the only file under deep.
                Assert.True(Ui.WaitFor(() => File.Exists(Copy(dest, sources[2])) && Idle()));
                File.Delete(sources[2]);
                // Matches "*.tmp", so its copy counts as excluded even though it has no source.
                string excluded = Copy(dest, Path.Combine(src1, "old.tmp"));
                File.WriteAllText(excluded, "copied before the exclude was set");
                // The first run's clean-up already ran while the queue was still copying.
                int before = Logged(form, "lstDeleteLog").Length;

                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);

                // Checked without waiting: the deletions are done by the time the click handler
                // returns.
                Assert.False(File.Exists(Copy(dest, sources[2])));
                // The emptied folders go too; only "deep" is logged for them.
                Assert.False(Directory.Exists(Copy(dest, Path.Combine(src2, "deep"))));
                Assert.False(File.Exists(excluded));
                Assert.True(File.Exists(Copy(dest, sources[0])));
                string[] deleted = { Copy(dest, sources[2]), excluded, Copy(dest, Path.Combine(src2, "deep")) };
                Assert.True(Ui.WaitFor(() => Logged(form, "lstDeleteLog").Length == before + 3));
                Assert.Equal(deleted.OrderBy(f => f), Logged(form, "lstDeleteLog").Skip(before).OrderBy(f => f));
                Assert.Equal(deleted.OrderBy(f => f), LogRows(form, 1).Skip(before).OrderBy(f => f));
                // The counter includes deletions from the first run.
                Assert.Equal((before + 3).ToString(), Ui.Get<HomeTab>(form, "ht").lbFilesDeleted.Text);
            }
        }

        [Fact]
        public void OverwritingACopySealsTheSourceAndStartDropsOldSeals()
        {
            string[] sources = MakeSources();
            Job job = NewJob("Docs", dest, src1, src2);
            job.EnableSealing = true;
            job.SealLifeCycle = 30;
            Ui.WriteJobs(job);
            string sealRoot = Path.Combine(dest, "_sealed");
            // With a 30-day life cycle a seal folder 31 days old is removed and one 29 days old is
            // kept.
            string oldSeals = Path.Combine(sealRoot, DateTime.Now.AddDays(-31).ToString("yyyyMMdd"));
            string keptSeals = Path.Combine(sealRoot, DateTime.Now.AddDays(-29).ToString("yyyyMMdd"));
            Directory.CreateDirectory(oldSeals);
            Directory.CreateDirectory(keptSeals);
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Checked right after Show, so the old seals go on start, before any run.
                Assert.False(Directory.Exists(oldSeals));
                Assert.True(Directory.Exists(keptSeals));

                JobTab tab = Tab(form, job);
                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => File.Exists(Copy(dest, sources[0])) && Idle()));
                // The first run overwrites nothing, so no seal folder for today is made.
                Assert.False(Directory.Exists(Path.Combine(sealRoot, DateTime.Now.ToString("yyyyMMdd"))));
                File.WriteAllText(sources[0], "two");
                // One minute ahead so the source is newer than its copy.
                File.SetLastWriteTime(sources[0], DateTime.Now.AddMinutes(1));

                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);

                Assert.True(Ui.WaitFor(() => Idle() && File.ReadAllText(Copy(dest, sources[0])) == "two"));
                string seal = Directory.GetFiles(sealRoot, "a.txt", SearchOption.AllDirectories).Single();
                // The seal holds the new content, not the overwritten copy.
                Assert.Equal("two", File.ReadAllText(seal));
                Assert.StartsWith(Path.Combine(sealRoot, DateTime.Now.ToString("yyyyMMdd")) + "/", seal);
                Assert.EndsWith(sources[0], seal);
                // Three copies from the first run plus the overwrite.
                Assert.Equal(4, Logged(form, "lstCopyLog").Length);
            }
        }

        [Fact]
        public void RunAllAndTheScheduleRunEnabledJobsThatAreDueAndSaveTheirNextRun()
        {
            string[] sources = MakeSources();
            string destB = Path.Combine(files, "destB"), destC = Path.Combine(files, "destC");
            Directory.CreateDirectory(destB);
            Directory.CreateDirectory(destC);
            Job due = NewJob("Due", dest, src1);
            due.ScheduledAt = DateTime.Now.AddMinutes(-1);
            Job later = NewJob("Later", destB, src2);
            // Daily, but scheduled two hours ahead, so not due.
            later.IntervallType = JobIntervallType.CopyDaily;
            Job off = NewJob("Off", destC, src2);
            off.ScheduledAt = due.ScheduledAt;
            off.IsEnabled = false;
            Job daily = NewJob("Daily", dest, src2);
            daily.IntervallType = JobIntervallType.CopyDaily;
            daily.ScheduledAt = due.ScheduledAt;
            Ui.WriteJobs(due, later, off, daily);
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The daily time was picked a day ago, so the picker still holds that date.
                Ui.Get<DateTimePicker>(Tab(form, daily), "executeDailyAt").Value = DateTime.Now.AddDays(-1).AddMinutes(-5);
                // Runs the schedule check directly instead of waiting for the timer.
                Ui.Call(form, "timerJob_Tick", null, EventArgs.Empty);

                // An unset DateTime has year 1, so a later year means a last run was saved.
                Assert.True(Ui.WaitFor(() => File.Exists(Copy(dest, sources[1])) && File.Exists(Copy(dest, sources[2])) && Idle()
                    && Stored(due).LastExecutedAt.Year > 1 && Stored(daily).LastExecutedAt.Year > 1));
                Assert.InRange(Stored(daily).ScheduledAt, DateTime.Now, DateTime.Now.AddDays(1));
                // Jobs that were not due, or are off, keep their schedule and have no last run.
                Assert.Equal(1, Stored(later).LastExecutedAt.Year);
                Assert.Equal(1, Stored(off).LastExecutedAt.Year);
                Assert.True(File.Exists(Copy(dest, sources[0])));
                Assert.Empty(Directory.GetFiles(destB, "*", SearchOption.AllDirectories));
                // 30 minutes after the run, from BackupIntervall 30, with a minute either side.
                Assert.InRange(Stored(due).ScheduledAt, DateTime.Now.AddMinutes(29), DateTime.Now.AddMinutes(31));
                Assert.Contains(Stored(due).ScheduledAt.ToShortTimeString(), Tab(form, due).lbNextExecution.Text);
                Assert.Contains(DateTime.Now.ToShortDateString(), Tab(form, due).lbLastExecution.Text);

                // Run all also runs "Later", which is not due, but not the disabled job.
                Ui.Call(form, "toolJobsExecute_Click", null, EventArgs.Empty);

                Assert.True(Ui.WaitFor(() => File.Exists(Copy(destB, sources[2])) && Idle()));
                Assert.Empty(Directory.GetFiles(destC, "*", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void ImmediateJobMirrorsChangesInItsSourcesAndNotAnotherJobsSources()
        {
            string[] sources = MakeSources();
            string src3 = Path.Combine(files, "src3"), dest2 = Path.Combine(files, "dest2");
            Directory.CreateDirectory(src3);
            Directory.CreateDirectory(dest2);
            Job job = NewJob("Now", dest, src1, src2);
            job.IntervallType = JobIntervallType.CopyImmediately;
            // No source folders yet; src3 is added to it through the dialog below.
            Job other = NewJob("Other", dest2);
            Ui.WriteJobs(job, other);
            using (MainForm form = new MainForm())
            {
                form.Show();
                // An immediate job copies on start without a click.
                Assert.True(Ui.WaitFor(() => sources.All(f => File.Exists(Copy(dest, f))) && Idle()));
                // Another job's "sync now" must not make this job watch that job's sources.
                Ui.Answer("folder:" + src3, "Yes");
                Ui.Call(Tab(form, other), "btAdd_Click", null, EventArgs.Empty);
                // Waits until both replies are used, then pumps a second more.
                Assert.True(Ui.WaitFor(() => Ui.PendingAnswers == 0));
                Ui.WaitFor(() => false, 1000);

                string created = Path.Combine(src1, "sub", "new.txt");
                // The file changes again just as its copy finishes: a later pass copies that change.
                bool changed = false;
                JunkCopy.OnCopyFinishedEvent += (sender, e) =>
                {
                    // Only the first finish of this file acts; the handler is not removed, so
                    // later copies pass through it.
                    if (e.source != created || changed) return;
                    changed = true;
                    File.WriteAllText(created, "newer");
                    File.SetLastWriteTime(created, DateTime.Now.AddMinutes(1));
                    // Holds the finish event for three seconds after the change.
                    System.Threading.Thread.Sleep(3000);
                };
                // src3 belongs to the other job, so this file must stay out of this archive.
                File.WriteAllText(Path.Combine(src3, "x.txt"), "other job's");
                File.WriteAllText(created, "new");
                Assert.True(Ui.WaitFor(() => changed && Idle() && File.ReadAllText(Copy(dest, created)) == "newer", 15000));
                Assert.False(File.Exists(Copy(dest, Path.Combine(src3, "x.txt"))));

                string renamed = Path.Combine(src1, "renamed.txt");
                File.Move(sources[0], renamed);
                // Renamed in the archive, or (Mono reports some renames as delete + create) copied.
                Assert.True(Ui.WaitFor(() => File.Exists(Copy(dest, renamed)) && Idle(), 10000));

                // Backdated so the wait below can see the copy being touched after the source is
                // deleted.
                File.SetLastWriteTime(Copy(dest, sources[2]), DateTime.Now.AddDays(-5));
                File.Delete(sources[2]);
                // The copy is kept, and its write time becomes recent.
                Assert.True(Ui.WaitFor(() => File.GetLastWriteTime(Copy(dest, sources[2])) > DateTime.Now.AddMinutes(-1), 10000));

                // Deleted, its archive kept: none of its sources is watched any more.
                Ui.Answer("Yes", "No");
                // "Yes" confirms the deletion; "No" answers the next question, and the archive is
                // kept.
                Tab(form, job).toolBtnDelete.PerformClick();
                string[] late = { Path.Combine(src1, "late.txt"), Path.Combine(src2, "late.txt") };
                foreach (string file in late) File.WriteAllText(file, "late");
                Ui.WaitFor(() => false, 3000);
                Assert.False(late.Any(f => File.Exists(Copy(dest, f))));
            }
        }

        [Fact]
        public void ChangingTheDestinationMovesTheArchive()
        {
            string[] sources = MakeSources();
            string dest2 = Path.Combine(files, "dest2");
            Directory.CreateDirectory(dest2);
            Job job = NewJob("Docs", dest, src1, src2);
            Ui.WriteJobs(job);
            using (MainForm form = new MainForm())
            {
                form.Show();
                JobTab tab = Tab(form, job);
                Ui.Call(tab, "toolBtnExecute_Click", null, EventArgs.Empty);
                Assert.True(Ui.WaitFor(() => sources.All(f => File.Exists(Copy(dest, f))) && Idle()));

                // The picked folder becomes the destination; the archive is moved there even
                // though the question after it gets "No".
                Ui.Answer("folder:" + dest2, "No");
                Ui.Call(tab, "btBrowse_Click", null, EventArgs.Empty);

                Assert.True(Ui.WaitFor(() => sources.All(f => File.Exists(Copy(dest2, f)))));
                Assert.False(Directory.Exists(Copy(dest, src1)));
                Assert.False(Directory.Exists(Copy(dest, src2)));
                Assert.Equal(dest2, Stored(job).BackupRoot);

                // Typed back: the first destination holds an archive of src1 again while dest2 has
                // none to move there. That archive stays; the failed move is reported.
                Directory.Delete(Copy(dest2, src1), true);
                string kept = Copy(dest, Path.Combine(src1, "kept.txt"));
                Directory.CreateDirectory(Path.GetDirectoryName(kept));
                File.WriteAllText(kept, "older archive");
                // Answers the report of the failed move.
                Ui.Answer("OK");
                // Typing the path is enough to start the move; no button is pressed.
                tab.txtDestination.Text = dest;
                Assert.True(Ui.WaitFor(() => File.Exists(Copy(dest, sources[2])) && Ui.PendingAnswers == 0));
                Assert.True(File.Exists(kept));
            }
        }

        [Fact]
        public void CopiesStartedTogetherEachCopyTheirOwnFile()
        {
            // Shadows the field; this test needs no sources.
            string files = Ui.Reset();
            string first = Path.Combine(files, "first"), second = Path.Combine(files, "second");
            File.WriteAllText(first, "first");
            File.WriteAllText(second, "second");
            int finished = 0;
            // Finish events can come from different threads, so the count is incremented
            // atomically.
            JunkCopy.OnCopyFinishedEvent += delegate { System.Threading.Interlocked.Increment(ref finished); };

            JunkCopy.Copy(first, first + ".copy", false);
            JunkCopy.Copy(second, second + ".copy", true);

            Assert.True(Ui.WaitFor(() => finished == 2));
            Assert.Equal("first", File.ReadAllText(first + ".copy"));
            Assert.Equal("second", File.ReadAllText(second + ".copy"));
        }
    }
}
