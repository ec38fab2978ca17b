/*
 * Maps a named base folder to a concrete path for the running OS and joins a relative path onto
 * it. GetPath switches on Platform.Current, takes the matching string from a CrossPlatformFolder
 * in a static table, and passes it to Path.Combine. The table is built once, on first use of the
 * class: on Windows it asks Environment for the special folders, while on macOS and Linux it
 * builds paths from the current user name.
 */
using EvdaRo.SharpPlus.CrossPlatform;
using System;
using System.Collections.Generic;
using System.IO;

namespace EvdaRo.SharpPlus.FileSystem
{
    public static class CrossPlatformFileSystem
    {
        /// <summary>
        /// A FolderName missing from Folders throws KeyNotFoundException, and a rooted AppendPath
        /// makes Path.Combine return AppendPath alone. Example: Home on Linux for user u with "x"
        /// gives /home/u/x.
        /// </summary>
        public static string GetPath(FolderName BaseFolder, string AppendPath)
        {
            switch (Platform.Current)
            {
                case OS.Windows:
                    {
                        return Path.Combine(Folders[BaseFolder].Windows, AppendPath);
                    }
                case OS.MacOS:
                    {
                        return Path.Combine(Folders[BaseFolder].MacOS, AppendPath);
                    }
                case OS.Linux:
                    {
                        return Path.Combine(Folders[BaseFolder].Linux, AppendPath);
                    }
                default:
                    {
                        // We really shouldn't hit this code path.
                        return null; 
                    }
            }
        }

        internal static readonly Dictionary<FolderName, CrossPlatformFolder> Folders
            = new Dictionary<FolderName, CrossPlatformFolder>
            {
                { FolderName.Desktop, new CrossPlatformFolder(){Windows = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), MacOS = "/Users/" + Environment.UserName + "/Desktop", Linux = "/home/" + Environment.UserName + "/Desktop"} },
                { FolderName.ProgramFiles, new CrossPlatformFolder(){Windows = "C:/Program Files", MacOS = "/Applications", Linux = "/bin"} },
                { FolderName.Documents, new CrossPlatformFolder(){Windows = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), MacOS = "/Users/" + Environment.UserName + "/Documents", Linux = "/home/" + Environment.UserName + "/Documents"} },
                { FolderName.Home, new CrossPlatformFolder(){Windows = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), MacOS = "/Users/" + Environment.UserName, Linux = "/home/" + Environment.UserName} }
            };

    }

    /// <summary>
    /// Holds one path per OS; GetPath reads only the field that matches Platform.Current.
    /// </summary>
    public sealed class CrossPlatformFolder
    {
        public string Windows;

        public string MacOS;

        public string Linux;
    }
}
