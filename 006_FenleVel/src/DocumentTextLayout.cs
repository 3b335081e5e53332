/*
 * Lays out styled text runs and embedded objects with GDI+ and draws them. It wraps the character
 * sequence into lines, resolves tab stops and justification, stacks the lines at an angle, and
 * then paints them or reports element geometry. Layout is the entry point: it measures every item,
 * picks the wrap limit az from the angle, breaks lines, measures them through MeasureLines and
 * ArrangeLine, and then places each line's centre and decides how many lines fit. The drawing and
 * geometry methods read the centres (l, k), widths (h) and heights (g) that Layout leaves on each
 * TextLine. ArrangeLine writes tab stops into the nested run classes, and DrawWithTabs,
 * MeasureWithTabs and GetCharOffsets read them back through StringFormat.SetTabStops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

using C1.FenleVel;
using C1.Util.Win;

internal class DocumentTextLayout : LayoutBase<double>
{
	/// <summary>
	/// MeasureTrailingSpaces makes measured widths include trailing blanks, which the tab and
	/// justification arithmetic depends on. NoWrap and NoClip keep GDI+ from wrapping or cutting
	/// runs, because line breaking is done here.
	/// </summary>
	internal const StringFormatFlags DefaultFormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

	/// <summary>
	/// Shared by every instance and every nested run. All position comparisons in this class go
	/// through its G, L, GEQ, LEQ and EQ instead of the raw operators.
	/// </summary>
	private static Utils.FC comparer;
	private static StringFormat horizontalFormat;
	private static StringFormat verticalFormat;
	/// <summary>
	/// Set from ao at the start of each Layout, in document units. A positive value indents
	/// paragraph first lines; a negative value indents the other lines by its magnitude.
	/// </summary>
	private double paragraphIndent;

	/// <summary>
	/// Both formats are copies of GenericTypographic, so they can carry changed flags. The vertical
	/// one adds DirectionVertical. ActiveStringFormat picks one of them.
	/// </summary>
	static DocumentTextLayout()
	{
		comparer = new Utils.FC(0.02);
		horizontalFormat = new StringFormat(StringFormat.GenericTypographic);
		verticalFormat = new StringFormat(StringFormat.GenericTypographic);
		horizontalFormat.FormatFlags = DefaultFormatFlags;
		verticalFormat.FormatFlags = DefaultFormatFlags | StringFormatFlags.DirectionVertical;
	}

	private double ToDocument(double a)
	{
		return Utils.ConvertUnits(a, y, UnitTypeEnum.Document, z, 0f);
	}

	/// <summary>
	/// Scales a length by 72/3 and divides it by a point size. For example, 30 with a 12-point font
	/// gives 30*72/3/12 = 60.
	/// </summary>
	private double RelativeToFontSize(double a, float b)
	{
		return a * 72d / 3d / b;
	}

	private double FromDocument(double a)
	{
		return Utils.ConvertUnits(a, UnitTypeEnum.Document, y, 0f, z);
	}

	private PointD PointFromDocument(PointD a)
	{
		return Utils.m_ar(a, UnitTypeEnum.Document, y, 0f, 0f, z, z);
	}

	private void FindFittingLines(double a, out double b, out int c)
	{
		b = 0d;
		double lastSpacing = 0d;
		double lastHeight = 0d;
		c = 0;
		while (c < al.Count)
		{
			TextLine line = (TextLine)al[c];
			double spacing = GetLineSpacing(line);
			double height = line.j;
			if (comparer.G(b + spacing, a) || comparer.G(b + height, a))
			{
				// When the next line does not fit, the last accepted line ends at its height
				// rather than its spacing, so the extra spacing is taken back. On the first line
				// both saved values are 0 and b stays 0.
				if (comparer.G(b + height, a)) b -= lastSpacing - lastHeight;
				else
				{
					b += height;
					c++;
				}
				b = FromDocument(b);
				return;
			}
			b += spacing;
			lastSpacing = spacing;
			lastHeight = height;
			c++;
		}
		// Every line fitted, so the trailing spacing of the last line is replaced by its height.
		c = al.Count;
		b = FromDocument(b - lastSpacing + lastHeight);
	}

	private double GetLineIndent(int a)
	{
		if ((a == 0 && p_k) || (a > 0 && al[a - 1].p_a))
		{
			if (!comparer.LEQ(paragraphIndent, 0d)) return paragraphIndent;
			return 0d;
		}
		if (!comparer.LEQ(paragraphIndent, 0d)) return 0d;
		return Math.Abs(paragraphIndent);
	}

	private double GetLineSpacing(TextLine a)
	{
		return a.j * p_p;
	}

	/// <summary>
	/// With p_w set, text runs along the Y axis in the vertical format, so the measured height is
	/// the length.
	/// </summary>
	private float MeasureTextLength(Graphics a, string b, Font c, StringFormat d)
	{
		SizeF size = a.MeasureString(b, c, int.MaxValue, d);
		if (!p_w) return size.Width;
		return size.Height;
	}

	/// <summary>
	/// Objects report the width stored by ObjectRun.Measure. Text is measured with the run's
	/// effective font, which is the script font for sub- and superscript.
	/// </summary>
	private double MeasureRun(LayoutEngine.LayoutItem a, int b, int c)
	{
		if (a is ObjectRun) return ((ObjectRun)a).p_b;
		string text = m_ak(b, c);
		return MeasureTextLength(aa, text, ((FontRun)a).EffectiveFont, ActiveStringFormat);
	}

	private RectangleD GetCharRect(TextLine a, LayoutBase<double>.ElementBase b, int c)
	{
		ShapeRun shape = b as ShapeRun;
		if (shape != null) return new RectangleD(0d, 0d, shape.Width, shape.idf);
		return ((TabbedTextRun)b).GetCharBounds(this, a, c);
	}

	/// <summary>
	/// Measures b characters from position a, which may span several items. m_i gives the item
	/// index and the offset in it for a position. A count of -1 means up to the end of the last
	/// item.
	/// </summary>
	private double MeasureRange(int a, int b)
	{
		int firstItem, firstOffset;
		m_i(a, out firstItem, out firstOffset);
		int lastItem, lastOffset;
		if (b == -1)
		{
			lastItem = aq.Count - 1;
			lastOffset = aq[lastItem].nrs - 1;
		}
		else m_i(a + b - 1, out lastItem, out lastOffset);

		double result;
		if (firstItem == lastItem) result = MeasureRun(aq[firstItem], a, b);
		else
		{
			// Multi-item case: the tail of the first item, each whole middle item, then the first
			// lastOffset + 1 characters of the last item. Items are addressed by their own start
			// position p_b and length nrs.
			result = MeasureRun(aq[firstItem], aq[firstItem].p_b + firstOffset, aq[firstItem].nrs - firstOffset);
			for (int i = firstItem + 1; i < lastItem; i++)
			{
				result += MeasureRun(aq[i], aq[i].p_b, aq[i].nrs);
			}
			result += MeasureRun(aq[lastItem], aq[lastItem].p_b, lastOffset + 1);
		}
		return result;
	}

	/// <summary>
	/// Greedy line breaking. Each line starts at its indent, and x follows the end of the current
	/// segment while characters are added. It stops before the first character that would push x
	/// past az, or at CR/LF. Each finished line is appended to al through CreateLine.
	/// </summary>
	private void BreakLines()
	{
		int pos = 0;
		while (pos < ak.Length)
		{
			int lineStart = pos;
			int segmentStart = lineStart;
			TabAlignmentEnum tabAlignment = TabAlignmentEnum.Left;
			// Called with al.Count, which is the index the new line will have, so paragraph
			// indents apply while breaking.
			double startX = GetLineIndent(al.Count);
			double tabStart = startX;
			double tabPos = startX;
			double x = startX;
			int charLength = 1;
			while (pos < ak.Length && ak[pos] != '\r' && ak[pos] != '\n')
			{
				if (ak[pos] == '\t')
				{
					// Selects the first explicit tab stop that lies strictly to the right of x;
					// stops at or before x are skipped.
					int tab = 0;
					while (tab < ap.Count && comparer.LEQ(GetTabPosition(tab), x)) tab++;
					if (tab < ap.Count)
					{
						// A stop beyond az ends the line with the tab consumed, so the next line
						// does not start with that tab.
						if (comparer.G(GetTabPosition(tab), az))
						{
							pos++;
							break;
						}
						tabStart = x;
						tabPos = GetTabPosition(tab);
						tabAlignment = ap[tab].p_b;
					}
					else
					{
						int item, offset;
						m_i(pos, out item, out offset);
						// Past the last explicit stop, the tab advances by four times the height
						// of the font at this position. The line also ends here if that jump would
						// pass az.
						double defaultTab = (aq[item] as FontRun).EffectiveFont.GetHeight(aa) * 4f;
						if (comparer.G(x + defaultTab, az))
						{
							pos++;
							break;
						}
						tabStart = x;
						tabPos = x + defaultTab;
						tabAlignment = TabAlignmentEnum.Left;
					}
					// Text after a tab is measured as a new segment, starting at the character
					// after the tab.
					x = tabPos;
					segmentStart = pos = pos + 1;
				}
				else
				{
					byte charKind;
					// m_b returns how many positions the character at pos takes, so pos steps by
					// charLength rather than by 1.
					LayoutEngine.m_b(ak, pos, out charLength, out charKind);
					double width = MeasureRange(segmentStart, pos - segmentStart + charLength);
					// Center keeps the segment centred on tabPos, and Right ends it at tabPos.
					// Both fall back to flowing from tabStart once the segment would cross it.
					// Example for Center with tabPos 100 and tabStart 40: a width of 30 gives x =
					// 115, but a width of 140 gives 100 - 70 < 40, so x = 180.
					switch (tabAlignment)
					{
					case TabAlignmentEnum.Center:
						if (comparer.GEQ(tabPos - width / 2d, tabStart)) x = tabPos + width / 2d;
						else x = tabStart + width;
						break;
					case TabAlignmentEnum.Right:
						if (comparer.GEQ(tabPos - width, tabStart)) x = tabPos;
						else x = tabStart + width;
						break;
					default:
						x = tabPos + width;
						break;
					}
					if (comparer.G(x, az)) break;
					pos += charLength;
				}
			}
			// Only a line that stopped on CR or LF counts as a hard break; width overflow and a
			// tab past az do not.
			bool hardBreak = pos < ak.Length && (ak[pos] == '\r' || ak[pos] == '\n');
			if (pos < ak.Length && ak[pos] != '\r' && ak[pos] != '\n')
			{
				// If not even one character fit, one is forced onto the line so the outer loop
				// always advances. Otherwise m_g moves the break point back from the overflow
				// position.
				if (pos == lineStart) pos += charLength;
				else m_g(lineStart, ref pos);
			}
			int lineEnd = pos;
			// m_d can move pos past lineEnd. That difference becomes the third length given to
			// CreateLine, and the next line starts at the new pos.
			LayoutEngine.m_d(ak, ref pos);
			// Trailing spaces are excluded only from the fourth length; lineEnd still counts them.
			int trimmedEnd = lineEnd;
			while (trimmedEnd > lineStart && ak[trimmedEnd - 1] == ' ') trimmedEnd--;
			al.Add(CreateLine(lineStart, lineEnd - lineStart, pos - lineStart, trimmedEnd - lineStart, hardBreak));
		}
	}

	/// <summary>
	/// Advances the character position b and the offset d in run c. When d reaches the run's length
	/// tpm, it moves to the next run, skipping empty runs, resets d and returns true. Example with
	/// run lengths [3, 0, 2] at c = 0, d = 2: d becomes 3, c passes run 1 and stops at 2, d = 0,
	/// and the method returns true.
	/// </summary>
	private bool NextChar(TextLine a, ref int b, ref int c, ref int d)
	{
		b++;
		d++;
		if (d < a[c].tpm) return false;
		do
		{
			c++;
		}
		while (c < a.Count && a[c].tpm == 0);
		d = 0;
		return true;
	}

	private double GetTabPosition(int a)
	{
		return ToDocument(ap[a].p_a);
	}

	/// <summary>
	/// Computes the line width h and each run's Width, and turns tabs and, under justification,
	/// spaces into per-run tab stops. tabChar, tabRun and tabOffset end at the last tab, or just
	/// before the first character if there is none. The justification pass starts from there.
	/// </summary>
	private void ArrangeLine(int a)
	{
		TextLine line = (TextLine)al[a];
		int length = m_k(line);
		int end = line.c + length;
		int tabChar = -1;
		int tabRun = -1;
		int tabOffset = -1;
		int spaces = 0;
		bool hasTabs = false;
		for (int i = line.c; i < end && !hasTabs; i++)
		{
			if (ak[i] == '\t') hasTabs = true;
		}
		// Without tabs, every run is measured on its own and the widths are summed. Every space on
		// the line can take justification.
		if (!hasTabs)
		{
			line.h = 0d;
			foreach (LayoutEngine.Element element in line)
			{
				TabbedTextRun run = element as TabbedTextRun;
				if (run != null)
				{
					string text = m_ak(line.c + run.b, run.tpm);
					run.Width = MeasureTextLength(aa, text, run.FontItem.EffectiveFont, ActiveStringFormat);
					line.h += run.Width;
				}
				else line.h += ((ShapeRun)element).Width;
			}
			// Offset -1 makes the first NextChar below land on the line's first character with
			// offset 0.
			tabChar = line.c - 1;
			tabRun = 0;
			tabOffset = -1;
			for (int i = line.c; i < end; i++)
			{
				if (ak[i] == ' ') spaces++;
			}
		}
		else
		{
			// With tabs, x is tracked as in BreakLines, but per run, so each run's Width covers
			// the space its text occupies after tab alignment.
			double indent = GetLineIndent(a);
			double segmentX = indent;
			double correction = 0d;
			double runStart = indent;
			int run = 0;
			int segmentOffset = 0;
			int offset = 0;
			double tabPos = indent;
			TabAlignmentEnum tabAlignment = TabAlignmentEnum.Left;
			char tabLeader = ' ';
			double tabStart = indent;
			double x = indent;
			double segmentWidth = 0d;
			double prevRunsWidth = 0d;
			double runWidth = 0d;
			int pos = line.c;
			bool overflow = false;
			while (pos < end)
			{
				if (ak[pos] == '\t')
				{
					// Closes the previous tab: its stop width is the distance from where that
					// segment's run began to where the aligned text starts.
					if (tabRun >= 0)
					{
						TabbedTextRun tabbed = line[tabRun] as TabbedTextRun;
						tabbed.AddTabStop(tabOffset, x - segmentWidth - segmentX, tabLeader);
						// Corrects the tab run's width by what was recorded in correction when
						// that run closed, compared with the space the aligned segment left.
						tabbed.Width -= correction - (x - tabStart - segmentWidth);
					}
					int tab = 0;
					while (tab < ap.Count && comparer.LEQ(GetTabPosition(tab), x)) tab++;
					if (tab < ap.Count)
					{
						tabPos = GetTabPosition(tab);
						tabAlignment = ap[tab].p_b;
						tabLeader = ap[tab].p_c;
					}
					else
					{
						// The default stop uses the font of the run holding the tab, four times
						// its height, as in BreakLines.
						double defaultTab = (line[run] as TabbedTextRun).FontItem.EffectiveFont.GetHeight(aa) * 4f;
						tabPos = x + defaultTab;
						tabAlignment = TabAlignmentEnum.Left;
						tabLeader = ' ';
					}
					overflow = false;
					tabChar = pos;
					tabRun = run;
					tabOffset = offset;
					segmentX = runStart;
					tabStart = x;
					x = tabPos;
					segmentWidth = 0d;
					prevRunsWidth = 0d;
					runWidth = 0d;
					segmentOffset = offset + 1;
					// Spaces before the last tab are no longer counted, because only the text
					// after it is justified.
					spaces = 0;
				}
				else
				{
					if (ak[pos] == ' ') spaces++;
					// Measures the current run from the segment start through this character.
					// Earlier runs of the same segment add prevRunsWidth to give the full segment
					// width.
					runWidth = MeasureRun(line[run].a, line.c + line[run].b + segmentOffset, offset - segmentOffset + 1);
					segmentWidth = prevRunsWidth + runWidth;
					switch (tabAlignment)
					{
					case TabAlignmentEnum.Center:
						if (comparer.GEQ(tabPos - segmentWidth / 2d, tabStart)) x = tabPos + segmentWidth / 2d;
						else
						{
							x = tabStart + segmentWidth;
							overflow = true;
						}
						// For centred and right stops, a run that began after the tab run has its
						// start moved back with the aligned text.
						if (tabRun != run && tabRun >= 0) runStart = x - runWidth;
						break;
					case TabAlignmentEnum.Right:
						if (comparer.GEQ(tabPos - segmentWidth, tabStart)) x = tabPos;
						else
						{
							x = tabStart + segmentWidth;
							overflow = true;
						}
						if (tabRun != run && tabRun >= 0) runStart = x - runWidth;
						break;
					default:
						x = tabPos + segmentWidth;
						break;
					}
				}
				int currentRun = run;
				// When the next character is in a new run, the finished run's Width becomes the x
				// distance it covered, and the segment continues from there.
				if (NextChar(line, ref pos, ref run, ref offset))
				{
					TabbedTextRun finished = line[currentRun] as TabbedTextRun;
					if (finished != null)
					{
						finished.Width = x - runStart;
						if (currentRun == tabRun) correction = x - tabStart - segmentWidth;
					}
					runStart = x;
					prevRunsWidth += runWidth;
					segmentOffset = offset;
				}
			}
			if (tabRun >= 0)
			{
				TabbedTextRun tabbed = line[tabRun] as TabbedTextRun;
				double tabWidth = x - segmentWidth - segmentX;
				// Adds one unit to the last stop when its centred or right-aligned segment did not
				// fit before tabStart.
				if (overflow) tabWidth++;
				tabbed.AddTabStop(tabOffset, tabWidth, tabLeader);
				tabbed.Width -= correction - (x - tabStart - segmentWidth);
			}
			line.h = x - indent;
		}

		// Justification only applies to alignments d and e. For d, a line without spaces returns
		// here.
		if (spaces <= 0 && ah == LayoutEngine.Alignment.d) return;
		bool justify = ah == LayoutEngine.Alignment.d || ah == LayoutEngine.Alignment.e;
		if (justify)
		{
			// The last line is justified only when p_t or p_m is set. A line with p_a set takes
			// p_u.
			if (a == al.Count - 1) justify = p_t || p_m;
			else if (line.p_a) justify = p_u;
		}
		if (!justify) return;

		// Spreads the unused width evenly over the counted spaces. Example: az 500, h 440, indent
		// 0 and 4 spaces give 15 extra per space.
		double extra = (az - line.h - GetLineIndent(a)) / spaces;
		NextChar(line, ref tabChar, ref tabRun, ref tabOffset);
		int wordStart = tabOffset;
		bool changed = false;
		while (tabChar < end)
		{
			if (ak[tabChar] == ' ')
			{
				TabbedTextRun spaceRun = line[tabRun] as TabbedTextRun;
				// Measures the run up to and including this space, with its earlier spaces already
				// turned into tabs. Each new stop is then the previous stops plus this word plus
				// the extra.
				double width = spaceRun.MeasureWithTabs(this, line, tabOffset + 1, wordStart, tabOffset - wordStart);
				spaceRun.AddTabStop(tabOffset, width + extra, ' ');
				changed = true;
			}
			int previousRun = tabRun;
			if (NextChar(line, ref tabChar, ref tabRun, ref tabOffset))
			{
				if (changed)
				{
					// Once a run with new stops ends, its Width is measured again with all its
					// spaces as tabs, so drawing and hit testing match the widened spacing.
					TabbedTextRun finishedRun = (TabbedTextRun)line[previousRun];
					finishedRun.Width = finishedRun.MeasureWithTabs(this, line, finishedRun.tpm, wordStart, finishedRun.tpm - wordStart);
				}
				changed = false;
				wordStart = tabOffset;
			}
		}
	}

	/// <summary>
	/// For each line, collects the largest element idf and slt values into g and i, then arranges
	/// the line and aligns its elements vertically. It keeps the totals: ba is the widest line
	/// including indent, bb the widest without it, bc the tallest g, and bd the summed spacing.
	/// </summary>
	private void MeasureLines()
	{
		m_m();
		ba = 0d;
		bb = 0d;
		bc = 0d;
		bd = 0d;
		for (int i = 0; i < al.Count; i++)
		{
			TextLine line = (TextLine)al[i];
			line.g = 0d;
			line.h = 0d;
			line.i = 0d;
			for (int j = 0; j < line.Count; j++)
			{
				LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[j];
				// Prepare is empty for both element kinds shown here.
				element.Prepare(line, this);
				if (element.idf > line.g) line.g = element.idf;
				if (element.slt > line.i) line.i = element.slt;
			}
			ArrangeLine(i);
			double top = double.MaxValue;
			double bottom = double.MinValue;
			// ExpandBounds sets each element's vertical offset c and widens top and bottom to
			// cover it.
			foreach (LayoutEngine.Element item in line)
			{
				((LayoutBase<double>.ElementBase)item).ExpandBounds(line, ref top, ref bottom);
			}
			if (comparer.GEQ(top, 0d)) top = 0d;
			// Superscripts can give a negative top. All elements then move down by that amount so
			// the top lands at 0. Example: top -3 and bottom 20 move elements down by 3, and g
			// grows to 23.
			if (comparer.L(top, 0d))
			{
				foreach (LayoutEngine.Element item in line)
				{
					((LayoutBase<double>.ElementBase)item).c -= top;
				}
			}
			if (comparer.GEQ(line.g, bottom)) bottom = line.g;
			if (comparer.L(line.g, bottom - top)) line.g = bottom - top;
			// The line's advance j is g divided by ad, or by ae when ag is not 0, with the sign
			// removed.
			if (ag == 0) line.j = Math.Abs(line.g / ad);
			else line.j = Math.Abs(line.g / ae);
			if (comparer.L(bb, line.h)) bb = line.h;
			if (comparer.L(bc, line.g)) bc = line.g;
			double indent = GetLineIndent(i);
			if (comparer.L(ba, line.h + indent)) ba = line.h + indent;
			// The last line adds only its own j, so no spacing is left after it.
			if (i == al.Count - 1) bd += line.j;
			else bd += GetLineSpacing(line);
		}
	}

	/// <summary>
	/// Multiplies by the 2x2 matrix [[ad, -ae], [ae, ad]].
	/// </summary>
	private PointD Rotate(PointD a)
	{
		return new PointD(a.X * ad - a.Y * ae, a.X * ae + a.Y * ad);
	}

	/// <summary>
	/// Builds a rectangle at (e, f) with width g and height h in a frame where Y grows upward, so
	/// the bottom is f - h. Each corner is rotated, shifted by a + c on X, and mirrored on Y around
	/// b, plus d, into the Y-down drawing frame. The corners come back in order top-left,
	/// top-right, bottom-right, bottom-left.
	/// </summary>
	private void GetRotatedCorners(double a, double b, double c, double d, double e, double f, double g, double h, out PointD i, out PointD j, out PointD k, out PointD l)
	{
		i = new PointD(e, f);
		k = new PointD(e + g, f - h);
		j = new PointD(k.X, i.Y);
		l = new PointD(i.X, k.Y);

		i = Rotate(i);
		i.X = i.X + a + c;
		i.Y = b - i.Y + d;
		j = Rotate(j);
		j.X = j.X + a + c;
		j.Y = b - j.Y + d;
		k = Rotate(k);
		k.X = k.X + a + c;
		k.Y = b - k.Y + d;
		l = Rotate(l);
		l.X = l.X + a + c;
		l.Y = b - l.Y + d;
	}

	private RectangleD GetLineRect(int a)
	{
		RectangleD rect = new RectangleD();
		double indent = GetLineIndent(a);
		TextLine line = (TextLine)al[a];
		// p_q makes every line use the default left placement. Alignments d and e span from the
		// indent to az, and c pushes the line against az.
		switch (p_q ? LayoutEngine.Alignment.a : ah)
		{
		case LayoutEngine.Alignment.c:
			rect.X = az - line.h;
			rect.Width = line.h;
			break;
		case LayoutEngine.Alignment.b:
			rect.X = indent + (az - indent - line.h) / 2d;
			rect.Width = line.h;
			break;
		case LayoutEngine.Alignment.d:
		case LayoutEngine.Alignment.e:
			rect.X = indent;
			rect.Width = az - indent;
			break;
		default:
			rect.X = indent;
			rect.Width = line.h;
			break;
		}
		// The rectangle is centred vertically on the line centre k.
		rect.Y = line.k - line.g / 2d;
		rect.Height = line.g;
		return rect;
	}

	/// <summary>
	/// In vertical mode, the element's offset and line height are applied along X and its extent
	/// along Y. c is the x position in the line.
	/// </summary>
	private RectangleD GetElementRect(TextLine a, LayoutBase<double>.ElementBase b, double c, double d, double e)
	{
		if (p_w) return new RectangleD(a.l + a.g / 2d - b.c - b.LineHeight, a.k - az / 2d + c, e, d);
		return new RectangleD(a.l - az / 2d + c, a.k - a.g / 2d + b.c, d, e);
	}

	/// <summary>
	/// Returns true when the laid-out block does not fit in c, widened by one pixel on each side.
	/// The block is bb by bd, swapped when ag is not 0. It is placed by ah and ai, with c, d and e
	/// all pushed to the far side, and then converted to pixels with the resolutions d and e.
	/// </summary>
	protected override bool IsClipped(int a, int b, Rectangle c, float d, float e)
	{
		RectangleD rect = RectangleD.Empty;
		if (ag == 0)
		{
			rect.Width = bb;
			rect.Height = bd;
		}
		else
		{
			rect.Width = bd;
			rect.Height = bb;
		}

		LayoutEngine.Alignment align = ah;
		if (align == LayoutEngine.Alignment.b) rect.X = (az - rect.Width) / 2d;
		else if (align == LayoutEngine.Alignment.c || align == LayoutEngine.Alignment.d || align == LayoutEngine.Alignment.e) rect.X = az - rect.Width;

		align = ai;
		if (align == LayoutEngine.Alignment.b) rect.Y = (bf - rect.Height) / 2d;
		else if (align == LayoutEngine.Alignment.c || align == LayoutEngine.Alignment.d || align == LayoutEngine.Alignment.e) rect.Y = bf - rect.Height;

		rect = Utils.m_aq(rect, UnitTypeEnum.Document, UnitTypeEnum.Pixel, 0f, 0f, d, e);
		rect.X += a;
		rect.Y += b;
		c.Inflate(1, 1);
		return !c.Contains(Utils.Round(rect));
	}

	/// <summary>
	/// Clears the measurements Layout fills, so a later Layout starts from zero.
	/// </summary>
	protected override void Reset()
	{
		base.Reset();
		az = 0d;
		ba = 0d;
		bb = 0d;
		bc = 0d;
		bd = 0d;
		be = 0d;
		bf = 0d;
	}

	protected override LayoutEngine.ScriptStyle CreateTextItem(Style a, int b, int c, string d, int e, C1Hyperlink f, C1LinkTarget g)
	{
		return new FontRun(this, a, b, c, d, e, f, g);
	}

	protected override LayoutEngine.SizedItem CreateObjectItem(Style a, ItemSource b, int c, C1Hyperlink d, C1LinkTarget e)
	{
		return new ObjectRun(this, a, b, c, d, e);
	}

	protected override LayoutEngine.LineElement CreateLine(int a, int b, int c, int d, bool e)
	{
		return new TextLine(a, b, c, d, e);
	}

	/// <summary>
	/// a and b are the available width and height. c and d choose whether av and aw are derived
	/// from the content or set from a and b.
	/// </summary>
	protected override void Layout(double a, double b, bool c, bool d)
	{
		paragraphIndent = ToDocument(ao);
		double width = ToDocument(a);
		double height = ToDocument(b);
		// GraphicsScope keeps aa in document units for all measuring below and restores it
		// afterwards.
		using (new GraphicsScope(aa))
		{
			foreach (LayoutEngine.LayoutItem item in aq)
			{
				item.Measure(this);
			}
			m_f(width, height, c, d);
			base.m_l();
			// At 0 or 180 degrees lines run along the width, and at 90 or 270 along the height.
			if (LayoutEngine.AngleMath.EQ(ac, 0d) || LayoutEngine.AngleMath.EQ(ac, 180d)) az = width;
			else if (LayoutEngine.AngleMath.EQ(ac, 90d) || LayoutEngine.AngleMath.EQ(ac, 270d)) az = height;
			else
			{
				// At other angles the wrap limit is chosen so that a line plus the tallest
				// nonempty item both fit once rotated. Example: width 200, maxHeight 20, ad 0.8
				// and ae 0.6 give (200 - 12) / 0.8 = 235.
				double maxHeight = 0d;
				foreach (LayoutEngine.LayoutItem item in aq)
				{
					if (item.nrs > 0)
					{
						double itemHeight;
						if (item is FontRun) itemHeight = ((LayoutBase<double>.TextElementBase)item).p_a;
						else itemHeight = ((ObjectRun)item).p_a;
						if (comparer.G(itemHeight, maxHeight)) maxHeight = itemHeight;
					}
				}
				if (ag == 0) az = Math.Abs((width - Math.Abs(maxHeight * ae)) / ad);
				else az = Math.Abs((height - Math.Abs(maxHeight * ad)) / ae);
			}

			// With p_q set, or when am.m_al(p_f) is false, m_h replaces the greedy break.
			// MeasureLines runs in both cases.
			if (p_q || !am.m_al(p_f)) m_h();
			else BreakLines();
			MeasureLines();
			// With p_q the wrap limit becomes the widest measured line.
			if (p_q) az = ba;

			// For angles not on a multiple of 90, be is the margin the rotated line ends reach
			// past half the line stack. It is kept at both ends of the stacking direction.
			if (LayoutEngine.AngleMath.EQ(ac % 90d, 0d)) be = 0d;
			else
			{
				double lineWidth = p_q ? ba : az;
				PointD left = new PointD(-lineWidth / 2d, bc / 2d);
				PointD right = new PointD(lineWidth + left.X, left.Y);
				left = Rotate(left);
				right = Rotate(right);
				if (ag == 0)
				{
					double reach = Math.Max(Math.Abs(left.Y), Math.Abs(right.Y));
					be = Math.Abs(reach - Math.Abs(bc / ad / 2d));
				}
				else
				{
					double reach = Math.Max(Math.Abs(left.X), Math.Abs(right.X));
					be = Math.Abs(reach - Math.Abs(bc / ae / 2d));
				}
			}

			double[] spacings = new double[al.Count];
			for (int i = 0; i < al.Count; i++)
			{
				TextLine line = (TextLine)al[i];
				if (i == al.Count - 1) spacings[i] = line.j;
				else spacings[i] = GetLineSpacing(line);
			}

			if (ag == 0) bf = height - be * 2d;
			else bf = width - be * 2d;
			// When the text does not fit in the space left after both margins, the vertical
			// alignment field ai is reset to a. The reset lasts into later calls.
			if (comparer.GEQ(bd, bf)) ai = LayoutEngine.Alignment.a;

			// direction is af or ag. The value 1 stacks from the top or left edge; other values
			// count start from the far edge.
			int direction;
			double available;
			if (ag == 0)
			{
				direction = af;
				available = height;
			}
			else
			{
				direction = ag;
				available = width;
			}

			double start;
			switch (ai)
			{
			case LayoutEngine.Alignment.c:
				if (direction == 1) start = available - bd - be;
				else start = available - be;
				break;
			case LayoutEngine.Alignment.b:
				// Centring example with direction 1: available 300, be 0 and bd 100 give start =
				// 100.
				double offset = (available - be * 2d - bd) / 2d;
				if (direction == 1) start = offset + be;
				else start = offset + bd + be;
				break;
			case LayoutEngine.Alignment.d:
				// Distributed alignment adds an equal share of the free space after every line
				// except the last.
				double gap = (bf - bd - be * 2d) / (al.Count - 1);
				for (int i = 0; i < al.Count - 1; i++) spacings[i] += gap;
				if (direction == 1) start = be;
				else start = available - be;
				break;
			default:
				if (direction == 1) start = be;
				else start = bd + be;
				break;
			}

			PointD origin;
			if (ag == 0)
			{
				double size;
				// With c set, the width is the rotated bounding width of the widest line and the
				// tallest line, and av is reported from it. Otherwise a is kept.
				if (c)
				{
					size = Math.Abs(ba * ad) + Math.Abs(bc * ae);
					av = FromDocument(size);
				}
				else
				{
					size = width;
					av = a;
				}
				origin = new PointD(size / 2d, start);
			}
			else
			{
				double size;
				if (d)
				{
					size = Math.Abs(ba * ae) + Math.Abs(bc * ad);
					aw = FromDocument(size);
				}
				else
				{
					size = height;
					aw = b;
				}
				origin = new PointD(start, size / 2d);
			}

			// Each line centre is half its j past origin along the stacking direction. The origin
			// then advances by that line's spacing. Example with af 1, start 10, j 12 and spacing
			// 14: centres at 16 and 30.
			for (int i = 0; i < al.Count; i++)
			{
				TextLine line = (TextLine)al[i];
				line.l = origin.X + ag * line.j / 2d;
				line.k = origin.Y + af * line.j / 2d;
				origin.X += ag * spacings[i];
				origin.Y += af * spacings[i];
			}

			if (ag == 0)
			{
				// Everything counts as fitting when d is set or the stack is no taller than bf.
				// Only at exactly 0 degrees is a partial count of fitting lines computed. Other
				// angles give ax = -1 and p_v false.
				if (d || comparer.GEQ(bf, bd))
				{
					aw = FromDocument(bd + be * 2d);
					ax = al.Count;
					p_v = true;
				}
				else if (LayoutEngine.AngleMath.EQ(ac, 0d))
				{
					FindFittingLines(height, out aw, out ax);
					p_v = ax >= al.Count;
				}
				else
				{
					aw = b;
					ax = -1;
					p_v = false;
				}
			}
			else if (c || comparer.GEQ(bf, bd))
			{
				av = FromDocument(bd + be * 2d);
				ax = al.Count;
				p_v = true;
			}
			else if (comparer.EQ(ac, 90d))
			{
				FindFittingLines(width, out av, out ax);
				p_v = ax >= al.Count;
			}
			else
			{
				av = a;
				ax = -1;
				p_v = false;
			}

			ay = 0;
			// Sums d over the lines that fit; when ax is -1 nothing is added.
			for (int i = 0; i < ax; i++) ay += al[i].d;
			m_j();
		}
	}

	/// <summary>
	/// Draws line b offset by (c, d) in document units. f carries the current hyperlink across
	/// calls so that link transitions are issued once per change, not once per element.
	/// </summary>
	protected void DrawItem(Graphics a, int b, double c, double d, RectangleD e, ref C1Hyperlink f)
	{
		TextLine line = (TextLine)al[b];
		double indent = GetLineIndent(b);
		double x;
		// Justified lines start at the indent like left-aligned ones, because their extra width is
		// already in their tab stops.
		switch (ah)
		{
		case LayoutEngine.Alignment.b:
			x = indent + (az - indent - line.h) / 2d;
			break;
		case LayoutEngine.Alignment.c:
			x = az - line.h;
			break;
		default:
			x = indent;
			break;
		}

		using (Matrix matrix = new Matrix())
		{
			// Rotates about the line centre, moved by the drawing offset.
			matrix.RotateAt(-(float)ac, new PointF((float)(c + line.l), (float)(d + line.k)));
			if (!e.IsEmpty)
			{
				// Lines outside the clip rectangle e are skipped. At 0 degrees a plain rectangle
				// test is used, and otherwise the rotated outline is tested as a region.
				if (LayoutEngine.AngleMath.EQ(ac, 0d))
				{
					RectangleD bounds = new RectangleD(c + x, d + line.k - line.g / 2d, line.h, line.g);
					if (!bounds.m_a(comparer, e)) return;
				}
				else
				{
					PointF[] corners = new PointF[4];
					corners[0].X = (float)(c + x + line.l - az / 2d);
					corners[0].Y = (float)(d + line.k - line.g / 2d);
					corners[1].X = corners[0].X + (float)line.h;
					corners[1].Y = corners[0].Y;
					corners[2].X = corners[1].X;
					corners[2].Y = corners[1].Y + (float)line.g;
					corners[3].X = corners[0].X;
					corners[3].Y = corners[2].Y;
					matrix.TransformPoints(corners);
					using (GraphicsPath path = new GraphicsPath(corners, LayoutEngine.v))
					using (Region region = new Region(path))
					{
						if (!region.IsVisible(e.ToRectangleF())) return;
					}
				}
			}

			// Vertical text rotates by ac - 270 instead of ac.
			if (p_w)
			{
				matrix.Reset();
				matrix.RotateAt(-((float)ac - 270f), new PointF((float)(c + line.l), (float)(d + line.k)));
			}

			// The Transform getter returns a new Matrix, so this method owns saved and disposes it
			// after restoring.
			Matrix saved = a.Transform;
			a.Transform = matrix;
			int index, step;
			// With p_x set, elements are drawn last to first while x still grows, which reverses
			// their visual order.
			if (p_x)
			{
				index = line.Count - 1;
				step = -1;
			}
			else
			{
				index = 0;
				step = 1;
			}
			try
			{
				while (index >= 0 && index < line.Count)
				{
					LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[index];
					if (element.tpm != 0)
					{
						double extent = GetItemExtent(element);
						Color foreColor = Color.Empty;
						Color backColor = Color.Empty;
						bool underline = false;
						// Hyperlink colours and underline come from m_a. A missing fore colour
						// falls back to the style colour for p_f.
						if (element.a.p_c != null)
						{
							C1HyperlinkTextAttrs attrs = LayoutEngine.m_a(this, element.a) as C1HyperlinkTextAttrs;
							if (attrs != null)
							{
								foreColor = Utils.FromWpfColor(attrs.ForeColor);
								backColor = Utils.FromWpfColor(attrs.BackColor);
								underline = attrs.Underline;
							}
						}
						if (Utils.IsColorEmpty(foreColor)) foreColor = Utils.FromWpfColor(element.a.p_a.m_af(p_f));
						// When p_af is set and the link changes, o.m_p is called if f was not
						// null, and o.m_m is called for a new non-null link.
						if (p_af && !ReferenceEquals(element.a.p_c, f))
						{
							if (f != null) global::o.m_p(a);
							if (element.a.p_c != null) global::o.m_m(a, element.a.p_c, element.a.p_d, Rectangle.Empty);
							f = element.a.p_c;
						}

						RectangleD rect = GetElementRect(line, element, x, extent, element.LineHeight);
						rect.Offset(c, d);
						if (!Utils.IsColorEmpty(backColor))
						{
							using (SolidBrush brush = new SolidBrush(backColor))
							{
								a.FillRectangle(brush, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
							}
						}
						else if (!ReferenceEquals(element.a.p_a, p_e))
						{
							// Without a link background, elements whose style differs from p_e get
							// GraphicsUtils.m_m over their rectangle.
							GraphicsUtils.m_m(a, element.a.p_a, p_f, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
						}

						TabbedTextRun text = element as TabbedTextRun;
						if (text != null) text.DrawWithTabs(this, line, a, rect, foreColor, underline);
						else ((ShapeRun)element).DrawBox(this, line, a, rect);
						x += extent;
					}
					index += step;
				}
			}
			finally
			{
				a.Transform = saved;
				saved.Dispose();
			}
		}
	}

	protected override void Draw(Graphics a, int b, int c, Rectangle d)
	{
		// The pixel clip and offsets become document units, because GraphicsScope switches the
		// Graphics to that unit.
		RectangleD clip = Utils.m_aq((RectangleD)d, UnitTypeEnum.Pixel, UnitTypeEnum.Document, a.DpiX, a.DpiY, 0f, 0f);
		double offsetX = Utils.Round(Utils.ConvertUnits(b, UnitTypeEnum.Pixel, UnitTypeEnum.Document, a.DpiX, 0f));
		double offsetY = Utils.Round(Utils.ConvertUnits(c, UnitTypeEnum.Pixel, UnitTypeEnum.Document, a.DpiY, 0f));
		using (new GraphicsScope(a))
		{
			C1Hyperlink hyperlink = null;
			for (int i = 0; i < al.Count; i++)
			{
				DrawItem(a, i, offsetX, offsetY, clip, ref hyperlink);
			}
			// Issues o.m_p after the last line if a link was still current.
			if (p_af && hyperlink != null) global::o.m_p(a);
		}
	}

	protected override void Draw(GraphicsUtils.GdiDc a, int b, int c, Rectangle d)
	{
	}

	protected double GetItemExtent(LayoutEngine.Element a)
	{
		TabbedTextRun text = a as TabbedTextRun;
		if (text == null) return ((ShapeRun)a).Width;
		return text.Width;
	}

	/// <summary>
	/// Returns the four corners, in the caller's units, of character e in element c of line b. x is
	/// found as in DrawItem by adding the widths of the elements before c. The character box comes
	/// from GetCharRect and is rotated about the line centre.
	/// </summary>
	protected override PointD[] GetItemOutline(int a, int b, int c, int d, int e)
	{
		using (new GraphicsScope(aa))
		{
			TextLine line = (TextLine)al[b];
			LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[c];
			double indent = GetLineIndent(b);
			double x;
			switch (ah)
			{
			case LayoutEngine.Alignment.b:
				x = indent + (az - indent - line.h) / 2d;
				break;
			case LayoutEngine.Alignment.c:
				x = az - line.h;
				break;
			default:
				x = indent;
				break;
			}
			for (int i = 0; i < c; i++)
			{
				x += GetItemExtent(line[i]);
			}
			RectangleD charRect = GetCharRect(line, element, e);
			using (Matrix matrix = new Matrix())
			{
				// Vertical text swaps the character box's width and height to match the rotated
				// axes.
				if (p_w)
				{
					matrix.RotateAt(-((float)ac - 270f), new PointF((float)line.l, (float)line.k));
					double swap = charRect.Height;
					charRect.Height = charRect.Width;
					charRect.Width = swap;
				}
				else matrix.RotateAt(-(float)ac, new PointF((float)line.l, (float)line.k));

				RectangleD rect = GetElementRect(line, element, x, charRect.Width, charRect.Height);
				rect.Offset(charRect.X, charRect.Y);
				PointF[] points = new PointF[]
				{
					new PointF((float)rect.Left, (float)rect.Top),
					new PointF((float)rect.Right, (float)rect.Top),
					new PointF((float)rect.Right, (float)rect.Bottom),
					new PointF((float)rect.Left, (float)rect.Bottom)
				};
				matrix.TransformPoints(points);
				return new PointD[]
				{
					PointFromDocument((PointD)points[0]),
					PointFromDocument((PointD)points[1]),
					PointFromDocument((PointD)points[2]),
					PointFromDocument((PointD)points[3])
				};
			}
		}
	}

	internal StringFormat ActiveStringFormat
	{
		get { return p_w ? verticalFormat : horizontalFormat; }
	}

	public override void GetItemText(int a, int b, out string c, out double[] d)
	{
		using (new GraphicsScope(aa))
		{
			// Reads lines through p_ac rather than al.
			TextLine line = (TextLine)p_ac[a];
			LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[b];
			TabbedTextRun text = element as TabbedTextRun;
			if (text == null)
			{
				((ShapeRun)element).GetCharOffsets(this, line, aa, out c, out d);
				return;
			}
			text.GetCharOffsets(this, line, aa, out c, out d);
		}
	}

	/// <summary>
	/// Gives the rotated top-left corner of element b in line a, plus its width and height, all
	/// converted out of document units. Width and height swap for vertical text.
	/// </summary>
	public override void GetItemPosition(int a, int b, out PointD c, out double d, out double e)
	{
		using (new GraphicsScope(aa))
		{
			TextLine line = (TextLine)p_ac[a];
			LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[b];
			double indent = GetLineIndent(a);
			double x;
			switch (ah)
			{
			case LayoutEngine.Alignment.b:
				x = indent + (az - indent - line.h) / 2d;
				break;
			case LayoutEngine.Alignment.c:
				x = az - line.h;
				break;
			default:
				x = indent;
				break;
			}
			for (int i = 0; i < b; i++)
			{
				x += GetItemExtent(line[i]);
			}
			using (Matrix matrix = new Matrix())
			{
				double width, height;
				if (p_w)
				{
					matrix.RotateAt(-((float)ac - 270f), new PointF((float)line.l, (float)line.k));
					width = element.LineHeight;
					height = GetItemExtent(element);
				}
				else
				{
					matrix.RotateAt(-(float)ac, new PointF((float)line.l, (float)line.k));
					width = GetItemExtent(element);
					height = element.LineHeight;
				}
				RectangleD rect = GetElementRect(line, element, x, width, height);
				PointF[] points = new PointF[] { new PointF((float)rect.X, (float)rect.Y) };
				matrix.TransformPoints(points);
				c = PointFromDocument((PointD)points[0]);
				d = FromDocument(width);
				e = FromDocument(height);
			}
		}
	}

	/// <summary>
	/// Draws one element by itself with its top-left at pixel position (b, c). Empty elements draw
	/// nothing.
	/// </summary>
	public override void DrawItemAt(Graphics a, double b, double c, int d, int e)
	{
		TextLine line = (TextLine)al[d];
		LayoutBase<double>.ElementBase element = (LayoutBase<double>.ElementBase)line[e];
		if (element.tpm <= 0) return;

		double originX = Utils.Round(Utils.ConvertUnits(b, UnitTypeEnum.Pixel, UnitTypeEnum.Document, a.DpiX, 0f));
		double originY = Utils.Round(Utils.ConvertUnits(c, UnitTypeEnum.Pixel, UnitTypeEnum.Document, a.DpiY, 0f));
		using (new GraphicsScope(a))
		using (Matrix matrix = new Matrix())
		{
			double extent = GetItemExtent(element);
			// Rotates the element about its own centre to find the axis-aligned box of the rotated
			// shape.
			matrix.RotateAt(-(float)ac, new PointF((float)(originX + extent / 2d), (float)(originY + element.LineHeight / 2d)));
			PointF[] corners = new PointF[]
			{
				new PointF((float)originX, (float)originY),
				new PointF((float)(originX + extent), (float)originY),
				new PointF((float)(originX + extent), (float)(originY + element.LineHeight)),
				new PointF((float)originX, (float)(originY + element.LineHeight))
			};
			matrix.TransformPoints(corners);
			float minX = float.MaxValue;
			float minY = float.MaxValue;
			float maxX = float.MinValue;
			float maxY = float.MinValue;
			for (int i = 0; i < corners.Length; i++)
			{
				minX = Math.Min(minX, corners[i].X);
				minY = Math.Min(minY, corners[i].Y);
				maxX = Math.Max(maxX, corners[i].X);
				maxY = Math.Max(maxY, corners[i].Y);
			}
			RectangleF bounds = new RectangleF(minX, minY, maxX - minX, maxY - minY);
			// Undoes that rotation and rotates again about the centre of that box placed at the
			// origin. The rotated element then lies inside a box whose top-left is the origin.
			matrix.RotateAt((float)ac, new PointF((float)(originX + extent / 2d), (float)(originY + element.LineHeight / 2d)));
			matrix.RotateAt(-(float)ac, new PointF((float)(originX + bounds.Width / 2f), (float)(originY + bounds.Height / 2f)));

			Matrix saved = a.Transform;
			a.Transform = matrix;
			try
			{
				// Places the element so that its centre falls on the centre of the box.
				RectangleD rect = new RectangleD(originX + bounds.Width / 2f - extent / 2d, originY + bounds.Height / 2f - element.LineHeight / 2d, extent, element.LineHeight);
				TabbedTextRun text = element as TabbedTextRun;
				// Draws in the plain style colour, without link colours or underline.
				if (text != null) text.DrawWithTabs(this, line, a, rect, Utils.FromWpfColor(element.a.p_a.m_af(p_f)), false);
				else ((ShapeRun)element).DrawBox(this, line, a, rect);
			}
			finally
			{
				a.Transform = saved;
				saved.Dispose();
			}
		}
	}

	public override void GetItemCorners(int a, out PointD b, out PointD c, out PointD d, out PointD e)
	{
		TextLine line = (TextLine)al[a];
		RectangleD rect = GetLineRect(a);
		// Moves the line rectangle so that its centre is at X = 0 and its top is at g/2.
		// GetRotatedCorners then spans +g/2 to -g/2 around the line centre. Example: g 20 gives a
		// top of 10 and a bottom of -10 before the flip.
		rect.Offset(-az / 2d, -line.k + line.g);
		GetRotatedCorners(line.l, line.k, 0d, 0d, rect.Left, rect.Top, rect.Width, rect.Height, out b, out c, out d, out e);
		b = PointFromDocument(b);
		c = PointFromDocument(c);
		d = PointFromDocument(d);
		e = PointFromDocument(e);
	}

	public override double GetItemSpan(LayoutEngine.Element a)
	{
		LayoutBase<double>.ElementBase element = a as LayoutBase<double>.ElementBase;
		return FromDocument(element.BaselineOffset);
	}

	public override double GetTotalHeight()
	{
		return FromDocument(bc);
	}

	/// <summary>
	/// Switches a Graphics to document units and anti-aliased text, and restores both on Dispose.
	/// Clearing Target makes a second Dispose do nothing.
	/// </summary>
	private struct GraphicsScope : IDisposable
	{
		public Graphics Target;
		public GraphicsUnit SavedPageUnit;
		public System.Drawing.Text.TextRenderingHint SavedTextHint;

		public GraphicsScope(Graphics a)
		{
			Target = a;
			SavedPageUnit = a.PageUnit;
			SavedTextHint = a.TextRenderingHint;

			Target.PageUnit = GraphicsUnit.Document;
			Target.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		void IDisposable.Dispose()
		{
			if (Target != null)
			{
				Target.PageUnit = SavedPageUnit;
				Target.TextRenderingHint = SavedTextHint;
				Target = null;
			}
		}
	}

	/// <summary>
	/// A text item with its resolved font and, for sub- and superscript, a smaller script font.
	/// UpdateMetrics turns both into heights and ascents that TabbedTextRun reads through p_c and
	/// p_e.
	/// </summary>
	public class FontRun : LayoutBase<double>.TextElementBase
	{
		private Font font;
		private bool ownsFont;
		private Font scriptFont;

		public FontRun(DocumentTextLayout a, Style b, int c, int d, string e, int f, C1Hyperlink g, C1LinkTarget h) : base(a, b, c, d, g, h)
		{
			bool _a;
			// m_as also reports through _a whether the caller owns the returned font, which
			// decides whether it is disposed later.
			Font _b = b.m_as(a.p_f, out _a);

			if (string.IsNullOrEmpty(e))
			{
				font = _b;
				ownsFont = _a;
			}
			else
			{
				// A named face replaces the style's font. The new font is owned here, so the style
				// font is disposed if it was owned. f == int.MinValue selects charset 1.
				font = new Font(e, _b.Size, _b.Style, _b.Unit, f == int.MinValue ? (byte)1 : (byte)f, _b.GdiVerticalFont);
				if (_a) _b.Dispose();
				ownsFont = true;
			}
			// The script font is the base font at size / 1.5, so 12 points give 8.
			switch (((LayoutEngine.ScriptStyle)this).p_a)
			{
			case TextPositionEnum.Subscript:
				scriptFont = new Font(font.FontFamily, font.Size / 1.5f, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
				break;
			case TextPositionEnum.Superscript:
				scriptFont = new Font(font.FontFamily, font.Size / 1.5f, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
				break;
			}
		}

		/// <summary>
		/// p_b is the font height plus one, and p_c is the script height, or p_b when there is no
		/// script font. p_d and p_e scale these by each font's ascent over its height. Example: p_b
		/// 20, ascent 16 and height 20 give p_d 16.
		/// </summary>
		void UpdateMetrics(Graphics a)
		{
			p_b = font.GetHeight(a);
			p_b += 1;

			if (scriptFont == null) p_c = p_b;
			else p_c = scriptFont.GetHeight(a);

			Win32.LOGFONT _a = new Win32.LOGFONT();
			Win32.TEXTMETRIC _b = new Win32.TEXTMETRIC();
			GraphicsUtils.m_w(font, _a);

			Win32.LOGFONT _c = new Win32.LOGFONT();
			if (((LayoutEngine.ScriptStyle)this).p_a != TextPositionEnum.Normal) GraphicsUtils.m_w(scriptFont, _c);

			// GDI metrics need a device context; the HDC is released in finally, and Graphics
			// calls cannot be made on a until then.
			IntPtr _d = a.GetHdc();
			try
			{
				IntPtr _e = Win32.CreateFontIndirect(_a);
				IntPtr _f = Win32.SelectObject(_d, _e);
				Win32.GetTextMetrics(_d, ref _b);

				// Selects the previous font back before deleting the created one, so the DC never
				// holds a deleted font.
				Win32.SelectObject(_d, _f);
				Win32.DeleteObject(_e);

				p_d = p_b * _b.tmAscent / (double)_b.tmHeight;
				if (((LayoutEngine.ScriptStyle)this).p_a != TextPositionEnum.Normal)
				{
					// The outline metrics query is made only when this bit of tmPitchAndFamily is
					// set; otherwise p_f is 0. p_f is the line gap scaled to p_b, which
					// ExpandBounds uses to raise superscripts.
					if ((_b.tmPitchAndFamily & 4) != 0)
					{
						Win32.OUTLINETEXTMETRIC otm = new Win32.OUTLINETEXTMETRIC();
						Win32.GetOutlineTextMetrics(_d, ref otm);
						p_f = p_b * otm.otmLineGap / (double)_b.tmHeight;
					}
					else p_f = 0;

					_e = Win32.CreateFontIndirect(_c);
					_f = Win32.SelectObject(_d, _e);
					Win32.GetTextMetrics(_d, ref _b);

					Win32.SelectObject(_d, _f);
					Win32.DeleteObject(_e);
					
					p_e = p_c * _b.tmAscent / (double)_b.tmHeight;
				}
				else
				{
					p_e = p_d;
					p_f = 0;
				}
			}
			finally
			{
				a.ReleaseHdc(_d);
			}
		}

		/// <summary>
		/// The base font is disposed only when owned. The script font is always created here, so it
		/// is always disposed.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (font != null && ownsFont)
			{
				font.Dispose();
				font = null;
			}
			if (scriptFont != null)
			{
				scriptFont.Dispose();
				scriptFont = null;
			}
		}

		public override void Measure(LayoutEngine a)
		{
			base.Measure(a);
			UpdateMetrics(a.p_a);
		}

		public override Style.v ToStyleSnapshot()
		{
			return new Style.v(font, false);
		}

		public Font BaseFont { get { return font; } }
		public Font ScriptFont { get { return scriptFont; } }

		public Font EffectiveFont { get { return (scriptFont != null ? scriptFont : font); } }

		public override FontStyle Style { get { return font.Style; } }
		public override string FontName { get { return font.Name; } }
	}

	/// <summary>
	/// Takes its width into p_b and height into p_a from the size its source reports.
	/// </summary>
	public class ObjectRun : LayoutBase<double>.ObjectElementBase
	{
		public ObjectRun(DocumentTextLayout a, Style b, ItemSource c, int d, C1Hyperlink e, C1LinkTarget f) : base(a, b, c, d, e, f) { }

		public override void Measure(LayoutEngine a)
		{
			base.Measure(a);
			SizeD _a = ((LayoutEngine.SizedItem)this).p_a.qfp();
			p_b = _a.Width;
			p_a = _a.Height;
		}
	}

	public class TextLine : LayoutBase<double>.LineBase
	{
		public TextLine(int a, int b, int c, int d, bool e) : base(a, b, c, d, e) { }

		/// <summary>
		/// Font items become text elements that carry tab stops; every other item becomes a shape
		/// element.
		/// </summary>
		protected override LayoutEngine.Element CreateElement(LayoutEngine.LayoutItem a, int b, int c)
		{
			if (a is FontRun) return new TabbedTextRun(a, b, c);
			return new ShapeRun(a, b);
		}
	}

	public class TabStopData : ICloneable
	{
		/// <summary>
		/// Stores b as the distance from the previous stop, which is the form
		/// StringFormat.SetTabStops expects. Example: adding 50 and then 80 stores widths 50 and
		/// 30. LastCharVisible reflects only the last added character.
		/// </summary>
		public void Add(int a, double b, char c)
		{
			Array.Resize(ref TabPositions, TabPositions == null ? 1 : TabPositions.Length + 1);
			Array.Resize(ref TabWidths, TabWidths == null ? 1 : TabWidths.Length + 1);
			Array.Resize(ref TabChars, TabChars == null ? 1 : TabChars.Length + 1);

			for (int i = 0; i < TabWidths.Length - 1; i++) b -= TabWidths[i];
			
			TabPositions[TabPositions.Length - 1] = a;
			TabWidths[TabWidths.Length - 1] = (float)b;
			TabChars[TabChars.Length - 1] = c;

			LastCharVisible = !LayoutEngine.m_e(c);
		}

		/// <summary>
		/// Clones every array so that the copy and the original can gain stops independently.
		/// </summary>
		public TabStopData Copy()
		{
			return new TabStopData
			{
				LastCharVisible = LastCharVisible,
				TabPositions = TabPositions == null ? null : (int[])TabPositions.Clone(),
				TabWidths = TabWidths == null ? null : (float[])TabWidths.Clone(),
				TabChars = TabChars == null ? null : (char[])TabChars.Clone()
			};
		}

		#region ICloneable

		object ICloneable.Clone()
		{
			return Copy();
		}

		#endregion

		public bool LastCharVisible;
		public int[] TabPositions;
		public float[] TabWidths;
		public char[] TabChars;
	}

	public class TabbedTextRun : LayoutBase<double>.TabbedElementBase
	{
		private double width;
		private TabStopData tabStops;

		public TabbedTextRun(LayoutEngine.LayoutItem a, int b, int c) : base(a, b, c) { }

		public void AddTabStop(int a, double b, char c)
		{
			if (tabStops == null) tabStops = new TabStopData();
			tabStops.Add(a, (float)b, c);
		}

		public override void Prepare(LayoutBase<double>.LineBase a, LayoutBase<double> b)
		{
		}

		/// <summary>
		/// Normal text is placed at line.i minus its own slt. Superscript moves up by the font's
		/// p_f, and subscript sits on the bottom of the line height g.
		/// </summary>
		public override void ExpandBounds(LayoutBase<double>.LineBase a, ref double b, ref double c)
		{
			switch (((LayoutEngine.ScriptStyle)FontItem).p_a)
			{
			case TextPositionEnum.Normal:
				this.c = a.i - slt;
				break;
			case TextPositionEnum.Superscript:
				this.c = -FontItem.p_f;
				break;
			case TextPositionEnum.Subscript:
				this.c = a.g - LineHeight;
				break;
			}
			if (comparer.L(this.c, b)) b = this.c;
			if (comparer.G(this.c + LineHeight, c)) c = this.c + LineHeight;
		}

		/// <summary>
		/// Measures the first c characters of the run with d..d+e-1 turned from spaces into tabs,
		/// using this run's stops. A format is copied only when stops exist, and it is disposed
		/// here.
		/// </summary>
		public double MeasureWithTabs(DocumentTextLayout a, TextLine b, int c, int d, int e)
		{
			StringBuilder _a = new StringBuilder(a.m_ak(b.c + base.b, c));
			_a.Replace(' ', '\t', d, e);

			StringFormat _b = a.ActiveStringFormat;

			if (tabStops != null)
			{
				_b = new StringFormat(a.ActiveStringFormat);
				_b.SetTabStops(0f, tabStops.TabWidths);
			}
			try
			{
				return a.MeasureTextLength(a.aa, _a.ToString(), FontItem.EffectiveFont, _b);
			}
			finally
			{
				if (_b != a.ActiveStringFormat) _b.Dispose();
			}
		}

		public RectangleD GetCharBounds(DocumentTextLayout a, TextLine b, int c)
		{
			using (StringFormat _a = new StringFormat(a.ActiveStringFormat))
			{
				if (tabStops != null && tabStops.TabWidths.Length > 0) _a.SetTabStops(0f, tabStops.TabWidths);
				
				// Asks GDI+ for the box of the single character at offset c in the run's text,
				// laid out with the same stops. An empty rectangle comes back unless exactly one
				// region is returned.
				_a.SetMeasurableCharacterRanges(new CharacterRange[] { new CharacterRange(c, 1) });

				string _b = a.m_ak(b.c + base.b, tpm);
				Region[] _c = a.aa.MeasureCharacterRanges(_b, FontItem.EffectiveFont, new RectangleF(0, 0, float.MaxValue, float.MaxValue), _a);

				try
				{
					if (_c == null || _c.Length != 1) return RectangleD.Empty;
					return (RectangleD)_c[0].GetBounds(a.aa);
				}
				finally
				{
					for (int i = 0; i < _c.Length; i++) _c[i].Dispose();
				}
			}
		}

		/// <summary>
		/// Returns the run's text with tab positions as tabs and, when stops exist, one value per
		/// character. The values are NaN except at tab positions, which hold the stop's width less
		/// the text since the previous stop, scaled by RelativeToFontSize. Without stops the
		/// offsets are null.
		/// </summary>
		public void GetCharOffsets(DocumentTextLayout a, TextLine b, Graphics c, out string d, out double[] e)
		{
			d = a.m_ak(base.b + b.c, tpm);
			if (tabStops == null || tabStops.TabWidths.Length == 0)
			{
				e = null;
				return;
			}
			Font _a = FontItem.EffectiveFont;
			StringFormat _b = a.ActiveStringFormat;
			if (tabStops != null && tabStops.TabWidths.Length > 0)
			{
				_b = new StringFormat(a.ActiveStringFormat);
				_b.SetTabStops(0f, tabStops.TabWidths);
			}
			try
			{
				// replace spaces with tabs
				StringBuilder _c = new StringBuilder(a.m_ak(base.b + b.c, tpm));
				for (int i = 0; i < tabStops.TabPositions.Length; i++)
				{
					if (_c[tabStops.TabPositions[i]] == ' ') _c[tabStops.TabPositions[i]] = '\t';
				}
				d = _c.ToString();

				// calculate gaps between words as tabs
				List<double> _d = new List<double>(d.Length);
				for (int i = 0; i < d.Length; i++) _d.Add(double.NaN);

				int _e = 0, _f = 0;
				for (int i = 0; i < tabStops.TabChars.Length; i++)
				{
					char _g = tabStops.TabChars[i];
					int _h = tabStops.TabPositions[i];
					
					// For a visible leader character, copies are inserted at the tab position
					// while the measured length still equals width. _e counts the insertions so
					// that later positions shift with them.
					if (!LayoutEngine.m_e(_g))
					{
						while (true)
						{
							string _i = d.Insert(_h + _e, new string(_g, 1));
							float _j = a.MeasureTextLength(c, _i, _a, _b);

							if (!comparer.EQ(_j, width)) break;

							d = _i;
							_d.Insert(_h + _e, double.NaN);
							_e++;
						}
					}

					string _k = d.Substring(_f, _h + _e - _f);
					float _l = a.MeasureTextLength(c, _k, _a, a.ActiveStringFormat);

					_d[_h + _e] = a.RelativeToFontSize(tabStops.TabWidths[i] - _l, _a.SizeInPoints);
					_f = _h + _e;
				}
				e = _d.ToArray();
			}
			finally
			{
				if (_b != a.ActiveStringFormat) _b.Dispose();
			}
		}

		public void DrawWithTabs(DocumentTextLayout a, TextLine b, Graphics c, RectangleD d, Color e, bool f)
		{
			Font _a = FontItem.EffectiveFont;
			// Underlining builds a new font, which finally disposes because it is not the run's
			// own font.
			if (f && !_a.Underline) _a = new Font(_a, _a.Style | FontStyle.Underline);

			StringFormat _b = a.ActiveStringFormat;
			bool _c = tabStops != null && tabStops.TabWidths.Length > 0;
			// A private format copy is made only when tab stops or right-to-left drawing require
			// changes.
			if (_c || a.p_x)
			{
				_b = new StringFormat(a.ActiveStringFormat);
				if (_c) _b.SetTabStops(0f, tabStops.TabWidths);
				if (a.p_x) _b.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			try
			{
				string _d;
				if (tabStops == null) _d = a.m_ak(base.b + b.c, tpm);
				else
				{
					// replace spaces with tabs
					StringBuilder _e = new StringBuilder(a.m_ak(base.b + b.c, tpm));
					for (int i = 0; i < tabStops.TabPositions.Length; i++)
					{
						if (_e[tabStops.TabPositions[i]] == ' ') _e[tabStops.TabPositions[i]] = '\t';
					}
					_d = _e.ToString();
				}

				// Without a visible leader, the text is drawn once. Right-to-left drawing moves
				// the origin right by the text length.
				if (tabStops == null || !tabStops.LastCharVisible)
				{
					using (SolidBrush brush = new SolidBrush(e))
					{
						if (a.p_x)
						{
							float x = a.MeasureTextLength(c, _d, _a, _b);
							c.DrawString(_d, _a, brush, (float)d.X + x, (float)d.Y, _b);
						}
						else c.DrawString(_d, _a, brush, (float)d.X, (float)d.Y, _b);
					}
				}
				else
				{
					// With a visible leader, leader characters are inserted at each stop before
					// drawing, as in GetCharOffsets.
					int _e = 0;
					for (int i = 0; i < tabStops.TabChars.Length; i++)
					{
						char _f = tabStops.TabChars[i];
						int _g = tabStops.TabPositions[i];
						if (!LayoutEngine.m_e(_f))
						{
							while (true)
							{
								string h = _d.Insert(_g + _e, new string(_f, 1));
								float x = a.MeasureTextLength(c, h, _a, _b);

								if (!comparer.EQ(x, width)) break;
								_d = h;
								_e++;
							}
						}
					}
					using (SolidBrush brush = new SolidBrush(e))
					{
						if (a.p_x)
						{
							float x = a.MeasureTextLength(c, _d, _a, _b);
							c.DrawString(_d, _a, brush, (float)d.X + x, (float)d.Y, _b);
						}
						else c.DrawString(_d, _a, brush, (float)d.X, (float)d.Y, _b);
					}
				}
			}
			finally
			{
				if (_a != FontItem.EffectiveFont) _a.Dispose();
				if (_b != a.ActiveStringFormat) _b.Dispose();
			}
		}

		public FontRun FontItem { get { return (FontRun)base.p_a; } }

		public double Width { get { return width; } set { width = value; } }

		/// <summary>
		/// Script runs report the script font height, so superscripts take less line height.
		/// </summary>
		public override double LineHeight { get { return FontItem.p_c; } }

		public override double BaselineOffset { get { return FontItem.p_e; } }
	}

	public class ShapeRun : LayoutBase<double>.ShapeElementBase
	{
		public ShapeRun(LayoutEngine.LayoutItem a, int b) : base(a, b) { }

		public override void Prepare(LayoutBase<double>.LineBase a, LayoutBase<double> b)
		{
		}

		/// <summary>
		/// Objects are placed like normal text, using line.i and their slt, and span idf.
		/// </summary>
		public override void ExpandBounds(LayoutBase<double>.LineBase a, ref double b, ref double c)
		{
			this.c = a.i - slt;
			if (comparer.L(this.c, b)) b = this.c;
			if (comparer.G(this.c + idf, c)) c = this.c + idf;
		}

		/// <summary>
		/// Intersects the clip with the target rectangle while the object draws to its four
		/// corners. The Clip getter returns a copy, which is restored and then disposed.
		/// </summary>
		public void DrawBox(DocumentTextLayout a, TextLine b, Graphics c, RectangleD d)
		{
			Region _a = c.Clip;
			try
			{
				c.SetClip(d.ToRectangleF(), CombineMode.Intersect);
				((LayoutEngine.SizedItem)base.p_a).p_a.Draw(c, d.TopLeft, d.TopRight, d.BottomRight, d.BottomLeft);
			}
			finally
			{
				c.Clip = _a;
				_a.Dispose();
			}
		}

		/// <summary>
		/// A shape gives one offset, its width scaled by the point size of its style's font.
		/// </summary>
		public void GetCharOffsets(DocumentTextLayout a, TextLine b, Graphics c, out string d, out double[] e)
		{
			d = a.m_ak(b.c + this.b, tpm);
			e = new double[] { a.RelativeToFontSize(base.p_a.p_b, ((LayoutEngine.LayoutItem)base.p_a).p_a.m_at(a.p_f).p_a.SizeInPoints) };
		}

		public double Width { get { return base.p_a.p_b; } }
	}
}
