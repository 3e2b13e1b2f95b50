/*
 * Adds DevTrack incident fields to PlasticTask. All of them are strings copied as-is from the
 * service reply by IncidentParser, and any field whose element is absent holds an empty string.
 */
using Codice.Client.Extension;


namespace Codice.Extensions.DevTrack
{
	/// <summary>
	/// Summary description for DevTrackIssue.
	/// </summary>
	public class DevTrackIssue: PlasticTask
	{
		public string SubprojectID;
		public string DateAssigned;

		public string DescriptionPgField1Text;
		public string DescriptionPgField2Text;
		public string DescriptionPgField3Text;
		public string DescriptionPgField4Text;
		public string DescriptionPgField5Text;

		public string StatusPgField1Text;
		public string AssignedByPerson;
		public string AssignedByAccount;
		public string WorkDescription;
		public string PlanedStartDate;

		public string CustomPage1InXML;
	}
}
