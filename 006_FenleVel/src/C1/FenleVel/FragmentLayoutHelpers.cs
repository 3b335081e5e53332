/*
 * Measures, draws and splits a fragment whose content is a run of items, each time through a
 * paginator made by the fragment's state. The run is StartIndex plus ItemCount, and Measure,
 * Render and split all work from that run. Splitting is a two-step protocol. TrySplitFragment
 * measures what fits and stores the item count and completeness in the split params' state.
 * AdvanceSplitState then reads those values to give the target the measured run and move this
 * fragment past it. CollectPageBreaks and MeasureFragmentHeight walk the items in consecutive
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using C1.FenleVel.GraphicsUtils;

namespace C1.FenleVel
{
	internal static class FragmentLayoutHelpers
	{
		public static double MeasureFragmentHeight(RenderFragment fragment, double width)
		{
			FragmentState state = (FragmentState)fragment;
			// With no content, 0 is returned and no paginator is created.
			if (!((FragmentRenderObject)fragment.RenderObject).HasContent)
				return(0.0);
			using (FragmentPaginator paginator = state.CreatePaginator())
			{
				int start = state.StartIndex;
				double height = 0;
				FragmentPaginator.LayoutResult result;
				while (true)
				{
					// Each call measures one run from start at the given width, with -1 for the
					// height and the item count. Heights are summed. Example: items 0..9, a first
					// run of 4 items and 100 high that is not complete, then 6 items and 150 high
					// that is complete, gives 250.
					result = paginator.Measure(fragment.Document.CreationGraphics, new RectangleD(0, 0, width, -1), fragment.Document.ResolvedUnit, start, -1);
					height += result.Size.Height;
					// Stopping on a zero item count prevents an endless loop when no item fits.
					if (result.IsComplete || (result.ItemCount <= 0))
						break;
					start += result.ItemCount;
				}
				return(height);
			}
		}

		public static void DrawFragment(RenderFragment fragment, GdiDc dc, Rectangle clipRect, Rectangle bounds)
		{
			FragmentState state = (FragmentState)fragment;
			FragmentRenderObject renderObject = (FragmentRenderObject)fragment.RenderObject;

			if (!clipRect.IsEmpty && !clipRect.Contains(bounds))
				dc.SetClipRegion(clipRect);

			// Scales bounds from the target DC's DPI to the document's creation DPI. Example: X =
			// 200 at 192 dpi with a creation DPI of 96 gives 100.
			Rectangle rect = new Rectangle(Utils.Round(bounds.X * fragment.Document.CreationDpi / dc.DpiX),
				Utils.Round(bounds.Y * fragment.Document.CreationDpi / dc.DpiY),
				Utils.Round(bounds.Width * fragment.Document.CreationDpi / dc.DpiX),
				Utils.Round(bounds.Height * fragment.Document.CreationDpi / dc.DpiY));

			// The HDC is taken from the creation graphics and is released in the finally block
			// even if Render throws.
			IntPtr hdc = fragment.Document.CreationGraphics.GetHdc();
			try
			{
				rect.Height += 1;

				using (FragmentPaginator paginator = state.CreatePaginator())
				{
					paginator.Render(dc.Dc, hdc, rect, UnitTypeEnum.Pixel, state.StartIndex, state.ItemCount);
				}
			}
			finally
			{
				fragment.Document.CreationGraphics.ReleaseHdc(hdc);
			}
		}

		public static bool TrySplitFragment(RenderFragment fragment, SplitParams splitParams)
		{
			FragmentState state = (FragmentState)fragment;
			FragmentRenderObject renderObject = (FragmentRenderObject)fragment.RenderObject;

			FragmentPaginator.LayoutResult result;
			using (FragmentPaginator paginator = state.CreatePaginator())
			{
				// The width available outside the split direction and the proposed split position
				// bound the measure of the current run.
				result = paginator.Measure(fragment.Document.CreationGraphics, new RectangleD(0, 0, splitParams.NonSplitDimensionContentSize, splitParams.ContentRealSplitPos), fragment.Document.ResolvedUnit, state.StartIndex, state.ItemCount);
			}
			// False means not even one item fits before the split position.
			if (result.ItemCount <= 0)
				return(false);

			var splitState = (SplitParamsState)splitParams;
			splitState.IsComplete = result.IsComplete;
			splitState.ItemCount = result.ItemCount;

			// When items remain, the split position is moved up to the height actually used, so
			// the cut falls on an item boundary.
			if (!splitState.IsComplete)
				splitParams.ContentRealSplitPos = result.Size.Height;

			return(true);
		}

		public static void CollectPageBreaks(RenderFragment fragment, List<double> breaks)
		{
			FragmentState state = (FragmentState)fragment;
			FragmentRenderObject renderObject = (FragmentRenderObject)fragment.RenderObject;

			using (FragmentPaginator paginator = state.CreatePaginator())
			{
				int start = state.StartIndex;
				double height = 0;
				FragmentPaginator.LayoutResult result;
				while (true)
				{
					// The first measure only finds how many items make up the next run. The second
					// measures exactly that many to get its height. Breaks are cumulative: runs of
					// 300 and 280 followed by a complete run give breaks 300 and 580. The final
					// complete run adds no break.
					result = paginator.Measure(fragment.Document.CreationGraphics, new RectangleD(0, 0, fragment.RenderObject.CurrentLayout.ChildWidth, -1), fragment.Document.ResolvedUnit, start, -1);
					if (result.IsComplete)
						break;
					if (result.ItemCount <= 0)
						break;

					result = paginator.Measure(fragment.Document.CreationGraphics, new RectangleD(0, 0, fragment.RenderObject.CurrentLayout.ChildWidth, -1), fragment.Document.ResolvedUnit, start, result.ItemCount);

					height += result.Size.Height;
					start += result.ItemCount;
					breaks.Add(height);
				}
			}
		}

		public static void CopyFragmentSplit(RenderFragment fragment, RenderFragment target, SplitParams splitParams)
		{
			FragmentState state = (FragmentState)fragment;
			FragmentState targetState = (FragmentState)target;

			// The core split is copied first, and then the run bounds are copied over it.
			state.CopySplitCore(target, splitParams);

			targetState.StartIndex = state.StartIndex;
			targetState.ItemCount = state.ItemCount;
		}

		public static void AdvanceSplitState(RenderFragment fragment, RenderFragment target, SplitParams splitParams)
		{
			FragmentState state = (FragmentState)fragment;
			FragmentState targetState = (FragmentState)target;

			// A zero item count falls back to the core advance instead of the item run logic.
			if (state.ItemCount == 0)
			{
				state.AdvanceSplitCore(target, splitParams);
				return;
			}

			SplitParamsState splitState = (SplitParamsState)splitParams;
			// Uses the values stored by TrySplitFragment. Example: StartIndex 5 and a split count
			// of 3 give the target 5/3, and this fragment then starts at 8. ItemCount becomes 0
			// when the split was complete and -1 when more items remain.
			targetState.StartIndex = state.StartIndex;
			targetState.ItemCount = splitState.ItemCount;
			state.StartIndex += splitState.ItemCount;
			if (splitState.IsComplete)
				state.ItemCount = 0;
			else
				state.ItemCount = -1;
		}
	}
}
