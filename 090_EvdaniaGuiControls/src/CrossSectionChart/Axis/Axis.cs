/*
 * Wraps an AxisRuler child and forwards everything it is given (orientation, minor and signed mark
 * arrays, ruler settings) to that ruler, flagging itself for resize or redraw. The layout asks
 * GetRequiredWidth how much space to reserve. ResizeSubArea collapses the axis to zero thickness
 * when its settings are hidden, then sizes the ruler to the axis boundary. Drawing is skipped
 * without visible settings, and the clip area is stretched along the axis so content can reach
 * slightly past both ends.
 */
namespace Evdania.Gui.Controls.CrossSectionChart.Axis
{
    internal sealed class Axis : GraphArea, IAxisArea
    {
        private TypeAxis m_type;
        private IAxisMarkArray m_minorMarks;
        private ISignedAxisMarkArray m_signedMarks;
        private IAxisAreaSetting m_settings;

        public AxisRuler Ruler { get; }

        /// <summary>
        /// Ruler is created and added before Type is assigned, because the Type setter pushes the
        /// orientation to Ruler through TransferTypeToChildren.
        /// </summary>
        public Axis(TypeAxis axisType)
        {
            Ruler = new AxisRuler();
            AddGraphArea(Ruler);
            m_useStoredBuffer = true;
            Type = axisType;
        }

        #region Properties

        public TypeAxis Type
        {
            get => m_type;
            // Private, so the orientation is fixed at construction; a change marks a resize rather
            // than only a redraw.
            private set
            {
                m_type = value;
                TransferTypeToChildren();
                IsNeedResize = true;
            }
        }

        public string Unit
        {
            get => Ruler.Unit;
            set => Ruler.Unit = value;
        }

        public IAxisMarkArray ArrayMarks
        {
            get => m_minorMarks;
            // A new mark array only needs a redraw, not a resize; the same reference is handed on
            // to Ruler.
            set
            {
                m_minorMarks = value;
                TransferMarksToChildren();
                IsNeedRedraw = true;
            }
        }

        public ISignedAxisMarkArray ArraySignedMarks
        {
            get => m_signedMarks;
            set
            {
                m_signedMarks = value;
                TransferSignedMarksToChildren();
                IsNeedRedraw = true;
            }
        }

        public IAxisAreaSetting Settings
        {
            get => m_settings;
            // A null value is stored but not forwarded, so Ruler keeps whatever ruler settings it
            // had before.
            set
            {
                m_settings = value;
                if (m_settings != null)
                {
                    TransferSettingsToChildren();
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns 0 for a missing or hidden axis so the layout reserves no space; otherwise it
        /// returns the ruler's own requirement.
        /// </summary>
        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            return (Settings != null && Settings.IsVisible) ? Ruler.GetRequiredWidth(simpleDrawer) : 0;
        }

        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null && Settings.IsVisible;
        }

        protected override System.Drawing.Rectangle ClipRectangle
        {
            get
            {
                // The clip is widened by a twentieth of the length on each side along the axis:
                // X=100 and Width=400 give X=80 and Width=440, covering 80..520. Because of
                // integer division, lengths under 20 get no widening.
                System.Drawing.Rectangle clipEx = SubAreaUtils.CloneRectangle(AreaBoundary);
                if (m_type == TypeAxis.Horizontal)
                {
                    clipEx.X = AreaBoundary.X - AreaBoundary.Width / 20;
                    clipEx.Width = AreaBoundary.Width + AreaBoundary.Width / 10;
                }
                else
                {
                    clipEx.Y = AreaBoundary.Y - AreaBoundary.Height / 20;
                    clipEx.Height = AreaBoundary.Height + AreaBoundary.Height / 10;
                }
                return clipEx;
            }
        }

        #region Private methods
        private void TransferTypeToChildren()
        {
            if (Ruler != null)
            {
                Ruler.Type = m_type;
            }
        }

        private void TransferMarksToChildren()
        {
            if (Ruler != null)
            {
                Ruler.ArrayMarks = m_minorMarks;
            }
        }

        private void TransferSignedMarksToChildren()
        {
            if (Ruler != null)
            {
                Ruler.ArraySignedMarks = m_signedMarks;
            }
        }

        /// <summary>
        /// Precondition: m_settings must be non-null, because its AxisRuler is read without a
        /// check; the Settings setter calls this only after that check.
        /// </summary>
        public void TransferSettingsToChildren()
        {
            if (Ruler != null)
            {
                Ruler.Settings = m_settings.AxisRuler;
            }
        }

        #region Resize
        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            // Settings is dereferenced inside this block, so a non-empty axis needs Settings
            // assigned before it is resized.
            if (IsNotEmpty)
            {
                switch (Type)
                {
                    case TypeAxis.Horizontal:
                        // A hidden horizontal axis loses its height, and a hidden vertical one its
                        // width, before the ruler is sized to the boundary.
                        if (!Settings.IsVisible)
                        {
                            Height = 0;
                        }

                        Ruler.Resize(AreaBoundary, simpleDrawer);
                        break;
                    case TypeAxis.Vertical:
                        if (!Settings.IsVisible)
                        {
                            Width = 0;
                        }

                        Ruler.Resize(AreaBoundary, simpleDrawer);
                        break;
                    // For any other TypeAxis value the ruler is not resized; both dimensions are
                    // only zeroed when the axis is hidden.
                    default:
                        if (!Settings.IsVisible)
                        {
                            Height = 0;
                            Width = 0;
                        }

                        break;
                }
            }
            // The base resize runs whether or not the area is empty.
            base.ResizeSubArea(simpleDrawer);
        }
        #endregion
        #endregion
    }
}
