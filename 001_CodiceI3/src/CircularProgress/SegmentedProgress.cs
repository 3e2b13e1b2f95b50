/*
 * Draws circular progress as a ring split into segments. A ProgressSegment holds a caption, a
 * progress value read on a 0–1000 scale, and a relative length that sets its share of the full
 * circle. SegmentedProgressLayer turns a segment array into one GraphicsPath, laid out clockwise
 * from the top. It rebuilds that path whenever the segments or the ring geometry change.
 * I3SegmentedProgress holds layers for a background ring, a foreground ring and an inner ring,
 * plus caption and percent text. Its progress setters write into segment objects and then ask the
 * layers to rebuild their paths and the control to repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Codice.I3.CircularProgress
{
    #region ProgressSegments
    /// <summary>
    /// Progress is read on a 0–1000 scale: the drawn angle is Progress/1000 of the segment's angle,
    /// and the percent text shows Progress/10. RelativeLength is a weight, not degrees. A segment's
    /// angle is its weight divided by the sum of all weights, times 360.
    /// </summary>
    public class ProgressSegment
    {
        protected string mCaption;
        protected int mProgress = 0;
        protected int mRelativeLength = 1;

        public string Caption
        {
            set => mCaption = value;
            get => mCaption;
        }

        public int Progress
        {
            set => mProgress = value;
            get => mProgress;
        }

        public int RelativeLength
        {
            set => mRelativeLength = value;
            get => mRelativeLength;
        }

        public ProgressSegment(string caption, int relativeLength)
        {
            mCaption = caption;
            mRelativeLength = relativeLength;
        }
    }

    /// <summary>
    /// Reserves its share of the circle as a gap. AddSegment advances the start angle by this
    /// segment's angle but adds no figure, so its Progress is ignored.
    /// </summary>
    public class ProgressSpacingSegment : ProgressSegment
    {
        public ProgressSpacingSegment(int relativelength) : base("", relativelength) { }
    }
    #endregion

    #region SegmentedProgressLayer
    public class SegmentedProgressLayer : BaseDrawingLayer
    {
        protected ProgressSegment[] mSegments;
        protected int mOuterRadius = 100;
        protected int mInnerRadius = 80;
        /// <summary>
        /// Degrees trimmed from the end of each drawn segment, leaving a visible gap before the
        /// next one. It does not move where segments start.
        /// </summary>
        protected int mSegmentOffsetAngle = 0;
        /// <summary>
        /// Sum of RelativeLength over the non-null segments. It is recomputed at the start of each
        /// BuildPath and used as the divisor in AddSegment.
        /// </summary>
        protected int mTotalLength = 0;

        /// <summary>
        /// Every setter rebuilds the path at once. While Segments is null, BuildPath returns early,
        /// so the radii and offset can be set first and the path is built when the segments arrive.
        /// </summary>
        public ProgressSegment[] Segments
        {
            set
            {
                mSegments = value;
                this.BuildPath();
            }
            get => mSegments;
        }

        public int OuterRadius
        {
            set
            {
                mOuterRadius = value;
                this.BuildPath();
            }
            get => mOuterRadius;
        }

        public int InnerRadius
        {
            set
            {
                mInnerRadius = value;
                this.BuildPath();
            }
            get => mInnerRadius;
        }

        public int SegmentOffsetAngle
        {
            set
            {
                mSegmentOffsetAngle = value;
                this.BuildPath();
            }
            get => mSegmentOffsetAngle;
        }

        public SegmentedProgressLayer(Rectangle bounds) : base(bounds)
        {
        }

        /// <summary>
        /// Needed after a segment's Progress changes, because the layer rebuilds on its own only
        /// when one of its setters runs.
        /// </summary>
        public void Refresh() => this.BuildPath();

        /// <summary>
        /// Null entries add nothing: weights 1, null, 2 give a total of 3.
        /// </summary>
        protected void UpdateTotalLength()
        {
            mTotalLength = 0;
            if (mSegments == null) return;

            foreach (ProgressSegment progressSegment in mSegments)
            {
                if (progressSegment != null)
                {
                    mTotalLength += progressSegment.RelativeLength;
                }
            }
        }

        /// <summary>
        /// Adds one segment's figure to Shape and returns the segment's full share of the circle in
        /// degrees, which the caller adds to the start angle. A null segment returns 0 and so takes
        /// up no space.
        /// </summary>
        protected float AddSegment(ProgressSegment s, float startingAngle)
        {
            if (s == null)
            {
                return 0;
            }
            // The integer product is cast to float before the division, so fractions survive:
            // weights 1, 1, 2 give 90, 90 and 180 degrees.
            float segmentBaseAngle = (float)(s.RelativeLength * 360) / mTotalLength;

            // With an offset of 5 those become 85, 85 and 175. Only non-spacing segments clamp a
            // negative result to 0.
            float segmentAngle = segmentBaseAngle - mSegmentOffsetAngle;

            if (!(s is ProgressSpacingSegment))
            {
                if (segmentAngle < 0)
                {
                    segmentAngle = 0;
                }
                // Progress 500 on an 85-degree segment draws 42.5 degrees; progress 1000 draws the
                // whole 85.
                float drawAngle = (s.Progress * segmentAngle) / 1000.0f;
                // The figure is built around the origin. With OuterRadius 100 and InnerRadius 90,
                // the outer square is (-100,-100,200,200) and the inner one shrinks by 10 on each
                // side to 180 by 180.
                Rectangle outer = new Rectangle(-mOuterRadius, -mOuterRadius, mOuterRadius * 2, mOuterRadius * 2);
                Rectangle inner = new Rectangle(outer.Location, outer.Size);
                inner.Inflate(mInnerRadius - mOuterRadius, mInnerRadius - mOuterRadius);

                // The figure starts at the inner arc's far end and runs back to angle 0. It then
                // steps out along the x axis to the outer radius, sweeps forward to drawAngle and
                // closes, giving one ring sector whose first edge lies at angle 0.
                GraphicsPath path = new GraphicsPath();
                path.AddArc(inner, drawAngle, -drawAngle);
                path.AddLine(mInnerRadius, 0, mOuterRadius, 0);
                path.AddArc(outer, 0, drawAngle);
                path.CloseFigure();

                // Translate followed by Rotate in the default prepend order rotates points about
                // the origin first. It then moves them to the ring's centre, which is the layer's
                // top-left corner plus OuterRadius on each axis.
                Matrix m = new Matrix();
                m.Translate(mOuterRadius + mBounds.X, mOuterRadius + mBounds.Y);
                m.Rotate(startingAngle);
                path.Transform(m);

                // Passing false keeps each segment a separate figure in Shape instead of joining
                // it to the previous one.
                Shape.AddPath(path, false);
                path.Dispose();
                m.Dispose();
            }
            // Returns the untrimmed angle, so the gap from SegmentOffsetAngle falls after each
            // segment and the start angles depend only on the weights.
            return segmentBaseAngle;
        }

        protected override void BuildPath()
        {
            if (mSegments == null)
            {
                return;
            }
            this.UpdateTotalLength();
            // A fresh path replaces the previous Shape, disposed, on each build.
            if (Shape != null)
                Shape.Dispose();
            Shape = new GraphicsPath();
            // GDI+ angles run clockwise from the positive x axis, so -90 puts the first segment at
            // twelve o'clock. With weights 1, 1, 2 the segments start at -90, 0 and 90.
            float startAngle = -90;

            foreach (ProgressSegment currentSegment in mSegments)
            {
                // A null entry returns 0, so the following segment starts exactly where the null
                // entry would have.
                startAngle += AddSegment(currentSegment, startAngle);
            }
        }
    }
    #endregion

    #region I3SegmentedProgress
    public partial class I3SegmentedProgress : I3LayeredControl
    {
        /// <summary>
        /// Radius of the outer ring in pixels. Every layer is laid out inside the square of side
        /// 2*mRadius.
        /// </summary>
        protected int mRadius = 100;
        protected int mProgress = 0;
        /// <summary>
        /// The index and the segment it selects are kept together by the CurrentSegmentIndex
        /// setter. OuterSegmentProgress and CurrentSegmentCaption act on that segment.
        /// </summary>
        protected int mCurrentSegmentIndex = 0;
        protected ProgressSegment mCurrentProgressSegment = null;

        protected SegmentedProgressLayer mBackgroundLayer;
        protected SegmentedProgressLayer mForegroundLayer;
        protected SegmentedProgressLayer mInnerLayer;
        protected TextLayer mCaptionLayer;
        protected TextLayer mPercentLayer;

        protected ProgressSegment[] mSegments = new ProgressSegment[0];
        protected ProgressSegment mInnerSegment;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// When true, progress written through either property goes to both the current segment and
        /// the inner segment, so the inner ring mirrors the current outer segment.
        /// </summary>
        private bool mSyncInOutProgress = true;

        public bool SyncInOutProgress
        {
            get => mSyncInOutProgress;
            set => mSyncInOutProgress = value;
        }

        public int CurrentSegmentIndex
        {
            // Values past the end clamp to the last index: with 3 segments, 5 becomes 2. A
            // negative value is stored but leaves the current segment unchanged. With an empty
            // array the clamp gives -1, so the previous current segment stays selected.
            set
            {
                mCurrentSegmentIndex = value;
                if (this.Segments == null) return;
                if (mCurrentSegmentIndex >= this.Segments.Length)
                {
                    mCurrentSegmentIndex = this.Segments.Length - 1;
                }
                if (mCurrentSegmentIndex > -1)
                {
                    mCurrentProgressSegment = this.Segments[mCurrentSegmentIndex];
                    mCaptionLayer.Text = mCurrentProgressSegment.Caption;
                }
            }
            get => mCurrentSegmentIndex;
        }

        public int InnerSegmentProgress
        {
            // In sync mode this defers entirely to OuterSegmentProgress, which writes both
            // segments. When there is no current segment, nothing changes, the inner segment
            // included.
            set
            {
                if (mSyncInOutProgress)
                {
                    this.OuterSegmentProgress = value;
                    return;
                }

                mInnerSegment.Progress = value;
                RefreshProgress();
            }
            get => mInnerSegment.Progress;
        }

        public int OuterSegmentProgress
        {
            set
            {
                // With no current segment there is nothing to write, and the getter returns -1 in
                // that case.
                if (mCurrentProgressSegment == null) return;

                mCurrentProgressSegment.Progress = value;
                if (mSyncInOutProgress)
                {
                    mInnerSegment.Progress = value;
                }
                RefreshProgress();
            }
            get
            {
                if (mCurrentProgressSegment != null)
                {
                    return mCurrentProgressSegment.Progress;
                }
                return -1;
            }
        }

        /// <summary>
        /// Rebuilds the paths of the two layers that carry progress. It then sets the percent text
        /// from the inner segment, which in sync mode holds the current segment's progress.
        /// </summary>
        private void RefreshProgress()
        {
            if (mForegroundLayer != null)
            {
                mForegroundLayer.Refresh();
            }
            if (mInnerLayer != null)
            {
                mInnerLayer.Refresh();
            }
            if (mPercentLayer != null)
            {
                // This is integer division: progress 735 shows as 73%, and 1000 shows as 100%.
                mPercentLayer.Text = string.Format("{0:0.}%", mInnerSegment.Progress / 10);
            }
            this.Invalidate();
        }

        public string CurrentSegmentCaption
        {
            set
            {
                if (mCurrentProgressSegment == null) return;
                mCurrentProgressSegment.Caption = value;
                mCaptionLayer.Text = value;
                this.Invalidate();
            }
            get
            {
                if (mCurrentProgressSegment != null) return mCurrentProgressSegment.Caption;
                else return "";
            }
        }

        public ProgressSegment[] Segments
        {
            set
            {
                // The new array is passed to UpdateSegments, and then index 0 is selected, which
                // goes through the clamp and sets the caption.
                mSegments = value;
                this.UpdateSegments();
                this.CurrentSegmentIndex = 0;
            }
            get => mSegments;
        }

        private System.Drawing.Brush mForeBrush;

        public I3SegmentedProgress()
        {
            InitializeComponent();
            UpdateSegments();

            // At 90 degrees the gradient runs from the first colour at the top of the rectangle to
            // the second at its bottom. A width of 1 is enough because the colour changes only
            // vertically.
            mForeBrush = new LinearGradientBrush(new Rectangle(0, 0, 1, mRadius * 2), Color.FromArgb(245, 189, 115), Color.FromArgb(137, 81, 7), 90);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(I3SegmentedProgress));
            this.label1 = new System.Windows.Forms.Label();
            // 
            // label1
            // 
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(17, 17);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
        }

        /// <summary>
        /// Copies each caption and weight into a new object set to full progress. The background
        /// ring therefore shows every segment complete, and later progress changes on the source
        /// segments do not reach it. A null source returns null.
        /// </summary>
        protected ProgressSegment[] CreateBackgroundSegments(ProgressSegment[] source)
        {
            if (source == null) return null;

            ProgressSegment[] newSegments = new ProgressSegment[source.Length];
            for (int i = 0; i < source.Length; ++i)
            {
                ProgressSegment sourceSegment = source[i];
                ProgressSegment newSegment = new ProgressSegment(sourceSegment.Caption, sourceSegment.RelativeLength);
                newSegment.Progress = 1000;
                newSegments[i] = newSegment;
            }
            return newSegments;
        }

        /// <summary>
        /// A square at the origin with side 2*mRadius, which is 200 by 200 for the default radius
        /// of 100.
        /// </summary>
        protected Rectangle GetOuterRectangle()
        {
            return new Rectangle(0, 0, mRadius * 2, mRadius * 2);
        }

        /// <summary>
        /// Builds a ring 10 pixels thick with a 5-degree gap after each segment. The geometry is
        /// set before Segments, so the path is built once, with the final values.
        /// </summary>
        protected SegmentedProgressLayer GetOuterLayer(ProgressSegment[] segments)
        {
            if (segments == null) return null;
            Rectangle r = GetOuterRectangle();
            SegmentedProgressLayer layer = new SegmentedProgressLayer(r);
            layer.OuterRadius = mRadius;
            layer.InnerRadius = mRadius - 10;
            layer.SegmentOffsetAngle = 5;
            layer.Segments = segments;
            layer.Brush = mForeBrush;
            layer.Pen = null;
            return layer;
        }

        /// <summary>
        /// With mRadius 100 the bounds shrink to (20,20,160,160), with an outer radius of 80 and an
        /// inner radius of 70. AddSegment centres the ring at 20+80 = 100, the same centre as the
        /// outer ring. The single weight-1 segment spans the full 360 degrees because its offset
        /// stays 0.
        /// </summary>
        protected void CreateInnerLayer()
        {
            Rectangle r = GetOuterRectangle();
            int deflateAmt = 20;
            r.Inflate(-deflateAmt, -deflateAmt);
            mInnerLayer = new SegmentedProgressLayer(r);
            mInnerSegment = new ProgressSegment("", 1);

            mInnerLayer.OuterRadius = mRadius - deflateAmt;
            mInnerLayer.InnerRadius = mInnerLayer.OuterRadius - 10;
            mInnerLayer.Brush = mForeBrush;
            mInnerLayer.Pen = null;

            // The array holds a reference to mInnerSegment, so InnerSegmentProgress changes what
            // this layer draws on its next Refresh.
            mInnerLayer.Segments = new ProgressSegment[] { mInnerSegment };
        }

        /// <summary>
        /// In the 200 by 200 square, the caption band is (20,100,160,40). The percent band, moved
        /// up 30 from it, is (20,70,160,40).
        /// </summary>
        protected void CreateCaptionLayers()
        {
            Rectangle r = GetOuterRectangle();
            r.Inflate(-20, -80);
            r.Offset(0, 20);
            mCaptionLayer = new TextLayer(r);
            mCaptionLayer.Font = new Font(FontFamily.GenericSansSerif, 9);
            mCaptionLayer.Brush = Brushes.White;

            r.Offset(0, -30);
            mPercentLayer = new TextLayer(r);
            mPercentLayer.Font = new Font(FontFamily.GenericSansSerif, 20);
            mPercentLayer.Brush = Brushes.White;
        }

        /// <summary>
        /// Both mForegroundLayer and mInnerLayer are dereferenced here, so they must exist before
        /// this is called.
        /// </summary>
        public void Finish(Color topColor, Color bottomColor)
        {
            // One gradient over the outer square recolours both rings. The one an earlier Finish
            // made is disposed; mForeBrush stays for the layers UpdateSegments makes.
            Brush old = mForegroundLayer.Brush;
            Brush b = new LinearGradientBrush(GetOuterRectangle(), topColor, bottomColor, 90.0f);
            mInnerLayer.Brush = b;
            mForegroundLayer.Brush = b;
            if (old != null && old != mForeBrush)
                old.Dispose();
            this.Invalidate();
        }
    }
    #endregion
}
