// Stand-in for the version-control client's base commands (Codice.Client.BaseCommands): a small
// file-based version control. A workspace is a folder whose root holds WorkspaceInfo.MARKER_DIR;
// there the stand-in keeps every checked-in revision as a copy, with changeset, owner, comment
// and date, and the list of checked-out items. Called members only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Codice.CM.Common;

namespace Codice.Client.BaseCommands
{
    [Flags]
    public enum UpdateFlags
    {
        ManageConflicts = 1,
        ForceUpdate = 2
    }

    public class CheckInItemResult
    {
        public Exception ex;
        public WorkspaceRevisionInfo wkRevInfo;
    }

    public class CheckInResult
    {
        public CheckInItemResult[] Items;
    }

    public interface IBaseCommands
    {
        WorkspaceInfo GetWorkspaceFromPath(string path);
        WorkspaceRevisionInfo GetWorkspaceRevisionInfoFromPath(string path);
        WorkspaceRevisionInfo[] Add(string[] paths, bool recursive, bool ignoreErrors,
            bool checkoutParent, string comment, string a, string b, string c);
        WorkspaceRevisionInfo[] Checkout(string[] paths, string comment);
        CheckInResult Checkin(string[] paths, bool keepCheckedOut, string comment, DateTime date,
            string a, string b);
        IList Update(string path, UpdateFlags flags);
        void GetRevisionDataToFile(string revisionSpec, string path);
        RevisionInfo[] GetItemHistory(string path);
    }

    public class BaseCommandsImpl : IBaseCommands
    {
        public WorkspaceInfo GetWorkspaceFromPath(string path)
        {
            WorkspaceStore store = WorkspaceStore.Find(path);
            return store == null ? null : new WorkspaceInfo();
        }

        /// <summary>
        /// Null outside a workspace and for a private item.
        /// </summary>
        public WorkspaceRevisionInfo GetWorkspaceRevisionInfoFromPath(string path)
        {
            WorkspaceStore store = WorkspaceStore.Find(path);
            return store == null ? null : store.Info(store.Rel(path));
        }

        /// <summary>
        /// Marks each item checked out; the flags and the last three arguments are not used by
        /// the stand-in.
        /// </summary>
        public WorkspaceRevisionInfo[] Add(string[] paths, bool recursive, bool ignoreErrors,
            bool checkoutParent, string comment, string a, string b, string c)
        {
            List<WorkspaceRevisionInfo> result = new List<WorkspaceRevisionInfo>();
            foreach (string path in paths)
            {
                WorkspaceStore store = WorkspaceStore.Open(path);
                result.Add(store.CheckOut(store.Rel(path), comment));
            }
            return result.ToArray();
        }

        public WorkspaceRevisionInfo[] Checkout(string[] paths, string comment)
        {
            List<WorkspaceRevisionInfo> result = new List<WorkspaceRevisionInfo>();
            foreach (string path in paths)
            {
                WorkspaceStore store = WorkspaceStore.Open(path);
                string rel = store.Rel(path);
                if (store.Info(rel) == null)
                    throw new CmException("NOT_CONTROLLED", path);
                result.Add(store.CheckOut(rel, comment));
            }
            return result.ToArray();
        }

        /// <summary>
        /// Stores a new revision of each checked-out item in one changeset and clears its
        /// checkout; an item not checked out gets its error in the result. keepCheckedOut and the
        /// last two arguments are not used by the stand-in.
        /// </summary>
        public CheckInResult Checkin(string[] paths, bool keepCheckedOut, string comment,
            DateTime date, string a, string b)
        {
            CheckInResult result = new CheckInResult();
            result.Items = new CheckInItemResult[paths.Length];
            long changeset = -1;
            for (int i = 0; i < paths.Length; i++)
            {
                WorkspaceStore store = WorkspaceStore.Open(paths[i]);
                string rel = store.Rel(paths[i]);
                result.Items[i] = new CheckInItemResult();
                if (store.CheckedOut(rel) == null)
                {
                    result.Items[i].ex = new CmException("NOT_CHECKEDOUT", paths[i]);
                    continue;
                }
                if (changeset < 0)
                    changeset = store.NextChangeset();
                store.AddRevision(rel, changeset, comment, date);
                store.ClearCheckout(rel);
                result.Items[i].wkRevInfo = store.Info(rel);
            }
            return result;
        }

