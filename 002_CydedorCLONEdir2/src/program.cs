/*
 * Starts the main form only when no other process named clonedir2 is running, and on process exit
 * runs a thread that calls Environment.Exit with code 1, waiting at most 500 ms for it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Cydedor.CLONEdir2.Properties;
using System.Diagnostics;

namespace Cydedor.CLONEdir2
{
    static class Program
    {
        [STAThread]
        static void Main()
        { 
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
            Process[] processes = Process.GetProcessesByName("clonedir2");

            // The list includes this process, so a count above one means another instance already
            // runs and this one quits before opening any window.
            if (processes.Length > 1)
                return;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            if (onProcessExitCompleted == null)
            {
                onProcessExitCompleted = new ThreadStart(StartReboot);
            }
            Thread thread = new Thread(onProcessExitCompleted);
            thread.Start();
            thread.Join(500);
        }
        static ThreadStart onProcessExitCompleted;
        private static void StartReboot()
        {
            Console.WriteLine("Asynchronous shutdown started");
            System.Environment.Exit(1);
        }
    }
}
