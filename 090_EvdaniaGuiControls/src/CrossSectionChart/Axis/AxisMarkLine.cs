/*
 * Draws the axis line and its tick marks inside the ruler's line strip. It draws a line along the
 * boundary, short symmetric minor ticks from ArrayMarks and longer one-sided major ticks from
 * ArraySignedMarks, all centred on the middle of the strip. Tick lengths and the strip thickness
 * are fixed point sizes converted through the ISimpleDrawer; the raw values are used when no
 * drawer is given. Type, marks and ruler settings are set from outside, and nothing is drawn
 * without settings.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gui.Controls.CrossSectionChart.Axis
{
    internal sealed class AxisMarkLine : GraphArea
    {
        private TypeAxis m_type;
        private IAxisMarkArray m_marks;
        private ISignedAxisMarkArray m_signedMarks;
        private IAxisRulerAreaSetting m_settings;

        /// <summary>
        /// Thickness of the line strip in points, converted to drawer units by GetRequiredWidth.
        /// </summary>
        private const int DEFAULT_LINE_AREA_WIDTH = 15;
        /// <summary>
        /// Minor ticks extend this many points to each side of the centre line; major ticks use it
        /// for their short side.
        /// </summary>
        private const int DEFAULT_SMALL_LINE_WIDTH = 1;
        /// <summary>
        /// Major ticks extend this many points to their long side of the centre line.
        /// </summary>
        private const int DEFAULT_BIG_LINE_WIDTH = 5;

        #region Constructord
        public AxisMarkLine()
        {
            m_drawWithoutBuffering = true;
            m_useStoredBuffer = false;
        }
        #endregion

        #region Properties
        public TypeAxis Type
        {
            get => m_type;
            set
            {
                m_type = value;
                IsNeedResize = true;
            }
        }

        public IAxisMarkArray ArrayMarks
        {
            get => m_marks;
            set
            {
                m_marks = value;
                IsNeedRedraw = true;
            }
        }

        public ISignedAxisMarkArray ArraySignedMarks
        {
            get => m_signedMarks;
            set
            {
                m_signedMarks = value;
                IsNeedRedraw = true;
            }
        }

        public IAxisRulerAreaSetting Settings
        {
            get => m_settings;
            set
            {
                m_settings = value;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Overwrites the line style of the assigned settings object in place, so any other area
        /// holding the same Line object sees the change. Nothing happens without settings.
        /// </summary>
        public void SetDefaultSettings()
        {
            if (m_settings != null)
            {
                m_settings.Line.Color = Color.Black;
                m_settings.Line.Width = 1;
                m_settings.Line.DashStyle = DashStyle.Solid;
            }
        }

        /// <summary>
        /// Thickness the layout must reserve: 15 points converted to units, 15 unconverted when the
        /// drawer is null, and 0 without settings.
        /// </summary>
        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            if (Settings != null)
            {
                return simpleDrawer == null ? DEFAULT_LINE_AREA_WIDTH : simpleDrawer.ConvertFromPointsToUnits(DEFAULT_LINE_AREA_WIDTH);
            }

            return 0;
        }
        #endregion

        #region Private methods
        private static int GetSmallMarkLineWidth(ISimpleDrawer simpleDrawer)
        {
            // Clamped to at least 1, so a conversion that rounds down to 0 still leaves visible
            // minor ticks; the major length is not clamped.
            return simpleDrawer == null ? DEFAULT_SMALL_LINE_WIDTH : System.Math.Max(simpleDrawer.ConvertFromPointsToUnits(DEFAULT_SMALL_LINE_WIDTH), DEFAULT_SMALL_LINE_WIDTH);
        }

        private static int GetBigMarkLineWidth(ISimpleDrawer simpleDrawer)
        {
            return simpleDrawer == null ? DEFAULT_BIG_LINE_WIDTH : simpleDrawer.ConvertFromPointsToUnits(DEFAULT_BIG_LINE_WIDTH);
        }
        #endregion

        #region Drawing
        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (Settings != null)
            {
                DrawGp.GraphicsObjects.DrawAxisLine(simpleDrawer, AreaBoundary, Type, TypeAxisDirectionArrow.LeftToRight,
                        Settings.Line);

                // Centre of the strip across the axis; integer division rounds down, e.g. Top 10
                // and Bottom 25 give 17.
                int lineAreaMiddleX = (AreaBoundary.Left + AreaBoundary.Right) / 2;
                int lineAreaMiddleY = (AreaBoundary.Top + AreaBoundary.Bottom) / 2;

                int smallMarkLineWidth = GetSmallMarkLineWidth(simpleDrawer);
                int bigMarkLineWidth = GetBigMarkLineWidth(simpleDrawer);

                // Example on a horizontal axis with small 1, big 5 and middle Y 20: minor ticks
                // span 19..21 and major ticks 19..25. Vertical axes use the X middle instead.
                // Types other than Horizontal and Vertical get the axis line but no ticks.
                if (Settings.IsDrawMinorMarks && ArrayMarks != null)
                {
                    switch (Type)
                    {
                        case TypeAxis.Horizontal:
                            DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, lineAreaMiddleY - smallMarkLineWidth,
                                lineAreaMiddleY + smallMarkLineWidth, ArrayMarks, Type, Settings.Line);
                            break;
                        case TypeAxis.Vertical:
                            DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, lineAreaMiddleX - smallMarkLineWidth,
                                lineAreaMiddleX + smallMarkLineWidth, ArrayMarks, Type, Settings.Line);
                            break;
                    }
                }

                // Major ticks reach the long way toward larger Y on a horizontal axis and toward
                // smaller X on a vertical one, and only the small length the other way.
                if (Settings.IsDrawMajorMarks && ArraySignedMarks != null)
                {
                    switch (Type)
                    {
                        case TypeAxis.Horizontal:
                            DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, lineAreaMiddleY - smallMarkLineWidth, lineAreaMiddleY + bigMarkLineWidth, ArraySignedMarks, Type, Settings.Line);
                            break;
                        case TypeAxis.Vertical:
                            DrawGp.GraphicsObjects.DrawSetLine(simpleDrawer, AreaBoundary, lineAreaMiddleX - bigMarkLineWidth, lineAreaMiddleX + smallMarkLineWidth, ArraySignedMarks, Type, Settings.Line);
                            break;
                    }
                }
            }
            // Called even without settings, so the base class always finishes its own drawing.
            base.DrawDirect(simpleDrawer);
        }
        #endregion;

        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null;
        }
    }
}
