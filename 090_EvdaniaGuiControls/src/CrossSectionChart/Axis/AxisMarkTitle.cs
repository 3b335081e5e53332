/*
 * Draws the value label for each signed mark and the axis unit caption, and reports how much room
 * they need across the axis. That room is measured from a fixed sample value repeated over the
 * configured number of label lines, so it does not depend on the actual labels. At draw time each
 * label is placed at its mark's coordinate along the axis and at the area's middle across it,
 * either flattened onto one line or padded to the fixed line count. The unit is positioned by
 * LabelStrategy and centred at that point.
 */
using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart.Axis
{
    internal sealed class AxisMarkTitle : GraphArea
    {
        private TypeAxis m_type;
        private ISignedAxisMarkArray m_signedMarks;
        private IAxisRulerAreaSetting m_settings;
        private string m_unit = String.Empty;
        /// <summary>
        /// Number of lines every label occupies; the value 1 flattens multi-line labels onto one
        /// line.
        /// </summary>
        private short m_amountOfLabelLines = 1;

        #region Constructord
        public AxisMarkTitle()
        {
            m_drawWithoutBuffering = true;
            m_useStoredBuffer = false;
        }
        #endregion

        #region Properties
        public short AmountOfLinesInLabel
        {
            get => m_amountOfLabelLines;
            set => m_amountOfLabelLines = value;
        }

        public TypeAxis Type
        {
            get => m_type;
            set
            {
                m_type = value;
                IsNeedResize = true;
            }
        }

        public string Unit
        {
            get => m_unit;
            // Null becomes an empty string and leading and trailing whitespace is dropped, so
            // Unit.Length below counts neither.
            set => m_unit = value == null ? string.Empty : value.Trim();
        }

        public ISignedAxisMarkArray ArraySignedMarks
        {
            get => m_signedMarks;
            set
            {
                m_signedMarks = value;
                // Marks set a resize here, unlike AxisMarkLine, where they only set a redraw.
                IsNeedResize = true;
            }
        }

        public IAxisRulerAreaSetting Settings
        {
            get => m_settings;
            set
            {
                m_settings = value;
                if (m_settings != null)
                {
                    TransferSetingsToChildren();
                }
            }
        }
        #endregion

        #region Public methods
        public void TransferSetingsToChildren()
        {
        }

        /// <summary>
        /// Fixed sample used to size the labels and as the minimum width template when placing the
        /// unit caption.
        /// </summary>
        public string GetMaxMarkTitle()
        {
            return "0000.0";
        }

        /// <summary>
        /// Precondition: simpleDrawer must be non-null whenever values or units are drawn, because
        /// its GetStringSize is called without a check.
        /// </summary>
        public int GetRequiredWidth(ISimpleDrawer simpleDrawer)
        {
            int requredWidth = 0;

            if (Settings != null)
            {
                if (Settings.IsDrawValues || Settings.IsDrawUnits)
                {
                    string signString = GetMaxMarkTitle();

                    // The loop starts at 1, so an AmountOfLinesInLabel of 0 or less still measures
                    // one line; with 3, the sample appears three times, joined by
                    // Environment.NewLine.
                    for (int i = 1; i < m_amountOfLabelLines; i++)
                    {
                        signString = signString + Environment.NewLine + GetMaxMarkTitle();
                    }


                    Size requredSize = simpleDrawer.GetStringSize(
                        signString,
                        Settings.Text.Font);

                    // A horizontal axis needs the text height and a vertical one the text width;
                    // any other type gets 0.
                    if (m_type == TypeAxis.Horizontal)
                    {
                        requredWidth = requredSize.Height;
                    }
                    else if (m_type == TypeAxis.Vertical)
                    {
                        requredWidth = requredSize.Width;
                    }
                }
            }

            return requredWidth;
        }
        #endregion

        protected override System.Drawing.Rectangle ClipRectangle
        {
            get
            {
                System.Drawing.Rectangle clipEx = SubAreaUtils.CloneRectangle(AreaBoundary);
                // Only a horizontal axis is widened, by a twentieth on each side: X=200 and
                // Width=100 give 195..305. Vertical titles clip to the boundary.
                if (m_type == TypeAxis.Horizontal)
                {
                    clipEx.X = AreaBoundary.X - AreaBoundary.Width / 20;
                    clipEx.Width = AreaBoundary.Width + AreaBoundary.Width / 10;
                }
                return clipEx;
            }
        }

        #region Drawing
        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (Settings != null)
            {
                if (Settings.IsDrawValues)
                {
                    // Middle gives the fixed cross-axis coordinate; the along-axis coordinate
                    // comes from each mark.
                    Point pntMarkTitle = Middle;
                    if (ArraySignedMarks != null)
                    {
                        for (int j = 0; j < ArraySignedMarks.Count; j++) // Маркировка осей
                        {
                            Point pntLable = m_type == TypeAxis.Horizontal ?
                                new Point(ArraySignedMarks[j].Mark, pntMarkTitle.Y) :
                                new Point(pntMarkTitle.X, ArraySignedMarks[j].Mark);

                            String strLable = ArraySignedMarks[j].Label;
                            // Empty segments between consecutive line breaks are dropped, so a
                            // blank line does not count toward the line total below.
                            String[] words = strLable.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                            // Single-line mode joins the parts in reverse order with spaces: "top"
                            // over "bottom" becomes "bottom top".
                            if (m_amountOfLabelLines == 1)
                            {
                                strLable = String.Empty;
                                for (int k = 0; k < words.Length; k++)
                                {
                                    strLable = strLable + words[words.Length - 1 - k] + " ";
                                }

                                strLable = strLable.Trim();
                            }
                            else
                            {
                                // Multi-line mode appends blank lines until the count reaches
                                // AmountOfLinesInLabel. A one-line label with 3 configured gets
                                // two more lines of a single space, so every label has the same
                                // height. A label that already has more lines keeps them all.
                                for (int k = words.Length; k < m_amountOfLabelLines; k++)
                                {
                                    strLable = strLable + Environment.NewLine + " ";
                                }
                            }

                            simpleDrawer.DrawHorizontalString(pntLable, strLable, m_settings.Text);
                        }
                    }
                }

                if (Settings.IsDrawUnits)
                {
                    // Placement uses the longer of the sample and the unit: "m" is placed like
                    // "0000.0", while a unit of six or more characters is used itself.
                    string signString = GetMaxMarkTitle();

                    if (Unit.Length >= signString.Length)
                    {
                        signString = Unit;
                    }

                    LabelStrategy labelStrategy = new LabelStrategy();

                    // The drawn text is always Unit; signString only feeds the location
                    // calculation.
                    Point stnLocation = labelStrategy.GetAxisTitleLocationPoint(this, simpleDrawer, signString);

                    simpleDrawer.DrawHorizontalString(
                        new TextBinding(
                            stnLocation,
                            StringAlignment.Center,
                            StringAlignment.Center),
                        Unit,
                        m_settings.Text);
                }
            }

            base.DrawDirect(simpleDrawer);
        }
        #endregion;

        internal override bool CanDrawArea()
        {
            return base.CanDrawArea() && Settings != null;
        }
    }
}
