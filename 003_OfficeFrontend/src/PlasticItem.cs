/*
 * Wraps one document path and runs version-control operations on it through IBaseCommands: add,
 * checkout, checkin, update, status refresh, and fetching revisions for viewing or diffing. The
 * last workspace revision info returned by an operation is cached in mWkRevInfo, and that alone
 * decides Status. Add, Checkout, Checkin, Update and RefreshStatus return early on an empty path,
 * and all but RefreshStatus first confirm through Initialized that the path lies in a workspace.
 * Every public operation clears CmCallContext in a finally block. Revisions are written to temp
 * files and handed to the diff or open provider given at construction; either provider may be
 * null.
 */
using System;
using System.Collections;
using System.IO;

using Codice.CM.Common;
using Codice.Client.Commands;
using Codice.Client.BaseCommands;

namespace OfficeFrontend
{
    /// <summary>
    /// Summary description for PlasticItem.
    /// </summary>
    public partial class PlasticItem
    {
        public PlasticItem(
            string itemPath,
            IDifferencesProvider diffProvider,
            IOpenRevisionsProvider openRevsProvider)
        {
            new BaseCommandsImpl();
            mItemPath = itemPath;
            mDiffProvider = diffProvider;
            mOpenRevsProvider = openRevsProvider;
        }

        /*
         *  Public members
         */

        public string ItemPath
        { get { return mItemPath; } }

        /// <summary>
        /// Derived only from the cached info, so it is only as current as the last RefreshStatus or
        /// operation. No info means Private; otherwise the cached checked-out flag chooses between
        /// CheckedOut and CheckedIn.
        /// </summary>
        public PlasticItemStatusEnum Status
        {
            get
            {
                if ( mWkRevInfo == null)
                    return PlasticItemStatusEnum.Private;

                if(mWkRevInfo.RevInfo.CheckedOut)
                    return PlasticItemStatusEnum.CheckedOut;
                
                return PlasticItemStatusEnum.CheckedIn;
            }
        }

        /// <summary>
        /// Caches success once the path is found inside a workspace. A failure is not cached, so
        /// each later call looks the workspace up again and shows the not-in-workspace message
        /// again.
        /// </summary>
        private bool Initialized()
        {
            if ( mbIsInitialized )
                return true;

            /*
             *  If we couldn't initialize the server because we
             *  were not in a worspace, return false
             */
            IBaseCommands cmd = new BaseCommandsImpl();

            WorkspaceInfo wkInfo = null;

            try
            {
                wkInfo = cmd.GetWorkspaceFromPath(mItemPath);
            }
            finally
            {
                CmCallContext.Clean();
            }

            if (wkInfo == null)
            {
                string errorMessage = string.Format(
                    Codice.CM.Common.Localization.GetString("OFFICE_NOT_WK"), mItemPath);

                ActionController.ShowMessage(errorMessage);
                return false;
            }

            mbIsInitialized = true;
            return true;
        }

