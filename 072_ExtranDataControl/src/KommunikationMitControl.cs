/*
 * Connects to a control process through a pair of named pipes, sends it the simulation start time
 * and, when detailed output is enabled, the outlet names, then builds the measurement sources that
 * feed it. Open reads the control parameter set and sorts each configured measurement element by
 * type, either into a list of measurement sources or into one of six concentration node lists. It
 * then resolves each control element by name to an edge or a single discharger. Prognosis elements
 * are also stored by name, so PutPrognose only works after Open has registered that name.
 */
using Google.Protobuf;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.IO;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net.Sockets;

namespace Extran.Data.Control
{
	public class KommunikationMitControl : NamedPipeBasis, IKommunikationControl
	{

		/// <summary>
		/// Supplied by the constructor; Open throws when it is null.
		/// </summary>
		Evdania.Business.Framework.EvdaniaSystem extranSystem = null;

		public string ControlParFile { get { return controlPar?.ControlParFile; } }
		public string Path2Control { get { return controlPar?.Path2Control; } }

		/// <summary>
		/// Measurement sources in the order of the configured list; water quality types and
		/// unlisted types never land here.
		/// </summary>
		private List<IControlMesselement> messelemente = new List<IControlMesselement>();
		/// <summary>
		/// One node list per water quality type 1 to 6, filled with whatever GetByName returns for
		/// the configured name.
		/// </summary>
		private List<KnotenDO> konzentrationListe1 = new List<KnotenDO>();
		private List<KnotenDO> konzentrationListe2 = new List<KnotenDO>();
		private List<KnotenDO> konzentrationListe3 = new List<KnotenDO>();
		private List<KnotenDO> konzentrationListe4 = new List<KnotenDO>();
		private List<KnotenDO> konzentrationListe5 = new List<KnotenDO>();
		private List<KnotenDO> konzentrationListe6 = new List<KnotenDO>();

		ControlExtranParametersatzDO controlPar = null;
		/// <summary>
		/// Filled through the indexer, so a repeated name replaces the dictionary entry while both
		/// elements stay in messelemente.
		/// </summary>
		Dictionary<string, PrognosesimulationMesselement> prognoseListe = new Dictionary<string, PrognosesimulationMesselement>();
		bool prognose = false;

		/// <summary>
		/// The static assignment is shared by every ModelobjektMesselement, so a later instance
		/// replaces the system seen by all of them.
		/// </summary>
		public KommunikationMitControl(Evdania.Business.Framework.EvdaniaSystem system)
		{
			extranSystem = system;

			// Statische Referenz auf Extran-System
			ModelobjektMesselement.extran = system;
		}

		/// <summary>
		/// Runs the full opening handshake and element setup, then disposes the pipes at once.
		/// </summary>
		public void KeinStart(ExtranParametersatzDO extPar)
		{
			Open(extPar);
			Close();
		}