        /// <summary>
        /// Copies the latest revision over the workspace file; a file that differs from it is
        /// left as it is and returned as a conflict unless ForceUpdate is set.
        /// </summary>
        public IList Update(string path, UpdateFlags flags)
        {
            WorkspaceStore store = WorkspaceStore.Open(path);
            ArrayList conflicts = new ArrayList();
            RevisionInfo latest = store.Revisions(store.Rel(path)).LastOrDefault(
                r => File.Exists(r.DataFile));
            if (latest == null)
                return conflicts;
            if (File.Exists(path) && (flags & UpdateFlags.ForceUpdate) == 0 &&
                !File.ReadAllBytes(path).SequenceEqual(File.ReadAllBytes(latest.DataFile)))
            {
                conflicts.Add(path);
                return conflicts;
            }
            Codice.Client.Commands.BaseServices.DeleteFile(path);
            File.Copy(latest.DataFile, path);
            return conflicts;
        }

        /// <summary>
        /// Reads a spec "rev:PATH#br:BRANCH#N" (the stand-in has one branch).
        /// </summary>
        public void GetRevisionDataToFile(string revisionSpec, string path)
        {
            string spec = revisionSpec.StartsWith("rev:") ? revisionSpec.Substring(4) : revisionSpec;
            int branchPos = spec.LastIndexOf("#br:");
            string revNo = spec.Substring(spec.LastIndexOf('#') + 1);
            RevisionInfo rev = null;
            if (branchPos > 0)
            {
                string item = spec.Substring(0, branchPos);
                WorkspaceStore store = WorkspaceStore.Open(item);
                rev = store.Revisions(store.Rel(item)).Find(r => r.RevNo.ToString() == revNo);
            }
            if (rev == null || !File.Exists(rev.DataFile))
                throw new CmException("REVISION_NOT_FOUND", revisionSpec);
            File.Copy(rev.DataFile, path, true);
        }

        /// <summary>
        /// The item's revisions in check-in order, then its checkout if it is checked out.
        /// </summary>
        public RevisionInfo[] GetItemHistory(string path)
        {
            WorkspaceStore store = WorkspaceStore.Open(path);
            string rel = store.Rel(path);
            List<RevisionInfo> result = store.Revisions(rel);
            RevisionInfo co = store.CheckedOut(rel);
            if (co != null)
                result.Add(co);
            return result.ToArray();
        }
    }

    /// <summary>
    /// The marker folder holds "revisions" (a line per revision: item, changeset, revision
    /// number, owner, UTC ticks, comment; the copy of revision line N is data/N) and
    /// "checkouts" (a line per checked-out item: item, owner, UTC ticks, comment). Items are
    /// named by their path from the root ("/" is the root, which is always controlled).
    /// </summary>
    class WorkspaceStore
    {
        const string BRANCH = "/main";

        public static WorkspaceStore Find(string path)
        {
            for (string dir = Path.GetFullPath(path); !string.IsNullOrEmpty(dir);
                dir = Path.GetDirectoryName(dir))
            {
                if (Directory.Exists(Path.Combine(dir, WorkspaceInfo.MARKER_DIR)))
                    return new WorkspaceStore(dir);
            }
            return null;
        }

        public static WorkspaceStore Open(string path)
        {
            WorkspaceStore store = Find(path);
            if (store == null)
                throw new CmException("OFFICE_NOT_WK", path);
            return store;
        }

        WorkspaceStore(string root)
        {
            Root = root.TrimEnd(Path.DirectorySeparatorChar);
            mDir = Path.Combine(Root, WorkspaceInfo.MARKER_DIR);
        }

