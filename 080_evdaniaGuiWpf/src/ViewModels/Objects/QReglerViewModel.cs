using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.ComponentModel;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using System.Drawing;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class QReglerViewModel : HaltungViewModel<QReglerDO>
    {
          public QReglerViewModel(EvdaniaSystem system, QReglerDO rohr) : base (system, rohr)
          {}

        
        public override double RohrLaenge
        {
            get { return Laenge; }
            set { Laenge = value; }
        }

 
        public override double? RohrSohlhoeheUnten
        {
            get { return SohlhoeheUntenNullable; }
            set { SohlhoeheUntenNullable = value; }
        }

 
        public override double? RohrSohlhoeheOben
        {
            get { return SohlhoeheObenNullable; }
            set { SohlhoeheObenNullable = value; }
        }
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.QReglerDefinieren;
        
        public bool IsRueckflussEnabled => EvdaniaObjekt?.MaxRueckflussWieDurchfluss == false;

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if(e.PropertyName == nameof(EvdaniaObjekt.MaxRueckflussWieDurchfluss))
            {
                OnPropertyChanged(nameof(IsRueckflussEnabled));
            }
        }

        protected override void SetRauigkeitsansatz(bool value)
        {
            Rauigkeitsansatz = value;
        }
        protected override bool SetSchachtOben(string schachtOben)
        {
            if (VerifyAssignmentByUser(nameof(SchachtOben)))
            {
                SchachtOben = schachtOben;
                return true;
            }
            return false;
        }
        protected override bool SetSchachtUnten(string schachtUnten)
        {
            if (VerifyAssignmentByUser(nameof(SchachtUnten)))
            {
                SchachtUnten = schachtUnten;
                return true;
            }
            return false;
        }
        
        public double Aenderungsmass
        {
            get { return EvdaniaObjekt.Aenderungsmass; }
            set
            {
                if (EvdaniaObjekt.Aenderungsmass != value)
                {
                    NotifyPropertyChangeStarted(nameof(Aenderungsmass));
                    EvdaniaObjekt.Aenderungsmass = value;
                    OnPropertyChanged(nameof(Aenderungsmass));
                    NotifyPropertyChangeFinished(nameof(Aenderungsmass));
                }
            }
        }
        
        public double? MaxRueckfluss
        {
            get { return EvdaniaObjekt.MaxRueckfluss; }
            set
            {
                if (EvdaniaObjekt.MaxRueckfluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(MaxRueckfluss));
                    EvdaniaObjekt.MaxRueckfluss = value;
                    OnPropertyChanged(nameof(MaxRueckfluss));
                    NotifyPropertyChangeFinished(nameof(MaxRueckfluss));
                }
            }
        }
        
        public double Maximum
        {
            get { return EvdaniaObjekt.Maximum; }
            set
            {
                if (EvdaniaObjekt.Maximum != value)
                {
                    NotifyPropertyChangeStarted(nameof(Maximum));
                    EvdaniaObjekt.Maximum = value;
                    OnPropertyChanged(nameof(Maximum));
                    NotifyPropertyChangeFinished(nameof(Maximum));
                }
            }
        }
        
        public double? Sollwert
        {
            get { return EvdaniaObjekt.Sollwert; }
            set
            {
                if (EvdaniaObjekt.Sollwert != value)
                {
                    NotifyPropertyChangeStarted(nameof(Sollwert));
                    EvdaniaObjekt.Sollwert = value;
                    OnPropertyChanged(nameof(Sollwert));
                    NotifyPropertyChangeFinished(nameof(Sollwert));
                }
            }
        }
        
        public bool MaxRueckflussWieDurchfluss
        {
            get { return EvdaniaObjekt.MaxRueckflussWieDurchfluss; }
            set
            {
                if (EvdaniaObjekt.MaxRueckflussWieDurchfluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(MaxRueckflussWieDurchfluss));
                    EvdaniaObjekt.MaxRueckflussWieDurchfluss = value;
                    OnPropertyChanged(nameof(MaxRueckflussWieDurchfluss));
                    NotifyPropertyChangeFinished(nameof(MaxRueckflussWieDurchfluss));
                }
            }
        }
        
        public double HaltungVerlustExt_FaktorVoll
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_FaktorVoll; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_FaktorVoll != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_FaktorVoll));
                    EvdaniaObjekt.HaltungVerlustExt_FaktorVoll = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_FaktorVoll));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_FaktorVoll));
                }
            }
        }
        
        public double HaltungVerlustExt_EinzelrohrLaenge
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_EinzelrohrLaenge));
                    EvdaniaObjekt.HaltungVerlustExt_EinzelrohrLaenge = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrLaenge));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_EinzelrohrLaenge));
                }
            }
        }
        
        public int HaltungVerlustExt_EinzelrohrAnzahl
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_EinzelrohrAnzahl));
                    EvdaniaObjekt.HaltungVerlustExt_EinzelrohrAnzahl = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_EinzelrohrAnzahl));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_EinzelrohrAnzahl));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwEinzelrohr
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwEinzelrohr = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwEinzelrohr));
                }
            }
        }
        
        public int HaltungVerlustExt_RohrverbAnzahl
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_RohrverbAnzahl));
                    EvdaniaObjekt.HaltungVerlustExt_RohrverbAnzahl = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_RohrverbAnzahl));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_RohrverbAnzahl));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwertRohrverb
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwertRohrverb));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohrverb = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohrverb));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwertRohrverb));
                }
            }
        }
        
        public int HaltungVerlustExt_HausAnschlDurchmesser
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_HausAnschlDurchmesser));
                    EvdaniaObjekt.HaltungVerlustExt_HausAnschlDurchmesser = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_HausAnschlDurchmesser));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_HausAnschlDurchmesser));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwertHausAnschl
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertHausAnschl = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwertHausAnschl));
                }
            }
        }
        
        public int HaltungVerlustExt_StrassenEinlDurchmesser
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_StrassenEinlDurchmesser));
                    EvdaniaObjekt.HaltungVerlustExt_StrassenEinlDurchmesser = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlDurchmesser));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_StrassenEinlDurchmesser));
                }
            }
        }
        
        public int HaltungVerlustExt_StrassenEinlAnzahl
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_StrassenEinlAnzahl));
                    EvdaniaObjekt.HaltungVerlustExt_StrassenEinlAnzahl = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_StrassenEinlAnzahl));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_StrassenEinlAnzahl));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiWertStrEinlauf
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiWertStrEinlauf = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiWertStrEinlauf));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwertRohr
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwertRohr));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertRohr = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertRohr));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwertRohr));
                }
            }
        }
        
        public bool HaltungVerlustExt_Regelschacht
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_Regelschacht; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_Regelschacht != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_Regelschacht));
                    EvdaniaObjekt.HaltungVerlustExt_Regelschacht = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_Regelschacht));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_Regelschacht));
                }
            }
        }
        
        public double HaltungVerlustExt_WinkelSchacht
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_WinkelSchacht));
                    EvdaniaObjekt.HaltungVerlustExt_WinkelSchacht = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_WinkelSchacht));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_WinkelSchacht));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwertSchacht
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwertSchacht));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwertSchacht = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwertSchacht));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwertSchacht));
                }
            }
        }
        
        public double HaltungVerlustExt_SummeRaubeiwert
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_SummeRaubeiwert));
                    EvdaniaObjekt.HaltungVerlustExt_SummeRaubeiwert = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_SummeRaubeiwert));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_SummeRaubeiwert));
                }
            }
        }
        
        public double HaltungVerlustExt_Rauheit_Alt
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_Rauheit_Alt));
                    EvdaniaObjekt.HaltungVerlustExt_Rauheit_Alt = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_Rauheit_Alt));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_Rauheit_Alt));
                }
            }
        }
        
        public double HaltungVerlustExt_RauheitRohr
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_RauheitRohr; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_RauheitRohr != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_RauheitRohr));
                    EvdaniaObjekt.HaltungVerlustExt_RauheitRohr = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_RauheitRohr));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_RauheitRohr));
                }
            }
        }
        
        public int HaltungVerlustExt_HausAnschlAnzahl
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_HausAnschlAnzahl));
                    EvdaniaObjekt.HaltungVerlustExt_HausAnschlAnzahl = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_HausAnschlAnzahl));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_HausAnschlAnzahl));
                }
            }
        }
        
        public double HaltungVerlustExt_VerlBeiwStroemZusammenfrng
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerlBeiwStroemZusammenfrng));
                    EvdaniaObjekt.HaltungVerlustExt_VerlBeiwStroemZusammenfrng = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerlBeiwStroemZusammenfrng));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerlBeiwStroemZusammenfrng));
                }
            }
        }
        
        public bool HaltungVerlustExt_VerwendeVBWStroemungsZF
        {
            get { return EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF; }
            set
            {
                if (EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungVerlustExt_VerwendeVBWStroemungsZF));
                    EvdaniaObjekt.HaltungVerlustExt_VerwendeVBWStroemungsZF = value;
                    OnPropertyChanged(nameof(HaltungVerlustExt_VerwendeVBWStroemungsZF));
                    NotifyPropertyChangeFinished(nameof(HaltungVerlustExt_VerwendeVBWStroemungsZF));
                }
            }
        }
        
        public EBebauungsklasse HaltungLangzeitExt_Bebauungsklasse
        {
            get { return EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse; }
            set
            {
                if (EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungLangzeitExt_Bebauungsklasse));
                    EvdaniaObjekt.HaltungLangzeitExt_Bebauungsklasse = value;
                    OnPropertyChanged(nameof(HaltungLangzeitExt_Bebauungsklasse));
                    NotifyPropertyChangeFinished(nameof(HaltungLangzeitExt_Bebauungsklasse));
                }
            }
        }
        
        public double? HaltungLangzeitExt_RegenspendeHaeufigkeit
        {
            get { return EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit; }
            set
            {
                if (EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungLangzeitExt_RegenspendeHaeufigkeit));
                    EvdaniaObjekt.HaltungLangzeitExt_RegenspendeHaeufigkeit = value;
                    OnPropertyChanged(nameof(HaltungLangzeitExt_RegenspendeHaeufigkeit));
                    NotifyPropertyChangeFinished(nameof(HaltungLangzeitExt_RegenspendeHaeufigkeit));
                }
            }
        }
        
        public int HaltungLangzeitExt_HydrZustandsklasse
        {
            get { return EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse; }
            set
            {
                if (EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse != value)
                {
                    NotifyPropertyChangeStarted(nameof(HaltungLangzeitExt_HydrZustandsklasse));
                    EvdaniaObjekt.HaltungLangzeitExt_HydrZustandsklasse = value;
                    OnPropertyChanged(nameof(HaltungLangzeitExt_HydrZustandsklasse));
                    NotifyPropertyChangeFinished(nameof(HaltungLangzeitExt_HydrZustandsklasse));
                }
            }
        }
        
        public double Laenge
        {
            get { return EvdaniaObjekt.Laenge; }
            set
            {
                if (EvdaniaObjekt.Laenge != value)
                {
                    NotifyPropertyChangeStarted(nameof(Laenge));
                    EvdaniaObjekt.Laenge = value;
                    OnPropertyChanged(nameof(Laenge));
                    NotifyPropertyChangeFinished(nameof(Laenge));
                }
            }
        }
        
        public double Rauigkeitsbeiwert
        {
            get { return EvdaniaObjekt.Rauigkeitsbeiwert; }
            set
            {
                if (EvdaniaObjekt.Rauigkeitsbeiwert != value)
                {
                    NotifyPropertyChangeStarted(nameof(Rauigkeitsbeiwert));
                    EvdaniaObjekt.Rauigkeitsbeiwert = value;
                    OnPropertyChanged(nameof(Rauigkeitsbeiwert));
                    NotifyPropertyChangeFinished(nameof(Rauigkeitsbeiwert));
                }
            }
        }
        
        public double? MaximalerDurchfluss
        {
            get { return EvdaniaObjekt.MaximalerDurchfluss; }
            set
            {
                if (EvdaniaObjekt.MaximalerDurchfluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(MaximalerDurchfluss));
                    EvdaniaObjekt.MaximalerDurchfluss = value;
                    OnPropertyChanged(nameof(MaximalerDurchfluss));
                    NotifyPropertyChangeFinished(nameof(MaximalerDurchfluss));
                }
            }
        }
        
        public double? Eintrittsverlust
        {
            get { return EvdaniaObjekt.Eintrittsverlust; }
            set
            {
                if (EvdaniaObjekt.Eintrittsverlust != value)
                {
                    NotifyPropertyChangeStarted(nameof(Eintrittsverlust));
                    EvdaniaObjekt.Eintrittsverlust = value;
                    OnPropertyChanged(nameof(Eintrittsverlust));
                    NotifyPropertyChangeFinished(nameof(Eintrittsverlust));
                }
            }
        }
        
        public double? Austrittsverlust
        {
            get { return EvdaniaObjekt.Austrittsverlust; }
            set
            {
                if (EvdaniaObjekt.Austrittsverlust != value)
                {
                    NotifyPropertyChangeStarted(nameof(Austrittsverlust));
                    EvdaniaObjekt.Austrittsverlust = value;
                    OnPropertyChanged(nameof(Austrittsverlust));
                    NotifyPropertyChangeFinished(nameof(Austrittsverlust));
                }
            }
        }
        
        public double? Wandreibungsverlust
        {
            get { return EvdaniaObjekt.Wandreibungsverlust; }
            set
            {
                if (EvdaniaObjekt.Wandreibungsverlust != value)
                {
                    NotifyPropertyChangeStarted(nameof(Wandreibungsverlust));
                    EvdaniaObjekt.Wandreibungsverlust = value;
                    OnPropertyChanged(nameof(Wandreibungsverlust));
                    NotifyPropertyChangeFinished(nameof(Wandreibungsverlust));
                }
            }
        }
        
        public bool Rueckschlagklappe
        {
            get { return EvdaniaObjekt.Rueckschlagklappe; }
            set
            {
                if (EvdaniaObjekt.Rueckschlagklappe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Rueckschlagklappe));
                    EvdaniaObjekt.Rueckschlagklappe = value;
                    OnPropertyChanged(nameof(Rueckschlagklappe));
                    NotifyPropertyChangeFinished(nameof(Rueckschlagklappe));
                }
            }
        }
        
        public double KonstanterZufluss
        {
            get { return EvdaniaObjekt.KonstanterZufluss; }
            set
            {
                if (EvdaniaObjekt.KonstanterZufluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(KonstanterZufluss));
                    EvdaniaObjekt.KonstanterZufluss = value;
                    OnPropertyChanged(nameof(KonstanterZufluss));
                    NotifyPropertyChangeFinished(nameof(KonstanterZufluss));
                }
            }
        }
        
        public double KonstanterZuflussTezg
        {
            get { return EvdaniaObjekt.KonstanterZuflussTezg; }
            set
            {
                if (EvdaniaObjekt.KonstanterZuflussTezg != value)
                {
                    NotifyPropertyChangeStarted(nameof(KonstanterZuflussTezg));
                    EvdaniaObjekt.KonstanterZuflussTezg = value;
                    OnPropertyChanged(nameof(KonstanterZuflussTezg));
                    NotifyPropertyChangeFinished(nameof(KonstanterZuflussTezg));
                }
            }
        }
        
        public int? Anzahl
        {
            get { return EvdaniaObjekt.Anzahl; }
            set
            {
                if (EvdaniaObjekt.Anzahl != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anzahl));
                    EvdaniaObjekt.Anzahl = value;
                    OnPropertyChanged(nameof(Anzahl));
                    NotifyPropertyChangeFinished(nameof(Anzahl));
                }
            }
        }
        
        public double Oberflaechenzufluss
        {
            get { return EvdaniaObjekt.Oberflaechenzufluss; }
            set
            {
                if (EvdaniaObjekt.Oberflaechenzufluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(Oberflaechenzufluss));
                    EvdaniaObjekt.Oberflaechenzufluss = value;
                    OnPropertyChanged(nameof(Oberflaechenzufluss));
                    NotifyPropertyChangeFinished(nameof(Oberflaechenzufluss));
                }
            }
        }
        
        public bool HatFlaeche
        {
            get { return EvdaniaObjekt.HatFlaeche; }
        }
        
        public double OberflaechenzuflussMax
        {
            get { return EvdaniaObjekt.OberflaechenzuflussMax; }
            set
            {
                if (EvdaniaObjekt.OberflaechenzuflussMax != value)
                {
                    NotifyPropertyChangeStarted(nameof(OberflaechenzuflussMax));
                    EvdaniaObjekt.OberflaechenzuflussMax = value;
                    OnPropertyChanged(nameof(OberflaechenzuflussMax));
                    NotifyPropertyChangeFinished(nameof(OberflaechenzuflussMax));
                }
            }
        }
        
        public bool Rauigkeitsansatz
        {
            get { return EvdaniaObjekt.Rauigkeitsansatz; }
            set
            {
                if (EvdaniaObjekt.Rauigkeitsansatz != value)
                {
                    NotifyPropertyChangeStarted(nameof(Rauigkeitsansatz));
                    EvdaniaObjekt.Rauigkeitsansatz = value;
                    OnPropertyChanged(nameof(Rauigkeitsansatz));
                    NotifyPropertyChangeFinished(nameof(Rauigkeitsansatz));
                }
            }
        }
        
        public List<FrachtAbflussOberflaecheDO> FrachtListe
        {
            get { return EvdaniaObjekt.FrachtListe; }
            set
            {
                if (EvdaniaObjekt.FrachtListe != value)
                {
                    NotifyPropertyChangeStarted(nameof(FrachtListe));
                    EvdaniaObjekt.FrachtListe = value;
                    OnPropertyChanged(nameof(FrachtListe));
                    NotifyPropertyChangeFinished(nameof(FrachtListe));
                }
            }
        }
        
        public double? GeschwindigkeitVollfuellung
        {
            get { return EvdaniaObjekt.GeschwindigkeitVollfuellung; }
            set
            {
                if (EvdaniaObjekt.GeschwindigkeitVollfuellung != value)
                {
                    NotifyPropertyChangeStarted(nameof(GeschwindigkeitVollfuellung));
                    EvdaniaObjekt.GeschwindigkeitVollfuellung = value;
                    OnPropertyChanged(nameof(GeschwindigkeitVollfuellung));
                    NotifyPropertyChangeFinished(nameof(GeschwindigkeitVollfuellung));
                }
            }
        }
        
        public double? DurchflussVollfuellung
        {
            get { return EvdaniaObjekt.DurchflussVollfuellung; }
            set
            {
                if (EvdaniaObjekt.DurchflussVollfuellung != value)
                {
                    NotifyPropertyChangeStarted(nameof(DurchflussVollfuellung));
                    EvdaniaObjekt.DurchflussVollfuellung = value;
                    OnPropertyChanged(nameof(DurchflussVollfuellung));
                    NotifyPropertyChangeFinished(nameof(DurchflussVollfuellung));
                }
            }
        }
        
        public double? Querschnitt
        {
            get { return EvdaniaObjekt.Querschnitt; }
            set
            {
                if (EvdaniaObjekt.Querschnitt != value)
                {
                    NotifyPropertyChangeStarted(nameof(Querschnitt));
                    EvdaniaObjekt.Querschnitt = value;
                    OnPropertyChanged(nameof(Querschnitt));
                    NotifyPropertyChangeFinished(nameof(Querschnitt));
                }
            }
        }
        
        public string Teileinzugsgebiet
        {
            get { return EvdaniaObjekt.Teileinzugsgebiet; }
            set
            {
                if (EvdaniaObjekt.Teileinzugsgebiet != value)
                {
                    NotifyPropertyChangeStarted(nameof(Teileinzugsgebiet));
                    EvdaniaObjekt.Teileinzugsgebiet = value;
                    OnPropertyChanged(nameof(Teileinzugsgebiet));
                    NotifyPropertyChangeFinished(nameof(Teileinzugsgebiet));
                }
            }
        }
        
        public TeileinzugsgebietDO TeileinzugsgebietRef
        {
            get { return EvdaniaObjekt.TeileinzugsgebietRef; }
            set
            {
                if (EvdaniaObjekt.TeileinzugsgebietRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(TeileinzugsgebietRef));
                    EvdaniaObjekt.TeileinzugsgebietRef = value;
                    OnPropertyChanged(nameof(TeileinzugsgebietRef));
                    NotifyPropertyChangeFinished(nameof(TeileinzugsgebietRef));
                }
            }
        }
        
        public double Gefaelle
        {
            get { return EvdaniaObjekt.Gefaelle; }
        }
        
        public double GeschwindigkeitTrocken
        {
            get { return EvdaniaObjekt.GeschwindigkeitTrocken; }
            set
            {
                if (EvdaniaObjekt.GeschwindigkeitTrocken != value)
                {
                    NotifyPropertyChangeStarted(nameof(GeschwindigkeitTrocken));
                    EvdaniaObjekt.GeschwindigkeitTrocken = value;
                    OnPropertyChanged(nameof(GeschwindigkeitTrocken));
                    NotifyPropertyChangeFinished(nameof(GeschwindigkeitTrocken));
                }
            }
        }
        
        public string Strasse
        {
            get { return EvdaniaObjekt.Strasse; }
            set
            {
                if (EvdaniaObjekt.Strasse != value)
                {
                    NotifyPropertyChangeStarted(nameof(Strasse));
                    EvdaniaObjekt.Strasse = value;
                    OnPropertyChanged(nameof(Strasse));
                    NotifyPropertyChangeFinished(nameof(Strasse));
                }
            }
        }
        
        public StrasseDO StrasseRef
        {
            get { return EvdaniaObjekt.StrasseRef; }
            set
            {
                if (EvdaniaObjekt.StrasseRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(StrasseRef));
                    EvdaniaObjekt.StrasseRef = value;
                    OnPropertyChanged(nameof(StrasseRef));
                    NotifyPropertyChangeFinished(nameof(StrasseRef));
                }
            }
        }
        
        public double Gesamtflaeche
        {
            get { return EvdaniaObjekt.Gesamtflaeche; }
            set
            {
                if (EvdaniaObjekt.Gesamtflaeche != value)
                {
                    NotifyPropertyChangeStarted(nameof(Gesamtflaeche));
                    EvdaniaObjekt.Gesamtflaeche = value;
                    OnPropertyChanged(nameof(Gesamtflaeche));
                    NotifyPropertyChangeFinished(nameof(Gesamtflaeche));
                }
            }
        }
        
        public double OberflaechenzuflussGesamt
        {
            get { return EvdaniaObjekt.OberflaechenzuflussGesamt; }
            set
            {
                if (EvdaniaObjekt.OberflaechenzuflussGesamt != value)
                {
                    NotifyPropertyChangeStarted(nameof(OberflaechenzuflussGesamt));
                    EvdaniaObjekt.OberflaechenzuflussGesamt = value;
                    OnPropertyChanged(nameof(OberflaechenzuflussGesamt));
                    NotifyPropertyChangeFinished(nameof(OberflaechenzuflussGesamt));
                }
            }
        }
        
        public EKanalart Kanalart
        {
            get { return EvdaniaObjekt.Kanalart; }
            set
            {
                if (EvdaniaObjekt.Kanalart != value)
                {
                    NotifyPropertyChangeStarted(nameof(Kanalart));
                    EvdaniaObjekt.Kanalart = value;
                    OnPropertyChanged(nameof(Kanalart));
                    NotifyPropertyChangeFinished(nameof(Kanalart));
                }
            }
        }
        
        public double? BerechneteLaenge
        {
            get { return EvdaniaObjekt.BerechneteLaenge; }
        }
        
        public string ZeitmusterZufluss
        {
            get { return EvdaniaObjekt.ZeitmusterZufluss; }
            set
            {
                if (EvdaniaObjekt.ZeitmusterZufluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(ZeitmusterZufluss));
                    EvdaniaObjekt.ZeitmusterZufluss = value;
                    OnPropertyChanged(nameof(ZeitmusterZufluss));
                    NotifyPropertyChangeFinished(nameof(ZeitmusterZufluss));
                }
            }
        }
        
        public ZeitmusterDO ZeitmusterZuflussRef
        {
            get { return EvdaniaObjekt.ZeitmusterZuflussRef; }
            set
            {
                if (EvdaniaObjekt.ZeitmusterZuflussRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(ZeitmusterZuflussRef));
                    EvdaniaObjekt.ZeitmusterZuflussRef = value;
                    OnPropertyChanged(nameof(ZeitmusterZuflussRef));
                    NotifyPropertyChangeFinished(nameof(ZeitmusterZuflussRef));
                }
            }
        }
        
        public EAbflussart Abflussart
        {
            get { return EvdaniaObjekt.Abflussart; }
            set
            {
                if (EvdaniaObjekt.Abflussart != value)
                {
                    NotifyPropertyChangeStarted(nameof(Abflussart));
                    EvdaniaObjekt.Abflussart = value;
                    OnPropertyChanged(nameof(Abflussart));
                    NotifyPropertyChangeFinished(nameof(Abflussart));
                }
            }
        }
        
        public bool Individualkonzept
        {
            get { return EvdaniaObjekt.Individualkonzept; }
            set
            {
                if (EvdaniaObjekt.Individualkonzept != value)
                {
                    NotifyPropertyChangeStarted(nameof(Individualkonzept));
                    EvdaniaObjekt.Individualkonzept = value;
                    OnPropertyChanged(nameof(Individualkonzept));
                    NotifyPropertyChangeFinished(nameof(Individualkonzept));
                }
            }
        }
        
        public double HydraulischerRadius
        {
            get { return EvdaniaObjekt.HydraulischerRadius; }
            set
            {
                if (EvdaniaObjekt.HydraulischerRadius != value)
                {
                    NotifyPropertyChangeStarted(nameof(HydraulischerRadius));
                    EvdaniaObjekt.HydraulischerRadius = value;
                    OnPropertyChanged(nameof(HydraulischerRadius));
                    NotifyPropertyChangeFinished(nameof(HydraulischerRadius));
                }
            }
        }
        
        public double RauhigkeitAnzeige
        {
            get { return EvdaniaObjekt.RauhigkeitAnzeige; }
            set
            {
                if (EvdaniaObjekt.RauhigkeitAnzeige != value)
                {
                    NotifyPropertyChangeStarted(nameof(RauhigkeitAnzeige));
                    EvdaniaObjekt.RauhigkeitAnzeige = value;
                    OnPropertyChanged(nameof(RauhigkeitAnzeige));
                    NotifyPropertyChangeFinished(nameof(RauhigkeitAnzeige));
                }
            }
        }
        
        public double FaktorTauMin
        {
            get { return EvdaniaObjekt.FaktorTauMin; }
        }
        
        public EMaterialart Materialart
        {
            get { return EvdaniaObjekt.Materialart; }
            set
            {
                if (EvdaniaObjekt.Materialart != value)
                {
                    NotifyPropertyChangeStarted(nameof(Materialart));
                    EvdaniaObjekt.Materialart = value;
                    OnPropertyChanged(nameof(Materialart));
                    NotifyPropertyChangeFinished(nameof(Materialart));
                }
            }
        }
        
        public double Einzugsgebiet
        {
            get { return EvdaniaObjekt.Einzugsgebiet; }
            set
            {
                if (EvdaniaObjekt.Einzugsgebiet != value)
                {
                    NotifyPropertyChangeStarted(nameof(Einzugsgebiet));
                    EvdaniaObjekt.Einzugsgebiet = value;
                    OnPropertyChanged(nameof(Einzugsgebiet));
                    NotifyPropertyChangeFinished(nameof(Einzugsgebiet));
                }
            }
        }
        
        public double KonstanterZuflussLiter
        {
            get { return EvdaniaObjekt.KonstanterZuflussLiter; }
        }
        
        public double KonstanterZuflussTezgLiter
        {
            get { return EvdaniaObjekt.KonstanterZuflussTezgLiter; }
        }
        
        public double KonstanterZuflussGesamtLiter
        {
            get { return EvdaniaObjekt.KonstanterZuflussGesamtLiter; }
        }
        
        public double BefestigteFlaeche
        {
            get { return EvdaniaObjekt.BefestigteFlaeche; }
            set
            {
                if (EvdaniaObjekt.BefestigteFlaeche != value)
                {
                    NotifyPropertyChangeStarted(nameof(BefestigteFlaeche));
                    EvdaniaObjekt.BefestigteFlaeche = value;
                    OnPropertyChanged(nameof(BefestigteFlaeche));
                    NotifyPropertyChangeFinished(nameof(BefestigteFlaeche));
                }
            }
        }
        
        public double UnbefestigteFlaeche
        {
            get { return EvdaniaObjekt.UnbefestigteFlaeche; }
            set
            {
                if (EvdaniaObjekt.UnbefestigteFlaeche != value)
                {
                    NotifyPropertyChangeStarted(nameof(UnbefestigteFlaeche));
                    EvdaniaObjekt.UnbefestigteFlaeche = value;
                    OnPropertyChanged(nameof(UnbefestigteFlaeche));
                    NotifyPropertyChangeFinished(nameof(UnbefestigteFlaeche));
                }
            }
        }
        
        public bool Transporthaltung
        {
            get { return EvdaniaObjekt.Transporthaltung; }
            set
            {
                if (EvdaniaObjekt.Transporthaltung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Transporthaltung));
                    EvdaniaObjekt.Transporthaltung = value;
                    OnPropertyChanged(nameof(Transporthaltung));
                    NotifyPropertyChangeFinished(nameof(Transporthaltung));
                }
            }
        }
        
        public bool HasGegengefaelle
        {
            get { return EvdaniaObjekt.HasGegengefaelle; }
        }
        
        public string Regenschreiberzuordnung
        {
            get { return EvdaniaObjekt.Regenschreiberzuordnung; }
        }
        
        public bool Inliner
        {
            get { return EvdaniaObjekt.Inliner; }
            set
            {
                if (EvdaniaObjekt.Inliner != value)
                {
                    NotifyPropertyChangeStarted(nameof(Inliner));
                    EvdaniaObjekt.Inliner = value;
                    OnPropertyChanged(nameof(Inliner));
                    NotifyPropertyChangeFinished(nameof(Inliner));
                }
            }
        }
        
        public double? Wanddicke
        {
            get { return EvdaniaObjekt.Wanddicke; }
            set
            {
                if (EvdaniaObjekt.Wanddicke != value)
                {
                    NotifyPropertyChangeStarted(nameof(Wanddicke));
                    EvdaniaObjekt.Wanddicke = value;
                    OnPropertyChanged(nameof(Wanddicke));
                    NotifyPropertyChangeFinished(nameof(Wanddicke));
                }
            }
        }
        
        public double? AussenmassBreite
        {
            get { return EvdaniaObjekt.AussenmassBreite; }
        }
        
        public double? AussenmassHoehe
        {
            get { return EvdaniaObjekt.AussenmassHoehe; }
        }
        
        public double? MittlereEinbautiefe
        {
            get { return EvdaniaObjekt.MittlereEinbautiefe; }
        }
        
        public double? WasserstandUntenTrocken
        {
            get { return EvdaniaObjekt.WasserstandUntenTrocken; }
            set
            {
                if (EvdaniaObjekt.WasserstandUntenTrocken != value)
                {
                    NotifyPropertyChangeStarted(nameof(WasserstandUntenTrocken));
                    EvdaniaObjekt.WasserstandUntenTrocken = value;
                    OnPropertyChanged(nameof(WasserstandUntenTrocken));
                    NotifyPropertyChangeFinished(nameof(WasserstandUntenTrocken));
                }
            }
        }
        
        public double? WasserstandObenTrocken
        {
            get { return EvdaniaObjekt.WasserstandObenTrocken; }
            set
            {
                if (EvdaniaObjekt.WasserstandObenTrocken != value)
                {
                    NotifyPropertyChangeStarted(nameof(WasserstandObenTrocken));
                    EvdaniaObjekt.WasserstandObenTrocken = value;
                    OnPropertyChanged(nameof(WasserstandObenTrocken));
                    NotifyPropertyChangeFinished(nameof(WasserstandObenTrocken));
                }
            }
        }
        
        public double RauhigkeitAnzeigeMM
        {
            get { return EvdaniaObjekt.RauhigkeitAnzeigeMM; }
            set
            {
                if (EvdaniaObjekt.RauhigkeitAnzeigeMM != value)
                {
                    NotifyPropertyChangeStarted(nameof(RauhigkeitAnzeigeMM));
                    EvdaniaObjekt.RauhigkeitAnzeigeMM = value;
                    OnPropertyChanged(nameof(RauhigkeitAnzeigeMM));
                    NotifyPropertyChangeFinished(nameof(RauhigkeitAnzeigeMM));
                }
            }
        }
        
        public double RauhigkeitAnzeigeM13S
        {
            get { return EvdaniaObjekt.RauhigkeitAnzeigeM13S; }
            set
            {
                if (EvdaniaObjekt.RauhigkeitAnzeigeM13S != value)
                {
                    NotifyPropertyChangeStarted(nameof(RauhigkeitAnzeigeM13S));
                    EvdaniaObjekt.RauhigkeitAnzeigeM13S = value;
                    OnPropertyChanged(nameof(RauhigkeitAnzeigeM13S));
                    NotifyPropertyChangeFinished(nameof(RauhigkeitAnzeigeM13S));
                }
            }
        }
        
        public double Geometrie1MM
        {
            get { return EvdaniaObjekt.Geometrie1MM; }
            set
            {
                if (EvdaniaObjekt.Geometrie1MM != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie1MM));
                    EvdaniaObjekt.Geometrie1MM = value;
                    OnPropertyChanged(nameof(Geometrie1MM));
                    NotifyPropertyChangeFinished(nameof(Geometrie1MM));
                }
            }
        }
        
        public double? Geometrie2MM
        {
            get { return EvdaniaObjekt.Geometrie2MM; }
            set
            {
                if (EvdaniaObjekt.Geometrie2MM != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie2MM));
                    EvdaniaObjekt.Geometrie2MM = value;
                    OnPropertyChanged(nameof(Geometrie2MM));
                    NotifyPropertyChangeFinished(nameof(Geometrie2MM));
                }
            }
        }
        
        public EProfiltyp Profiltyp
        {
            get { return EvdaniaObjekt.Profiltyp; }
            set
            {
                if (EvdaniaObjekt.Profiltyp != value)
                {
                    NotifyPropertyChangeStarted(nameof(Profiltyp));
                    EvdaniaObjekt.Profiltyp = value;
                    OnPropertyChanged(nameof(Profiltyp));
                    NotifyPropertyChangeFinished(nameof(Profiltyp));
                }
            }
        }
        
        public string Sonderprofilbezeichnung
        {
            get { return EvdaniaObjekt.Sonderprofilbezeichnung; }
            set
            {
                if (EvdaniaObjekt.Sonderprofilbezeichnung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Sonderprofilbezeichnung));
                    EvdaniaObjekt.Sonderprofilbezeichnung = value;
                    OnPropertyChanged(nameof(Sonderprofilbezeichnung));
                    NotifyPropertyChangeFinished(nameof(Sonderprofilbezeichnung));
                }
            }
        }
        
        public SonderprofilDO SonderprofilbezeichnungRef
        {
            get { return EvdaniaObjekt.SonderprofilbezeichnungRef; }
            set
            {
                if (EvdaniaObjekt.SonderprofilbezeichnungRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SonderprofilbezeichnungRef));
                    EvdaniaObjekt.SonderprofilbezeichnungRef = value;
                    OnPropertyChanged(nameof(SonderprofilbezeichnungRef));
                    NotifyPropertyChangeFinished(nameof(SonderprofilbezeichnungRef));
                }
            }
        }
        
        public double Geometrie1
        {
            get { return EvdaniaObjekt.Geometrie1; }
            set
            {
                if (EvdaniaObjekt.Geometrie1 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie1));
                    EvdaniaObjekt.Geometrie1 = value;
                    OnPropertyChanged(nameof(Geometrie1));
                    NotifyPropertyChangeFinished(nameof(Geometrie1));
                }
            }
        }
        
        public double? Geometrie2
        {
            get { return EvdaniaObjekt.Geometrie2; }
            set
            {
                if (EvdaniaObjekt.Geometrie2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie2));
                    EvdaniaObjekt.Geometrie2 = value;
                    OnPropertyChanged(nameof(Geometrie2));
                    NotifyPropertyChangeFinished(nameof(Geometrie2));
                }
            }
        }
        
        public double? Geometrie3
        {
            get { return EvdaniaObjekt.Geometrie3; }
            set
            {
                if (EvdaniaObjekt.Geometrie3 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie3));
                    EvdaniaObjekt.Geometrie3 = value;
                    OnPropertyChanged(nameof(Geometrie3));
                    NotifyPropertyChangeFinished(nameof(Geometrie3));
                }
            }
        }
        
        public double? Geometrie4
        {
            get { return EvdaniaObjekt.Geometrie4; }
            set
            {
                if (EvdaniaObjekt.Geometrie4 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie4));
                    EvdaniaObjekt.Geometrie4 = value;
                    OnPropertyChanged(nameof(Geometrie4));
                    NotifyPropertyChangeFinished(nameof(Geometrie4));
                }
            }
        }
        
        public double SohlhoeheUnten
        {
            get { return EvdaniaObjekt.SohlhoeheUnten; }
            set
            {
                if (EvdaniaObjekt.SohlhoeheUnten != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheUnten));
                    EvdaniaObjekt.SohlhoeheUnten = value;
                    OnPropertyChanged(nameof(SohlhoeheUnten));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheUnten));
                }
            }
        }
        
        public double SohlhoeheOben
        {
            get { return EvdaniaObjekt.SohlhoeheOben; }
            set
            {
                if (EvdaniaObjekt.SohlhoeheOben != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheOben));
                    EvdaniaObjekt.SohlhoeheOben = value;
                    OnPropertyChanged(nameof(SohlhoeheOben));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheOben));
                }
            }
        }
        
        public double? SohlhoeheObenNullable
        {
            get { return EvdaniaObjekt.SohlhoeheObenNullable; }
            set
            {
                if (EvdaniaObjekt.SohlhoeheObenNullable != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheObenNullable));
                    EvdaniaObjekt.SohlhoeheObenNullable = value;
                    OnPropertyChanged(nameof(SohlhoeheObenNullable));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheObenNullable));
                }
            }
        }
        
        public double? SohlhoeheUntenNullable
        {
            get { return EvdaniaObjekt.SohlhoeheUntenNullable; }
            set
            {
                if (EvdaniaObjekt.SohlhoeheUntenNullable != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheUntenNullable));
                    EvdaniaObjekt.SohlhoeheUntenNullable = value;
                    OnPropertyChanged(nameof(SohlhoeheUntenNullable));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheUntenNullable));
                }
            }
        }
        
        public long? GipsObjectExt_Handle
        {
            get { return EvdaniaObjekt.GipsObjectExt_Handle; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_Handle != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
                    EvdaniaObjekt.GipsObjectExt_Handle = value;
                    OnPropertyChanged(nameof(GipsObjectExt_Handle));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
                }
            }
        }
        
        public string GipsObjectExt_Configuration
        {
            get { return EvdaniaObjekt.GipsObjectExt_Configuration; }
        }
        
        public bool GipsObjectExt_Redraw
        {
            get { return EvdaniaObjekt.GipsObjectExt_Redraw; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
                    EvdaniaObjekt.GipsObjectExt_Redraw = value;
                    OnPropertyChanged(nameof(GipsObjectExt_Redraw));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
                }
            }
        }
        
        public int? GipsObjectExt_ConfigurationId
        {
            get { return EvdaniaObjekt.GipsObjectExt_ConfigurationId; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
                    EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
                }
            }
        }
        
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get { return EvdaniaObjekt.GipsObjectExt_ConfigurationObj; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
                    EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
                }
            }
        }
        
        public short? GipsObjectExt_ColorIndex
        {
            get { return EvdaniaObjekt.GipsObjectExt_ColorIndex; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
                    EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
                }
            }
        }
        
        public bool GipsObjectExt_ZusatzInfo
        {
            get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
                    EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
                }
            }
        }
        
        public string GipsObjectExt_ZusatzInfo2
        {
            get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
                    EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
                }
            }
        }
        
        public long? GipsObjectExt_LastHandle
        {
            get { return EvdaniaObjekt.GipsObjectExt_LastHandle; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
                    EvdaniaObjekt.GipsObjectExt_LastHandle = value;
                    OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
                }
            }
        }
        
        public string SchachtOben
        {
            get { return EvdaniaObjekt.SchachtOben; }
            set
            {
                if (EvdaniaObjekt.SchachtOben != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtOben));
                    EvdaniaObjekt.SchachtOben = value;
                    OnPropertyChanged(nameof(SchachtOben));
                    NotifyPropertyChangeFinished(nameof(SchachtOben));
                }
            }
        }
        
        public KnotenDO SchachtObenRef
        {
            get { return EvdaniaObjekt.SchachtObenRef; }
            set
            {
                if (EvdaniaObjekt.SchachtObenRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtObenRef));
                    EvdaniaObjekt.SchachtObenRef = value;
                    OnPropertyChanged(nameof(SchachtObenRef));
                    NotifyPropertyChangeFinished(nameof(SchachtObenRef));
                }
            }
        }
        
        public string SchachtUnten
        {
            get { return EvdaniaObjekt.SchachtUnten; }
            set
            {
                if (EvdaniaObjekt.SchachtUnten != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtUnten));
                    EvdaniaObjekt.SchachtUnten = value;
                    OnPropertyChanged(nameof(SchachtUnten));
                    NotifyPropertyChangeFinished(nameof(SchachtUnten));
                }
            }
        }
        
        public KnotenDO SchachtUntenRef
        {
            get { return EvdaniaObjekt.SchachtUntenRef; }
            set
            {
                if (EvdaniaObjekt.SchachtUntenRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtUntenRef));
                    EvdaniaObjekt.SchachtUntenRef = value;
                    OnPropertyChanged(nameof(SchachtUntenRef));
                    NotifyPropertyChangeFinished(nameof(SchachtUntenRef));
                }
            }
        }
        
        public double? Anfangsdurchfluss
        {
            get { return EvdaniaObjekt.Anfangsdurchfluss; }
            set
            {
                if (EvdaniaObjekt.Anfangsdurchfluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsdurchfluss));
                    EvdaniaObjekt.Anfangsdurchfluss = value;
                    OnPropertyChanged(nameof(Anfangsdurchfluss));
                    NotifyPropertyChangeFinished(nameof(Anfangsdurchfluss));
                }
            }
        }
        
        public double DurchflussTrocken
        {
            get { return EvdaniaObjekt.DurchflussTrocken; }
            set
            {
                if (EvdaniaObjekt.DurchflussTrocken != value)
                {
                    NotifyPropertyChangeStarted(nameof(DurchflussTrocken));
                    EvdaniaObjekt.DurchflussTrocken = value;
                    OnPropertyChanged(nameof(DurchflussTrocken));
                    NotifyPropertyChangeFinished(nameof(DurchflussTrocken));
                }
            }
        }
        
        public double Anfangswasserstand
        {
            get { return EvdaniaObjekt.Anfangswasserstand; }
            set
            {
                if (EvdaniaObjekt.Anfangswasserstand != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangswasserstand));
                    EvdaniaObjekt.Anfangswasserstand = value;
                    OnPropertyChanged(nameof(Anfangswasserstand));
                    NotifyPropertyChangeFinished(nameof(Anfangswasserstand));
                }
            }
        }
        
        public double Anfangszustand
        {
            get { return EvdaniaObjekt.Anfangszustand; }
            set
            {
                if (EvdaniaObjekt.Anfangszustand != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangszustand));
                    EvdaniaObjekt.Anfangszustand = value;
                    OnPropertyChanged(nameof(Anfangszustand));
                    NotifyPropertyChangeFinished(nameof(Anfangszustand));
                }
            }
        }
        
        public double Anfangsvolumen
        {
            get { return EvdaniaObjekt.Anfangsvolumen; }
            set
            {
                if (EvdaniaObjekt.Anfangsvolumen != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsvolumen));
                    EvdaniaObjekt.Anfangsvolumen = value;
                    OnPropertyChanged(nameof(Anfangsvolumen));
                    NotifyPropertyChangeFinished(nameof(Anfangsvolumen));
                }
            }
        }
        
        public bool Ereignisbilanzierung
        {
            get { return EvdaniaObjekt.Ereignisbilanzierung; }
            set
            {
                if (EvdaniaObjekt.Ereignisbilanzierung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Ereignisbilanzierung));
                    EvdaniaObjekt.Ereignisbilanzierung = value;
                    OnPropertyChanged(nameof(Ereignisbilanzierung));
                    NotifyPropertyChangeFinished(nameof(Ereignisbilanzierung));
                }
            }
        }
        
        public double EreignisGrenzwertEnde
        {
            get { return EvdaniaObjekt.EreignisGrenzwertEnde; }
            set
            {
                if (EvdaniaObjekt.EreignisGrenzwertEnde != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisGrenzwertEnde));
                    EvdaniaObjekt.EreignisGrenzwertEnde = value;
                    OnPropertyChanged(nameof(EreignisGrenzwertEnde));
                    NotifyPropertyChangeFinished(nameof(EreignisGrenzwertEnde));
                }
            }
        }
        
        public double EreignisGrenzwertAnfang
        {
            get { return EvdaniaObjekt.EreignisGrenzwertAnfang; }
            set
            {
                if (EvdaniaObjekt.EreignisGrenzwertAnfang != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisGrenzwertAnfang));
                    EvdaniaObjekt.EreignisGrenzwertAnfang = value;
                    OnPropertyChanged(nameof(EreignisGrenzwertAnfang));
                    NotifyPropertyChangeFinished(nameof(EreignisGrenzwertAnfang));
                }
            }
        }
        
        public double EreignisTrenndauer
        {
            get { return EvdaniaObjekt.EreignisTrenndauer; }
            set
            {
                if (EvdaniaObjekt.EreignisTrenndauer != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisTrenndauer));
                    EvdaniaObjekt.EreignisTrenndauer = value;
                    OnPropertyChanged(nameof(EreignisTrenndauer));
                    NotifyPropertyChangeFinished(nameof(EreignisTrenndauer));
                }
            }
        }
        
        public string Material
        {
            get { return EvdaniaObjekt.Material; }
            set
            {
                if (EvdaniaObjekt.Material != value)
                {
                    NotifyPropertyChangeStarted(nameof(Material));
                    EvdaniaObjekt.Material = value;
                    OnPropertyChanged(nameof(Material));
                    NotifyPropertyChangeFinished(nameof(Material));
                }
            }
        }
        
        public bool EreignisIndividuell
        {
            get { return EvdaniaObjekt.EreignisIndividuell; }
            set
            {
                if (EvdaniaObjekt.EreignisIndividuell != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisIndividuell));
                    EvdaniaObjekt.EreignisIndividuell = value;
                    OnPropertyChanged(nameof(EreignisIndividuell));
                    NotifyPropertyChangeFinished(nameof(EreignisIndividuell));
                }
            }
        }
        
        public string Zusatztext1
        {
            get { return EvdaniaObjekt.Zusatztext1; }
            set
            {
                if (EvdaniaObjekt.Zusatztext1 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Zusatztext1));
                    EvdaniaObjekt.Zusatztext1 = value;
                    OnPropertyChanged(nameof(Zusatztext1));
                    NotifyPropertyChangeFinished(nameof(Zusatztext1));
                }
            }
        }
        
        public string Zusatztext2
        {
            get { return EvdaniaObjekt.Zusatztext2; }
            set
            {
                if (EvdaniaObjekt.Zusatztext2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Zusatztext2));
                    EvdaniaObjekt.Zusatztext2 = value;
                    OnPropertyChanged(nameof(Zusatztext2));
                    NotifyPropertyChangeFinished(nameof(Zusatztext2));
                }
            }
        }
        
        public LineString Geometry
        {
            get { return EvdaniaObjekt.Geometry; }
            set
            {
                if (EvdaniaObjekt.Geometry != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometry));
                    EvdaniaObjekt.Geometry = value;
                    OnPropertyChanged(nameof(Geometry));
                    NotifyPropertyChangeFinished(nameof(Geometry));
                }
            }
        }
        
        public bool HasMessdaten
        {
            get { return EvdaniaObjekt.HasMessdaten; }
        }
        
        public bool IstKnoten
        {
            get { return EvdaniaObjekt.IstKnoten; }
        }
        
        public EPlanungsstatus Planungsstatus
        {
            get { return EvdaniaObjekt.Planungsstatus; }
            set
            {
                if (EvdaniaObjekt.Planungsstatus != value)
                {
                    NotifyPropertyChangeStarted(nameof(Planungsstatus));
                    EvdaniaObjekt.Planungsstatus = value;
                    OnPropertyChanged(nameof(Planungsstatus));
                    NotifyPropertyChangeFinished(nameof(Planungsstatus));
                }
            }
        }
        
        public int? Color
        {
            get { return EvdaniaObjekt.Color; }
            set
            {
                if (EvdaniaObjekt.Color != value)
                {
                    NotifyPropertyChangeStarted(nameof(Color));
                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged(nameof(Color));
                    NotifyPropertyChangeFinished(nameof(Color));
                }
            }
        }
        
        public Color? DisplayColor
        {
            get { return EvdaniaObjekt.DisplayColor; }
        }
        
        public short? ColorIndex
        {
            get { return EvdaniaObjekt.ColorIndex; }
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorIndex));
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged(nameof(ColorIndex));
                    NotifyPropertyChangeFinished(nameof(ColorIndex));
                }
            }
        }
        
        public bool Visible
        {
            get { return EvdaniaObjekt.Visible; }
            set
            {
                if (EvdaniaObjekt.Visible != value)
                {
                    NotifyPropertyChangeStarted(nameof(Visible));
                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged(nameof(Visible));
                    NotifyPropertyChangeFinished(nameof(Visible));
                }
            }
        }
        
        public string ColorLayerName
        {
            get { return EvdaniaObjekt.ColorLayerName; }
            set
            {
                if (EvdaniaObjekt.ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorLayerName));
                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged(nameof(ColorLayerName));
                    NotifyPropertyChangeFinished(nameof(ColorLayerName));
                }
            }
        }
        
        public DateTime LastModified
        {
            get { return EvdaniaObjekt.LastModified; }
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted(nameof(LastModified));
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged(nameof(LastModified));
                    NotifyPropertyChangeFinished(nameof(LastModified));
                }
            }
        }
        
        public BaseEntity.ERecordState StateModelDB
        {
            get { return EvdaniaObjekt.StateModelDB; }
        }
        
        public string Objektart
        {
            get { return EvdaniaObjekt.Objektart; }
        }
        
        public AcceptPendingChangeHandler PendingChange
        {
            get { return EvdaniaObjekt.PendingChange; }
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted(nameof(PendingChange));
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged(nameof(PendingChange));
                    NotifyPropertyChangeFinished(nameof(PendingChange));
                }
            }
        }
    }
}
