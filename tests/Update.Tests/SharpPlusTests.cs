using EvdaRo.SharpPlus.CrossPlatform;
using EvdaRo.SharpPlus.FileSystem;
using System;
using Xunit;

namespace Update.Tests
{
    public class SharpPlusTests
    {
        /// <summary>
        /// On this Linux machine the Documents path that Update builds on is the user's Linux Documents folder.
        /// </summary>
        [Fact]
        public void GetPathJoinsTheLinuxFolderWithThePathGiven()
        {
            Assert.Equal(OS.Linux, Platform.Current);
            Assert.Equal("/home/" + Environment.UserName + "/Documents/x", CrossPlatformFileSystem.GetPath(FolderName.Documents, "x"));
        }
    }
}
