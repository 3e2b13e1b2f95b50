namespace Codice.I3
{
	using System.Windows.Forms.Design;

	/// <summary>
	/// Design-time support of the image scroll bars.
	/// </summary>
	public class I3ScrollbarControlDesigner : ControlDesigner
	{
	}
}
