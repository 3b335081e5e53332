/*
 * Runs the start-up handshake with an external control process over a pair of named pipes. Open
 * checks its inputs, connects through the NamedPipeControl base, reads one ControlInit message and
 * answers with a SimulationInit carrying the start time. Between the read and the answer, Init
 * turns the message's measuring elements and control elements into data objects, keyed by the
 * names the control uses, and holds them in mapMesselemente and mapSteuerelemente. Init must run
 * after controlPar and prognose are set, because it writes into controlPar and GetMesselement
 * reads prognose. Close releases the pipes.
 */
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using ValidationType = Evdania.Basestructures.Enums.ValidationType;
using Extran.Data.Control.Properties;
using evdania.Control.Message;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.Business.Framework;

namespace Extran.Data.Control
{
    public class KommunikationMitControl2 : NamedPipeControl, IKommunikationControl
    {
        /// <summary>
        /// Links one measuring element from the init message to the data object created for it and
        /// to the element that supplies its value; StoffIndex stays -1 unless it is a concentration
        /// resolved to a substance.
        /// </summary>
        private class ControlExtranMesselement
        {
            public IControlMesselement Messelement { get; set; }

            public ControlMesselementDO DTO { get; set; }

            public MesselementInit ControlMesselement { get; set; }

            public string ControlName { get; set; }

            public int StoffIndex { get; set; } = -1;
        }

        /// <summary>
        /// Pairs a control element's init message with the data object created for it, under the
        /// name the control uses.
        /// </summary>
        private class ControlExtranSteuerelement
        {
            public ControlSteuerelementDO Steuerelement { get; set; }

            public SteuerelementInit ControlSteuerelement { get; set; }

            public string ControlName { get; set; }
        }

        /// <summary>
        /// Keyed by the control-side name; Dictionary.Add in Init throws ArgumentException if the
        /// control sends the same name twice.
        /// </summary>
        private Dictionary<string, ControlExtranMesselement> mapMesselemente = new Dictionary<string, ControlExtranMesselement>();

        private Dictionary<string, ControlExtranSteuerelement> mapSteuerelemente = new Dictionary<string, ControlExtranSteuerelement>();

        private EvdaniaSystem extranSystem;

        private ControlExtranParametersatzDO controlPar;

        /// <summary>
        /// True when the parameter set has a positive IntervallSystemzustand; GetMesselement uses
        /// it to choose prognosis elements over measured data for offset elements.
        /// </summary>
        private bool prognose;

        public KommunikationMitControl2(EvdaniaSystem system)
        {
            extranSystem = system;
            // This is a static field, so every ModelobjektMesselement shares the system of the
            // most recently constructed instance.
            ModelobjektMesselement.extran = system;
        }
        /// <summary>
        /// Runs the handshake of Open and then releases the pipes at once; an exception from Open
        /// skips Close.
        /// </summary>
        public void KeinStart(ExtranParametersatzDO extPar)
        {
            Open(extPar);

            Close();
        }
        /// <summary>
        /// Every missing prerequisite throws InvalidOperationException before any pipe is touched.
        /// </summary>
        public void Open(ExtranParametersatzDO extPar)
        {
            if (extranSystem == null)
            {
                throw new InvalidOperationException();
            }

            if (extPar == null)
            {
                throw new InvalidOperationException();
            }

            controlPar = extPar.ControlParameter;
            if (controlPar == null)
            {
                throw new InvalidOperationException();
            }

            // A missing interval becomes -1, so null and zero both leave prognosis off, while for
            // example 5 turns it on.
            prognose = extPar.IntervallSystemzustand.GetValueOrDefault(-1) > 0;

            // Connect returns false when the two pipes do not both connect within its wait time.
            if (!Connect(controlPar.NamedPipeLesen, controlPar.NamedPipeSchreiben))
            {
                throw new IOException(string.Format("Verbindung zu Control fehlgeschlagen {0} / {1}", controlPar.NamedPipeLesen, controlPar.NamedPipeSchreiben));
            }

            // Blocks until the control writes its length-delimited ControlInit; a malformed
            // message comes back as an object instead of raising an exception.
            ControlInit controlInit = ReadProtoBuf<ControlInit>();
            Init(controlInit);

            // Timestamp.FromDateTime rejects values whose Kind is not Utc, so the start time is
            // relabelled as UTC without shifting its clock value.
            var startTime = DateTime.SpecifyKind(extPar.SimulationAnfang, DateTimeKind.Utc);
            var initMsg = new SimulationInit
            {
                Continue = true,
                Timestamp = Timestamp.FromDateTime(startTime)
            };

            // Sent only after Init has mapped all elements, so the control receives the start time
            // last.
            WriteProtoBuf(initMsg);
        }

