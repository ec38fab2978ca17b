/*
 * Runs the updater as a separate mono process against a temporary local repository and checks what
 * it leaves in the app folders. The test builds the repository and its Files.list, starts a
 * process named like the app, then launches Update.exe with the repository's file URI in
 * UPDATE_REPO_URL. Afterwards it compares the installed copies with their sources. The fixed
 * GlobalVariables folders are cleared both before and after, so leftovers from an earlier run
 * cannot satisfy the checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Update.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Runs Update.exe under mono as a user runs it, against a repository folder of the test's own,
        /// while a process of the app's name runs.
        /// </summary>
        [Fact]
        public void UpdateWaitsForTheAppThenDownloadsTheListedFilesAndStartsTheApp()
        {
            string AppExePath = typeof(StubApp.Program).Assembly.Location;
            string AppExe = Path.GetFileName(AppExePath);
            string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string Repo = Path.Combine(Root, "repo");
            // Written[2] is where the list's ../Outside.txt entry would be written; the last check
            // asserts that it stays absent.
            string[] Written = { GlobalVariables.AppFolderMain + AppExe, GlobalVariables.AppFolderMain + "Notes.txt", GlobalVariables.AppFolderBase + "Outside.txt" };
            string SubFolder = GlobalVariables.AppFolderMain + "Sub";
            Directory.CreateDirectory(Repo);
            try
            {
                Array.ForEach(Written, File.Delete);
                if (Directory.Exists(SubFolder))
                {
                    Directory.Delete(SubFolder, true);
                }
                Directory.CreateDirectory(Path.Combine(Repo, "Sub"));
                File.WriteAllText(Path.Combine(Repo, "Sub", "Notes.txt"), "sub notes");
                File.Copy(AppExePath, Path.Combine(Repo, AppExe));
                File.WriteAllText(Path.Combine(Repo, "Notes.txt"), "notes");
                File.WriteAllText(Path.Combine(Root, "Outside.txt"), "outside");
                // The list holds a plain name, a subfolder path, a blank line and a ../ path that
                // leads out of the repository.
                File.WriteAllText(Path.Combine(Repo, "Files.list"), AppExe + "\nNotes.txt\nSub/Notes.txt\n\n../Outside.txt\n");

                // A copy of sleep, named after the app without its extension, keeps a process of
                // that name alive for three seconds.
                string Sleeper = Path.Combine(Root, Path.GetFileNameWithoutExtension(AppExe));
                File.Copy("/bin/sleep", Sleeper);
                Process RunningApp = Process.Start(Sleeper, "3");

                ProcessStartInfo Info = new ProcessStartInfo("mono", "Update.exe")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                };
                Info.EnvironmentVariables["UPDATE_REPO_URL"] = new Uri(Repo + "/").AbsoluteUri;
                using (Process Updater = Process.Start(Info))
                {
                    // The output is read to the end before waiting, so the updater cannot block on
                    // a full output pipe.
                    string Output = Updater.StandardOutput.ReadToEnd();
                    Updater.WaitForExit();
                    Assert.True(RunningApp.HasExited);
                    Assert.Equal(0, Updater.ExitCode);
                    Assert.Contains("App started in " + GlobalVariables.AppFolderMain, Output);
                }
                Assert.Equal(File.ReadAllBytes(AppExePath), File.ReadAllBytes(Written[0]));
                Assert.Equal("notes", File.ReadAllText(Written[1]));
                Assert.Equal("sub notes", File.ReadAllText(SubFolder + "/Notes.txt"));
                Assert.False(File.Exists(Written[2]));
            }
            finally
            {
                Array.ForEach(Written, File.Delete);
                if (Directory.Exists(SubFolder))
                {
                    Directory.Delete(SubFolder, true);
                }
                Directory.Delete(Root, true);
            }
        }
    }
}
