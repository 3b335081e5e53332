using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace C1.Chart
{
	/// <summary>
	/// Encapsulates the algorithm of <see cref="TreeMap"/> series rendering.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class TreeMapRenderer : ChartRendererBase, IRenderer
	{
		private ITreeMap _treeMap;
		private _Rect _actualRect;
		private double _totalSum;
		private int _areasCount;
		private TreeMapItem _rootItem;
		private List<TreeItem> _rawItems = new List<TreeItem>();
		private List<TreeItem> _flatItems = new List<TreeItem>();
		private int _maxDepthForData = 1;
		private List<TreeMapItem> _treeMapItems = new List<TreeMapItem>();
		private List<double> _valueItems = new List<double>();
		private List<string> _labelItems = new List<string>();
		private List<IHitArea> _hitAreas = new List<IHitArea>();
		private Dictionary<object, TreeMapItem> _treeItemToTreeMapItemDict = new Dictionary<object, TreeMapItem>();

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeMapRenderer"/> class.
		/// </summary>
		/// <param name="treeMap">The tree map to render.</param>
		public TreeMapRenderer(ITreeMap treeMap) : base(treeMap)
		{
			_treeMap = treeMap;
		}

		/// <summary>
		/// Renders the data.
		/// </summary>
		public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
		{
			Render(engine, x, y, w, h);
		}

		/// <summary>
		/// Initializes and renders based on passed data and size.
		/// </summary>
		/// <param name="engine">An <see cref="IRenderEngine"/> with which do rendering.</param>
		/// <param name="w">The total width.</param>
		/// <param name="h">The total height.</param>
		public void Render(IRenderEngine engine, double w, double h)
		{
			Render(engine, 0, 0, w, h);
		}

		/// <summary>
		/// Initializes and renders based on passed data and size.
		/// </summary>
		/// <param name="engine">An <see cref="IRenderEngine"/> with which do rendering.</param>
		/// <param name="x">The x coordinate of the left.</param>
		/// <param name="y">The y coordinate of the top.</param>
		/// <param name="w">The total width.</param>
		/// <param name="h">The total height.</param>
		public void Render(IRenderEngine engine, double x, double y, double w, double h)
		{
			// A zero width or height draws nothing, not even titles or the legend.
			if (w == 0 || h == 0)
			{
				return;
			}

			_Rect rect = new _Rect(x, y, w, h);
			rect = DrawTitle(engine, rect, _treeMap.Header, false, true);
			rect = DrawTitle(engine, rect, _treeMap.Footer, true, true);

			// Data is rebuilt on every render, after titles have claimed their space.
			InitTreeMapData();

			// show legend
			ILegend legend = _treeMap.Legend;
			rect = MeasureLegend(engine, legend, rect);

			// Rendering is raised after the plot rect is final but before any tiles are drawn.
			this._treeMap.OnRendering(engine, w, h);

			RenderAreas(engine, rect);

			_actualRect = rect;

			// draw legend.
			if (legend.Position != Position.None)
			{
				// position should be updated if automatic settings
				legend.Render(engine, LegendPosition, LegendRect);
			}
			else
			{
				legend.Render(engine, Position.None, LegendRect);
			}

			this._treeMap.OnRendered(engine, w, h);
		}

		/// <summary>
		/// Gets legend items labels.
		/// </summary>
		public string[] GetLegendLabels()
		{
			return _treeMapItems.Select(item => item.Label).ToArray();
		}

		/// <summary>
		/// Gets TreeMap items.
		/// </summary>
		public List<TreeMapItem> Items
		{
			get { return _treeMapItems; }
		}

		#region private
		private void RenderAreas(IRenderEngine engine, _Rect rect)
		{
			_hitAreas.Clear();
			_actualRect = rect;

			// With no root item, all top-level items are laid out against the grand total.
			List<TreeMapItem> items = _rootItem != null ? new List<TreeMapItem>() { _rootItem } : _treeMapItems;
			int maxDepth = _treeMap.MaxDepth;
			double total = _rootItem != null ? _rootItem.Value : _totalSum;
			RenderSeries(engine, rect, items, total, maxDepth);
			DrawLabels(engine);
		}

		internal object GetOriginalItemAt(int index)
		{
			if (index >= 0 && index < _flatItems.Count)
			{
				return _flatItems[index].OriginalItem;
			}

			return null;
		}

		private void Clear()
		{
			_totalSum = 0.0;
			_treeMapItems.Clear();
			_rootItem = null;
			_valueItems.Clear();
			_labelItems.Clear();
			_maxDepthForData = 1;
			_treeItemToTreeMapItemDict.Clear();
		}

		private TreeItem GetCurrentItem(IList<TreeItem> treeItems, object target)
		{
			foreach (var item in treeItems)
			{
				if (item.OriginalItem == target)
				{
					return item;
				}

				var childitem = GetCurrentItem(item.Items, target);
				if (childitem != null)
				{
					return childitem;
				}
			}
			return null;
		}

		private void InitTreeMapData()
		{
			Clear();

			IEnumerable items = _treeMap.Items;
			if (items != null)
			{
				//get current selected item.
				if (CurrentItems != null && CurrentItems.Any())
				{
					// During drill-down, CurrentItems holds the shown level. Its first item's
					// parent identifies that level in the data. The data is parsed again so the
					// shown children reflect any change in the source.
					object target = CurrentItems.First()?.ParentItem?.OriginalItem;
					if (target != null)
					{
						_flatItems.Clear();
						_rawItems.Clear();
						_rawItems = HierarchicalUtils.ParseDataToHierarchical(items, _treeMap.Binding, _treeMap.BindingName, _treeMap.ChildItemsPath);
						CalcMaxDepthForData(_rawItems, 1);
						SortTreeItemsByValue(_rawItems);

						var item = GetCurrentItem(_rawItems, target);
						if (item != null)
						{
							List<TreeItem> newCurrentItems = new List<TreeItem>();
							// The current level is replaced with the freshly parsed children of
							// the same parent. If the parent is no longer found, the old
							// CurrentItems stay in place.
							newCurrentItems.AddRange(item.Items);

							//update current items.
							CurrentItems = newCurrentItems;
						}
					}

					// _flatItems now refers to the same list as CurrentItems, so the sort and
					// value passes below act on it too.
					_flatItems = CurrentItems;
				}
				else
				{
					_flatItems.Clear();
					_rawItems.Clear();
					// With no drill-down, the raw tree and the flat items are one list. RootIndex
					// relies on _rawItems to find top-level indices.
					_rawItems = _flatItems = HierarchicalUtils.ParseDataToHierarchical(items, _treeMap.Binding, _treeMap.BindingName, _treeMap.ChildItemsPath);
				}
			}

			if (_flatItems != null && _flatItems.Count > 0)
			{
				// This walk also writes every parent's Value as the sum of its children, and it
				// returns the total of this level. Leaf values are read from their Value member;
				// NaN and infinities become 0, and negative numbers count by their absolute value.
				_totalSum = CalcMaxDepthForData(_flatItems, 1);
				SortTreeItemsByValue(_flatItems);

				_valueItems.Clear();
				ConvertHierarchyDataToMeantPlotterData(_flatItems, _treeMapItems, 1, null);
				ConvertColorHierarchyData(_treeMapItems);
			}
		}

		private void SortTreeItemsByValue(List<TreeItem> items)
		{
			items.ForEach(d =>
			{
				if (d.HasItems)
				{
					SortTreeItemsByValue(d.Items);
				}
			});

			// Sort descending at every level. The squarified row building works from the largest
			// item down.
			items.Sort(delegate (TreeItem a, TreeItem b)
			{
				return b.Value > a.Value ? 1 :
					(b.Value < a.Value ? -1 : 0);
			});
		}

		private void ConvertHierarchyDataToMeantPlotterData(List<TreeItem> treeItemsRaw, List<TreeMapItem> treeMapItems, int depth, TreeMapItem parentItem)
		{
			if (treeItemsRaw != null && treeItemsRaw.Count > 0)
			{
				treeItemsRaw.ForEach(item =>
				{
					var treeMapItem = new TreeMapItem(_treeMap, _treeMap.DataLabel.Border ? RenderAreaFlags.PositiveColor | RenderAreaFlags.TransparentColor : RenderAreaFlags.PositiveColor);

					treeMapItem.Parent = parentItem;
					treeMapItem.Depth = depth;
					// An item with no single original object falls back to the first of its flat
					// items. That object becomes its key for labels, selection and hit testing.
					treeMapItem.Item = item.OriginalItem != null ? item.OriginalItem : item.OriginalFlatItems[0];

					if (treeMapItem.Item != null)
					{
						// The map is keyed by the data object. If the same object appears twice,
						// the later TreeMapItem replaces the earlier one.
						_treeItemToTreeMapItemDict[treeMapItem.Item] = treeMapItem;
					}

					if (item.HasItems)
					{
						// update tree nodes
						ConvertHierarchyDataToMeantPlotterData(item.Items, treeMapItem.Items, depth + 1, treeMapItem);
					}

					string label;
					if (!string.IsNullOrEmpty(item.Name))
					{
						label = item.Name;
					}
					else
					{
						label = item.Value.ToString();
					}

					treeMapItem.Label = label;
					treeMapItem.Value = item.Value;

					// The parent tracks the range of its direct children's values.
					if (parentItem != null)
					{
						if (item.Value > parentItem.Max)
						{
							parentItem.Max = item.Value;
						}

						if (item.Value < parentItem.Min)
						{
							parentItem.Min = item.Value;
						}
					}

					// update leaf item
					treeMapItems.Add(treeMapItem);
					_labelItems.Add(label);
					_valueItems.Add(item.Value);
				});
			}
		}

		private double CalcMaxDepthForData(List<TreeItem> items, int depth)
		{
			double sum = 0;

			if (_maxDepthForData < depth)
			{
				_maxDepthForData = depth;
			}

			items.ForEach(v =>
			{
				double realVal = 0;
				if (v.HasItems)
				{
					realVal = CalcMaxDepthForData(v.Items, depth + 1);
					v.Value = realVal;

					_valueItems.Add(realVal);
				}
				else
				{
					realVal = SetValueFromChild(v, _valueItems, "Value");
					v.Value = realVal;
				}

				sum += realVal;
			});

			return sum;
		}

		private double SetValueFromChild(object item, List<double> values, string bindingName)
		{
			object val = null;
			double realVal = 0;
			if (!string.IsNullOrEmpty(bindingName))
			{
				val = DataUtils.GetValue(item, bindingName);
			}

			if (val != null)
			{
				realVal = DataUtils.ToDouble(val);
			}

			if (double.IsNaN(realVal) || double.IsInfinity(realVal))
			{
				realVal = 0;
			}

			realVal = Math.Abs(realVal);

			values.Add(realVal);

			return realVal;
		}

		/// <summary>
		/// If fill is int, sets its opacity to 0.7.
		/// </summary>
		/// <param name="fill">fill of item style</param>
		/// <returns>fill</returns>
		protected object AddTransparency(object fill)
		{
			if (fill is int)
			{
				fill = RenderUtils.SetOpacity(fill, 0.7);
			}

			return fill;
		}

		private void ConvertColorHierarchyData(List<TreeMapItem> treemapItems, object color = null)
		{
			treemapItems.ForEach(item =>
			{
				// Top-level colors come from the palette by index. During drill-down every item
				// uses the index of its root ancestor, so a sub-level keeps its root's color.
				int index = RootIndex >= 0 ? RootIndex : treemapItems.IndexOf(item);
				object fill = color;
				if (item.Depth == 1)
				{
					// Only depth-1 items pick a palette color; deeper items inherit their parent's
					// fill.
					fill = _treeMap.GetColor(index);
				}

				var itemFill = fill;
				// The body fill is the inherited color at 0.7 opacity when it is an int color.
				// Titles and strokes use the full color.
				var itemSubFill = AddTransparency(itemFill);

				item.TitleFill = itemFill;
				item.TitleStroke = itemFill;
				item.Fill = itemSubFill;
				item.Stroke = itemFill;

				if (item.Items.Count > 0)
				{
					ConvertColorHierarchyData(item.Items, fill);
				}
			});
		}

		private void RenderSeries(IRenderEngine engine, _Rect rect, List<TreeMapItem> items, double total, int maxDepth)
		{
			// With a zero total nothing is laid out, and _hitAreas stays empty from RenderAreas.
			if (total > 0)
			{
				_areasCount = 0;
				// The whole tree is reset, because nodes below maxDepth are not laid out again.
				// They keep an empty rect and IsTitle false.
				ResetClientRectOfSeries(_treeMapItems);
				UpdateClientRectOfSeriesByChartType(rect, items, total, 1, maxDepth);
				RenderClientRectOfSeries(engine, rect, _treeMapItems, total, 1, maxDepth);
			}
		}

		private void ResetClientRectOfSeries(List<TreeMapItem> items)
		{
			items.ForEach(item =>
			{
				item.Rect = new _Rect(0, 0, 0, 0);

				item.IsTitle = false;
				item.Type = _treeMap.ChartType;
				if (item.Items.Count > 0)
				{
					ResetClientRectOfSeries(item.Items);
				}
			});
		}

		private void UpdateClientRectOfSeriesByChartType(_Rect rect, List<TreeMapItem> items, double sum, int depth, int maxDepth)
		{
			switch (_treeMap.ChartType)
			{
				case TreeMapType.Horizontal:
					TreeMapUtils.Horizontal(items, rect, sum);
					break;
				case TreeMapType.Vertical:
					TreeMapUtils.Vertical(items, rect, sum);
					break;
				case TreeMapType.Squarified:
					TreeMapUtils.Squarified(items, rect, sum);
					break;
			}
			// Sub treemaps
			items.ForEach(item =>
			{
				// A maxDepth below 1 means no limit. Reaching maxDepth stops the recursion, and
				// such parents are drawn as plain tiles instead of titled groups.
				if (item.Items.Count > 0 && depth != maxDepth)
				{
					if (depth <= maxDepth || maxDepth < 1)
					{
						// IsTitle marks a parent drawn as a header with its children inside
						// ItemsRect.
						item.IsTitle = true;
						UpdateClientRectOfSeriesByChartType(item.ItemsRect, item.Items, item.Value, depth + 1, maxDepth);
					}
				}
			});
		}

		private void RenderClientRectOfSeries(IRenderEngine engine, _Rect rect, List<TreeMapItem> items, double sum, int depth, int maxDepth)
		{
			int len = items.Count;
			TreeMapType type = _treeMap.ChartType;
			if (len == 0)
			{
				return;
			}

			for (int i = 0; i < len; i++)
			{
				TreeMapItem item = items[i];
				double value = Math.Abs(item.Value);
				_Rect itemRect = item.Rect;

				// The parent is drawn before its children, so the children paint over its body.
				item.Draw(engine);

				RectArea area = new RectArea(itemRect);

				if (item.Items.Count > 0)
				{
					RenderClientRectOfSeries(engine, item.ItemsRect, item.Items, value, depth + 1, maxDepth);
				}

				// A hit area is added after the item's children, so deeper items come earlier in
				// _hitAreas. HitTest's first-match loop therefore prefers the innermost tile.
				area.Tag = item.Item;
				_hitAreas.Add(area);
				_areasCount++;
			}

			// selection feedback

			TreeMapItem selectedMapItem;
			if (_treeMap.SelectionMode == ChartSelectionMode.Point &&
				_treeMap.SelectedItem != null &&
				_treeItemToTreeMapItemDict.TryGetValue(_treeMap.SelectedItem, out selectedMapItem) &&
				selectedMapItem != null)
			{
				_Style _selectStyle = (_treeMap as IStyleProvider).GetStyle("Selected");
				if (_selectStyle != null)
				{
					// refresh pen and brush
					engine.SetFill(_selectStyle.Fill);
					engine.SetStroke(_selectStyle.Stroke);
					engine.SetStrokeThickness(_selectStyle.StrokeThickness);
					engine.SetStrokePattern(_selectStyle.StrokePattern);

					_Rect r;

					if (selectedMapItem.IsTitle)
					{
						r = selectedMapItem.Rect;
						// The selection outline is inset by 1 on each side so it stays inside the
						// tile. A titled item gets a second outline around its children's area.
						engine.DrawRect(r.Left + 1, r.Top + 1, r.Width - 2, r.Height - 2);

						r = selectedMapItem.ItemsRect;
						engine.DrawRect(r.Left + 1, r.Top + 1, r.Width - 2, r.Height - 2);
					}
					else
					{
						r = selectedMapItem.Rect;
						engine.DrawRect(r.Left + 1, r.Top + 1, r.Width - 2, r.Height - 2);
					}
				}
			}
		}

		private void DrawLabels(IRenderEngine engine)
		{
			IDataLabel dataLabel = _treeMap.DataLabel;
			if (dataLabel.Position == LabelPosition.None)
			{
				return;
			}

			bool connected = dataLabel.ConnectingLine;
			int offset = dataLabel.Offset;
			if (connected && offset == 0)
			{
				// Connecting lines need some distance, so an offset of 8 is used when none is set.
				offset = 8;
			}
			_Style textStyle = (dataLabel as IStyleProvider).GetStyle(null);
			//fill for marker when reversed
			engine.SetFill(textStyle.Stroke);
			engine.SetStrokeThickness(textStyle.StrokeThickness);
			engine.SetStroke(textStyle.Stroke);
			engine.SetFont(textStyle.Font);
			_Style borderStyle = dataLabel.Border ? (dataLabel as IStyleProvider).GetStyle("Border") : null;

			int count = _hitAreas.Count;
			for (int pointIndex = 0; pointIndex < count; pointIndex++)
			{
				RectArea actual = _hitAreas[pointIndex] as RectArea;
				if (actual == null)
				{
					continue;
				}
				_Rect actualRect = actual.Rect;
				// calculate location
				_Point center = new _Point(actualRect.Left + actualRect.Width / 2, actualRect.Top + actualRect.Height / 2);
				HitTestInfo hti = new HitTestInfo(_treeMap, center, ChartElement.None);
				hti.SetData(null, pointIndex);
				hti.Item = actual.Tag;

				string s = GetContent(hti, dataLabel.Content);
				if (!string.IsNullOrEmpty(s) &&
					actualRect.Width > 0 &&
					actualRect.Height > 0 &&
					_treeMap.OnLabelRendering(engine, ref s, hti.Item, center))
				{
					int border = 2;
					if (borderStyle != null)
					{
						// With a border, the label area is shrunk by 2 on every side and clamped
						// at 0. The same 2 pads the drawn border box later.
						actualRect.Left += border;
						actualRect.Top += border;
						actualRect.Width -= 2 * border;
						actualRect.Height -= 2 * border;

						actualRect.Width = Math.Max(0, actualRect.Width);
						actualRect.Height = Math.Max(0, actualRect.Height);
					}

					_Size size = engine.MeasureString(s);

					// title item should be rotated.
					bool fIsRotate = false;
					TreeMapItem treemapItem;
					// In horizontal layout, title labels are drawn turned by 90°. Width and height
					// are swapped so fitting and wrapping use the rotated extent.
					if (_treeMap.ChartType == TreeMapType.Horizontal &&
						_treeItemToTreeMapItemDict.TryGetValue(hti.Item, out treemapItem) &&
						treemapItem != null &&
						treemapItem.IsTitle)
					{
						fIsRotate = true;

						double temp = actualRect.Width;
						actualRect.Width = actualRect.Height;
						actualRect.Height = temp;
					}

					_Rect renderingRect = actualRect;

					// check label exceeding the item region.
					if (size.Width > actualRect.Width)
					{
						// need to update according to ContentOptions
						if (dataLabel.ContentOptions == ContentOptions.Trim)
						{
							s = RenderUtils.Compact(engine, s, actualRect.Width, EllipsisFormat.End);
						}
						else if (dataLabel.ContentOptions == ContentOptions.WordWrap)
						{
							s = RenderUtils.Wrap(engine, s, actualRect.Width);
						}

						size = engine.MeasureString(s);
					}

					// update label visibility according to Overlapping option
					if (dataLabel.Overlapping == LabelOverlapping.None && (size.Height > actualRect.Height + 2))
					{
						continue;
					}

					// calc text position accord to the position of TextLabel.
					LabelPosition position = fIsRotate ? LabelPosition.None : dataLabel.Position;
					switch (position)
					{
						case LabelPosition.Center:
							if (size.Width < actualRect.Width)
							{
								renderingRect.Left = actualRect.Left + ((actualRect.Width - size.Width) * 0.5);
							}
							if (size.Height < actualRect.Height)
							{
								renderingRect.Top = actualRect.Top + ((actualRect.Height - size.Height) * 0.5);
							}
							break;
						case LabelPosition.Left:
							if (size.Height < actualRect.Height)
							{
								renderingRect.Top = actualRect.Top + ((actualRect.Height - size.Height) * 0.5);
							}
							break;
						case LabelPosition.Right:
							if (size.Width < actualRect.Width)
							{
								renderingRect.Left = actualRect.Left + (actualRect.Width - size.Width);
							}
							if (size.Height < actualRect.Height)
							{
								renderingRect.Top = actualRect.Top + ((actualRect.Height - size.Height) * 0.5);
							}
							break;
						case LabelPosition.Top:
							if (size.Width < actualRect.Width)
							{
								renderingRect.Left = actualRect.Left + ((actualRect.Width - size.Width) * 0.5);
							}
							break;
						case LabelPosition.Bottom:
							if (size.Width < actualRect.Width)
							{
								renderingRect.Left = actualRect.Left + ((actualRect.Width - size.Width) * 0.5);
							}
							if (size.Height < actualRect.Height)
							{
								renderingRect.Top = actualRect.Top + (actualRect.Height - size.Height);
							}
							break;
					}

					// draw label
					if (fIsRotate)
					{
						double temp = renderingRect.Width;
						renderingRect.Width = renderingRect.Height;
						renderingRect.Height = temp;

						RenderUtils.RenderRotatedText(engine, s, renderingRect.Center, 1.0, 1.0, renderingRect.Center, 90, textStyle, borderStyle);
					}
					else
					{
						if (borderStyle != null)
						{
							// The size is measured again before the border box is drawn, so the
							// box matches the trimmed or wrapped text.
							engine.MeasureString(s, size);
							engine.SetFill(borderStyle.Fill);
							engine.SetStroke(borderStyle.Stroke);
							engine.SetStrokeThickness(borderStyle.StrokeThickness);
							engine.DrawRect(renderingRect.Left - border, renderingRect.Top - border, size.Width + 2 * border, size.Height + 2 * border);
						}

						// for text
						if (textStyle != null)
						{
							engine.SetFill(textStyle.Stroke);
							engine.SetStrokeThickness(textStyle.StrokeThickness);
							engine.SetStroke(textStyle.Stroke);
						}
						engine.DrawString(s, new _Point(renderingRect.Left, renderingRect.Top));
					}
					_treeMap.OnLabelRendered(engine, s, hti.Item, center);
				}
			}
		}

		/// <summary>
		/// Determines which part of the chart is located at a given point in the coordinate system.
		/// </summary>
		/// <param name="pt">The point to be tested.</param>
		public HitTestInfo HitTest(_Point pt)
		{
			HitTestInfo hti = new HitTestInfo(_treeMap, pt, ChartElement.None);
			if (HeaderRect.Contains(pt.X, pt.Y))
			{
				hti.ChartElement = ChartElement.Header;
			}
			else if (FooterRect.Contains(pt.X, pt.Y))
			{
				hti.ChartElement = ChartElement.Footer;
			}
			else if (LegendRect.Contains(pt.X, pt.Y))
			{
				hti.ChartElement = ChartElement.Legend;
			}
			else if (_actualRect.Contains(pt.X, pt.Y))
			{
				// A tile that contains the point wins at distance 0. Otherwise the nearest tile by
				// its reported distance is used; areas that report NaN are ignored.
				double distance = double.NaN;
				IHitArea found = null;
				int areasCount = _hitAreas.Count;
				_Point ptPoint = pt;

				// iterate over all the series and ask each for the distance
				for (int i = 0; i < areasCount; i++)
				{
					// check geometry
					IHitArea area = _hitAreas[i];
					if (area.Contains(ptPoint))
					{
						hti.SetData(null, i);
						hti.Distance = 0;
						hti.Item = area.Tag;
						break;
					}
					else
					{
						double dist = area.Distance(ptPoint);
						if (!double.IsNaN(dist))
						{
							if (double.IsNaN(distance) || dist < distance)
							{
								distance = dist;
								found = area;
							}
						}
					}
				}

				// This runs only when no tile contained the point.
				if (hti.Distance != 0 && found != null)
				{
					hti.SetData(null, _hitAreas.IndexOf(found));
					hti.Distance = distance;
					hti.Item = found.Tag;
				}

				hti.ChartElement = ChartElement.ChartArea;
			}

			return hti;
		}

		/// <summary>
		/// Gets a content value spacified by label keywords.
		/// </summary>
		/// <param name="hti">This <see cref="HitTestInfo"/> object has an information about data item.</param>
		/// <param name="template">The string that contains keywords.</param>
		public string GetContent(HitTestInfo hti, string template)
		{
			if (string.IsNullOrEmpty(template))
			{
				// With no template set, a two-line default is used.
				template = "{seriesName}\n{y}";
			}

			if (hti.Item == null)
			{
				return template;
			}

			// The dictionary indexer throws if the item was never mapped during data conversion.
			TreeMapItem rectangle = _treeItemToTreeMapItemDict[hti.Item];

			var keywords = new Keywords(hti);
			keywords["name"] = rectangle.Label;
			keywords["value"] = rectangle.Value;

			// final value
			return keywords.Replace(template);
		}

		/// <summary>
		/// Processed data for rendering.
		/// </summary>
		public List<TreeItem> ProcessedItems
		{
			get { return _flatItems; }
		}

		/// <summary>
		/// Current items for rendering.
		/// </summary>
		public List<TreeItem> CurrentItems { get; set; }

		internal int RootIndex
		{
			get
			{
				if (CurrentItems != null && CurrentItems.Any())
				{
					// The index of the drilled level's top ancestor among the raw top-level items,
					// or -1 when not drilled in.
					var target = GetRootItem(CurrentItems.FirstOrDefault());
					return _rawItems.IndexOf(target);
				}

				return -1;
			}
		}

		private TreeItem GetRootItem(TreeItem item)
		{
			if (item.ParentItem != null)
			{
				return GetRootItem(item.ParentItem);
			}

			return item;
		}
		#endregion
	}

	/// <summary>
	/// Represents instance of utilities of treemap.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class TreeMapUtils
	{
		/// <summary>
		/// Squarified algorithm is to optimize treemap by cutting along the longest side first.
		/// </summary>
		/// <param name="items">items</param>
		/// <param name="rect">area</param>
		/// <param name="sum">total value</param>
		public static void Squarified(List<TreeMapItem> items, _Rect rect, double sum)
		{
			List<TreeMapItem> cloneItems = new List<TreeMapItem>();
			cloneItems.AddRange(items);

			_Rect r = rect;
			double area = r.Width * r.Height;
			// Area per unit of value. A 100×50 rect with sum 200 gives 25 area units per value
			// unit, so an item of value 40 gets 1000.
			double normalized = area / sum;
			while (true)
			{
				List<ItemArea> rowedItems = RenderRow(cloneItems, r, normalized);
				// The row is laid against the shorter side. When the remaining rect is wider than
				// tall, the row becomes a column at its left edge; otherwise it becomes a row
				// along its top.
				r = RenderTileTreemap(rect, rowedItems, r, r.Width > r.Height);
				// The loop ends only once RenderRow has taken every item, and each pass takes at
				// least one.
				if (cloneItems.Count <= 0)
				{
					break;
				}
			}
		}

		/// <summary>
		/// The horizontal algorithm is to tile items into rows.
		/// </summary>
		/// <param name="items">items</param>
		/// <param name="rect">area</param>
		/// <param name="sum">total value</param>
		public static void Horizontal(List<TreeMapItem> items, _Rect rect, double sum)
		{
			_Rect r = rect;
			items.ForEach(v =>
			{
				List<ItemArea> rowedItem = new List<ItemArea>();
				// Each item becomes its own full-width row stacked top to bottom. In a 200×100
				// rect with sum 50, an item of value 10 gets area 4000, which is a height of 20.
				rowedItem.Add(new ItemArea(v, v.Value * rect.Width * rect.Height / sum));
				r = RenderTileTreemap(rect, rowedItem, r, false);
			});
		}

		/// <summary>
		/// The vertical algorithm is to tile items into columns.
		/// </summary>
		/// <param name="items">items</param>
		/// <param name="rect">area</param>
		/// <param name="sum">total value</param>
		public static void Vertical(List<TreeMapItem> items, _Rect rect, double sum)
		{
			_Rect r = rect;
			items.ForEach(v =>
			{
				List<ItemArea> rowedItem = new List<ItemArea>();
				// Each item becomes its own full-height column placed left to right.
				rowedItem.Add(new ItemArea(v, v.Value * rect.Width * rect.Height / sum));
				r = RenderTileTreemap(rect, rowedItem, r, true);
			}
			);
		}

		/// <summary>
		/// Gets the shorter side of a row rectangle, used for squarification.
		/// </summary>
		/// <param name="rowRect">rect of a row</param>
		/// <returns>shortest side</returns>
		private static double ComputeShortestSide(_Rect rowRect)
		{
			return Math.Min(rowRect.Width, rowRect.Height);
		}

		private static ItemArea RowArea(TreeMapItem item, _Rect rect, double normalized)
		{
			double value = normalized * item.Value;
			return new ItemArea(item, value);
		}

		private static List<ItemArea> RenderRow(List<TreeMapItem> remainingItems, _Rect parentRect, double normalized)
		{
			// rectangular subdivision phase
			// find the best aspect ratio
			TreeMapItem item = remainingItems[0];
			// This consumes the caller's list. Squarified passes a copy, so the items list it was
			// given stays untouched.
			remainingItems.RemoveAt(0);

			List<ItemArea> rowedItems = new List<ItemArea>();
			List<ItemArea> tmpRowItems = new List<ItemArea>();

			double shortestSize = ComputeShortestSide(parentRect);
			ItemArea area = RowArea(item, parentRect, normalized);
			rowedItems.Add(area);
			tmpRowItems.Add(area);

			if (remainingItems.Count > 0)
			{
				while (true)
				{
					tmpRowItems.Add(RowArea(remainingItems[0], parentRect, normalized));
					// Keep pulling the next item into the row only while doing so lowers the worst
					// aspect ratio. The first item that would make it worse starts the next row.
					if (RatioWorstAspect(rowedItems, shortestSize) > RatioWorstAspect(tmpRowItems, shortestSize))
					{
						rowedItems.Clear();
						rowedItems.AddRange(tmpRowItems);
						remainingItems.RemoveAt(0);

						// if no remaining items, stop
						if (remainingItems.Count <= 0)
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
			}

			return rowedItems;
		}

		private static _Rect RenderTileTreemap(_Rect rect, List<ItemArea> rowedItems, _Rect r, bool isTilingVer)
		{
			double rowHeight;
			double left = r.Left;
			double top = r.Top;
			double maxX = left + r.Width;
			double maxY = top + r.Height;
			double sumOfAreas = SumOfAreaValues(rowedItems);

			// position rectangles according to vertical tiling 
			if (isTilingVer)
			{
				// if tiling vertically: rowHeight doubles as col width
				rowHeight = r.Height == 0 ? 0 : (sumOfAreas / r.Height);

				// if tiling vertically, but reaching the right side again then set the right edge position
				if (left + rowHeight >= maxX)
				{
					rowHeight = maxX - left;
				}

				rowedItems.ForEach(item =>
				{
					// if the area value being 0, no area to render, so the height is zero.
					double height = rowHeight == 0 ? 0 : (item.Area / rowHeight);
					// The last item in the column takes whatever height is left, so rounding never
					// leaves a gap at the bottom.
					if (top + height > maxY || (rowedItems.IndexOf(item) == rowedItems.Count - 1))
					{
						// if tiling vertically, but reaching the bottom side again then set the bottom edge position
						height = maxY - top;
					}

					_Rect newRect = new _Rect(left, top, rowHeight, height);
					item.Item.Rect = newRect;

					top = top + height;
				});

				// subsequent rectangles positioned by fixing each consecutive leftmost column
				r.Left = r.Left + rowHeight;
				r.Width = r.Width - rowHeight;
			}

			// position rectangles according to horizontal tiling 
			else
			{
				// if tiling horizontally: rowHeight doubles as row height
				rowHeight = r.Width == 0 ? 0 : (sumOfAreas / r.Width);

				// if tiling horizontally, but reaching the bottom again then set the bottom edge position
				if (top + rowHeight >= maxY)
				{
					rowHeight = maxY - top;
				}

				rowedItems.ForEach(item =>
				{
					// if the area value being 0, no area to render, so the width is zero.
					double width = rowHeight == 0 ? 0 : (item.Area / rowHeight);
					// As in the vertical branch, the last item fills to the right edge, so the row
					// spans the full free width.
					if (left + width > maxX || (rowedItems.IndexOf(item) == rowedItems.Count - 1))
					{
						// if tiling horizontally, but reaching the right side again then set the right edge position
						width = maxX - left;
					}

					_Rect newRect = new _Rect(left, top, width, rowHeight);
					item.Item.Rect = newRect;

					left = left + width;
				});

				// subsequent rectangles positioned by fixing each consecutive uppermost row
				r.Top = r.Top + rowHeight;
				r.Height = r.Height - rowHeight;
			}

			return r;
		}

		private static double SumOfAreaValues(List<ItemArea> c)
		{
			double sum = 0;
			int len = c.Count;
			for (int i = 0; i < len; i++)
			{
				sum += c[i].Area;
			}

			return sum;
		}

		private static double RatioWorstAspect(List<ItemArea> c, double shortestSide)
		{
			double sumOfAreas = SumOfAreaValues(c);
			// worstAspectRatio = max(shortestSideOffset^2 * maxNodeArea / sumOfAreas^2, sumOfAreas^2 / shortestSideOffset^2 * minNodeArea)
			// 1. look for the largest in c and calculate aspect ratio
			// 2. look for the smallest in c and calculate aspect ratio
			double sumOfAreas2 = sumOfAreas * sumOfAreas;
			double shortestSideOffset2 = shortestSide * shortestSide;
			double max;
			double min = max = c[0].Area;

			c.ForEach(item =>
			{
				if (item.Area > max)
				{
					max = item.Area;
				}
				else if (item.Area < min)
				{
					min = item.Area;
				}
			});

			// Worst aspect ratio of a row laid along a side of length s, where S is the row's
			// total area: max(s²·maxArea/S², S²/(s²·minArea)). With s=4 and areas 8 and 8, S=16,
			// so max(16·8/256, 256/(16·8)) = max(0.5, 2) = 2. A value closer to 1 means squarer
			// tiles.
			return Math.Max(shortestSideOffset2 * max / sumOfAreas2, sumOfAreas2 / (shortestSideOffset2 * min));
		}

		private class ItemArea
		{
			private TreeMapItem item;
			private double value;

			public ItemArea(TreeMapItem item, double area)
			{
				Item = item;
				Area = area;
			}

			public TreeMapItem Item
			{
				get
				{
					return this.item;
				}
				set
				{
					this.item = value;
				}
			}

			public double Area
			{
				get
				{
					return this.value;
				}
				set
				{
					this.value = value;
				}
			}
		}
		
		/// <summary>
		/// Get observable collections which implements System.Collections.Specialized.INotifyCollectionChanged interface.
		/// </summary>
		/// <param name="treeMap">TreeMap</param>
		/// <returns>observable collections</returns>
		public static List<INotifyCollectionChanged> GetObservableCollections(ITreeMap treeMap)
		{
			if(treeMap.Items == null || string.IsNullOrEmpty(treeMap.ChildItemsPath))
			{
				return null;
			}

			var collections = new List<INotifyCollectionChanged>();
			// The path holds one comma-separated member name per level of nesting.
			var childItemPaths = treeMap.ChildItemsPath.Split(',');
			foreach (object item in treeMap.Items)
			{
				MakeCollectionObserver(item, childItemPaths, collections);
			}

			return collections;
		}

		private static void MakeCollectionObserver(object item, string[] childItemPath, List<INotifyCollectionChanged> collections)
		{
			if(childItemPath == null || childItemPath.Length == 0)
			{
				return;
			}

			object childItemObj;

			childItemObj = DataUtils.GetValue(item, childItemPath[0]);
			// A child collection that raises change events is collected whatever its depth, and
			// enumerable children are searched further.
			if (childItemObj is INotifyCollectionChanged collection)
			{
				// Make observer for ObservableCollection
				collections.Add(collection);
			}

			if (childItemObj is IEnumerable enumChildItem)
			{
				// Recursively search for child item
				// Level 1(Root) : CustomerDatas
				// Level 2 : Children
				string[] remainPath = childItemPath.Length > 1 ? childItemPath.Skip(1).ToArray() : childItemPath;

				foreach (var child in enumChildItem)
				{
					MakeCollectionObserver(child, remainPath, collections);
				}
			}
		}
	}
	/// <summary>
	/// Listens to collection changed event.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CollectionObserver
	{
		private Action _action;

		List<INotifyCollectionChanged> _collections = new List<INotifyCollectionChanged>();
		/// <summary>
		/// Initialize CollectionObserver with action delegate for when collection changed.
		/// </summary>
		/// <param name="action">The action invoked when an observed collection changes.</param>
		public CollectionObserver(Action action)
		{
			_action = action;
		}

		/// <summary>
		/// Update collections and listen change event.
		/// </summary>
		/// <param name="collection">collection collection for listen</param>
		public void Attach(IList<INotifyCollectionChanged> collection)
		{
			// Attach always detaches first, so a handler is never subscribed twice and stale
			// collections are released.
			Detach();

			if (collection != null)
			{
				_collections.AddRange(collection);

				foreach (var item in _collections)
				{
					item.CollectionChanged += OnCollectionChanged;
				}
			}
		}

		/// <summary>
		/// Detach event.
		/// </summary>
		public void Detach()
		{
			// unsubscribes to this listener event.
			foreach (var item in _collections)
			{
				item.CollectionChanged -= OnCollectionChanged;
			}

			_collections.Clear();
		}

		private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (_action != null)
			{
				_action();
			}
		}
	}
}
