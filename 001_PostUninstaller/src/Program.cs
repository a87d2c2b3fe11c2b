using System;
using Microsoft.Win32;

namespace PostUninstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length == 0)
                return;

            // Opens the key writable, creating it if missing.
            var subKey = Registry.CurrentUser
                .CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

            try
            {
                // Throws ArgumentException when the value is absent; caught and printed below.
                subKey.DeleteValue("Clonedir");
            }
            catch (Exception e)
            {
                Console.WriteLine("Main: {0}", e.Message);
            }
        }
    }
}