        private void Init(ControlInit init)
        {
            // Control-side settings overwrite what the parameter set held, which is why Open must
            // assign controlPar before calling Init.
            controlPar.ControlParFile = init.ControlParameterdatei;
            controlPar.LaengeZeitschritt = init.Zeitschrittlaenge;
            controlPar.Detailausgabe = init.SimulationDetailAusgabe;

            // Setting the environment variable DebuggerStarten to 1 offers to attach a debugger
            // while the handshake is in progress.
            string envVar = Environment.GetEnvironmentVariable("DebuggerStarten");
            if (!string.IsNullOrEmpty(envVar) && envVar == "1")
            {
                if (!Debugger.IsAttached)
                {
                    Debugger.Launch();
                }
            }

            foreach (MesselementInit item in init.Messelemente)
            {
                ControlMesselementDO mess = extranSystem.CreateEntity<ControlMesselementDO>();
                // The control's measuring types are shifted by one against the data object's
                // enumeration: type 0 in the message becomes value 1.
                mess.Typ = (ControlMesselementDO.ETypControlMesselement)(item.Typ + 1);
                mess.Name = item.SimulationName;

                // Only these types get a time offset parsed here; the other types keep the data
                // object's default offset.
                if (item.Typ == MesselementInit.Types.TypMesselement.Durchfluss || item.Typ == MesselementInit.Types.TypMesselement.Wasserstand || item.Typ == MesselementInit.Types.TypMesselement.Niederschlag || item.Typ == MesselementInit.Types.TypMesselement.Gebietsniederschlag || item.Typ == MesselementInit.Types.TypMesselement.Niederschlagsmittel || item.Typ == MesselementInit.Types.TypMesselement.Kantenabfluss || item.Typ == MesselementInit.Types.TypMesselement.KantenObjektStatus)
                {
                    try
                    {
                        // For the three directly simulated types, "P0Y" is stored as
                        // TimeSpan.MinValue, which GetMesselement takes as the marker for the
                        // direct element without offset; anything else is parsed as an XML
                        // duration, for example "PT15M" gives 15 minutes.
                        mess.Zeitversatz = (item.Typ == MesselementInit.Types.TypMesselement.Durchfluss || item.Typ == MesselementInit.Types.TypMesselement.Wasserstand || item.Typ == MesselementInit.Types.TypMesselement.Kantenabfluss) && item.Zeitversatz == "P0Y" ? TimeSpan.MinValue : XmlConvert.ToTimeSpan(item.Zeitversatz);
                    }
                    catch (FormatException)
                    {
                        // An unparsable duration falls back to no offset instead of aborting the
                        // handshake.
                        mess.Zeitversatz = TimeSpan.Zero;
                    }
                }

                // Parsed without the P0Y marker, so a zero duration stays TimeSpan.Zero for this
                // type.
                if (item.Typ == MesselementInit.Types.TypMesselement.NiederschlagsVielfachesNiederschlagsmittel)
                {
                    try
                    {
                        mess.Zeitversatz = XmlConvert.ToTimeSpan(item.Zeitversatz);
                    }
                    catch (FormatException)
                    {
                        mess.Zeitversatz = TimeSpan.Zero;
                    }
                }

                int stoffIndex = -1;
                IControlMesselement controlMesselement = null;

                // A concentration names its substance by number or by name; once resolved, its
                // type becomes 12 plus the index, for example index 2 gives type value 14.
                if (item.Typ == MesselementInit.Types.TypMesselement.Konzentration && !string.IsNullOrEmpty(item.InhaltTyp))
                {
                    stoffIndex = GetStoffIndex(item.InhaltTyp);
                    if (stoffIndex >= 0)
                    {
                        mess.Typ = (ControlMesselementDO.ETypControlMesselement)(12 + stoffIndex);
                    }
                }

                // Unresolved concentrations go through GetMesselement like every other type; a
                // type without a case there leaves Messelement null.
                if (stoffIndex < 0)
                {
                    controlMesselement = GetMesselement(mess);
                }
                else
                {
                    controlMesselement = new StoffMesselement(mess.Name, stoffIndex);
                }

                // A duplicate control name throws here, after the data object has already been
                // created.
                mapMesselemente.Add(item.ControlName, new ControlExtranMesselement
                {
                    Messelement = controlMesselement,
                    DTO = mess,
                    ControlName = item.ControlName,
                    ControlMesselement = item,
                    StoffIndex = stoffIndex
                });
            }

            foreach (SteuerelementInit item2 in init.Steuerelemente)
            {
                ControlSteuerelementDO ele = extranSystem.CreateEntity<ControlSteuerelementDO>();
                // An element that is not real is still kept, but its setpoint is marked to be
                // ignored.
                ele.SollwertIgnorieren = !item2.Real;
                // Unlike measuring types, control element types are cast without an offset.
                ele.Typ = (ControlSteuerelementDO.ETypControlSteuerelement)item2.Typ;
                ele.Aenderungsmass = item2.Aenderungsmass;
                ele.Name = item2.SimulationName;
                // The element is listed even when the check below finds no matching object, since
                // that check only records validation errors.
                controlPar.ListeSteuerelemente.Add(ele);
                CheckSteuerelementExists(ele);
                mapSteuerelemente.Add(item2.ControlName, new ControlExtranSteuerelement
                {
                    Steuerelement = ele,
                    ControlName = item2.ControlName,
                    ControlSteuerelement = item2
                });
            }
        }

