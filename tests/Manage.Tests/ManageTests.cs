/*
 * Tests the Manage tool end to end by running Manage.dll under dotnet with one pipe-separated
 * argument and then checking files in the test output folder. Both tests write their inputs to
 * that shared folder and check its contents after the tool exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tool.Manage.Tests
{
    public class ManageTests
    {
        private static readonly string ToolFolder = AppContext.BaseDirectory;

        /// <summary>
        /// Fails the test if the tool takes longer than 60 seconds or exits with a nonzero code.
        /// </summary>
        private static void RunTool(string argument)
        {
            var info = new ProcessStartInfo("dotnet");
            info.ArgumentList.Add(Path.Combine(ToolFolder, "Manage.dll"));
            info.ArgumentList.Add(argument);
            using (var process = Process.Start(info))
            {
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
            }
        }

        [Fact]
        public void DeletesListedFilesAndSkipsEmptyAndMissingEntries()
        {
            foreach (var name in new[] { "a.txt", "b.txt", "keep.txt" })
            {
                File.WriteAllText(Path.Combine(ToolFolder, name), name);
            }

            // The empty entry and missing.txt must not make the run fail, and keep.txt is
            // unlisted, so it must survive.
            RunTool("|deletefile|a.txt;;missing.txt;b.txt");

            Assert.False(File.Exists(Path.Combine(ToolFolder, "a.txt")));
            Assert.False(File.Exists(Path.Combine(ToolFolder, "b.txt")));
            Assert.True(File.Exists(Path.Combine(ToolFolder, "keep.txt")));
        }

        [Fact]
        public void StartsTheNamedProgramFromTheToolFolder()
        {
            var script = Path.Combine(ToolFolder, "app.sh");
            var marker = Path.Combine(ToolFolder, "started.txt");
            File.Delete(marker);
            File.WriteAllText(script, "#!/bin/sh\ntouch \"" + marker + "\"\n");
            // Without the execute bit the script could not be started as a program.
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            RunTool("app.sh|DeleteFile|");

            // Polls up to 50 times at 100 ms, about five seconds, because the tool's exit does not
            // ensure the script has finished.
            for (var i = 0; i < 50 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(marker));
        }
    }
}
