/*
 * Data holders for DevTrack service replies. In Boolset, ErrorType "0" means success, as
 * ResultParser treats it.
 */
namespace Codice.Extensions.DevTrack
{
	public class Boolset
	{
		public string ErrorType = "";
		public string ErrorId = "";
		public string ReturnMessage = "";
	}

	public class VersionLinkSetting
	{
		public Boolset Status = null;
	}

	public class DevTrackProjectSet
	{
		public Boolset Status = null;
		public DevTrackProject[] Projects = null;
	}

	public class DevTrackProject
	{
		public string ProjectId;
		public string ProjectName;
	}
}
