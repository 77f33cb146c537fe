/*
 * Tests log file switching and logger naming through log4net, and checks that asking for help
 * posts a message to the main window handle. The log tests read files in the settings folder while
 * the appender may still hold them, and they end by switching logging back to OSPro.log. The help
 * test captures what the call writes to standard output.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using log4net;
using log4net.Appender;
using TsShareNet;
using Xunit;

namespace AnalyzerInterface.Tests
{
    public class LogHelperTests
    {
        /// <summary>
        /// The log files live in the folder this returns, which is created if missing.
        /// </summary>
        private static string Folder
        {
            get { return QuadaRoEnvironment.GetFolderPath(SpecialFolder.CompanySettings); }
        }

        /// <summary>
        /// The appender may still hold the file open for writing, so the read must share ReadWrite
        /// access.
        /// </summary>
        private static string ReadShared(string path)
        {
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd();
        }

        [Fact]
        public void WritesToTheFileItWasSwitchedTo()
        {
            string first = "test-" + Guid.NewGuid() + ".log", second = "test-" + Guid.NewGuid() + ".log";
            try
            {
                LogHelper.Init_log4net(first);
                LogHelper.For(this).Info("first line");
                LogHelper.Init_log4net(second);
                // Switching files leaves exactly one appender, not one per call.
                Assert.Equal(1, LogHelper.AppendersCount);
                LogHelper.For(typeof(LogHelperTests)).Info("second line");
                // This Debug line is below the configured threshold and must not reach the file.
                LogHelper.GetLogger("named").Debug("below the threshold");

                Assert.Contains("LogHelperTests - first line", ReadShared(Path.Combine(Folder, first)));
                string text = ReadShared(Path.Combine(Folder, second));
                Assert.Contains("INFO  [", text);
                Assert.Contains("LogHelperTests - second line", text);
                Assert.DoesNotContain("first line", text);
                Assert.DoesNotContain("below the threshold", text);
            }
            finally
            {
                // Switching back before deleting moves logging off the test files and leaves the
                // shared logger on OSPro.log for later code.
                LogHelper.Init_log4net("OSPro.log");
                File.Delete(Path.Combine(Folder, first));
                File.Delete(Path.Combine(Folder, second));
            }
        }

        [Fact]
        public void LoggersAreNamedAfterTheType()
        {
            Assert.Equal(typeof(LogHelperTests).FullName, LogHelper.For(this).Logger.Name);
            // A null object and a null Type both yield the same logger instance.
            Assert.Same(LogHelper.For((object)null), LogHelper.For((Type)null));
        }
    }

    public class HelpHelperTests
    {
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int open(string path, int flags, int mode);
        [DllImport("libc")] private static extern int close(int fd);

        [Fact]
        public void PostsTheHelpIdToTheMainWindow()
        {
            string file = Path.GetTempFileName();
            // Standard output, descriptor 1, is saved with dup and then pointed at the temp file,
            // so the text the help call writes there can be read back.
            int saved = dup(1);
            int fd = open(file, 0x241, 420);
            dup2(fd, 1);
            try
            {
                AppWindowHandles.MainWindowHandle = (IntPtr)42;
                HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.Settings);
            }
            finally
            {
                // Standard output is restored and the handle reset even if the call throws, so
                // later tests see neither change.
                dup2(saved, 1);
                close(fd);
                close(saved);
                AppWindowHandles.MainWindowHandle = IntPtr.Zero;
            }
            // The handle set above shows up as hWnd, and the Settings panel's help id shows up as
            // wParam.
            Assert.Equal("PostMessage hWnd=42 Msg=1026 wParam=74000 lParam=0\n", File.ReadAllText(file));
            File.Delete(file);
        }
    }
}
