using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Evdania.Laengsschnitt.Export;
using Evdania.Extran.Data.DataObjects;
namespace Evdania.Laengsschnitt.Visuals
{
    /// <summary>
    /// Sends draw calls to every registered adapter. Adapters are kept in registration order, and
    /// each layer goes to all adapters before the next layer starts.
    /// </summary>
    internal class EvdaniaDrawCallDispatcher
    {
        /// <summary>
        /// add a drawingAdapter to the list of adapters
        /// </summary>
        /// <param name="adapter">the adapter for the appropriate drawing target.</param>
        /// <param name="extranSystem">the extran system</param>
        /// <param name="laengsschnitt">the extran longitudinal profile</param>
        /// <param name="laengsschnittExtents">the rectangle which defines the area to be covered.</param>
        public void SetupAndAddAdapter(IEvdaniaLaengsschnittDrawingAdapter adapter, ExtranSystem extranSystem, GipsLaengsschnittDO laengsschnitt, Rect laengsschnittExtents)
        {
            // Setup runs before the adapter joins the list, so Draw and Finish never reach an
            // adapter that has not been set up.
            adapter.Setup(extranSystem, laengsschnitt, laengsschnittExtents);
            DrawAdapter.Add(adapter);
        }

        /// <summary>
        /// Calls Finish on each adapter once, in the order they were added. Call it after the last
        /// Draw, because nothing here stops later draws.
        /// </summary>
        public void Finish()
        {
            foreach (IEvdaniaLaengsschnittDrawingAdapter adapter in DrawAdapter)
            {
                adapter.Finish();
            }
        }
        /// <summary>
        /// Dispatcht the <see cref="DrawCall"/>s
        /// </summary>
        public void Draw(DrawCalls calls)
        {
            //set the font for all drawAdapter, so they don't need to touch TextDrawCall directly.
            foreach (IEvdaniaLaengsschnittDrawingAdapter adapter in DrawAdapter)
            {
                // Font name and height factor are static on TextDrawCall, so every adapter gets
                // the same values for each Draw call.
                adapter.SetFont(TextDrawCall.FontName, TextDrawCall.TexthoehenFaktor);
            }

  
            // Calls are split into three lists, each keeping its input order. A call whose ZIndex
            // is none of these three values is never drawn.
            var forceForegroundCalls = calls.Where(call => call.ZIndex == EZIndex.ForceForeground).ToList();
            var forceBackgroundCalls = calls.Where(call => call.ZIndex == EZIndex.ForceBackground).ToList();
            var unsprecifiedCalls = calls.Where(call => call.ZIndex == EZIndex.Unspecified).ToList();


            //draw order:
            //first: ForceBackground DrawCalls
            foreach (var adapter in DrawAdapter)
            {
                // Background calls go to all adapters before any normal call. This keeps layer
                // order the same on every target, because later output is drawn over earlier
                // output.
                InternalDraw(adapter, forceBackgroundCalls);
            }

            //second: Unspecified DrawCalls
            foreach (var adapter in DrawAdapter)
            {
                InternalDraw(adapter, unsprecifiedCalls);
            }
            //last: ForceForeground DrawCalls
            foreach (var adapter in DrawAdapter)
            {
                InternalDraw(adapter, forceForegroundCalls);
            }

        }

        /// <summary>
        /// Internaldraw method to decide which type is about to be drawn;
        /// </summary>
        /// <param name="adapter">The target <see cref="IEvdaniaLaengsschnittDrawingAdapter"/></param>
        /// <param name="calls">A <see cref="List{T}"/> of <see cref="DrawCall"/>s to be drawn</param>
        private void InternalDraw(IEvdaniaLaengsschnittDrawingAdapter adapter, List<DrawCall> calls)
        {
            // Calls of a type not matched below are skipped silently. Subclasses must be listed
            // before their base type, or the base case catches them first.
            foreach (DrawCall call in calls)
            {
                switch (call)
                {
                    case LineDrawCall lineCall:
                        adapter.DrawLine(
                            lineCall.Start,
                            lineCall.End,
                            lineCall.Color,
                            lineCall.LaengsschnittLinientyp,
                            lineCall.Thickness,
                            lineCall.Entity);
                        break;
                    case PolylineDrawCall lineCall:
                        adapter.DrawPolyline(
                            lineCall.DefiningGeometry,
                            lineCall.Color,
                            lineCall.LaengsschnittLinientyp,
                            lineCall.Entity);
                        break;
                    case HatchDrawCall hatchCall:
                        adapter.DrawHatch(hatchCall.SchraffurTyp, hatchCall.DefiningGeometry, hatchCall.StrokeColor,
                            hatchCall.HatchColor, hatchCall.Entity);
                        break;
                    case TextDrawCall textCall:
                        adapter.DrawText(textCall.InsertionPoint, textCall.CenterPoint, textCall.TextContent, textCall.TextAngle, textCall.Color);
                        break;
                    case BoundTextDrawCall boundTextCall:
                        // A bound text passes null as content, together with its entity and
                        // property, so the adapter works out the text itself.
                        adapter.DrawText(boundTextCall.InsertionPoint, boundTextCall.CenterPoint, null, boundTextCall.TextAngle, boundTextCall.Color, boundTextCall.Entity, boundTextCall.PropertyInfo);
                        break;
                    case EllipsisDrawCall ellipsisCall:
                        adapter.DrawEllipsis(ellipsisCall.CenterX, ellipsisCall.CenterY, ellipsisCall.DurchmesserX, ellipsisCall.DurchmesserY, ellipsisCall.Color);
                        break;

                }
            }
        }

        //The Adapter which are used for drawing.
        private List<IEvdaniaLaengsschnittDrawingAdapter> DrawAdapter = new List<IEvdaniaLaengsschnittDrawingAdapter>();
    }
}
