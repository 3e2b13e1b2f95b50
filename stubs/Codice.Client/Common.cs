// Stand-in for the version-control client's common types (Codice.CM.Common): workspace and
// revision info, the client's exception and its localized texts. Called members only.
using System;
using System.Collections.Generic;
using System.IO;

namespace Codice.CM.Common
{
    public class WorkspaceInfo
    {
        /// <summary>
        /// A folder is a workspace root when it holds this folder, where the stand-in keeps the
        /// workspace's revisions.
        /// </summary>
        public const string MARKER_DIR = ".wk";
    }

    public class WorkspacePath
    {
        public WorkspacePath(string fullPath)
        {
            Directory = Path.GetDirectoryName(fullPath);
            ItemName = Path.GetFileName(fullPath);
        }

        public string Directory;
        public string ItemName;
    }

    /// <summary>
    /// One revision of an item; the checked-out one has revision number and changeset -1.
    /// Date is in UTC.
    /// </summary>
    public class RevisionInfo
    {
        public string ItemPath;
        public string BranchName;
        public long Changeset;
        public int RevNo;
        public string Owner;
        public string Comment;
        public DateTime Date;
        public bool CheckedOut;
        internal string DataFile;
    }

    public class WorkspaceRevisionInfo
    {
        public WorkspaceRevisionInfo(string fullPath, RevisionInfo revInfo)
        {
            wkPath = new WorkspacePath(fullPath);
            RevInfo = revInfo;
        }

        public RevisionInfo RevInfo;
        public WorkspacePath wkPath;
    }

    /// <summary>
    /// The message is the key's text, formatted with the arguments.
    /// </summary>
    public class CmException : Exception
    {
        public CmException(string keyMessage, params object[] args)
            : base(string.Format(Localization.GetString(keyMessage), args))
        {
            mKeyMessage = keyMessage;
        }

        public string KeyMessage
        {
            get { return mKeyMessage; }
        }

        string mKeyMessage;
    }

    public static class Localization
    {
        /// <summary>
        /// An unknown key is answered with the key itself.
        /// </summary>
        public static string GetString(string key)
        {
            string text;
            if (mTexts.TryGetValue(key, out text))
                return text;
            return key;
        }

        static Dictionary<string, string> mTexts = new Dictionary<string, string>()
        {
            { "MSG_CAPTION", "Version control for Office" },
            { "ERROR_FORMAT", "An error occurred: {0}" },
            { "STATUS_PRIVATE", "Private" },
            { "STATUS_CI", "Checked in" },
            { "STATUS_CO", "Checked out" },
            { "UPDATE_CHANGED", "The document has changed locally. Do you want to overwrite your changes?" },
            { "OFFICE_NOT_WK", "The document {0} is not inside a workspace." },
            { "SAVE_FOR_ADD", "The document must be saved before it is added." },
            { "READONLY_CHANGED", "The document is read-only and has changes. Do you want to discard them?" },
            { "SAVE_BEFORE_ADD", "Save the document before adding it." },
            { "OPERATION_CANCELED", "The operation was canceled." },
            { "NOT_CONTROLLED", "{0} is not under version control." },
            { "NOT_CHECKEDOUT", "{0} is not checked out." },
            { "REVISION_NOT_FOUND", "The revision {0} does not exist." }
        };
    }
}
