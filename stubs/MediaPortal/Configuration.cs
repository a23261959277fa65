// Stand-in for MediaPortal's MediaPortal.Configuration (the host program is not rebuilt):
// the folders of one MediaPortal installation, set by the host or a test.
using System;
using System.IO;

namespace MediaPortal.Configuration
{
    public static class Config
    {
        public enum Dir { Config, Plugins, Skin, Thumbs }

        /// <summary>
        /// The MediaPortal folder: MEDIAPORTAL_DIR, else the folder of the running program.
        /// </summary>
        public static string BaseDir = Environment.GetEnvironmentVariable("MEDIAPORTAL_DIR") ?? AppDomain.CurrentDomain.BaseDirectory;

        public static string GetFolder(Dir dir)
        {
            return Path.Combine(Path.GetFullPath(BaseDir), dir.ToString().ToLowerInvariant());
        }

        public static string GetFile(Dir dir, string fileName)
        {
            return Path.Combine(GetFolder(dir), fileName);
        }

        public static DirectoryInfo GetDirectoryInfo(Dir dir)
        {
            return new DirectoryInfo(GetFolder(dir));
        }
    }
}
