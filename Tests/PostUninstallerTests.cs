using System.Reflection;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Tests in this assembly run one at a time (attribute above): they share static queues,
    /// settings and the user's registry.
    /// </summary>
    public class PostUninstallerTests
    {
        const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        static void RunMain(params string[] args)
        {
            // Main is private and static; args is wrapped so the array is passed as its one
            // parameter.
            Assembly.Load("PostUninstaller").GetType("PostUninstaller.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        [Fact]
        public void RemovesAutostartValueOnlyWithAnArgument()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey);
            key.SetValue("Clonedir", "clonedir2.exe /minimized");

            // Without arguments the value stays.
            RunMain();
            Assert.NotNull(key.GetValue("Clonedir"));

            RunMain("x");
            // Opened again to read the value as stored after Main ran.
            Assert.Null(Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Clonedir"));
        }
    }
}