        public readonly string Root;

        public string Rel(string path)
        {
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            if (full.Length <= Root.Length)
                return "/";
            return "/" + full.Substring(Root.Length + 1).Replace('\\', '/');
        }

        string Full(string rel)
        {
            return rel == "/" ? Root :
                Path.Combine(Root, rel.Substring(1).Replace('/', Path.DirectorySeparatorChar));
        }

        public WorkspaceRevisionInfo Info(string rel)
        {
            RevisionInfo rev = CheckedOut(rel);
            if (rev == null)
                rev = Revisions(rel).LastOrDefault();
            if (rev == null && rel == "/")
                rev = NewRevision(rel, 0, 0, string.Empty, DateTime.MinValue.Ticks, string.Empty);
            return rev == null ? null : new WorkspaceRevisionInfo(Full(rel), rev);
        }

        public List<RevisionInfo> Revisions(string rel)
        {
            List<RevisionInfo> result = new List<RevisionInfo>();
            string[] lines = Read("revisions");
            for (int i = 0; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                if (f[0] != rel)
                    continue;
                RevisionInfo rev = NewRevision(rel, long.Parse(f[1]), int.Parse(f[2]), f[3],
                    long.Parse(f[4]), f[5]);
                rev.DataFile = Path.Combine(mDir, Path.Combine("data", i.ToString()));
                result.Add(rev);
            }
            return result;
        }

        public RevisionInfo CheckedOut(string rel)
        {
            foreach (string line in Read("checkouts"))
            {
                string[] f = line.Split('\t');
                if (f[0] != rel)
                    continue;
                RevisionInfo rev = NewRevision(rel, -1, -1, f[1], long.Parse(f[2]), f[3]);
                rev.CheckedOut = true;
                return rev;
            }
            return null;
        }

        public WorkspaceRevisionInfo CheckOut(string rel, string comment)
        {
            if (CheckedOut(rel) == null)
                Append("checkouts", rel, Environment.UserName, DateTime.UtcNow.Ticks, comment);
            return Info(rel);
        }

        public void ClearCheckout(string rel)
        {
            File.WriteAllLines(Path.Combine(mDir, "checkouts"),
                Read("checkouts").Where(l => l.Split('\t')[0] != rel));
        }

        public long NextChangeset()
        {
            return Read("revisions").Select(l => long.Parse(l.Split('\t')[1]))
                .DefaultIfEmpty(0).Max() + 1;
        }

        public void AddRevision(string rel, long changeset, string comment, DateTime date)
        {
            string dataDir = Path.Combine(mDir, "data");
            Directory.CreateDirectory(dataDir);
            string full = Full(rel);
            if (File.Exists(full))
                File.Copy(full, Path.Combine(dataDir, Read("revisions").Length.ToString()), true);
            Append("revisions", rel, changeset, Revisions(rel).Count + 1, Environment.UserName,
                date.ToUniversalTime().Ticks, comment);
        }

        RevisionInfo NewRevision(string rel, long changeset, int revNo, string owner, long ticks,
            string comment)
        {
            RevisionInfo rev = new RevisionInfo();
            rev.ItemPath = Full(rel);
            rev.BranchName = BRANCH;
            rev.Changeset = changeset;
            rev.RevNo = revNo;
            rev.Owner = owner;
            rev.Date = new DateTime(ticks, DateTimeKind.Utc);
            rev.Comment = Uri.UnescapeDataString(comment);
            return rev;
        }

        string[] Read(string name)
        {
            string file = Path.Combine(mDir, name);
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        void Append(string name, params object[] fields)
        {
            fields[fields.Length - 1] = Uri.EscapeDataString((string)fields[fields.Length - 1] ?? "");
            File.AppendAllText(Path.Combine(mDir, name), string.Join("\t", fields) + "\n");
        }

        string mDir;
    }
}
