/*
 * Copies one file on a background thread in 4096-byte chunks and reports through three static
 * events: started, progress in whole percent, and finished. A caught failure is passed to
 * Mirror.OnException with a stage marker and still ends in a finished event. The events are raised
 * on the worker thread, so handlers that touch controls must marshal, as Invoker does.
 */
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Globalization;
using Cydedor.CLONEdir2.Properties;
using System.IO;

namespace Cydedor.CLONEdir2
{
    public static class JunkCopy
    {
        public delegate void MessageEventHandler(object sender, JunkCopyEventArgs cde);

        public static event MessageEventHandler OnCopyProgressChangedEvent;
        public static event MessageEventHandler OnCopyStartedEvent;
        public static event MessageEventHandler OnCopyFinishedEvent;
        /// <summary>
        /// Each worker gets its own paths, so copies may be started while others still run.
        /// </summary>
        public static void Copy(string source, string destination, bool join)
        {
            // The worker takes its culture from the Language setting, so any text it formats
            // follows that language and not the system one.
            CultureInfo ci = new CultureInfo(Settings.Default.Language);
            ThreadStart threadStart = delegate { CopyAsync(source, destination); };
            Thread thread = new Thread(threadStart);

            thread.IsBackground = true;
            thread.CurrentCulture = ci;
            thread.CurrentUICulture = ci;

            thread.Start();
            // With join set, the caller blocks until the copy ends; otherwise it returns at once.
            if (join)
                thread.Join();

        }

        static void CopyAsync(string _source, string _destination)
        {
            // Records the last stage reached for the error text: 100 while deleting an old
            // destination, 1 after opening the source, 2 after creating the destination, 3 on
            // entering the loop, 4 before a write, 5 after the loop.
            int mark = 0;
            try
            {
                if (File.Exists(_destination))
                {
                    mark = 100;
                    // FileMode.CreateNew below fails if the file exists, so an existing
                    // destination is deleted first.
                    File.Delete(_destination);
                }

                using (FileStream sourceStream = new FileStream(_source, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    mark = 1;
                    using (FileStream destinationStream = new FileStream(_destination, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                    {

                        mark = 2;
                        if (OnCopyStartedEvent != null) OnCopyStartedEvent(null, new JunkCopyEventArgs(_source, _destination, 0));

                        byte[] buffer = new byte[4096];
                        int progress = 0;
                        int read;

                        mark = 3;
                        while ((read = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            // Percent counts bytes already written before this chunk. For a
                            // 10000-byte source the first pass gives 0 and the second gives 40.96,
                            // so progress 40 is raised. An event fires only when the whole percent
                            // grows, and an empty source never enters the loop.
                            double percent = (100.0 / sourceStream.Length) * (destinationStream.Length);
                            if (progress < (int)percent)
                            {
                                progress = (int)percent;
                                if (OnCopyProgressChangedEvent != null) OnCopyProgressChangedEvent(_source, new JunkCopyEventArgs(_source, _destination, progress));
                            }
                            mark = 4;
                            // Writes as many bytes as Read returned, which may be fewer than the
                            // buffer holds before the end (a slow network share).
                            destinationStream.Write(buffer, 0, read);
                        }
                        mark = 5;
                        destinationStream.Flush();
                        destinationStream.Close();
                        sourceStream.Close();

                        if (OnCopyFinishedEvent != null) OnCopyFinishedEvent(null, new JunkCopyEventArgs(_source, _destination, 100));
                    }
                }
            }
            catch (Exception ex)
            {
                Mirror.OnException(ex.Message+"(jc) mark: "+mark.ToString());
                // On failure the finished event carries 0 instead of 100, which lets listeners
                // tell the outcomes apart.
                if (OnCopyFinishedEvent != null) OnCopyFinishedEvent(null, new JunkCopyEventArgs(_source, _destination, 0));
            }
        }

        /// <summary>
        /// Lets other code signal a completed copy, with 100, without copying anything.
        /// </summary>
        public static void RaiseOnCopyFinishedEvent(string source, string destination)
        {
            if (OnCopyFinishedEvent != null) OnCopyFinishedEvent(null, new JunkCopyEventArgs(source, destination, 100));
        }
    }

    public class JunkCopyEventArgs : EventArgs
    {
        public string source;
        public string destination;
        public int progressPercentage;
        public JunkCopyEventArgs(string source, string destination, int progressPercentage)
        {
            this.source = source;
            this.destination = destination;
            this.progressPercentage = progressPercentage;
        }
    }
}
