namespace Codice.I3
{
	using System.Windows.Forms.Design;

	/// <summary>
	/// Design-time support of the image scroll bars: their breadth follows their images, so
	/// they are only resized along their length.
	/// </summary>
	public class I3ScrollbarControlDesigner : ControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get
			{
				if (Control is I3HScrollBar)
					return base.SelectionRules & ~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable);

				return base.SelectionRules & ~(SelectionRules.LeftSizeable | SelectionRules.RightSizeable);
			}
		}
	}
}
