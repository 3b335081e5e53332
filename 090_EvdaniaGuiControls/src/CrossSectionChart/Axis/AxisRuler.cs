/*
 * Lays out and configures one axis ruler made of two child areas, a mark line and a mark title.
 * The property setters store the type, marks and settings and push them into the children through
 * the Transfer methods. A type change then flags the ruler for a resize, and a marks change flags
 * it for a redraw. On resize the ruler splits its boundary between the two children by
 * orientation, and it may draw only once Settings is non-null.
 */
using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart.Axis
{
    internal sealed class AxisRuler : GraphArea
    {
        /// <summary>
        /// A breadth in points; ConvertFromPointsToUnits turns it into drawer units before layout
        /// and width checks.
        /// </summary>
        internal const int AXIS_RULLER_BREADTH = 15;
        private TypeAxis m_type;
        private IAxisMarkArray m_marks;
        private ISignedAxisMarkArray m_signedMarks;
        private IAxisRulerAreaSetting m_settings;

        public AxisMarkLine MarkLine { get; } = new();

        public AxisMarkTitle MarkTitle { get; } = new();

        /// <summary>
        /// Settings is still null here, so both children start with null settings until Settings is
        /// assigned.
        /// </summary>
        public AxisRuler()
        {
            AddGraphArea(MarkLine);
            AddGraphArea(MarkTitle);
            m_drawWithoutBuffering = true;
            m_useStoredBuffer = false;
            TransferSettingsToChildren();
        }

        public string Unit
        {
            get => MarkTitle.Unit;
            set => MarkTitle.Unit = value;
        }

        public TypeAxis Type
        {
            get => m_type;
            set
            {
                m_type = value;
                TransferTypeToChildren();
                // A new orientation changes the layout, so a resize is requested, not just a
                // redraw.
                IsNeedResize = true;
            }
        }

        public void TransferTypeToChildren()
        {
            if (MarkLine != null)
            {
                MarkLine.Type = m_type;
            }

            if (MarkTitle != null)
            {
                MarkTitle.Type = m_type;
            }
        }

        /// <summary>
        /// Plain marks go only to MarkLine; MarkTitle never receives them.
        /// </summary>
        public IAxisMarkArray ArrayMarks
        {
            get => m_marks;
            set
            {
                m_marks = value;
                TransferMarksToChildren();
                IsNeedRedraw = true;
            }
        }

        public void TransferMarksToChildren()
        {
            if (MarkLine != null)
            {
                MarkLine.ArrayMarks = m_marks;
            }
        }

        /// <summary>
        /// Signed marks carry labels, and both the line and the title receive them.
        /// </summary>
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

        public void TransferSignedMarksToChildren()
        {
            if (MarkLine != null)
            {
                MarkLine.ArraySignedMarks = m_signedMarks;
            }
            if (MarkTitle != null)
            {
                MarkTitle.ArraySignedMarks = m_signedMarks;
            }
        }

        public IAxisRulerAreaSetting Settings
        {
            get => m_settings;
            set
            {
                m_settings = value;
                // Assigning null leaves the children with their previous settings, but CanDrawArea
                // still sees the null and blocks drawing.
                if (m_settings != null) TransferSettingsToChildren();
            }
        }

        public void TransferSettingsToChildren()
        {
            if (MarkLine != null)
            {
                MarkLine.Settings = m_settings;
            }

            if (MarkTitle != null)
            {
                MarkTitle.Settings = m_settings;
            }
        }

        /// <summary>
        /// A general transfer pushes only the settings; type and marks reach the children through
        /// their own setters or Transfer methods.
        /// </summary>
        public override void TransferToChildren()
        {
            TransferSettingsToChildren();
        }

        protected override Rectangle ClipRectangle
        {
            get
            {
                var clippedRectangle = AreaBoundary.CloneRectangle();
                if (m_type == TypeAxis.Horizontal)
                {
                    // Only horizontal rulers get a wider clip, by a twentieth of the width on each
                    // side: width 200 at X 0 becomes X -10 and width 220; integer division drops
                    // any remainder.
                    clippedRectangle.X = AreaBoundary.X - AreaBoundary.Width / 20;
                    clippedRectangle.Width = AreaBoundary.Width + AreaBoundary.Width / 10;
                }

                return clippedRectangle;
            }
        }

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            // Child layout runs only for a non-empty boundary; the base resize runs in every case.
            if (IsNotEmpty)
            {
                int revizedWidth;

                switch (Type)
                {
                    case TypeAxis.Horizontal:
                        {
                            // Horizontal: the converted breadth is passed to GetSubArea2X1, and
                            // cell [0,0] goes to MarkLine and [1,0] to MarkTitle.
                            revizedWidth = simpleDrawer.ConvertFromPointsToUnits(AXIS_RULLER_BREADTH);
                            var subAreas = AreaBoundary.GetSubArea2X1(revizedWidth);
                            MarkLine.Resize(subAreas[0, 0], simpleDrawer);
                            MarkTitle.Resize(subAreas[1, 0], simpleDrawer);
                            break;
                        }
                    case TypeAxis.Vertical:
                    {
                        // Vertical: the value passed is Width minus the line breadth, and
                        // MarkTitle is placed in [0,0] before MarkLine in [0,1].
                        revizedWidth = Width - simpleDrawer.ConvertFromPointsToUnits(AXIS_RULLER_BREADTH);
                        var subAreas = AreaBoundary.GetSubArea1X2(revizedWidth);
                        MarkTitle.Resize(subAreas[0, 0], simpleDrawer);
                        MarkLine.Resize(subAreas[0, 1], simpleDrawer);
                        break;
                    }
                }
            }

            base.ResizeSubArea(simpleDrawer);
        }

        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            // For Horizontal or Vertical the result is the sum of the children's required widths;
            // for any other Type value it stays at the converted breadth.
            int requiredWidth = simpleDrawer.ConvertFromPointsToUnits(AXIS_RULLER_BREADTH);
            if (m_type == TypeAxis.Horizontal || m_type == TypeAxis.Vertical)
            {
                requiredWidth = MarkTitle.GetRequiredWidth(simpleDrawer) + MarkLine.GetRequiredWidth(simpleDrawer);
            }

            return requiredWidth;
        }

        internal override bool CanDrawArea()
        {
            // Drawing needs a non-null Settings in addition to the base conditions.
            return base.CanDrawArea() && Settings != null;
        }
    }
}
