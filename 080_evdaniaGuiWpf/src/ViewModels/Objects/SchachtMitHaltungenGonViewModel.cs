#nullable enable
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using evdania.Gui.Wpf.Helpers;
using evdania.Gui.Wpf.Views.Dialogs;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Util;
using Evdania.Business.Framework;
using Evdania.Documents.Export.Pdf;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Microsoft.Win32;
using Syncfusion.UI.Xaml.Grid;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// ViewModel für Schachtuhr
    /// </summary>
    /// <remarks>Datum: 12.04.2021</remarks>
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal partial class SchachtMitHaltungenGonViewModel : ObjectsViewModelBase<SchachtMitHaltungenGonDO>
    {
        /// <summary>
        /// WindowTitle der Schachtuhr
        /// </summary>
        /// <remarks>Datum: 31.03.2022</remarks>
        [ObservableProperty]
        private string _windowTitle;

        /// <summary>
        /// Canvas der Schachtuhr
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        private Canvas _mainCanvas;

        /// <summary>
        /// Erstellungsdatum ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        public DateTime CreationTime
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Projektname ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        public string ProjektName
        {
            get { return Path.GetFileNameWithoutExtension(_system.ModelDatabaseName); }
        }

        /// <summary>
        /// Hoehenbezugssystem des Systems
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        private string _hoehenbezugssystemEinheit
        {
            get { return _system.Hoehenbezugssystem; }
        }

        /// <summary>
        /// Hoehenbezugssystem des Systems als Text
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        public string _hoehenbezugssystem
        {
            get { return (_system as ExtranSystem)?.HoehenbezugssystemNeu.ToString(); }
        }

        /// <summary>
        /// Text für Hoehenangaben ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        public string HoehenangabenText
        {
            get { return _hoehenbezugssystemEinheit + " (" + _hoehenbezugssystem + ")"; }
        }

        /// <summary>
        /// Konstruktor der Klasse "SchachtMitHaltungenGonViewModel"
        /// </summary>
        /// <param name="system">Das System.</param>
        /// <param name="obj">Die Datenobjektklasse, für die die ViewModel-Klasse erzeugt wird.</param>
        public SchachtMitHaltungenGonViewModel(EvdaniaSystem system, SchachtMitHaltungenGonDO obj) :
            base(system, obj)
        {
            WindowTitle = "Schachtuhr " + EvdaniaObjekt.Name;
        }

        /// <summary>
        /// Hilfethema des implementierten ViewModels
        /// </summary>
        /// <remarks>Datum: 21.04.2021</remarks>
        public override string HelpId
        {
            get { return @""; }
        }

        /// <summary>
        /// . Setzt das Hauptcanvas ()
        /// </summary>
        /// <param name="canvas"> Das MainCanvas.</param>
        /// <remarks>Datum: 13.01.2022</remarks>
        public void SetCanvas(Canvas canvas)
        {
            if (EvdaniaObjekt.GetHaltungen().Count == 0)
            {
                MessageBox.Show(Resources.AuslaufDefinieren);
            }

            _mainCanvas = canvas;
            _mainCanvas.SizeChanged += (s, args) => { CreateGrafic(); };
            CreateGrafic();
        }

        /// <summary>
        /// . Erstellt die Grafik ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        private void CreateGrafic()
        {
            SchachtuhrGrafik grafik = new SchachtuhrGrafik(this);
            grafik.SetCanvas(_mainCanvas);
            grafik.CreateGrafic();
        }

        /// <summary>
        /// PrintPdf ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        [RelayCommand]
        public void OnPrintPdf()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "PDF files (*.pdf)|*.pdf",
                DefaultExt = ".pdf",
                FileName = EvdaniaObjekt.Name
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                EvdaniaPdfSchachtuhr pdf = new EvdaniaPdfSchachtuhr(new WPFTranslatorHelper());
                pdf.ExportToPdf(
                    saveFileDialog.FileName,
                    new SchachtuhrPdfDetails
                    {
                        Name = EvdaniaObjekt.Name,
                        Deckelhoehe = EvdaniaObjekt.Deckelhoehe,
                        Sohlhoehe = EvdaniaObjekt.Sohlhoehe,
                        Durchmesser = EvdaniaObjekt.Durchmesser,
                        XKoordinate = EvdaniaObjekt.XKoordinate,
                        YKoordinate = EvdaniaObjekt.YKoordinate,
                        ProjektName = ProjektName,
                        HoehenangabenText = HoehenangabenText
                    },
                    CanvasHelper.CreateCanvasImage(_mainCanvas));
            }
        }

        /// <summary>
        /// CopyToCache ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        [RelayCommand]
        public void OnCopyToCache()
        {
            CanvasHelper.CopyCanvasToClipboard(_mainCanvas);
        }

        /// <summary>
        /// ChangeFirmenDaten  ()
        /// </summary>
        /// <remarks>Datum: 13.01.2022</remarks>
        [RelayCommand]
        public void OnChangeFirmenDaten()
        {
            _ = new FirmendatenDialogView().ShowDialog().Value;
        }

        /// <summary>
        /// Schachtname
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Schacht
        {
            get { return EvdaniaObjekt.Schacht; }
            set
            {
                if (EvdaniaObjekt.Schacht != value)
                {
                    NotifyPropertyChangeStarted("Schacht");
                    EvdaniaObjekt.Schacht = value;
                    OnPropertyChanged("Schacht");
                    NotifyPropertyChangeFinished("Schacht");
                }
            }
        }

        /// <summary>
        /// Schacht auf den sich der Datensatz bezieht
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public SchachtDO SchachtRef
        {
            get { return EvdaniaObjekt.SchachtRef; }
            set
            {
                if (EvdaniaObjekt.SchachtRef != value)
                {
                    NotifyPropertyChangeStarted("SchachtRef");
                    EvdaniaObjekt.SchachtRef = value;
                    OnPropertyChanged("SchachtRef");
                    NotifyPropertyChangeFinished("SchachtRef");
                }
            }
        }

        /// <summary>
        /// X-Koordinate des Schachtes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? XKoordinate
        {
            get { return EvdaniaObjekt.XKoordinate; }
        }

        /// <summary>
        /// Y-Koordinate des Schachtes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? YKoordinate
        {
            get { return EvdaniaObjekt.YKoordinate; }
        }

        /// <summary>
        /// Durchmesser
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public int? Durchmesser
        {
            get { return EvdaniaObjekt.Durchmesser; }
        }

        /// <summary>
        /// Deckelhöhe
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double Deckelhoehe
        {
            get { return EvdaniaObjekt.Deckelhoehe; }
        }

        /// <summary>
        /// Sohlhoehe des Schachtes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double Sohlhoehe
        {
            get { return EvdaniaObjekt.Sohlhoehe; }
        }

        /// <summary>
        /// Schachttiefe
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double Schachttiefe
        {
            get { return EvdaniaObjekt.Schachttiefe; }
        }

        /// <summary>
        /// Kanalart, diese wird von der Schachtdatenklasse abgeleitet
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EKanalart Kanalart
        {
            get { return EvdaniaObjekt.Kanalart; }
        }

        /// <summary>
        /// Materialart des Schachtes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Materialart
        {
            get { return EvdaniaObjekt.Materialart; }
            set
            {
                if (EvdaniaObjekt.Materialart != value)
                {
                    NotifyPropertyChangeStarted("Materialart");
                    EvdaniaObjekt.Materialart = value;
                    OnPropertyChanged("Materialart");
                    NotifyPropertyChangeFinished("Materialart");
                }
            }
        }

        /// <summary>
        /// Bemerkung
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Bemerkung
        {
            get { return EvdaniaObjekt.Bemerkung; }
        }

        /// <summary>
        /// Zusatztext_1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Zusatztext_1
        {
            get { return EvdaniaObjekt.Zusatztext_1; }
        }

        /// <summary>
        /// Zusatztext_2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Zusatztext_2
        {
            get { return EvdaniaObjekt.Zusatztext_2; }
        }

        /// <summary>
        /// Planungsstatus
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EPlanungsstatus Planungsstatus
        {
            get { return EvdaniaObjekt.Planungsstatus; }
        }

        /// <summary>
        /// Druckdichter Deckel des Schachtes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public bool DruckdichterDeckel
        {
            get { return EvdaniaObjekt.DruckdichterDeckel; }
        }

        /// <summary>
        /// Anzahl der an diesem Schacht angeschlossenen Haltungen, ist das System der Datensätze nicht im GON-System wird 0 zurückgegeben
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public int AnzahlHaltungen
        {
            get { return EvdaniaObjekt.AnzahlHaltungen; }
        }

        /// <summary>
        /// Anzahl der an diesem Schacht angeschlossenen Sonderbauwerke, ist das System der Datensätze nicht im GON-System wird 0 zurückgegeben
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public int AnzahlSonderbauwerke
        {
            get { return EvdaniaObjekt.AnzahlSonderbauwerke; }
        }

        /// <summary>
        /// Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Haltung1
        {
            get { return EvdaniaObjekt.Haltung1; }
            set
            {
                if (EvdaniaObjekt.Haltung1 != value)
                {
                    NotifyPropertyChangeStarted("Haltung1");
                    EvdaniaObjekt.Haltung1 = value;
                    OnPropertyChanged("Haltung1");
                    NotifyPropertyChangeFinished("Haltung1");
                }
            }
        }

        /// <summary>
        /// Haltung 1, auf die sich der Datensatz bezieht
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public RohrDO Haltung1Ref
        {
            get { return EvdaniaObjekt.Haltung1Ref; }
            set
            {
                if (EvdaniaObjekt.Haltung1Ref != value)
                {
                    NotifyPropertyChangeStarted("Haltung1Ref");
                    EvdaniaObjekt.Haltung1Ref = value;
                    OnPropertyChanged("Haltung1Ref");
                    NotifyPropertyChangeFinished("Haltung1Ref");
                }
            }
        }

        /// <summary>
        /// Materialart der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EMaterialart H1_Materialart
        {
            get { return EvdaniaObjekt.H1_Materialart; }
        }

        /// <summary>
        /// Typ der Haltung 1, Zulauf oder Ablauf
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EAuslaufZulauf H1_Typ
        {
            get { return EvdaniaObjekt.H1_Typ; }
        }

        /// <summary>
        /// Höhe in m Normalhöhennull der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H1_Hoehe
        {
            get { return EvdaniaObjekt.H1_Hoehe; }
        }

        /// <summary>
        /// Höhe der Haltung 1 über Sohle
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H1_UeberSohle
        {
            get { return EvdaniaObjekt.H1_UeberSohle; }
        }

        /// <summary>
        /// Nennweite der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H1_Nennweite
        {
            get { return EvdaniaObjekt.H1_Nennweite; }
        }

        /// <summary>
        /// Profiltyp der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EProfiltyp H1_Profiltyp
        {
            get { return EvdaniaObjekt.H1_Profiltyp; }
        }

        /// <summary>
        /// Sohlgefälle in Grad in Fließrichtung (positiv)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H1_Altgrad
        {
            get { return EvdaniaObjekt.H1_Altgrad; }
        }

        /// <summary>
        /// Sohlgefälle in Grad entgegen Fließrichtung (negativ)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H1_Neugrad
        {
            get { return EvdaniaObjekt.H1_Neugrad; }
        }

        /// <summary>
        /// Bemerkung der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H1_Bemerkung
        {
            get { return EvdaniaObjekt.H1_Bemerkung; }
        }

        /// <summary>
        /// Zusatztext_1 der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H1_Zusatztext_1
        {
            get { return EvdaniaObjekt.H1_Zusatztext_1; }
        }

        /// <summary>
        /// Zusatztext_2 der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H1_Zusatztext_2
        {
            get { return EvdaniaObjekt.H1_Zusatztext_2; }
        }

        /// <summary>
        /// Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Haltung2
        {
            get { return EvdaniaObjekt.Haltung2; }
            set
            {
                if (EvdaniaObjekt.Haltung2 != value)
                {
                    NotifyPropertyChangeStarted("Haltung2");
                    EvdaniaObjekt.Haltung2 = value;
                    OnPropertyChanged("Haltung2");
                    NotifyPropertyChangeFinished("Haltung2");
                }
            }
        }

        /// <summary>
        /// Haltung 2, auf die sich der Datensatz bezieht
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public RohrDO Haltung2Ref
        {
            get { return EvdaniaObjekt.Haltung2Ref; }
            set
            {
                if (EvdaniaObjekt.Haltung2Ref != value)
                {
                    NotifyPropertyChangeStarted("Haltung2Ref");
                    EvdaniaObjekt.Haltung2Ref = value;
                    OnPropertyChanged("Haltung2Ref");
                    NotifyPropertyChangeFinished("Haltung2Ref");
                }
            }
        }

        /// <summary>
        /// Materialart der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EMaterialart H2_Materialart
        {
            get { return EvdaniaObjekt.H2_Materialart; }
        }

        /// <summary>
        /// Typ der Haltung 2, Zulauf oder Ablauf
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EAuslaufZulauf H2_Typ
        {
            get { return EvdaniaObjekt.H2_Typ; }
        }

        /// <summary>
        /// Höhe in m Normalhöhennull der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H2_Hoehe
        {
            get { return EvdaniaObjekt.H2_Hoehe; }
        }

        /// <summary>
        /// Höhe der Haltung 2 über Sohle
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H2_UeberSohle
        {
            get { return EvdaniaObjekt.H2_UeberSohle; }
        }

        /// <summary>
        /// Nennweite der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H2_Nennweite
        {
            get { return EvdaniaObjekt.H2_Nennweite; }
        }

        /// <summary>
        /// Profiltyp der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EProfiltyp H2_Profiltyp
        {
            get { return EvdaniaObjekt.H2_Profiltyp; }
        }

        /// <summary>
        /// Sohlgefälle in Grad in Fließrichtung (positiv)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H2_Altgrad
        {
            get { return EvdaniaObjekt.H2_Altgrad; }
        }

        /// <summary>
        /// Sohlgefälle in Grad entgegen Fließrichtung (negativ)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H2_Neugrad
        {
            get { return EvdaniaObjekt.H2_Neugrad; }
        }

        /// <summary>
        /// Bemerkung der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H2_Bemerkung
        {
            get { return EvdaniaObjekt.H2_Bemerkung; }
        }

        /// <summary>
        /// Zusatztext_1 der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H2_Zusatztext_1
        {
            get { return EvdaniaObjekt.H2_Zusatztext_1; }
        }

        /// <summary>
        /// Zusatztext_2 der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H2_Zusatztext_2
        {
            get { return EvdaniaObjekt.H2_Zusatztext_2; }
        }

        /// <summary>
        /// Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Haltung3
        {
            get { return EvdaniaObjekt.Haltung3; }
            set
            {
                if (EvdaniaObjekt.Haltung3 != value)
                {
                    NotifyPropertyChangeStarted("Haltung3");
                    EvdaniaObjekt.Haltung3 = value;
                    OnPropertyChanged("Haltung3");
                    NotifyPropertyChangeFinished("Haltung3");
                }
            }
        }

        /// <summary>
        /// Haltung 3, auf die sich der Datensatz bezieht
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public RohrDO Haltung3Ref
        {
            get { return EvdaniaObjekt.Haltung3Ref; }
            set
            {
                if (EvdaniaObjekt.Haltung3Ref != value)
                {
                    NotifyPropertyChangeStarted("Haltung3Ref");
                    EvdaniaObjekt.Haltung3Ref = value;
                    OnPropertyChanged("Haltung3Ref");
                    NotifyPropertyChangeFinished("Haltung3Ref");
                }
            }
        }

        /// <summary>
        /// Materialart der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EMaterialart H3_Materialart
        {
            get { return EvdaniaObjekt.H3_Materialart; }
        }

        /// <summary>
        /// Typ der Haltung 3, Zulauf oder Ablauf
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EAuslaufZulauf H3_Typ
        {
            get { return EvdaniaObjekt.H3_Typ; }
        }

        /// <summary>
        /// Höhe in m Normalhöhennull der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H3_Hoehe
        {
            get { return EvdaniaObjekt.H3_Hoehe; }
        }

        /// <summary>
        /// Höhe der Haltung 3 über Sohle
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H3_UeberSohle
        {
            get { return EvdaniaObjekt.H3_UeberSohle; }
        }

        /// <summary>
        /// Nennweite der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H3_Nennweite
        {
            get { return EvdaniaObjekt.H3_Nennweite; }
        }

        /// <summary>
        /// Profiltyp der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EProfiltyp H3_Profiltyp
        {
            get { return EvdaniaObjekt.H3_Profiltyp; }
        }

        /// <summary>
        /// Sohlgefälle in Grad in Fließrichtung (positiv)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H3_Altgrad
        {
            get { return EvdaniaObjekt.H3_Altgrad; }
        }

        /// <summary>
        /// Sohlgefälle in Grad entgegen Fließrichtung (negativ)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H3_Neugrad
        {
            get { return EvdaniaObjekt.H3_Neugrad; }
        }

        /// <summary>
        /// Bemerkung der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H3_Bemerkung
        {
            get { return EvdaniaObjekt.H3_Bemerkung; }
        }

        /// <summary>
        /// Zusatztext_1 der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H3_Zusatztext_1
        {
            get { return EvdaniaObjekt.H3_Zusatztext_1; }
        }

        /// <summary>
        /// Zusatztext_2 der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H3_Zusatztext_2
        {
            get { return EvdaniaObjekt.H3_Zusatztext_2; }
        }

        /// <summary>
        /// Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string Haltung4
        {
            get { return EvdaniaObjekt.Haltung4; }
            set
            {
                if (EvdaniaObjekt.Haltung4 != value)
                {
                    NotifyPropertyChangeStarted("Haltung4");
                    EvdaniaObjekt.Haltung4 = value;
                    OnPropertyChanged("Haltung4");
                    NotifyPropertyChangeFinished("Haltung4");
                }
            }
        }

        /// <summary>
        /// Haltung 4, auf die sich der Datensatz bezieht
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public RohrDO Haltung4Ref
        {
            get { return EvdaniaObjekt.Haltung4Ref; }
            set
            {
                if (EvdaniaObjekt.Haltung4Ref != value)
                {
                    NotifyPropertyChangeStarted("Haltung4Ref");
                    EvdaniaObjekt.Haltung4Ref = value;
                    OnPropertyChanged("Haltung4Ref");
                    NotifyPropertyChangeFinished("Haltung4Ref");
                }
            }
        }

        /// <summary>
        /// Materialart der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EMaterialart H4_Materialart
        {
            get { return EvdaniaObjekt.H4_Materialart; }
        }

        /// <summary>
        /// Typ der Haltung 4, Zulauf oder Ablauf
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EAuslaufZulauf H4_Typ
        {
            get { return EvdaniaObjekt.H4_Typ; }
        }

        /// <summary>
        /// Höhe in m Normalhöhennull der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H4_Hoehe
        {
            get { return EvdaniaObjekt.H4_Hoehe; }
        }

        /// <summary>
        /// Höhe der Haltung 4 über Sohle
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H4_UeberSohle
        {
            get { return EvdaniaObjekt.H4_UeberSohle; }
        }

        /// <summary>
        /// Nennweite der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H4_Nennweite
        {
            get { return EvdaniaObjekt.H4_Nennweite; }
        }

        /// <summary>
        /// Profiltyp der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public EProfiltyp H4_Profiltyp
        {
            get { return EvdaniaObjekt.H4_Profiltyp; }
        }

        /// <summary>
        /// Sohlgefälle in Grad in Fließrichtung (positiv)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H4_Altgrad
        {
            get { return EvdaniaObjekt.H4_Altgrad; }
        }

        /// <summary>
        /// Sohlgefälle in Grad entgegen Fließrichtung (negativ)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public double? H4_Neugrad
        {
            get { return EvdaniaObjekt.H4_Neugrad; }
        }

        /// <summary>
        /// Bemerkung der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H4_Bemerkung
        {
            get { return EvdaniaObjekt.H4_Bemerkung; }
        }

        /// <summary>
        /// Zusatztext_1 der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H4_Zusatztext_1
        {
            get { return EvdaniaObjekt.H4_Zusatztext_1; }
        }

        /// <summary>
        /// Zusatztext_2 der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H4_Zusatztext_2
        {
            get { return EvdaniaObjekt.H4_Zusatztext_2; }
        }

        /// <summary>
        /// Name der Haltung 1
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H1_Name
        {
            get { return EvdaniaObjekt.H1_Name; }
            set
            {
                if (EvdaniaObjekt.H1_Name != value)
                {
                    NotifyPropertyChangeStarted("H1_Name");
                    EvdaniaObjekt.H1_Name = value;
                    OnPropertyChanged("H1_Name");
                    NotifyPropertyChangeFinished("H1_Name");
                }
            }
        }

        /// <summary>
        /// Name der Haltung 2
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H2_Name
        {
            get { return EvdaniaObjekt.H2_Name; }
            set
            {
                if (EvdaniaObjekt.H2_Name != value)
                {
                    NotifyPropertyChangeStarted("H2_Name");
                    EvdaniaObjekt.H2_Name = value;
                    OnPropertyChanged("H2_Name");
                    NotifyPropertyChangeFinished("H2_Name");
                }
            }
        }

        /// <summary>
        /// Name der Haltung 3
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H3_Name
        {
            get { return EvdaniaObjekt.H3_Name; }
            set
            {
                if (EvdaniaObjekt.H3_Name != value)
                {
                    NotifyPropertyChangeStarted("H3_Name");
                    EvdaniaObjekt.H3_Name = value;
                    OnPropertyChanged("H3_Name");
                    NotifyPropertyChangeFinished("H3_Name");
                }
            }
        }

        /// <summary>
        /// Name der Haltung 4
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public string H4_Name
        {
            get { return EvdaniaObjekt.H4_Name; }
            set
            {
                if (EvdaniaObjekt.H4_Name != value)
                {
                    NotifyPropertyChangeStarted("H4_Name");
                    EvdaniaObjekt.H4_Name = value;
                    OnPropertyChanged("H4_Name");
                    NotifyPropertyChangeFinished("H4_Name");
                }
            }
        }

        /// <summary>
        /// Änderungsdatum des Datensatzes im Datenbankmodell
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public DateTime LastModified
        {
            get { return EvdaniaObjekt.LastModified; }
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted("LastModified");
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged("LastModified");
                    NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        /// <summary>
        /// Zustand des Datensatzes (neu, ursprünglich, gelöscht, geändert)
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public BaseEntity.ERecordState StateModelDB
        {
            get { return EvdaniaObjekt.StateModelDB; }
        }

        /// <summary>
        /// Name des Objektes
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public String Objektart
        {
            get { return EvdaniaObjekt.Objektart; }
        }

        /// <summary>
        /// Delegierter für das PendingChange-Event.
        /// </summary>
        /// <remarks>Datum: 12.04.2021</remarks>
        public AcceptPendingChangeHandler PendingChange
        {
            get
            {
                return EvdaniaObjekt.PendingChange;
            }
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted("PendingChange");
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged("PendingChange");
                    NotifyPropertyChangeFinished("PendingChange");
                }
            }
        } 
    }
}
