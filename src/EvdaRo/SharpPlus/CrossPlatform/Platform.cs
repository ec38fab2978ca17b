/*
 * Detects the operating system once, in the static constructor, and exposes it through a read-only
 * field that other code switches on.
 */
using System.Runtime.InteropServices;

namespace EvdaRo.SharpPlus.CrossPlatform
{
    public static class Platform
    {
        /// <summary>
        /// Determines the OS being used at runtime.
        /// </summary>
        public readonly static OS Current;

        /// <summary>
        /// Checks run in the order Windows, macOS, Linux; if none matches, Current keeps the enum
        /// default, OS.Windows.
        /// </summary>
        static Platform()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Current = OS.Windows;
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                Current = OS.MacOS;
            }
            else if(RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                Current = OS.Linux;
            }
        }
    }
}
