// Stand-in for the version-control client's extension API (Codice.Client.Extension): the panel
// the host shows a plug-in's task information in.
using System.Windows.Forms;

namespace Codice.Client.Extension
{
	public class TaskInfoControl : UserControl
	{
		BasePlasticExtension mExtension;

		public void SetParentExtension(BasePlasticExtension extension)
		{
			mExtension = extension;
		}
	}
}
