/*
 * Orders History entries by Date, earliest first. Nulls and objects that are not History sort
 * before any History and compare equal to each other.
 */
using System.Collections;

namespace OfficeFrontend
{
	/// <summary>
	/// Summary description for HistoryDateComparer.
	/// </summary>
	public class HistoryDateComparer : IComparer
	{
		public int Compare(  object x,  object y  ) 
		{
			History historyX = x as History;
			History historyY = y as History;

			if ( historyX == null && historyY == null )
				return 0;

			if ( historyX == null )
				return -1;

			if ( historyY == null )
				return 1;

			return System.DateTime.Compare( historyX.Date, historyY.Date );
		}

	}
}
