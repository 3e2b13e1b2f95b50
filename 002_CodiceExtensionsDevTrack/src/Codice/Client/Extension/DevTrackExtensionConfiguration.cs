/*
 * Holds the DevTrack extension settings as public fields, which XmlSerializer reads from and
 * writes to an XML file. Load returns an instance filled with the field defaults when the file
 * cannot be opened or parsed.
 */
using Codice.Client.Extension;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;


namespace Codice.Client.Extension
{
	public class DevTrackExtensionConfiguration : BaseExtensionConfiguration
	{
		/// <summary>
		/// Loads the configuration from XML file
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		static public DevTrackExtensionConfiguration Load(string filename)
		{
			// This default instance is what the method returns when opening or deserializing
			// throws, because the empty catch discards the error.
			DevTrackExtensionConfiguration config = new DevTrackExtensionConfiguration();
			try 
			{
				using ( FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read) )
				{
					XmlSerializer s = new XmlSerializer(typeof(DevTrackExtensionConfiguration));
					config = s.Deserialize(file) as DevTrackExtensionConfiguration;
				}
			}
			catch {}
			return config;
		}

		static public void Save(string filename, DevTrackExtensionConfiguration target)
		{
			// FileMode.Create replaces any existing file content.
			FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None);
			XmlSerializer s = new XmlSerializer(typeof(DevTrackExtensionConfiguration));
			s.Serialize(file, target);
			file.Close();
		}

		/// <summary>
		/// XmlSerializer leaves TaskOn out of the saved file when its value equals "branch", and
		/// the initializer restores that value on load.
		/// </summary>
		[DefaultValue("branch")]
		public string TaskOn = "branch";

		//Default values
		public string DTLinkPlusUrl = "http://localhost/LinkPlusWebService/WSDTIncident.asmx";
		/// <summary>
		/// These initializers also supply the value of any field missing from the file, since
		/// deserialization starts from a new instance.
		/// </summary>
		public string VersionLinkServiceUrl = "http://localhost/VersionLinkService/VersionLinkService.asmx";
		public string User = "sample-user";
		public string ProjectId = "LinkPlusProject";
		public string SystemId = "LinkPlusSample";
		public string DTBugInfoBrowserUrl = "http://localhost/scripts/texcel/devtrack/buginfo.dll";
	}
}
