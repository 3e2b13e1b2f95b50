/*
 * Connects DevTrack to the Plastic client as a GUI and operation extension. The constructor loads
 * the configuration once and gives it to both the base class and a DevTrackHandler. Task lookups
 * and changeset-link operations are forwarded to that handler. On checkin in branch mode, the task
 * id is taken from the branch of the first changeset. OpenTask opens the DevTrack issue page for
 * an id.
 */
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Codice.Client.Extension;

namespace Codice.Extensions.DevTrack
{
	public class DevTrackExtension : BasePlasticExtension, IGuiExtension, IOperationExtension
	{
		private IExtensionContainer mContainer;
		private DevTrackExtensionConfiguration mConfig;

		private DevTrackHandler mHandler;

		// Configuration file
		string configfile = "devtrackextension.conf";

		// Initialization
		public DevTrackExtension ()
		{
			// The relative file name is resolved against the process working directory. Load does
			// not throw on a missing file and returns defaults instead.
			mConfig = DevTrackExtensionConfiguration.Load(configfile);
			mConfig.SetDefaultAttributePrefix("devtrack");

			// The base class and this class now share the same configuration object.
			mBaseConfig = mConfig;

			mHandler = new DevTrackHandler(mConfig);
		}

		public override string GetName()
		{
			return "TechExcel DevTrack";
		}

		private string GetBranchFromChangesets(IList changesets)
		{
			// Only the first changeset is checked. If that element is not a PlasticChangeset, the
			// method returns null.
			PlasticChangeset pcs = changesets[0] as PlasticChangeset;
			if ( pcs!=null )
				return Util.GetTaskNumberFromBranch(pcs.Branch, mConfig.BranchPrefix).ToString();

			return null;
		}
		
		public bool Checkin(PlasticChangeset[] changesets)
		{
			if ( changesets!=null && changesets.Length>0 )
			{
				IList taskIds = null;
				// Use branch as task id
				if ( mConfig.WorkingMode==ExtensionWorkingMode.Branch )
				{
					string branchTaskId = GetBranchFromChangesets(changesets);
					// A result of "-1" is treated like null, as no task. The changesets are still
					// linked, but taskIds stays null, so no LinkedIssues element is written.
					if ( branchTaskId!=null && branchTaskId!="-1" )
						taskIds = new string[]{branchTaskId};
				}
				CreateChangesetTaskLink(changesets, taskIds);
			}
			// Returns true in every case, including a null or empty array.
			return true;
		}

		// IScmExtension Methods
		public void CreateChangesetTaskLink(IList changesets, IList taskIds)
		{
			mHandler.CreateChangesetTaskLink(changesets, taskIds);
		}
		
		public void UpdateChangesetTaskLink(
			PlasticChangeset changeset,
			IList taskIds)
		{
			mHandler.UpdateChangesetTaskLink(changeset, taskIds);
		}

		public void DeleteChangesetTaskLink(long changesetId)
		{
			mHandler.DeleteChangesetTaskLink(changesetId);
		}

		TaskInfoControl mInfoControl;

		// IGuiExtension Methods
		public void SetParentContainer(IExtensionContainer container)
		{
			mContainer = container;

			// A new control is created on each call and fills its parent when docked.
			mInfoControl = new TaskInfoControl();
			mInfoControl.SetParentExtension(this);
			mInfoControl.Dock = DockStyle.Fill;
		}

		public override PlasticTask LoadTask(int id, string repName)
		{
			return mHandler.GetTaskById(id);
		}

		public override PlasticTask[] LoadTask(int[] id, string repName)
		{
			// The result array has the same length as id. An entry is null wherever the handler
			// lookup fails.
			PlasticTask[] result = new PlasticTask[id.Length];
			for ( int i = 0; i<id.Length; i++ )
				result[i] = mHandler.GetTaskById(id[i]);
			return result;
		}

		public override void OpenTask(string id, string repName)
		{
			// The configured page URL is combined with the issue id, and Process.Start opens the
			// result with the system handler for that URL.
			string href = string.Format("{0}?1&5&{1}&-1&-1&1&0&39&96&1&1&0", mConfig.DTBugInfoBrowserUrl, id);
			Process.Start(href);
		}
	}
}
