using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Cydedor.CLONEdir2;
using Cydedor.CLONEdir2.Properties;

namespace Tests
{
    /// <summary>
    /// Runs the program's own windows in a test: a fresh data folder and settings for each test,
    /// the program's private members by name, and dialogs answered as a user would.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly Queue<string> answers = new Queue<string>();
        static System.Windows.Forms.Timer answerer;

        public static string DataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Clonedir2"); }
        }

        public static string JobFile
        {
            get { return Path.Combine(DataFolder, "Clonedirjobs.dat"); }
        }

        /// <summary>
        /// A new empty data folder, default settings, no handlers left from earlier tests' windows
        /// and an empty copy queue. Returns a new empty folder for the test's own files.
        /// </summary>
        public static string Reset()
        {
            string root = Path.Combine(Path.GetTempPath(), "clonedir-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "data"));
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Ui).Assembly.Location));
            Settings.Default.Reset();
            foreach (Type type in new[] { typeof(Mirror), typeof(Queue), typeof(JunkCopy), typeof(JobTab) })
                foreach (FieldInfo field in type.GetFields(All))
                    if (field.IsStatic && typeof(Delegate).IsAssignableFrom(field.FieldType)) field.SetValue(null, null);
            Queue.FileQueue.Clear();
            Queue.State = QueueState.Waiting;
            answers.Clear();
            string files = Path.Combine(root, "files");
            Directory.CreateDirectory(files);
            return files;
        }

        /// <summary>
        /// Writes the job file as the program does, with these jobs.
        /// </summary>
        public static void WriteJobs(params Cydedor.CLONEdir2.MV6.Job[] jobs)
        {
            Cydedor.CLONEdir2.MV6.JobCollection collection = new Cydedor.CLONEdir2.MV6.JobCollection();
            collection.Clondirjobs.AddRange(jobs);
            Directory.CreateDirectory(DataFolder);
            Bern.BernSerialize.Serialize.Write(collection, JobFile, Bern.BernSerialize.Serialize.FormatterType.BINARY);
        }

        /// <summary>
        /// Answers the next message boxes and dialogs in order: a button's text ("Yes", "No",
        /// "OK", "Cancel"), or "folder:PATH" to pick a folder in a folder dialog and press OK.
        /// </summary>
        public static void Answer(params string[] replies)
        {
            foreach (string reply in replies) answers.Enqueue(reply);
            if (answerer != null) return;
            answerer = new System.Windows.Forms.Timer();
            answerer.Interval = 100;
            answerer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    string type = form.GetType().Name;
                    if ((type != "MessageBoxForm" && type != "DialogForm") || answers.Count == 0) continue;
                    string reply = answers.Dequeue();
                    if (reply.StartsWith("folder:"))
                    {
                        object dialog = form.GetType().GetField("owner", All).GetValue(form);
                        dialog.GetType().GetField("selectedPath", All).SetValue(dialog, reply.Substring(7));
                        reply = "OK";
                    }
                    form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == reply).PerformClick();
                }
            };
            answerer.Start();
        }

        public static int PendingAnswers
        {
            get { return answers.Count; }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethods(All).First(m => m.Name == method && m.GetParameters().Length == args.Length)
                .Invoke(target is Type ? null : target, args);
        }

        /// <summary>
        /// Lets the program's timers and threads run until the condition holds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
