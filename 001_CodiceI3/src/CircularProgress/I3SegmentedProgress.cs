using System.Drawing;

namespace Codice.I3.CircularProgress
{
    public partial class I3SegmentedProgress
    {
        /// <summary>
        /// Rebuilds every layer from the current segments, bottom to top: the full ring behind,
        /// the segments' progress over it, the inner ring and the captions. The inner progress
        /// starts again from zero.
        /// </summary>
        protected void UpdateSegments()
        {
            mBackgroundLayer = GetOuterLayer(CreateBackgroundSegments(mSegments));
            if (mBackgroundLayer != null)
            {
                mBackgroundLayer.Brush = ThemeManager.Get().GetThemeBrush(ThemeColor.Back1);
            }
            mForegroundLayer = GetOuterLayer(mSegments);
            CreateInnerLayer();
            CreateCaptionLayers();

            this.Layers = new BaseDrawingLayer[] {
                mBackgroundLayer, mForegroundLayer, mInnerLayer, mCaptionLayer, mPercentLayer };
        }
    }
}
