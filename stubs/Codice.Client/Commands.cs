// Stand-in for the version-control client's command helpers (Codice.Client.Commands).
// Called members only.
using System.IO;

namespace Codice.Client.Commands
{
    public static class CmCallContext
    {
        /// <summary>
        /// The stand-in keeps nothing between calls: every command reads the workspace's store
        /// from disk, so there is nothing to clean.
        /// </summary>
        public static void Clean()
        {
        }
    }

    public static class BaseServices
    {
        public static void DeleteFile(string path)
        {
            if (!File.Exists(path))
                return;
            File.SetAttributes(path, FileAttributes.Normal);
            File.Delete(path);
        }
    }
}
