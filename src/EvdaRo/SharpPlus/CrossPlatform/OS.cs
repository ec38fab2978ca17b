namespace EvdaRo.SharpPlus.CrossPlatform
{
    /// <summary>
    /// Which operating systems our code will run on.
    /// </summary>
    public enum OS
    {
        /// <summary>
        /// Current OS only runs on Windows.
        /// </summary>
        Windows,
        /// <summary>
        /// Current OS only runs on MacOS.
        /// </summary>
        MacOS,
        /// <summary>
        /// Current OS only runs on Linux.
        /// </summary>
        Linux
    }
}
