/*
 * Walks the nodes and edges of a path in order and turns each one into graph draw calls and table
 * draw calls. The constructor can precompute crossings for each edge. It then builds one
 * VisualProcessor per known drawer type, keyed by the element type that drawer handles. Render
 * passes each element to RenderNext, which sets CurrentElement (computing its length, its front
 * and back nodes and its X coordinates), dispatches to the matching drawer, and then advances the
 * running station. Drawers read this shared state back through DrawingManager, and stations, node
 * references and draw-call lists carry over between passes until Reset clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Editor;
using Evdania.Gui.Controls;
using Evdania.Laengsschnitt.config;
using Evdania.Laengsschnitt.Visuals;

#nullable enable
namespace Evdania.Laengsschnitt.Drawing;

internal class ElementDrawerManager
{
	public EvdaniaLaengsschnittColumnAttributes ColumnAttributeHelper;
	/// <summary>
	/// Crossing edges per KanteProfilDO. This stays null unless ShowCrossings was set at
	/// construction, and in that case CurrentElementHasCrossing is false for every element.
	/// </summary>
	private Dictionary<KanteProfilDO, List<CrossingKantenFinder.CrossingInfo>>? crossings;
	private ElementDO _currentElement;
	private double? _hoehenfaktor;
	/// <summary>
	/// Maps an exact ElementDO runtime type to the draw delegates of its drawer;
	/// InitVisualProcessors fills it once.
	/// </summary>
	private Dictionary<Type, VisualProcessor> ElementRenderers;

	private ExtranSystem ExtranSystem { get; }

	public GipsLaengsschnittDOWrapper LaengsschnittWrapper { get; }

	public EvdaniaLaengsschnittKonfigurationDO Konfiguration { get; }

	public Katalogdefinition Katalog { get; }

	public EvdaniaLaengsschnittResultsManager ResultsManager { get; set; }

	public bool MeasureMode { get; set; }

	public LaengsschnittMeasurements Measurements { get; set; } = new LaengsschnittMeasurements();

	public double ElemScale { get; set; } = 1.0;

	public DrawCalls GraphDrawCalls { get; } = new DrawCalls();

	public DrawCalls TableDrawCalls { get; } = new DrawCalls();

	/// <summary>
	/// Diameter used for a node that is not a SchachtDO or has no Durchmesser. It is used as is,
	/// whereas a Durchmesser is divided by 1000 in SetSchachtDurchmesser.
	/// </summary>
	public double DEFAULT_KNOTENDURCHMESSER = 1.0;

	public ElementDrawerManager(ExtranSystem extranSystem, GipsLaengsschnittDOWrapper laengsschnittWrapper, EvdaniaLaengsschnittKonfigurationDO konfiguration, Katalogdefinition kat, EvdaniaLaengsschnittResultsManager resultsManager, bool hintergrundLaengsschnitt = false)
	{
		ExtranSystem = extranSystem;
		LaengsschnittWrapper = laengsschnittWrapper;
		Konfiguration = konfiguration;
		Katalog = kat;
		ResultsManager = resultsManager;
		string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!;
		ColumnAttributeHelper = new EvdaniaLaengsschnittColumnAttributes(directoryName);
		// These members are static, so the font settings apply to every TextDrawCall, not only to
		// this manager's.
		TextDrawCall.FontName = Konfiguration.Schriftart;
		TextDrawCall.TextWidthFactor = Konfiguration.TextbreitenFaktor;
		TextDrawCall.TexthoehenFaktor = Konfiguration.Texthoehe;
		if (LaengsschnittWrapper.ShowCrossings)
		{
			FindKreuzendeHaltungen();
		}
		InitVisualProcessors(ColorSet.Create(hintergrundLaengsschnitt, Konfiguration));
	}

	/// <summary>
	/// Computes crossings once for every KanteProfilDO in ElementRefs, using the same length rule
	/// as GetElemLength. If the same edge appears twice, Dictionary.Add throws.
	/// </summary>
	private void FindKreuzendeHaltungen()
	{
		crossings = [];
		CrossingKantenFinder crossingKantenFinder = new(ExtranSystem);
		foreach (KanteProfilDO item in LaengsschnittWrapper.ElementRefs.OfType<KanteProfilDO>())
		{
			double kanteProfilLaenge = GetKanteProfilLaenge(item);
			List<CrossingKantenFinder.CrossingInfo> value = crossingKantenFinder.FindCrossings(item, kanteProfilLaenge);
			crossings.Add(item, value);
		}
	}

	public List<CrossingKantenFinder.CrossingInfo>? GetCurrentElementCrossings()
	{
		if (!CurrentElementHasCrossing)
		{
			return null;
		}
		// The cast holds because CurrentElementHasCrossing returns true only for a KanteProfilDO
		// that is a key.
		return crossings![(KanteProfilDO)CurrentElement];
	}

	private double GetKanteProfilLaenge(KanteProfilDO kanteProfil)
	{
		if (kanteProfil is RohrDO rohrDO)
		{
			if (Konfiguration.UseRohrSimLaenge)
			{
				return rohrDO.Laenge;
			}
			double valueOrDefault = rohrDO.BerechneteLaenge.GetValueOrDefault();
			if (!(rohrDO.BerechneteLaenge == null))
			{
				return valueOrDefault;
			}
			return rohrDO.Laenge;
		}
		return Konfiguration.DefaultLaengeSBW;
	}

	public bool CurrentElementHasCrossing
	{
		get
		{
			if (!(_currentElement is KanteProfilDO rohr))
			{
				return false;
			}
			if (crossings == null)
			{
				return false;
			}
			return crossings.ContainsKey(rohr);
		}
	}

	public ElementDO CurrentElement
	{
		get
		{
			return _currentElement;
		}
		// Both lengths are reset first, so a node adds nothing to the station. For an edge, the
		// lengths are computed before SetSchachtDurchmesser, which reads ElementLaenge and the
		// not-yet-advanced Stationierung.
		set
		{
			_currentElement = value;
			ElementLaengeText = 0.0;
			ElementLaenge = 0.0;
			if (_currentElement.IstKnoten)
			{
				return;
			}
			KanteDO kante = (KanteDO)_currentElement;
			ElementLaengeText = GetElemLength(kante, Konfiguration);
			// Example: a length of 30 with ElemScale 2 gives ElementLaenge 60, while
			// ElementLaengeText stays 30 for the labels.
			ElementLaenge = ElementLaengeText * ElemScale;
			SetKnotenVorneHinten(kante);
			SetSchachtDurchmesser();
		}
	}

	/// <summary>
	/// Non-Rohr edges get DefaultLaengeSBW. Rohr edges use Laenge when UseRohrSimLaenge is set;
	/// otherwise they use BerechneteLaenge, falling back to Laenge when that is null.
	/// </summary>
	public static double GetElemLength(KanteDO kante, EvdaniaLaengsschnittKonfigurationDO konfiguration)
	{
		RohrDO rohrDO = kante as RohrDO;
		if (rohrDO == null)
		{
			return konfiguration.DefaultLaengeSBW;
		}
		if (konfiguration.UseRohrSimLaenge)
		{
			return rohrDO.Laenge;
		}
		double? berechneteLaenge = rohrDO.BerechneteLaenge;
		if (!berechneteLaenge.HasValue)
		{
			return rohrDO.Laenge;
		}
		return berechneteLaenge.GetValueOrDefault();
	}

	/// <summary>
	/// Decides which end node of the edge is drawn in front and which behind. After the first edge,
	/// the previous back node becomes the new front, and the back is whichever end of this edge is
	/// not that node. For the first edge after Reset, the orientation is inferred from the
	/// following edge: if this edge's SchachtUntenRef is either end of the next edge, the edge runs
	/// oben to unten, which is also the choice when there is no next edge.
	/// </summary>
	private void SetKnotenVorneHinten(KanteDO kante)
	{
		KanteDO? nextKante = null;
		int kantenIndex = Array.IndexOf(LaengsschnittWrapper.Pfad.Kantenliste.ToArray(), kante.Name);
		if (++kantenIndex < LaengsschnittWrapper.KantenRefs.Count)
		{
			nextKante = LaengsschnittWrapper.KantenRefs[kantenIndex];
		}
		if (KnotenVorneRef != null && KnotenHintenRef != null)
		{
			KnotenVorneRef = KnotenHintenRef;
			KnotenHintenRef = ((kante.SchachtObenRef == KnotenVorneRef) ? kante.SchachtUntenRef : kante.SchachtObenRef);
		}
		else
		{
			bool frommSchacht = true;
			if (nextKante != null)
			{
				frommSchacht = kante.SchachtUntenRef == nextKante.SchachtObenRef || kante.SchachtUntenRef == nextKante.SchachtUntenRef;
			}
			KnotenVorneRef = (frommSchacht ? kante.SchachtObenRef : kante.SchachtUntenRef);
			KnotenHintenRef = (frommSchacht ? kante.SchachtUntenRef : kante.SchachtObenRef);
		}
	}

	public KnotenDO? KnotenVorneRef { get; private set; }

	public KnotenDO? KnotenHintenRef { get; private set; }

	public bool CurrentKanteIsFirst => CurrentElement.Name == LaengsschnittWrapper.Pfad.FirstLink;

	public bool CurrentKanteIsLast => CurrentElement.Name == LaengsschnittWrapper.Pfad.LastLink;

	public bool CurrentKnotenIsFirst => CurrentElement.Name == LaengsschnittWrapper.Pfad.FirstNode;

	public bool CurrentKnotenIsLast => CurrentElement.Name == LaengsschnittWrapper.Pfad.LastNode;

	public double StationierungText { get; set; }

	public double Stationierung { get; set; }

	public double StationierungOffset => LaengsschnittWrapper.StartOfPositioning;

	public double ElementLaengeText { get; set; }

	public double ElementLaenge { get; set; }

	public double? PredefinedBezugshoehe { get; set; }

	/// <summary>
	/// Priority: an explicit PredefinedBezugshoehe, then the wrapper's ReferenceHeight, then the
	/// lower computed height of this section and its background section, and otherwise this
	/// section's computed height.
	/// </summary>
	public double Bezugshoehe
	{
		get
		{
			if (PredefinedBezugshoehe.HasValue)
			{
				return PredefinedBezugshoehe.Value;
			}
			if (LaengsschnittWrapper.ReferenceHeight.HasValue)
			{
				return LaengsschnittWrapper.ReferenceHeight.Value;
			}
			if (LaengsschnittWrapper.HintergrundLaengsschnitt != null)
			{
				return Math.Min(LaengsschnittWrapper.CalcBezugshoehe(), LaengsschnittWrapper.HintergrundLaengsschnitt.CalcBezugshoehe());
			}
			return LaengsschnittWrapper.CalcBezugshoehe();
		}
	}

	/// <summary>
	/// Returns the configured Hoehenfaktor until a value is set here.
	/// </summary>
	public double Hoehenfaktor
	{
		get
		{
			if (!_hoehenfaktor.HasValue)
			{
				return Konfiguration.Hoehenfaktor;
			}
			return _hoehenfaktor.Value;
		}
		set
		{
			_hoehenfaktor = value;
		}
	}

	public double TextHoehenFaktor => Konfiguration.Texthoehe;

	public double XKoordinateVorne { get; private set; }

	public double XKoordinateHinten { get; private set; }

	/// <summary>
	/// Insets the edge ends by half of each node diameter. Example: Stationierung 10, ElementLaenge
	/// 50, front Durchmesser 1000 and back Durchmesser 800 give XKoordinateVorne 10 + 0.5 = 10.5
	/// and XKoordinateHinten 10 + 50 - 0.4 = 59.6.
	/// </summary>
	private void SetSchachtDurchmesser()
	{
		SchachtDO schachtVorne = KnotenVorneRef as SchachtDO;
		double durchmesserVorne = DEFAULT_KNOTENDURCHMESSER;
		if (schachtVorne != null && schachtVorne.Durchmesser.HasValue)
		{
			durchmesserVorne = schachtVorne.Durchmesser.Value / 1000.0;
		}
		SchachtDO schachtHinten = KnotenHintenRef as SchachtDO;
		double durchmesserHinten = DEFAULT_KNOTENDURCHMESSER;
		if (schachtHinten != null && schachtHinten.Durchmesser.HasValue)
		{
			durchmesserHinten = schachtHinten.Durchmesser.Value / 1000.0;
		}
		XKoordinateVorne = Stationierung + durchmesserVorne / 2.0;
		XKoordinateHinten = Stationierung + ElementLaenge - durchmesserHinten / 2.0;
	}

	/// <summary>
	/// Creates each known drawer through its parameterless constructor and wires it to this manager
	/// and the color set. A second drawer with the same DrawsType makes Add throw.
	/// </summary>
	private void InitVisualProcessors(ColorSet colorSet)
	{
		ElementRenderers = [];
		foreach (Type knownDrawer in ElementDrawer.KnownDrawers)
		{
			ElementDrawer renderer = (ElementDrawer)Activator.CreateInstance(knownDrawer)!;
			renderer.ColorSet = colorSet;
			renderer.DrawingManager = this;
			ElementRenderers.Add(renderer.DrawsType, new VisualProcessor(() => renderer.Draw(), () => renderer.DrawTabelle()));
		}
	}

	/// <summary>
	/// The lookup uses the exact runtime type, so a subclass of a drawn type needs its own drawer
	/// entry.
	/// </summary>
	private VisualProcessor GetElementRenderer(ElementDO element)
	{
		if (ElementRenderers == null || ElementRenderers.Count == 0 || !ElementRenderers.TryGetValue(element.GetType(), out var value))
		{
			throw new KeyNotFoundException("ElementDO-Typ im ElementRenderers-Dictionary nicht vorhanden. Bitte korrigieren.");
		}
		return value;
	}

	public void Render(bool withGraph = true, bool withTable = true)
	{
		foreach (ElementDO elementRef in LaengsschnittWrapper.ElementRefs)
		{
			RenderNext(elementRef, withGraph, withTable);
		}
	}

	/// <summary>
	/// Setting CurrentElement first prepares the state the drawer reads. The station advances only
	/// afterwards, so the next element starts where this one ends, and a node with zero length
	/// leaves the station unchanged.
	/// </summary>
	public void RenderNext(ElementDO element, bool withGraph = true, bool withTable = true)
	{
		CurrentElement = element;

		var renderContext = GetElementRenderer(element);
		if (withGraph)
		{
			GraphDrawCalls.AddRange(renderContext.CreateGraphDrawCalls());
		}
		if (withTable)
		{
			TableDrawCalls.AddRange(renderContext.CreateTableDrawCalls());
		}

		Stationierung += ElementLaenge;
		StationierungText += ElementLaengeText;
	}

	/// <summary>
	/// Runs a full Render with MeasureMode set so that drawers can tell measuring from drawing. It
	/// does not call Reset itself.
	/// </summary>
	internal void Measure()
	{
		MeasureMode = true;
		Render();
		MeasureMode = false;

	}

	/// <summary>
	/// Node references must be null so that the next first edge infers its orientation from
	/// scratch.
	/// </summary>
	internal void Reset()
	{
		Stationierung = 0D;
		StationierungText = 0D;
		KnotenVorneRef = null;
		KnotenHintenRef = null;
		TableDrawCalls.Clear();
		GraphDrawCalls.Clear();
	}
}