        /// <summary>
        /// Returns the number itself when the text is an integer, e.g. "3" gives 3; otherwise the
        /// zero-based position of the case-insensitive name match among all substance quantities
        /// sorted by name, or -1 when the text is empty or nothing matches.
        /// </summary>
        private int GetStoffIndex(string inhaltTyp)
        {
            int index = -1;
            if (!string.IsNullOrEmpty(inhaltTyp) && !int.TryParse(inhaltTyp, out index))
            {
                var groessen = extranSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
                // TryParse sets index to 0 when it fails, so it must be reset before the search.
                index = -1;
                for (int i = 0; i < groessen.Count; i++)
                {
                    if (groessen[i].Name.Equals(inhaltTyp, StringComparison.InvariantCultureIgnoreCase))
                    {
                        index = i;
                        break;
                    }
                }

            }
            return index;
        }

        /// <summary>
        /// For water level, edge outflow and flow the choice runs in order: a MinValue offset gives
        /// the direct element, prognosis mode gives a prognosis element, otherwise measured data,
        /// replaced by a failure element when the measured series is not valid. Types without a
        /// case return null.
        /// </summary>
        private IControlMesselement GetMesselement(ControlMesselementDO e)
        {
            IControlMesselement ret = null;
            switch (e.Typ)
            {
                case ControlMesselementDO.ETypControlMesselement.Wasserstand:
                    if (e.Zeitversatz == TimeSpan.MinValue)
                    {
                        ret = new WasserstandMesselement(e.Name);
                    }
                    else if (prognose)
                    {
                        ret = new PrognosesimulationMesselement(e.Zeitversatz);
                    }
                    else
                    {
                        MessdatenMesselement me = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me.Valid ? me : new AusfallMesselement());
                    }

                    break;
                case ControlMesselementDO.ETypControlMesselement.Kantenabfluss:
                    if (e.Zeitversatz == TimeSpan.MinValue)
                    {
                        ret = new AbflussMesselement(e.Name);
                    }
                    else if (prognose)
                    {
                        ret = new PrognosesimulationMesselement(e.Zeitversatz);
                    }
                    else
                    {
                        MessdatenMesselement me3 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me3.Valid ? me3 : new AusfallMesselement());
                    }

                    break;
                case ControlMesselementDO.ETypControlMesselement.Durchfluss:
                    if (e.Zeitversatz == TimeSpan.MinValue)
                    {
                        ret = new DurchflussMesselement(e.Name);
                    }
                    else if (prognose)
                    {
                        ret = new PrognosesimulationMesselement(e.Zeitversatz);
                    }
                    else
                    {
                        MessdatenMesselement me4 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me4.Valid ? me4 : new AusfallMesselement());
                    }

