// Stand-in for the version-control client's extension API (Codice.Client.Extension): the settings
// every plug-in configuration derives from, written and read by XmlSerializer.
namespace Codice.Client.Extension
{
	public enum ExtensionWorkingMode
	{
		Branch
	}

	public class BaseExtensionConfiguration
	{
		public string AttributePrefix = "";
		public string BranchPrefix = "task";
		public ExtensionWorkingMode WorkingMode = ExtensionWorkingMode.Branch;

		public void SetDefaultAttributePrefix(string prefix)
		{
			if ( AttributePrefix==null || AttributePrefix=="" )
				AttributePrefix = prefix;
		}
	}
}
