using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Codice.CM.Common;

namespace OfficeFrontend
{
	/// <summary>
	/// Core logic of interaction with Plastic SCM repository
	/// </summary>
	public class ActionController
	{
		/// <summary>
		/// Raised before an add happens.
		/// </summary>
		public event EventHandler BeforeAdd;
		/// <summary>
		/// Raised after an add attempt, even when the add itself failed and the error was already
		/// shown, because inner failures are reported and swallowed.
		/// </summary>
		public event AfterOperationEventHandler AfterAdd;

		/// <summary>
		/// Handlers may replace CheckoutEventArgs.AuxName; the checkout uses whatever value is left
		/// after they run.
		/// </summary>
		public event CheckoutEventHandler BeforeCheckout;
		public event AfterOperationEventHandler AfterCheckout;

		public event EventHandler BeforeCheckin;
		public event AfterOperationEventHandler AfterCheckin;

		public event EventHandler BeforeUpdate;
		public event AfterOperationEventHandler AfterUpdate;

		public event EventHandler BeforeRefresh;
		public event AfterOperationEventHandler AfterRefresh;

		public event EventHandler BeforeShowHistory;
		public event EventHandler AfterShowHistory;

		/// <summary>
		/// Set only by UpdateActionState, so it keeps its last value when the item status matches
		/// none of the handled cases.
		/// </summary>
		string mStatusText;

		IOpenRevisionsProvider mOpenProvider;
		IDifferencesProvider mDiffProvider;

		PlasticItem mItem;
		ActionState mActionState = new ActionState();

		/// <summary>
		/// Constructs a new ActionController class
		/// </summary>
		/// <param name="diffProvider">Class used to show revisions differences</param>
		/// <param name="openProvider">Class used to show open item revision read-only</param>
		public ActionController(IOpenRevisionsProvider openProvider, IDifferencesProvider diffProvider)
		{
			mOpenProvider = openProvider;
			mDiffProvider = diffProvider;
		}

		#region properties

		/// <summary>
		/// Gets a boolean indicating wether the differences provider is enabled or not.
		/// </summary>
		public bool EnableDifferences { get { return (mDiffProvider != null);}}

		/// <summary>
		/// Gets the current action state
		/// </summary>
		public ActionState ActionState { get { return mActionState;}}

		/// <summary>
		/// Gets a string that represents the status of the item.
		/// </summary>
		public string StatusText { get {return mStatusText; } }

		/// <summary>
		/// Gets and sets the item full path.
		/// </summary>
		public string ItemFullPath
		{
			get 
			{
				if(mItem == null)
				{
					return "";
				}

				return mItem.ItemPath;
			}
			set 
			{
				if((value == null) || (value == ""))
				{
					return;
				}

				// Assigning the same path again does nothing, so repeated workbook events do not
				// trigger a repository refresh each time.
				if((mItem != null) && mItem.ItemPath.Equals(value))
				{
					return;
				}

				// Changing to a different path always creates a new item and refreshes its status
				// at once; failures are shown rather than thrown back to the setter's caller.
				mItem = new PlasticItem(value, mDiffProvider, mOpenProvider);
				try
				{
					RefreshStatusAction();
				}
				catch (Exception ex)
				{
					HandleException(ex);
				}
			}
		}

		#endregion

		public static readonly string PLASTIC_FOR_OFFICE = Localization.GetString("MSG_CAPTION");

		/// <summary>
		/// Handles a generic exception - shows a message box with an ActionException
		/// translated string
		/// </summary>
		/// <param name="ex">Exception to handle</param>
		public static void HandleException(Exception ex)
		{
			// A socket failure or an INVALID_SERVER error sets a static flag shared by every
			// controller; nothing shown here ever sets it back to true, so from then on every
			// action returns early.
			if (IsConnectionFailure(ex))
				mIsConnected = false;

			MessageBox.Show(string.Format(Localization.GetString("ERROR_FORMAT"), ex.Message), PLASTIC_FOR_OFFICE);
		}

		static bool IsConnectionFailure(Exception ex)
		{
			if (ex is System.Net.Sockets.SocketException)
				return true;

			if (ex is CmException)
			{
				CmException cmEx = (CmException)ex;

				if (cmEx.KeyMessage == "INVALID_SERVER")
					return true;
			}

			return false;
		}

