/*
 * Holds one history entry of a versioned item and computes its display strings once, in the
 * constructor: a full timestamp, a short timestamp and the changeset text. Revision specs are
 * built on demand from the item name, branch and revision number. HistoryDateComparer orders
 * entries by the Date kept here.
 */
using System;

namespace OfficeFrontend
{
	/// <summary>
	/// Summary description for History.
	/// </summary>
	public class History
	{

		public History(string itemName, string branchName, long changeset, int revisionNumber,
					   string markers, string comment, string owner, DateTime localtime)
		{
			mItemName = itemName;
			mBranchName = branchName;
			mRevisionNumber = revisionNumber;
			mMarkers = markers;
			mComment = comment;
			mOwner = owner;
			mDate = localtime;

			mLocalTimeStamp = localtime.ToString();

			// An entry dated today shows the long time string; an entry from any other day shows
			// the short date.
			if ( localtime.Date.Equals( DateTime.Today ) == true ) 
			{
				mShortLocalTimeStamp = localtime.ToLongTimeString();
			} else 
			{
				mShortLocalTimeStamp = localtime.ToShortDateString();
			}


			mChangeset = FilterChangeset(changeset);
	
		}

		public string Name
		{
			get
			{
				return mItemName;
			}
		}

		public string ShortSpec
		{
            get 
			{
				return mBranchName + "#" + GetRevisionNumber(); 
			}
		}        

		/// <summary>
		/// A negative revision number yields "CO". So branch "/main" with revision 3 gives
		/// "/main#3", and with -1 gives "/main#CO"; PlasticItem treats a spec ending in "#CO" as
		/// the file on disk.
		/// </summary>
		private string GetRevisionNumber()
		{
			if ( mRevisionNumber >= 0 )
				return mRevisionNumber.ToString();

			return "CO";
		}

		/// <summary>
		/// A negative changeset becomes an empty string rather than a number.
		/// </summary>
		private string FilterChangeset( long changeset )
		{
			if ( changeset < 0 ) 
				return string.Empty;

			return changeset.ToString();
		}

		public string FullRevisionSpec
		{
			get
			{
				// For item "report.doc", branch "/main" and revision 3 this gives
				// "rev:report.doc#br:/main#3".
				return "rev:" + mItemName + "#br:" + ShortSpec;
			}
		}

		public string Markers
		{
			get
			{
				return mMarkers;
			}
		}

		public string Comment
		{
			get
			{
				return mComment;
			}
		}

		public string Owner
		{
			get
			{
				return mOwner;
			}
		}

		public DateTime Date
		{
			get
			{
				return mDate;
			}
		}

		public string LocalTimeStamp
		{
			get
			{
				return mLocalTimeStamp;
			}
		}

		public string ShortLocalTimeStamp
		{
			get
			{
				return mShortLocalTimeStamp;
			}
		}

		public string Changeset
        {
			get
			{
				return mChangeset ;
			}
		}		

		const string separator="#";
		string mItemName;
		string mBranchName;
		int mRevisionNumber;
		string mMarkers;
		string mComment;
		string mOwner;
		DateTime mDate;
		string mLocalTimeStamp;
		string mShortLocalTimeStamp;
		string mChangeset;    
	}
}
