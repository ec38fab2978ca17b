namespace EvdaRo.SharpPlus.FileSystem
{
    /// <summary>
    /// Name of a folder
    /// </summary>
    public enum FolderName
    {
        /// <summary>
        /// Desktop directory
        /// </summary>
        Desktop,
        /// <summary>
        /// ProgramFiles directory
        /// </summary>
        ProgramFiles,
        /// <summary>
        /// Documents directory
        /// </summary>
        Documents,
        /// <summary>
        /// Home directory
        /// </summary>
        Home
    }
}