		/// <summary>
		/// Used to ask the user a yesno question
		/// </summary>
		/// <param name="message">Question text</param>
		/// <returns>true if "yes" , false if "no"</returns>
		static internal bool YesNoQuestion(string message)
		{
			DialogResult result = MessageBox.Show(message, PLASTIC_FOR_OFFICE, MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Used to show a message to the user
		/// </summary>
		/// <param name="message">Message text</param>
		static internal void ShowMessage(string message)
		{
			MessageBox.Show(message, PLASTIC_FOR_OFFICE);
		}

		#region actions

		/// <summary>
		/// Adds a file that's currently on the filesystem to Plastic repository.
		/// </summary>
		public void AddAction()
		{
			try
			{
				// Every action exits silently when there is no item or the connection was marked
				// lost, so the Before and After events are not raised either.
				if ((mItem == null) || (!mIsConnected))
					return;

				if (BeforeAdd != null)
					BeforeAdd(this, EventArgs.Empty);

				try
				{
					mItem.Add("");
				}
				catch (CmException cmEx)
				{
					// SAVE_BEFORE_ADD is rethrown to the outer handler, which still shows it but
					// skips AfterAdd; any other add error is shown and AfterAdd still runs.
					if (cmEx.KeyMessage.Equals("SAVE_BEFORE_ADD"))
					{
						throw;
					}
					else
					{
						HandleException(cmEx);
					}
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}

				if (AfterAdd != null)
					AfterAdd(this, new AfterOperationEventArgs(mItem.ItemPath));
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
			finally
			{
				// Runs even after the early return, but RefreshStatus repeats the same null and
				// connection check, so nothing happens in that case.
				RefreshStatus();
			}
		}

		/// <summary>
		/// Checks the file out from Plastic repository.
		/// </summary>
		public void CheckoutAction()
		{
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return;

				// The auxiliary name sits in the item's folder, prefixed with the current tick
				// count. For example, C:\docs\a.xlsx becomes C:\docs\638000000000000000.a.xlsx.
				string aux = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(mItem.ItemPath),
													DateTime.Now.Ticks + "." + System.IO.Path.GetFileName(mItem.ItemPath));

				CheckoutEventArgs args = new CheckoutEventArgs(aux);

				if (BeforeCheckout != null)
					BeforeCheckout(this, args);

				try
				{
					mItem.Checkout(args.AuxName);		
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}
			
				if (AfterCheckout != null)
					AfterCheckout(this, new AfterOperationEventArgs(mItem.ItemPath));
			
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}	
			finally
			{
				RefreshStatus();
			}
		}

		/// <summary>
		/// Checks the file in into Plastic repository.
		/// </summary>
		public void CheckinAction()
		{
			try
			{ 
				if ((mItem == null) || (!mIsConnected))
					return;

				CommentsForm commForm = new CommentsForm();
			
				DialogResult result = commForm.ShowDialog();

				// Cancelling the comment dialog leaves before BeforeCheckin, so the workbook is
				// neither saved nor checked in. Any other dialog result goes ahead.
				if (result == DialogResult.Cancel)
					return;

				string comment = commForm.Comment;

				if (BeforeCheckin != null)
					BeforeCheckin(this, EventArgs.Empty);

				try
				{
					mItem.Checkin(comment);
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}
			
				if (AfterCheckin != null)
					AfterCheckin(this, new AfterOperationEventArgs(mItem.ItemPath));
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}	
			finally
			{
				RefreshStatus();
			}
		}

		/// <summary>
		/// Refreshes the status of the selected item
		/// </summary>
		public void RefreshStatusAction()
		{
			try
			{
				// Unlike the other actions mItem is checked only after BeforeRefresh, whose
				// handlers set the item from the open document.
				if (!mIsConnected)
					return;

				if (BeforeRefresh != null)
					BeforeRefresh(this, EventArgs.Empty);

				if (mItem == null)
					return;

				try
				{
					RefreshStatus();
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}

				if (AfterRefresh != null)
					AfterRefresh(this, new AfterOperationEventArgs(mItem.ItemPath));
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}	
		}

		/// <summary>
		/// Updates the selected item
		/// </summary>
		public void UpdateAction()
		{
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return;

				if (BeforeUpdate != null)
					BeforeUpdate(this, EventArgs.Empty);

				try
				{
					// Update(false) returning false is treated as the local file having changes;
					// only after the user answers yes is the update forced with Update(true).
					bool hasBeenUpdated = mItem.Update(false);
					if (!hasBeenUpdated)
					{
						if (YesNoQuestion(Localization.GetString("UPDATE_CHANGED")))
						{
							mItem.Update(true);
						}
					}
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}	
			
				// AfterUpdate runs even if the update failed or the user declined, so a handler
				// that reopens the file gets the same path either way.
				if (AfterUpdate != null)
					AfterUpdate(this, new AfterOperationEventArgs(mItem.ItemPath));
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
			finally
			{
				RefreshStatus();
			}
		}

		/// <summary>
		/// Returns the item history
		/// </summary>
		/// <returns>IList with the item history</returns>
		public IList HistoryAction()
		{
			// Null is returned when there is no item, when not connected, or when fetching the
			// history failed; callers must handle null.
			IList history = null;
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return history;

				if (BeforeShowHistory != null)
					BeforeShowHistory(this, EventArgs.Empty);

				try
				{
					history = mItem.History();
				}
				catch(Exception ex)
				{
					HandleException(ex);
				}

				if (AfterShowHistory != null)
					AfterShowHistory(this, EventArgs.Empty);
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
		
			return history;
		}

		/// <summary>
		/// Opens a revision of the selected document
		/// </summary>
		/// <param name="revisionSpec">Revision to open</param>
		public void OpenRevision(string revisionSpec)
		{
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return;

				mItem.OpenRevision(revisionSpec);
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
		}

		/// <summary>
		/// Diffs the current (local) version with the repository one
		/// </summary>
		/// <param name="revisionSpec">Revision to diff with</param>
		public void DiffWithCurrent(string revisionSpec)
		{
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return;

				mItem.DiffWithCurrent(revisionSpec);
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
		}
		
		/// <summary>
		/// Diffs two revisions of the item
		/// </summary>
		/// <param name="revisionSpec1">Left revision</param>
		/// <param name="revisionSpec2">Right revision</param>
		public void DiffRevisions(string revisionSpec1, string revisionSpec2)
		{
			try
			{
				if ((mItem == null) || (!mIsConnected))
					return;

				mItem.DiffRevisions(revisionSpec1, revisionSpec2);
			}
			catch(Exception ex)
			{
				HandleException(ex);
			}
		}

		/// <summary>
		/// Refreshes the current item status
		/// </summary>
		void RefreshStatus()
		{
			if ((mItem == null) || (!mIsConnected))
				return;

			// Runs in the actions' finally blocks, so a failure is shown here, not thrown.
			try
			{
				mItem.RefreshStatus();
			}
			catch (Exception ex)
			{
				HandleException(ex);
				return;
			}
	
			UpdateActionState();
		}

		/// <summary>
		/// Takes the current item status and updates the current action state accordingly
		/// </summary>
		void UpdateActionState()
		{
			if ((mItem == null) || (!mIsConnected))
				return;

			// Everything is cleared first so that only the current status's actions end up
			// enabled; any status not listed leaves every action disabled.
			mActionState.DisableAll();

			switch (mItem.Status)
			{
				case PlasticItemStatusEnum.Private:
					mStatusText = Localization.GetString("STATUS_PRIVATE");
					// A private item can only be added or refreshed; it has no history yet.
					mActionState.AddActionEnabled = true;
					mActionState.RefreshActionEnabled = true;
					break;
				case PlasticItemStatusEnum.CheckedIn:
					mStatusText = Localization.GetString("STATUS_CI");
					mActionState.CheckoutActionEnabled = true;
					mActionState.UpdateActionEnabled = true;
					mActionState.RefreshActionEnabled = true;
					mActionState.HistoryActionEnabled = true;
					break;
				case PlasticItemStatusEnum.CheckedOut:
					mStatusText = Localization.GetString("STATUS_CO");
					mActionState.CheckinActionEnabled = true;
					mActionState.RefreshActionEnabled = true;
					mActionState.HistoryActionEnabled = true;
					break;
			}		
		}

		#endregion

		/// <summary>
		/// Static and starting true: a connection failure in any instance blocks all instances for
		/// the rest of the process.
		/// </summary>
		static bool mIsConnected = true;
	}