		public void Open(ExtranParametersatzDO extPar)
		{
			if (extranSystem == null) throw new InvalidOperationException();
			if (extPar == null) throw new InvalidOperationException();
			// Also stores the control parameters for the properties and the loops below.
			if ((controlPar = extPar.ControlParameter) == null) throw new InvalidOperationException();
			// A null interval becomes -1, so prognosis mode needs a positive value: 5 gives true,
			// while 0 or null gives false.
			prognose = (extPar.IntervallSystemzustand ?? -1) > 0;

			// The start time is the first value written after the pipes connect, before any outlet
			// data.
			Connect(controlPar.NamedPipeLesen, controlPar.NamedPipeSchreiben);
			Pipe.WriteDateTime(extPar.SimulationAnfang);

			// Liste der Auslässe übergeben
			if (controlPar.Detailausgabe)
			{
				var list = extranSystem.GetList<AuslassDO>();
				// The count is written as Int16 ahead of the names, one string per outlet.
				Pipe.WriteInt16((Int16)list.Count());
				list.ForEach(a => Pipe.WriteString(a.Name));
			}

			foreach (var me in controlPar.ListeMesselemente)
			{
				switch (me.Typ)
				{
					case ControlMesselementDO.ETypControlMesselement.Wasserstand:
						// TimeSpan.MinValue marks a value for the current step; any other offset
						// takes a prognosis or prepared data, and invalid data is swapped for an
						// AusfallMesselement so the position is still filled.
						if (me.Zeitversatz == TimeSpan.MinValue)
							// Messwert am aktuellen Berechnungszeitschritt
							messelemente.Add(new WasserstandMesselement( me.Name));
						else if (prognose)
							// Messwert als Prognose
							messelemente.Add(prognoseListe[me.Name] = new PrognosesimulationMesselement(me.Zeitversatz));
						else
						{
							// Messwert wird über bat-File vor Simulationsstart bereitgestellt
							var messdaten = new MessdatenMesselement(me.Name, me.Zeitversatz);
							messelemente.Add(messdaten.Valid ? messdaten : new AusfallMesselement());
						}
						break;
					case ControlMesselementDO.ETypControlMesselement.Durchfluss:
						if (me.Zeitversatz == TimeSpan.MinValue)
							// Messwert am aktuellen Berechnungszeitschritt
							messelemente.Add(new DurchflussMesselement(me.Name));
						else if (prognose)
							// Messwert als Prognose
							messelemente.Add(prognoseListe[me.Name] = new PrognosesimulationMesselement(me.Zeitversatz));
						else
						{
							// Messwert wird über bat-File vor Simulationsstart bereitgestellt
							var messdaten = new MessdatenMesselement(me.Name, me.Zeitversatz);
							messelemente.Add(messdaten.Valid ? messdaten : new AusfallMesselement());
						}
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete1:
						konzentrationListe1.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete2:
						konzentrationListe2.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete3:
						konzentrationListe3.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete4:
						konzentrationListe4.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete5:
						konzentrationListe5.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Guete6:
						konzentrationListe6.Add(extranSystem.GetByName<KnotenDO>(me.Name));
						break;
					case ControlMesselementDO.ETypControlMesselement.Niederschlag:
						// Aggregierter Regen = Niederschlagsmesselement
						messelemente.Add(new NiederschlagMesselement(me.Name, me.Zeitversatz));
						break;
					case ControlMesselementDO.ETypControlMesselement.Niederschlagsmittel:
						if (prognose)
							// Messwert als Prognose
							messelemente.Add(prognoseListe[me.Name] = new PrognosesimulationMesselement(me.Zeitversatz));
						else
						{
							// Messwert wird über bat-File vor Simulationsstart bereitgestellt
							var messdaten = new MessdatenMesselement(me.Name, me.Zeitversatz);
							messelemente.Add(messdaten.Valid ? messdaten : new AusfallMesselement());
						}
						break;


					case ControlMesselementDO.ETypControlMesselement.Gebietsniederschlag:
						// gebietsbezogener NS-Offset
						IControlMesselement element = new GebietsniederschlagMesselement(me.Name, me.Zeitversatz);
                        if (element is null || !(element as GebietsniederschlagMesselement).IsValid())
                        {
							// An invalid element is only logged and is still added below.
							Logger.Log.Message($"Fehler beim Erstellen des Gebietsniederschlags-Messelements für {me.Name}");
                        }
						messelemente.Add(element);
						break;
					case ControlMesselementDO.ETypControlMesselement.NiederschlagsintensitaetMesselement:
						// These three types never use prognosis mode and always read prepared
						// data, with AusfallMesselement as the fallback.
						var messelement = new MessdatenMesselement(me.Name, me.Zeitversatz);
						messelemente.Add(messelement.Valid ? messelement : new AusfallMesselement());
						break;
					case ControlMesselementDO.ETypControlMesselement.Abfluss:
						var messElement2 = new MessdatenMesselement(me.Name, me.Zeitversatz);
						messelemente.Add(messElement2.Valid ? messElement2 : new AusfallMesselement());
						break;
					case ControlMesselementDO.ETypControlMesselement.Abflusselement_S112:
						var messElement3 = new MessdatenMesselement(me.Name, me.Zeitversatz);
						messelemente.Add(messElement3.Valid ? messElement3 : new AusfallMesselement());
						break;

					// Unknown types add nothing to any list.
					default:
						break;
				}
			}

			foreach (var se in controlPar.ListeSteuerelemente)
			{
				// The resolved object is stored on the configuration entry itself; single
				// discharger inflow looks in a different object type than all other control types.
				if (se.Typ != ControlSteuerelementDO.ETypControlSteuerelement.EinzeleinleiterZufluss)
				{
					var fe = extranSystem.GetByName<KanteDO>(se.Name);
					se.SteuerelementRef = fe;
				}
				else
				{
					var fe = extranSystem.GetByName<EinzeleinleiterDO>(se.Name);
					se.SteuerelementRef = fe;
				}
			}
		}

		public void PutPrognose(string name, List<KeyValuePair<DateTime, double>> series)
		{
			// Throws KeyNotFoundException if Open did not register this name as a prognosis
			// element.
			prognoseListe[name].TimeSeries = series;
		}

		public void PutPrognose(string name, double single)
		{
			prognoseListe[name].SingleValue = single;
		}

		public void Close()
		{
			// Releases the pipe resources held by the base class.
			Dispose();
		}
	}
}