        /// <summary>
        /// A null or empty path makes each caller return before any IBaseCommands call.
        /// </summary>
        private bool PreCheck()
        {
            if (mItemPath == null ||
                mItemPath == "")
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the cached info with whatever the path lookup returns; a null result makes
        /// Status report Private.
        /// </summary>
        public void RefreshStatus()
        {
            try
            {
                if (!PreCheck())
                    return;

                IBaseCommands cmd = new BaseCommandsImpl();

                mWkRevInfo = cmd.GetWorkspaceRevisionInfoFromPath(mItemPath);
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Checks in the document or requests to select a repository
        /// path if this document was private
        /// </summary>
        public void Add(string comment)
        {
            try
            {
                if (!PreCheck())
                    return;

                // Only a file that exists on disk can be added, so a document that was never
                // written fails here with SAVE_BEFORE_ADD.
                if (!File.Exists(mItemPath))
                    throw new CmException("SAVE_BEFORE_ADD");

                if (!Initialized())
                    return;

                IBaseCommands cmd = new BaseCommandsImpl();

                // Collects every path checked out or added during the add, ancestors before
                // descendants, so that the single checkin below commits the directory changes
                // together with the new file.
                ArrayList checkedoutElements = new ArrayList();

                PerformItemAdd(mItemPath, comment, checkedoutElements, cmd);

                PerformItemCheckin(comment, checkedoutElements, cmd);
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Checks in all collected paths at once and rethrows the first per-item exception it
        /// meets. The item whose workspace path equals mItemPath, compared case-insensitively,
        /// becomes the cached info.
        /// </summary>
        private void PerformItemCheckin(string comment,
            ArrayList checkedoutElements, IBaseCommands cmd)
        {
            string[] itemsToCheckin = (string[])checkedoutElements.ToArray(typeof(string));

            CheckInResult ciRes = cmd.Checkin(itemsToCheckin, false, comment, DateTime.Now, null,
                null);

            if (ciRes == null)
                return;

            foreach (CheckInItemResult item in ciRes.Items)
            {
                if (item == null)
                    continue;

                if (item.ex != null)
                    throw item.ex;

                if (item.wkRevInfo == null)
                    continue;

                if (item.wkRevInfo.wkPath == null)
                    continue;

                if (String.Compare(mItemPath,
                    Path.Combine(item.wkRevInfo.wkPath.Directory,
                    item.wkRevInfo.wkPath.ItemName), true) != 0)
                    continue;

                mWkRevInfo = item.wkRevInfo;
            }
        }

        /// <summary>
        /// Walks up from path until it finds a directory that has revision info, and checks that
        /// directory out if it is checked in. On the way back down it adds each private directory
        /// and finally the file. Example: adding C:\wk\new\a.doc, where C:\wk is controlled and
        /// checked in and C:\wk\new is private, yields the list C:\wk, C:\wk\new, C:\wk\new\a.doc.
        /// </summary>
        private void PerformItemAdd(string path, string comment,
            ArrayList checkedoutElements, IBaseCommands cmd)
        {
            //
            //  Prepare the parent if needed
            //

            string parentDir = System.IO.Path.GetDirectoryName(path);

            WorkspaceRevisionInfo wkRevInfo =
                cmd.GetWorkspaceRevisionInfoFromPath(parentDir);

            // A controlled parent that is already checked out is not put in the list, so this
            // checkin leaves it out.
            if (wkRevInfo != null)
            {
                if (!wkRevInfo.RevInfo.CheckedOut)
                {
                    cmd.Checkout(new string[]{ parentDir }, comment);
                    checkedoutElements.Add(parentDir);
                }
            }
            else
                PerformItemAdd(parentDir, comment, checkedoutElements, cmd);

            //
            //  Once the parent is taken care of, add the item
            //

            WorkspaceRevisionInfo[] addRes = cmd.Add(
                new string[] { path }, false, false, true, comment, null, null, null);

            checkedoutElements.Add(path);

            if (addRes == null)
                return;

            if (addRes.Length != 1)
                return;

            // Recursive calls for parent directories also reach this point; only the call for the
            // document itself updates the cached info.
            if (!path.Equals(mItemPath))
                return;

            mWkRevInfo = addRes[0];
        }

        public void Checkout(string tempCoFile)
        {
            try
            {
                if (!PreCheck())
                    return;

                //
                // OfficeReadOnlyHandler can set mWkRevInfo.RevInfo.CheckedOut to TRUE but actually is CheckedIn
                //
                if (mWkRevInfo != null && mWkRevInfo.RevInfo.CheckedOut)
                {
                    // Re-reads the real state, and skips the checkout only if it is still reported
                    // as checked out.
                    RefreshStatus();
                    if (mWkRevInfo != null && mWkRevInfo.RevInfo.CheckedOut)
                        return;
                }

                // A temporary copy supplied by the caller replaces the document file before the
                // checkout runs.
                TempCoFileToOriginalFile(mItemPath, tempCoFile);

                if (!Initialized())
                    return;

                IBaseCommands cmd = new BaseCommandsImpl();

                WorkspaceRevisionInfo[] coRes =
                    cmd.Checkout(new string[] { mItemPath }, "");

                // The cached info changes only when exactly one result comes back.
                if (coRes.Length == 1)
                    mWkRevInfo = coRes[0];
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Does nothing when the temp file is missing; otherwise it deletes the target and moves
        /// the temp file onto its name.
        /// </summary>
        private void TempCoFileToOriginalFile(string fileName, string tempCoFile)
        {
            if (File.Exists(tempCoFile))
            {
                BaseServices.DeleteFile(fileName);
                File.Move(tempCoFile, fileName);
            }
        }


        /// <summary>
        /// Checks in only the document itself and expects exactly one item result. An item
        /// exception is rethrown, and any other result shape leaves the cached info unchanged.
        /// </summary>
        public void Checkin(string comment)
        {
            try
            {
                if (!PreCheck())
                    return;

                if (!Initialized())
                    return;

                IBaseCommands cmd = new BaseCommandsImpl();

                CheckInResult ciRes =
                    cmd.Checkin(new string[] { mItemPath }, false, comment, DateTime.Now, "", "");

                if (ciRes == null)
                    return;

                if (ciRes.Items.Length != 1)
                    return;

                if (ciRes.Items[0] == null)
                    return;

                CheckInItemResult ciItemRes = ciRes.Items[0];

                if (ciItemRes == null)
                    return;

                if (ciItemRes.ex != null)
                    throw ciItemRes.ex;

                mWkRevInfo = ciItemRes.wkRevInfo;
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Returns true when it skips the work because the path is empty or not in a workspace.
        /// Returns true when the update reports an empty conflict list, and false when conflicts
        /// remain or no list comes back.
        /// </summary>
        public bool Update(bool forced)
        {
            try
            {
                if (!PreCheck())
                    return true;

                if (!Initialized())
                    return true;

                IBaseCommands cmd = new BaseCommandsImpl();

                // Conflict management is always requested; forced adds ForceUpdate on top of it.
                UpdateFlags flags = UpdateFlags.ManageConflicts;

                if (forced)
                    flags |= UpdateFlags.ForceUpdate;

                IList conflicts = cmd.Update(mItemPath, flags);

                //
                //  If there was a conflict, update won't succeed.
                //  Noitce that mItemPath is updated during conflict resolution
                //

                if (conflicts != null)
                    return (conflicts.Count == 0);

                return false;
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Checks out the revision spec passed as parameter.
        /// </summary>
        /// <param name="revisionSpec">Revision spec to retrieve from the repository.</param>
        public void OpenRevision(string revisionSpec)
        {
            try
            {
                // With no open provider the call does nothing and no revision is fetched.
                if (mOpenRevsProvider == null)
                    return;

                string path = SaveRevisionToTmpFile(revisionSpec);

                mOpenRevsProvider.Open(path);
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Compares current document with the revision passed as parameter
        /// </summary>
        /// <param name="revisionSpec">Revision spec used to perform the comparation.</param>
        public void DiffWithCurrent(string revisionSpec)
        {
            try
            {
                // With no differences provider the call does nothing and no revision is fetched.
                if (mDiffProvider == null)
                    return;

                string path = SaveRevisionToTmpFile(revisionSpec);

                mDiffProvider.DiffWithCurrent(path);
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// Compares two revisions.
        /// </summary>
        /// <param name="revisionSpec1">Revisio spec of the left part of the comparation.</param>
        /// <param name="revisionSpec2">Revisio spec of the right part of the comparation.</param>
        public void DiffRevisions(string revisionSpec1, string revisionSpec2)
        {
            try
            {
                if (mDiffProvider == null)
                    return;

                // Both revisions are fetched before the provider runs, and either may resolve to
                // the working file.
                string path1 = SaveRevisionToTmpFile(revisionSpec1);
                string path2 = SaveRevisionToTmpFile(revisionSpec2);

                mDiffProvider.DiffRevisions(path1, path2);
            }
            finally
            {
                CmCallContext.Clean();
            }
        }

        /// <summary>
        /// A spec ending in "#CO" names the checked-out revision, so the working file is returned
        /// directly. Any other spec has its content written to a temp file, and that file's path is
        /// returned.
        /// </summary>
        private string SaveRevisionToTmpFile(string revisionSpec)
        {
            if (revisionSpec.EndsWith("#CO"))
                return mItemPath;

            IBaseCommands cmd = new BaseCommandsImpl();

            string tmpPath = GetTmpPathBasedOnRevisionSpec(revisionSpec);

            cmd.GetRevisionDataToFile(revisionSpec, tmpPath);

            return tmpPath;
        }

        /// <summary>
        /// Builds the temp name from the file name and extension of the text before the first "#"
        /// plus everything from that "#" on; the spec must contain "#". Example:
        /// "rev:/docs/a.doc#br:/main#3" gives "a.doc#br-main#3.doc", with "/" turned into "-" and
        /// ":" removed.
        /// </summary>
        private string GetTmpPathBasedOnRevisionSpec(string revisionSpec)
        {
            string tempPath = Path.GetTempPath();
            int specStart = revisionSpec.IndexOf("#");
            string path = revisionSpec.Substring(0, specStart);
            string spec = revisionSpec.Substring(specStart);

            string fileName = Path.GetFileName(path);
            string extension = Path.GetExtension(path);

            string tmpName = (fileName + spec + extension).Replace("/", "-").Replace(":", string.Empty);

            string pathRevision = Path.Combine(tempPath, tmpName);
            // An older copy with the same name is deleted. If the delete fails, a new unique file
            // from Path.GetTempFileName is used instead.
            if (File.Exists(pathRevision))
            {
                try
                {
                    File.Delete(pathRevision);
                }
                catch (Exception) //.NET tmp path created is choosed
                {
                    return Path.GetTempFileName();
                }
            }

            return pathRevision;
        }

        string mItemPath;

        /// <summary>
        /// Last revision info returned for the document; null means private or not yet read.
        /// </summary>
        Codice.CM.Common.WorkspaceRevisionInfo mWkRevInfo;

        /// <summary>
        /// Set once Initialized finds a workspace and never reset.
        /// </summary>
        bool mbIsInitialized = false;

        IDifferencesProvider mDiffProvider;
        IOpenRevisionsProvider mOpenRevsProvider;
    }
}