	/// <summary>
	/// Event args for a checkout operation.
	/// </summary>
	public class CheckoutEventArgs : EventArgs
	{
		/// <summary>
		/// Temporary file name that will be overwritten before the checkout
		/// process happens
		/// </summary>
		public string AuxName;
		/// <summary>
		/// Constructs a new event args class.
		/// </summary>
		/// <param name="auxName">Temporary file name</param>
		public CheckoutEventArgs(string auxName)
		{
			AuxName = auxName;
		}
	}

	/// <summary>
	/// Event args for an operation completed
	/// </summary>
	public class AfterOperationEventArgs : EventArgs
	{
		/// <summary>
		/// Full path of the item the operation was done on
		/// </summary>
		public string FileFullName;
		/// <summary>
		/// Constructs a new event args class for an operation completed
		/// </summary>
		public AfterOperationEventArgs(string fileFullName)
		{
			FileFullName = fileFullName;
		}
	}

	/// <summary>
	/// Stores the state of the available actions
	/// </summary>
	public class ActionState
	{
		/// <summary>
		/// Determines if the add action is enabled or not
		/// </summary>
		public bool AddActionEnabled;
		/// <summary>
		/// Determines if the checkout action is enabled or not
		/// </summary>
		public bool CheckoutActionEnabled;
		/// <summary>
		/// Determines if the checkin action is enabled or not
		/// </summary>
		public bool CheckinActionEnabled;
		/// <summary>
		/// Determines if the refresh action is enabled or not
		/// </summary>
		public bool RefreshActionEnabled;
		/// <summary>
		/// Determines if the update action is enabled or not
		/// </summary>
		public bool UpdateActionEnabled;
		/// <summary>
		/// Determines if the history action is enabled or not
		/// </summary>
		public bool HistoryActionEnabled;

		/// <summary>
		/// Disables all the actions
		/// </summary>
		public void DisableAll()
		{
			AddActionEnabled = false;
			CheckoutActionEnabled = false;
			CheckinActionEnabled = false;
			RefreshActionEnabled = false;
			UpdateActionEnabled = false;
			HistoryActionEnabled = false;
		}
	}
}
