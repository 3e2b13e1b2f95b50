using System.Drawing;

namespace Codice.I3.CircularProgress
{
	public partial class OverlayLayer
	{
		/// <summary>
		/// The image is drawn into DestinationRectangle, which starts empty.
		/// </summary>
		public OverlayLayer(Rectangle bounds, Image image) : base(bounds)
		{
			mImage = image;
		}
	}
}
