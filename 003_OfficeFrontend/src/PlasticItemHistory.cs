using System.Collections;

using Codice.CM.Common;
using Codice.Client.Commands;
using Codice.Client.BaseCommands;

namespace OfficeFrontend
{
    public partial class PlasticItem
    {
        /// <summary>
        /// Returns the item's revisions, the checked-out one included, ordered by date; null when
        /// there is no saved document or it is not in a workspace.
        /// </summary>
        public IList History()
        {
            try
            {
                if (!PreCheck())
                    return null;

                if (!Initialized())
                    return null;

                IBaseCommands cmd = new BaseCommandsImpl();

                ArrayList result = new ArrayList();

                foreach (RevisionInfo rev in cmd.GetItemHistory(mItemPath))
                {
                    result.Add(new History(rev.ItemPath, rev.BranchName, rev.Changeset,
                        rev.RevNo, string.Empty, rev.Comment, rev.Owner, rev.Date.ToLocalTime()));
                }

                result.Sort(new HistoryDateComparer());

                return result;
            }
            finally
            {
                CmCallContext.Clean();
            }
        }
    }
}
