/*
 * Builds a complete longitudinal section drawing sized to a given area and sends it to an attached
 * drawing adapter. CreateLaengsschnitt reads results and measures the foreground section once at
 * default scale. It derives horizontal and vertical scales from the space left after the
 * description column and spacing, then renders again with those scales. An optional background
 * section is rendered by a second ElementDrawerManager that reuses the foreground reference height
 * and, when both offsets are set, gets its own horizontal scale. All parts are then shifted to the
 * origin, placed side by side, merged into one extent and dispatched. ResultAccessor must be
 * assigned before construction, and AttachAdapter must be called before CreateLaengsschnitt.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Laengsschnitt.Drawing;
using Evdania.Laengsschnitt.Export;
using Evdania.Laengsschnitt.Visuals;

namespace Evdania.Laengsschnitt;

public class EvdaniaLaengsschnittCreator
{
    private GipsLaengsschnittDOWrapper Laengsschnitt { get; }

    private EvdaniaLaengsschnittKonfigurationDO Konfiguration { get; }

    private ElementDrawerManager ElementDrawerManager;

    private readonly Katalogdefinition Katalog;

    private ExtranSystem ExtranSystem { get; set; }

    /// <summary>
    /// Shared by all instances. The constructor calls it straight away, so it must be assigned
    /// first.
    /// </summary>
    public static ISqlLaengsschnittResultAccessor ResultAccessor { get; set; }

    /// <summary>
    /// Set only through AttachAdapter; CreateLaengsschnitt reads its MeasureAdapter right at the
    /// start.
    /// </summary>
    private IEvdaniaLaengsschnittDrawingAdapter DrawingAdapter;

    public EvdaniaLaengsschnittCreator(GipsLaengsschnittDO laengsschnitt, Katalogdefinition kat)
    {
        ExtranSystem = laengsschnitt.EvdaniaSystem as ExtranSystem;
        Laengsschnitt = new GipsLaengsschnittDOWrapper(laengsschnitt, ExtranSystem);
        Katalog = kat;
        ResultAccessor.SetLaengsschnitt(Laengsschnitt);

        Konfiguration = ExtranSystem.GetFirst<EvdaniaLaengsschnittKonfigurationDO>();
        // A missing configuration only produces a message box; construction still completes with
        // Konfiguration null.
        if (Konfiguration == null)
        {
            MessageBox.Show("Keine Längsschnitt-Konfiguration im ExtranSystem!");
        }
    }

    public async Task<bool> CreateLaengsschnitt(double availableWidth, double availableHeight, bool withGraph = true, bool withTable = true)
    {
        var resultsManager = new EvdaniaLaengsschnittResultsManager(Laengsschnitt, ResultAccessor);
        await resultsManager.ReadResults();
        // This first manager works at default scale, and the scale factors below are derived from
        // its measured extents.
        ElementDrawerManager = new ElementDrawerManager(ExtranSystem, Laengsschnitt, Konfiguration, Katalog, resultsManager, false);
        BaseDrawer.MeasureAdapter = DrawingAdapter.MeasureAdapter;

        ElementDrawerManager.Measure();

        var drawCallDescription = new DrawCalls();
        var drawCallsYAxisScale = new DrawCalls();
        var drawCallsLegenden = new DrawCalls();
        var drawerDescription = new DescriptionDrawer
        {
            DrawingManager = ElementDrawerManager
        };

        if (withTable)
        {
            // The description is drawn only when the table is wanted, so without a table it has
            // empty extents and takes no width. Legends are drawn either way.
            drawerDescription.Measure();
            drawCallDescription.AddRange(drawerDescription.Draw());
        }

        drawCallsLegenden.AddRange(drawerDescription.DrawLegenden());

        var yAxisDrawer = new YAxisDrawer
        {
            DrawingManager = ElementDrawerManager
        };
        // This first y-axis is drawn only to measure its width for the spacing; it is cleared and
        // redrawn after rescaling.
        drawCallsYAxisScale.AddRange(yAxisDrawer.Draw());

        // Total station length is the sum of the edge lengths as the manager computes them from
        // the configuration.
        var vordergrundMaxStationierung = Laengsschnitt.ElementRefs.OfType<KanteDO>().Sum(k => ElementDrawerManager.GetElemLength(k, Konfiguration));
        double? hintergrundMaxStationierung = null;
        if (Laengsschnitt.HintergrundLaengsschnitt != null)
        {
            hintergrundMaxStationierung =
                Laengsschnitt.HintergrundLaengsschnitt.ElementRefs.OfType<KanteDO>().Sum(k => ElementDrawerManager.GetElemLength(k, Konfiguration));
        }

        var spacing = 1.5 * drawCallsYAxisScale.GetExtents().Width;
        var maxLaengsschnittWidth = ElementDrawerManager.TableDrawCalls.GetExtents().Width;
        var maxLaengsschnittHeight = ElementDrawerManager.GraphDrawCalls.GetExtents().Height;
        var descriptionWidth = drawCallDescription.GetExtents().Width;
        var descriptionHeight = drawCallDescription.GetExtents().Height;

        // Example: a width of 1000, description 100 and spacing 30 leave 840. With a foreground of
        // 200 and a background of 400, the foreground gets 420, so both sections share one
        // horizontal scale.
        var availableGraphWidth = availableWidth - descriptionWidth - 2 * spacing;
        if (hintergrundMaxStationierung.HasValue &&
            hintergrundMaxStationierung.Value > vordergrundMaxStationierung)
        {
            // fit the laengsschnitt drawing + scale to available width
            availableGraphWidth *= vordergrundMaxStationierung / hintergrundMaxStationierung.Value;
        }

        var availableGraphHeight = availableHeight - descriptionHeight - 2 * spacing;
        // The floor of 100 keeps the vertical scale positive when the description and spacing take
        // up the whole height.
        if (availableGraphHeight < 100)
        {
            availableGraphHeight = 100;
        }

        // fit the laengsschnitt drawing + scale to available width
        var elemScaleX = availableGraphWidth / maxLaengsschnittWidth;
        // ElemScale is replaced by the horizontal factor, while the vertical factor multiplies the
        // existing Hoehenfaktor. The unscaled table width stands for the section length.
        var elemScaleY = availableGraphHeight / maxLaengsschnittHeight;
        ElementDrawerManager.ElemScale = elemScaleX;
        ElementDrawerManager.Hoehenfaktor *= elemScaleY;

        ElementDrawerManager.Reset(); // wg. neuem Hoehenfaktor 

        var drawCallsGraph = ElementDrawerManager.GraphDrawCalls;
        var drawCallsTable = ElementDrawerManager.TableDrawCalls;

        var bezugshoehenDrawer = new BezugshoehenDrawer
        {
            DrawingManager = ElementDrawerManager
        };
        // Reference heights are added to the manager's graph calls, so they are rendered and
        // translated together with the graph.
        drawCallsGraph.AddRange(bezugshoehenDrawer.Draw());

        drawCallsYAxisScale.Clear();
        yAxisDrawer = new YAxisDrawer
        {
            DrawingManager = ElementDrawerManager
        };
        drawCallsYAxisScale.AddRange(yAxisDrawer.Draw());

        ElementDrawerManager.Render(withGraph, withTable);
        // Captured after rendering, so the background section can be drawn against the same
        // reference height.
        var bezugshoeheVordergrundStrang = ElementDrawerManager.Bezugshoehe;


        // Hintergrund-Längsschnitt drawing

        DrawCalls? drawCallsHintergrundGraph = null;
        var hintergrundLaengsschnittOffsetLeftInScaledUnits = 0.0;
        if (Laengsschnitt.HintergrundLaengsschnitt != null)
        {
            var hlsWrapped = Laengsschnitt.HintergrundLaengsschnitt;
            var hglsResultManger = new EvdaniaLaengsschnittResultsManager(hlsWrapped, ResultAccessor);
            await hglsResultManger.ReadResults();
            // A second manager renders the background, with its last argument true and the
            // foreground reference height predefined. From here on the field refers to this
            // manager.
            ElementDrawerManager = new ElementDrawerManager(ExtranSystem, hlsWrapped, Konfiguration, Katalog, hglsResultManger, true)
            {
                PredefinedBezugshoehe = bezugshoeheVordergrundStrang
            };
            if (Laengsschnitt.Inner.HgLSDrawVollLaenge ||
                !Laengsschnitt.HintergrundLSOffsetLinks.HasValue ||
                !Laengsschnitt.HintergrundLSOffsetRechts.HasValue)
            {
                ElementDrawerManager.ElemScale = elemScaleX;
                ElementDrawerManager.Hoehenfaktor *= elemScaleY;
            }
            else if (Laengsschnitt.HintergrundLSOffsetLinks.HasValue)
            {
                // With both offsets the background spans the maximum length minus the left offset
                // plus the right offset; its scale is stretched so that span fills the same width.
                // With only one offset set, the branch above scales it like the full length.
                if (Laengsschnitt.HintergrundLSOffsetRechts.HasValue)
                {
                    // Example: a maximum length of 400 with left offset 50 and right offset 30
                    // gives a span of 380. The scale becomes elemScaleX times 400/380, and the
                    // drawing shifts right by 50 times elemScaleX.
                    ElementDrawerManager.ElemScale = elemScaleX * Math.Max(vordergrundMaxStationierung, hintergrundMaxStationierung.Value) / (Math.Max(hintergrundMaxStationierung.Value, vordergrundMaxStationierung) - Laengsschnitt.HintergrundLSOffsetLinks.Value + Laengsschnitt.HintergrundLSOffsetRechts.Value);
                    hintergrundLaengsschnittOffsetLeftInScaledUnits =
                        Laengsschnitt.HintergrundLSOffsetLinks.Value * elemScaleX;
                    ElementDrawerManager.Hoehenfaktor *= elemScaleY;
                }
            }

            drawCallsHintergrundGraph = new DrawCalls();

            ElementDrawerManager.Render(true, false);
            // Only the graph is rendered for the background; no table calls are produced for it.
            drawCallsHintergrundGraph = ElementDrawerManager.GraphDrawCalls;
        }

        // draw calls translation (negating extents minX, minY)
        drawCallsGraph.TranslateToOrigin(false, true, true);
        drawCallsHintergrundGraph?.TranslateToOrigin(false, true, true);
        drawCallsTable.TranslateToOrigin(true, true, true);
        drawCallDescription.TranslateToOrigin(true, true, true);
        drawCallsYAxisScale.TranslateToOrigin(true, true, false);
        drawCallsLegenden.TranslateToOrigin(true, true, true);

        // draw calls placing
        var descriptionOffset = drawCallDescription.GetExtents().Width;
        var tableOffset = drawCallsTable.GetExtents().Height;
        var graphTranslate = new TranslateTransform(
            descriptionOffset + spacing,
            tableOffset + spacing);
        // The graph starts to the right of the description column and is offset in y past the
        // table band, with spacing added on both axes.
        drawCallsGraph.Transform(graphTranslate);

        var hintergrundgraphTranslate = new TranslateTransform(
            descriptionOffset + spacing + hintergrundLaengsschnittOffsetLeftInScaledUnits,
            tableOffset + spacing);
        // The background is shifted further right by its scaled left offset, so its stations line
        // up with those of the foreground.
        drawCallsHintergrundGraph?.Transform(hintergrundgraphTranslate);

        // Legends sit at x 0, inside the description column, level with the top of the graph.
        var legendenTranslate = new TranslateTransform(0, tableOffset + spacing);
        drawCallsLegenden.Transform(legendenTranslate);

        // The table shares the graph's x offset so its columns align with the graph's stations; it
        // stays at y 0.
        var tableTranslate = new TranslateTransform(graphTranslate.X, 0);
        drawCallsTable.Transform(tableTranslate);

        // The y-axis goes to the left of the graph, with a gap of a tenth of its own width.
        var yScaleTranslate = new TranslateTransform(
            graphTranslate.X - 1.1 * drawCallsYAxisScale.GetExtents().Width,
            graphTranslate.Y);
        drawCallsYAxisScale.Transform(yScaleTranslate);

        var extents = new List<Rect>
        {
            drawCallsGraph.GetExtents(),
            drawCallsTable.GetExtents(),
            drawCallDescription.GetExtents(),
            drawCallsYAxisScale.GetExtents()
        };

        if (drawCallsHintergrundGraph != null)
        {
            extents.Add(drawCallsHintergrundGraph.GetExtents());
        }

        var mergedExtents = GetLaengsschnittExtents(extents);

        DrawToAdapters(mergedExtents, drawCallsHintergrundGraph, drawCallsTable, drawCallsGraph, drawCallDescription, drawCallsLegenden, drawCallsYAxisScale);
        return true;
    }

    private Rect GetLaengsschnittExtents(List<Rect> extentRects)
    {
        return MergeExtents(extentRects);
    }

    private void DrawToAdapters(
        Rect extents,
        DrawCalls? drawCallsHintergrundGraph,
        DrawCalls drawCallsTable,
        DrawCalls drawCallsGraph,
        DrawCalls drawCallsDescription,
        DrawCalls drawCallsLegenden,
        DrawCalls drawCallsYAxisScale)
    {
        var drawCallDispatcher = new EvdaniaDrawCallDispatcher();
        // The adapter is set up with the merged extents before any draw call is dispatched.
        drawCallDispatcher.SetupAndAddAdapter(DrawingAdapter, ExtranSystem, Laengsschnitt.Inner, extents);

        if (drawCallsHintergrundGraph != null)
        {
            // The background is dispatched first, ahead of all foreground parts.
            drawCallDispatcher.Draw(drawCallsHintergrundGraph);
        }

        drawCallDispatcher.Draw(drawCallsTable);
        drawCallDispatcher.Draw(drawCallsGraph);
        drawCallDispatcher.Draw(drawCallsYAxisScale);
        drawCallDispatcher.Draw(drawCallsDescription);
        drawCallDispatcher.Draw(drawCallsLegenden);
        // Finish comes after the last Draw call.
        drawCallDispatcher.Finish();
    }

    private Rect MergeExtents(List<Rect> extents)
    {
        // A default Rect is the zero-sized rectangle at 0,0, not Rect.Empty, so the union always
        // contains the origin. For example, a single part at 10,10 of size 5 yields 0,0 to 15,15.
        var mergedExtents = new Rect();
        foreach (var extent in extents)
        {
            mergedExtents.Union(extent);
        }

        return mergedExtents;
    }

    public void AttachAdapter(IEvdaniaLaengsschnittDrawingAdapter adapter)
    {
        // Must be called before CreateLaengsschnitt, which uses the adapter for both measuring and
        // drawing.
        DrawingAdapter = adapter;
    }
}