                    break;
                case ControlMesselementDO.ETypControlMesselement.Niederschlag:
                    ret = new NiederschlagMesselement(e.Name, e.Zeitversatz);
                    break;
                case ControlMesselementDO.ETypControlMesselement.Niederschlagsmittel:
                    // This type has no direct branch, so its offset always goes to a prognosis or
                    // measured-data element.
                    if (prognose)
                    {
                        ret = new PrognosesimulationMesselement(e.Zeitversatz);
                    }
                    else
                    {
                        MessdatenMesselement me10 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me10.Valid ? me10 : new AusfallMesselement());
                    }

                    break;
                case ControlMesselementDO.ETypControlMesselement.Gebietsniederschlag:
                    ret = new GebietsniederschlagMesselement(e.Name, e.Zeitversatz);
                    // An area that cannot be matched is only logged; the element is still returned
                    // and stored.
                    if (!(ret as GebietsniederschlagMesselement).IsValid())
                    {
                        Logger.Log.Message("Kein Gebiet gefunden für " + e.Name);
                    }

                    break;
                case ControlMesselementDO.ETypControlMesselement.Niederschlags_Vielfaches_Niederschlagsmittel:
                    {
                        MessdatenMesselement me2 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me2.Valid ? me2 : new AusfallMesselement());
                        break;
                    }
                case ControlMesselementDO.ETypControlMesselement.SpielwertReglerPosition:
                    {
                        MessdatenMesselement me13 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me13.Valid ? me13 : new AusfallMesselement());
                        break;
                    }
                case ControlMesselementDO.ETypControlMesselement.KantenObjektStatus:
                    {
                        MessdatenMesselement me15 = new MessdatenMesselement(e.Name, e.Zeitversatz);
                        ret = (me15.Valid ? me15 : new AusfallMesselement());
                        break;
                    }
            }

            return ret;
        }

        /// <summary>
        /// Prüfen, ob die im Control gewünschten Steuerelemente in Extran vorhanden sind
        /// </summary>
        private void CheckSteuerelementExists(ControlSteuerelementDO element)
        {
            // Each listed type is looked up by name in its matching object class; a miss adds a
            // validation error under the source "Control" instead of throwing, and unlisted types
            // are not checked.
            switch (element.Typ)
            {
                case ControlSteuerelementDO.ETypControlSteuerelement.Pumpe:
                    if (extranSystem.GetByName<PumpeDO>(element.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementPumpeNichtVorhanden, "Control");
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.Schieber:
                    if (extranSystem.GetByName<SchieberDO>(element.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementSchieberNichtVorhanden, "Control");
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.Wehr:
                    if (extranSystem.GetByName<WehrDO>(element.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementWehrNichtVoranden, "Control");
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.SchieberDurchfluss:
                    QReglerDO qRegler = extranSystem.GetByName<QReglerDO>(element.Name);
                    if (qRegler == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementSchieberDurchflussNichtVorhanden, "Control");
                    }
                    else
                    {
                        // The change rate sent by the control overrides the regulator's own value;
                        // the same happens for the level regulator below.
                        qRegler.Aenderungsmass = element.Aenderungsmass;
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.SchieberWasserstand:
                    HReglerDO hRegler = extranSystem.GetByName<HReglerDO>(element.Name);
                    if (hRegler == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementSchieberWasserstand, "Control");
                    }
                    else
                    {
                        hRegler.Aenderungsmass = element.Aenderungsmass;
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.FesteWehrhoehe:
                    if (extranSystem.GetByName<WehrDO>(element.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementWehrNichtVoranden, "Control");
                    }

                    break;
                case ControlSteuerelementDO.ETypControlSteuerelement.AlphaBarCheWehr:
                    if (extranSystem.GetByName<WehrDO>(element.Name) == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, element, nameof(element.Name), Resources.SteuerelementWehrNichtVoranden, "Control");
                    }

                    break;
            }

            // Every type except single inflows is linked to the edge of the same name, and the
            // reference stays null when no such object exists.
            if (element.Typ != ControlSteuerelementDO.ETypControlSteuerelement.EinzeleinleiterZufluss)
            {
                KanteDO kante = extranSystem.GetByName<KanteDO>(element.Name);
                element.SteuerelementRef = kante;
            }
            else
            {
                EinzeleinleiterDO superRef = extranSystem.GetByName<EinzeleinleiterDO>(element.Name);
                element.SteuerelementRef = superRef;
            }
        }

        /// <summary>
        /// Goes through Dispose to Quit, which checks each field for null, so a second call does
        /// nothing more.
        /// </summary>
        public void Close()
        {
            Dispose();
        }
    }
}
