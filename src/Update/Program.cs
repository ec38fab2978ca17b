/*
 * Updates the BelrerelHUB app in place. It makes sure the app folder exists under Documents and
 * waits until no process of that name is running. It then downloads a newline-separated file list
 * from the repository URL and fetches each listed file into the app folder. Finally it starts the
 * executable and exits. Settings and the shared WebClient live in static fields, so the folder
 * paths are fixed when the type initializes.
 */
using EvdaRo.SharpPlus.FileSystem;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Update
{
    public static class GlobalVariables
    {
        /// <summary>
        /// Set UPDATE_REPO_URL to change the base URL; it needs a trailing slash, because file
        /// names are appended to it directly.
        /// </summary>
        public static readonly string RepoUrl = Environment.GetEnvironmentVariable("UPDATE_REPO_URL") ?? "https://github.com/EvdaRo-LLC/BelrerelHUB/raw/main/";

        public static readonly string AppFolderBase = CrossPlatformFileSystem.GetPath(FolderName.Documents, "EvdaRo LLC") + "/";
        public static readonly string AppFolderMain = AppFolderBase + "BelrerelHUB/";

        public static WebClient FileDownloader = new WebClient();
    }

    public static class MainClass
    {
        public static void Main()
        {
            if (!Directory.Exists(GlobalVariables.AppFolderBase))
            {
                Directory.CreateDirectory(GlobalVariables.AppFolderBase);
            }

            if (!Directory.Exists(GlobalVariables.AppFolderMain))
            {
                Directory.CreateDirectory(GlobalVariables.AppFolderMain);
            }

            // Polls every millisecond, so downloading starts only after each process with this
            // name has exited.
            while (Process.GetProcessesByName("BelrerelHUB").Length > 0)
            {
                Thread.Sleep(1);
            }

            // Trim removes a trailing newline, which would otherwise leave an empty last entry.
            string[] FilesToDownload = GlobalVariables.FileDownloader.DownloadString(GlobalVariables.RepoUrl + "Files.list").Trim().Split('\n');

            string AppFolderFull = Path.GetFullPath(GlobalVariables.AppFolderMain);

            for (long i = 0; i < FilesToDownload.Length; i++)
            {
                // GetFullPath resolves ".." segments, so an entry such as "../x" ends up above
                // AppFolderFull and is skipped by the check below.
                string TargetPath = Path.GetFullPath(GlobalVariables.AppFolderMain + FilesToDownload[i]);

                if (!IsInsideFolder(AppFolderFull, TargetPath))
                {
                    continue;
                }

                // Creates any subfolders named in the entry, since DownloadFile throws when the
                // target directory does not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(TargetPath));
                GlobalVariables.FileDownloader.DownloadFile(GlobalVariables.RepoUrl + FilesToDownload[i], TargetPath);
            }

            Process.Start(GlobalVariables.AppFolderMain + "BelrerelHUB.exe");

            Environment.Exit(0);
        }

        /// <summary>
        /// Adds a trailing separator before the prefix test, so a sibling folder such as
        /// BelrerelHUB2 does not match. Requiring a longer target rejects the folder itself, and
        /// the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string FolderFullPath, string TargetFullPath)
        {
            string Folder = FolderFullPath;
            if (!Folder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !Folder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                Folder += Path.DirectorySeparatorChar;
            }

            return TargetFullPath.Length > Folder.Length
                && TargetFullPath.StartsWith(Folder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
