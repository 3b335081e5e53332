/*
 * Builds the cursor readout shown in a FlexChart header. For one or two DateTime cursor positions
 * it finds each series' y value, interpolating linearly between the neighbouring rows of that
 * series' DataTable, and writes the text into Chart.Header. GetDataTable resolves a series to its
 * table through the tag dictionary, and GetSeriesValue does the lookup. The two Set overloads
 * format the results, with the two-cursor overload laying out aligned columns through the nested
 * LabelText. Every table is read with column 0 as the y value and column 1 as the DateTime x
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Evdania.Viewer.Core
{
    internal class UCShowGraph_CursorText
    {
        /// <summary>
        /// Collects four-cell rows and renders them as tab-separated lines whose cells are
        /// space-padded to the widest cell of their column. Rows must be added before GetLabelText,
        /// which recomputes the column widths on each call.
        /// </summary>
        internal class LabelText
        {
            private List<string[]> texts;
            private List<float> colWidths;
            private Font font;
            /// <summary>
            /// Created on first measurement as a 1x1 bitmap and reused only to obtain a Graphics
            /// for measuring text.
            /// </summary>
            private Image image;
            private int maxCols = 4;
            
            internal LabelText(Font font)
            {
                this.texts = new List<string[]>();
                this.colWidths = new List<float>();
                this.font = font;
            }
            internal void AddRow(string name, string wert1, string wert2, string diff)
            {
                this.texts.Add(new string[] { name, wert1, wert2, diff });
            }
            internal string GetLabelText()
            {
                string content = "";
                this.colWidths.Clear();
                // Widths are measured before the empty check, so with no rows every column width
                // is 0 and an empty string is returned.
                for (int i = 0; i < maxCols; i++)
                {
                    this.colWidths.Add(this.MaxColWidth(i));
                }

                if (this.texts.Count == 0)
                {
                    return content;
                }
                content += this.GetRow(0);

                for (int i = 1; i < this.texts.Count; i++)
                {
                    content += this.GetRow(i);
                }
                return content;
            }
            private float MaxColWidth(int col)
            {
                float max = 0;
                for (int i = 0; i < texts.Count; i++)
                {
                    max = Math.Max(GetTextSize(texts[i][col]), max);
                }
                return max;
            }
            private string GetRow(int row)
            {
                string[] text = this.texts[row];
                // The name column is followed by two tabs and the others by one. The header row's
                // last cell carries its own newline, so a blank line follows that row.
                return $"{this.Paste(text, 0)}\t\t{this.Paste(text, 1)}\t{this.Paste(text, 2)}\t{this.Paste(text, 3)}\n";
            }
            private string Paste(string[] text, int col)
            {
                string toPaste = text[col];
                // A cell already at least as wide as its column comes back unchanged.
                if (GetTextSize(toPaste) >= this.colWidths[col])
                {
                    return toPaste;
                }
                string padding = "";
                // Pads with underscores while measuring because MeasureString's default layout
                // does not count trailing spaces, then swaps them for spaces. The result only
                // matches the measured width in a fixed-pitch font. Example: with 7px per
                // character, a 21px cell in a 30px column gets one underscore (28 < 30), then a
                // second (35), and stops.
                while (GetTextSize(toPaste + padding) < this.colWidths[col])
                {
                    padding += "_";
                }
                return toPaste + padding.Replace('_', ' ');
            }
            private float GetTextSize(string text)
            {
                if (this.image == null)
                {
                    this.image = new Bitmap(1, 1);
                }
                using (Graphics g = Graphics.FromImage(this.image))
                {
                    return g.MeasureString(text, this.font).Width;
                }
            }
        }
        private C1.Win.Chart.FlexChart Chart { get; set; }
        private DateTime _min;
        private DateTime _max;
        /// <summary>
        /// Maps each chart series to the tag GetDataTable uses to locate its data. A series missing
        /// from this map makes GetDataTable throw, and the Set loops catch that.
        /// </summary>
        private Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag> _tags;
        private DataSet _dataSet;
        private ETextPositionCursor _textPosition;

        internal UCShowGraph_CursorText(C1.Win.Chart.FlexChart chart, Dictionary<C1.Win.Chart.Series, UcShowGraph_Tag> tags, DateTime min, DateTime max, DataSet dataset)
        {
            this.Chart = chart;
            this._min = min;
            this._max = max;
            this._tags = tags;
            this._dataSet = dataset;
        }
        /// <summary>
        /// Writes the cursor time, a blank line, then one "name\t: value" line per series that has
        /// a value at xValue into the chart header. It returns an empty string in every case,
        /// including non-DateTime input, so the header is the real output.
        /// </summary>
        public string Set(object xValue, ETextPositionCursor textPosition)
        {
            this._textPosition = textPosition;
            string labelText = "";
            if (xValue == null || !(xValue is DateTime))
            {
                return "";
            }
            foreach (C1.Win.Chart.Series s in this.Chart.Series)
            {
                string xText = "---";
                string yText = "---";
                string valueText = "\t: ";

                try
                {
                    double? y = this.GetSeriesValue(s, (DateTime)xValue);

                    xText = xValue.ToString();
                    if (y.HasValue)
                    {
                        // N4 gives four decimals with culture-specific group separators, e.g.
                        // 1234.56789 becomes 1,234.5679 in an English culture.
                        yText = Math.Round(y.Value, 4).ToString("N4");
                    }

                    if (yText != "---")
                    {
                        // The first series with a value starts the text with the cursor time and a
                        // blank line; each later one appends a line break first.
                        if (!string.IsNullOrEmpty(labelText))
                        {
                            labelText += "\n";
                        }
                        else
                        {
                            labelText = xText + "\n" + "\n";
                        }
                        // Line breaks inside series names are flattened so each series stays on
                        // one line.
                        labelText += s.Name.Replace("\n", " ") + valueText + yText;
                    }

                }
                catch (Exception)
                {
                }
                
                // The header is rewritten on every series pass, so its final content is the text
                // built after the last series; with no series the header is left untouched.
                C1.Win.Chart.ChartStyle style = this.Chart.Header.Style;
                style.StrokeWidth = 2;
                style.VerticalText= true;
                this.Chart.Header.Content = labelText;
                this.Chart.Header.HorizontalAlignment = ToHorizontalAlignment(this._textPosition);
                this.Chart.Invalidate();
            }
            return "";
        }
        /// <summary>
        /// Two-cursor readout: a table holding, per series, the name, the value at each cursor and
        /// the first value minus the second.
        /// </summary>
        public string Set(object xValue1, object xValue2, ETextPositionCursor textPosition)
        {
            this._textPosition = textPosition;
            string labelText = "";

            if (xValue2 == null && xValue1 == null)
            {
                return "";
            }

            // A single non-null cursor falls back to the one-cursor overload; the DateTime check
            // below then returns, because null fails the is test.
            if (xValue1 == null)
            {
                this.Set(xValue2, textPosition);
            }

            if (xValue2 == null)
            {
                this.Set(xValue1, textPosition);
            }

            if (!(xValue1 is DateTime) || !(xValue2 is DateTime))
            {
                return "";
            }

            // A fixed-pitch font lets LabelText's space padding line the columns up, and LabelText
            // measures with this same font.
            Font newFont = new Font("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Chart.Font = newFont;

            LabelText labelText1 = new LabelText(this.Chart.Font);
            labelText1.AddRow("Name", ((DateTime)xValue1).ToString("HH:mm:ss"), ((DateTime)xValue2).ToString("HH:mm:ss"), "Differenz\n");

            foreach (C1.Win.Chart.Series s in this.Chart.Series)
            {
                string xText = "---";
                string yText = "---";
                string yText1 = "---";
                string yText2 = "---";

                try
                {
                    double? y1 = this.GetSeriesValue(s, (DateTime)xValue1);
                    double? y2 = this.GetSeriesValue(s, (DateTime)xValue2);

                    if (y1.HasValue)
                    {
                        yText1 = Math.Round(y1.Value, 4).ToString("N4");
                    }
                    if (y2.HasValue)
                    {
                        yText2 = Math.Round(y2.Value, 4).ToString("N4");
                    }
                    if (y1.HasValue && y2.HasValue)
                    {
                        // The difference appears only when both cursors hit data, e.g. 5.0 at the
                        // first and 3.5 at the second give 1.5000.
                        yText = Math.Round(y1.Value - y2.Value, 4).ToString("N4");
                    }

                    // A series is listed if at least one cursor has a value, and the missing side
                    // shows "---".
                    if (yText1 != "---" || yText2 != "---")
                    {
                        if (!string.IsNullOrEmpty(labelText))
                        {
                            labelText += "\n";
                        }
                        else
                        {
                            labelText = xText + "\n" + "\n";
                        }
                        string text = s.Name.Replace("\n", " ");
                        labelText1.AddRow(text, yText1, yText2, yText);
                    }
                }
                catch (Exception)
                {
                    // A series whose lookup throws, such as one without a tag, is skipped.
                    continue;
                }               
            }
            C1.Win.Chart.ChartStyle style = this.Chart.Header.Style;
            style.StrokeWidth = 2;
            style.VerticalText = true;
            this.Chart.Header.Content = labelText1.GetLabelText();
            this.Chart.Header.HorizontalAlignment = ToHorizontalAlignment(this._textPosition);
            this.Chart.Invalidate();
            return "";
        }
        /// <summary>
        /// Any position other than Left, Right or Center falls back to Left.
        /// </summary>
        private C1.Chart.HorizontalAlignment ToHorizontalAlignment(ETextPositionCursor textPosition)
        {
            switch (textPosition)
            {
                case ETextPositionCursor.Left: return C1.Chart.HorizontalAlignment.Left;
                case ETextPositionCursor.Right: return C1.Chart.HorizontalAlignment.Right;
                case ETextPositionCursor.Center: return C1.Chart.HorizontalAlignment.Center;
                default: return C1.Chart.HorizontalAlignment.Left;
            }
        }
        /// <summary>
        /// Scans rows in table order for the first row whose x is later than, or formats the same
        /// as, xValue (r_left), keeping the last earlier row as r_right. A formatted match returns
        /// that row's y; otherwise y is interpolated between the two rows. Example: r_right at
        /// 10:00:00 with 2, r_left at 10:00:10 with 4, and xValue 10:00:05 give p = (5-10)/(0-10) =
        /// 0.5 and 4 + (2-4)*0.5 = 3. A cursor before the first row or after the last gives null.
        /// Results rely on rows being in ascending x order.
        /// </summary>
        private double? GetSeriesValue(C1.Win.Chart.Series series, DateTime xValue)
        {
            double? result = null;
            DataTable datentabelle = this.GetDataTable(series);
            if (datentabelle == null)
            {
                return null;
            }

            DataRow r_left = null;
            DataRow r_right = null;

            foreach(DataRow r in datentabelle.Rows)
            {
                object xObject = r[1];
                if (xObject is DateTime)
                {
                    DateTime xDateTime = (DateTime)xObject;
                    // Comparing ToString output treats times that format identically as equal,
                    // e.g. times within the same second under the default format.
                    if (xDateTime > xValue || xDateTime.ToString() == xValue.ToString())
                    {
                        r_left = r;
                        break;
                    }
                    r_right = r;
                }
            }

            if (r_left != null)
            {
                if (((DateTime)r_left[1]).ToString() == xValue.ToString())
                {
                    result = (double)r_left[0];
                }
                else if (r_right != null)
                {
                    long x = xValue.Ticks;
                    long x1 = ((DateTime)r_left[1]).Ticks;
                    long x2 = ((DateTime)r_right[1]).Ticks;
                    double y1 = (double)r_left[0];
                    double y2 = (double)r_right[0];
                    double p = (double)(x - x1) / (double)(x2 - x1);
                    double outputValue = y1 + (y2 - y1 ) * p;
                    result = outputValue;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the largest double in column 0 and sets xValue to the x of its first occurrence,
        /// since a tie does not replace it. With no double rows it returns double.MinValue and
        /// xValue stays null; without a table it returns null.
        /// </summary>
        public double? GetSeriesMax(C1.Win.Chart.Series series, out DateTime? xValue)
        {
            xValue = null;
            DataTable datentabelle = this.GetDataTable(series);
            if (datentabelle == null)
            {
                return null;
            }

            double? max = double.MinValue;

            foreach(DataRow r in datentabelle.Rows)
            {
                if (r[0] is double && max < (double) r[0])
                {
                    max = (double)r[0];
                    xValue = r[1] as DateTime?;
                }
            }
            return max;
        }
        /// <summary>
        /// Mirrors GetSeriesMax: it returns the smallest double, keeps the first occurrence on
        /// ties, and returns double.MaxValue when no row holds a double.
        /// </summary>
        public double? GetSeriesMin(C1.Win.Chart.Series series, out DateTime? xValue)
        {
            xValue = null;
            DataTable datentabelle = this.GetDataTable(series);
            if (datentabelle == null)
            {
                return null;
            }

            double? min = double.MaxValue;

            foreach(DataRow r in datentabelle.Rows)
            {
                if (r[0] is double && min > (double) r[0])
                {
                    min = (double)r[0];
                    xValue = r[1] as DateTime?;

                }
            }
            return min;
        }
        /// <summary>
        /// A non-null TableName selects that table from the DataSet, giving null if the set has no
        /// such table. Otherwise only a "Messdaten" tag falls back to the series' own DataSource,
        /// and every other case gives null. The dictionary lookup throws for a series without a
        /// tag.
        /// </summary>
        private DataTable GetDataTable(C1.Win.Chart.Series series)
        {
            DataTable datatable = null;
            string tableName = _tags[series].TableName;
            if (tableName != null)
            {
                datatable = this._dataSet.Tables[tableName];
            }
            else if(_tags[series].StringTag == "Messdaten")
            {
                 datatable = series.DataSource as DataTable;
            }
            return datatable;
        }
    }
}
