/*
 * Edits one group object and its members in a dialog: it keeps a bindable list of the group's
 * member assignments and a per-type count table. It lets the user add or remove model elements
 * taken from the network view selection or from table selections, copy and paste members as
 * tab-separated lines, and select, colour or delete members or non-members in the network view.
 * Both derived lists are rebuilt from the group's ListRefs, always assignments first and statistic
 * second, whenever that collection changes or a command edits the group. The constructor
 * subscribes to ListRefs.CollectionChanged and Cleanup must unsubscribe. A set of checked element
 * types in Types narrows network-view adds and paste.
 */
#pragma warning disable CA1416

using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using System;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Forms;
using evdania.Gui.Wpf;
using evdania.Gui.Wpf.Properties;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WFMessageBox = System.Windows.Forms.MessageBox;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    partial class GruppeViewModel : ObjectsViewModelBase<GruppeDO>
    {
        /// <summary>
        /// Keys are element class names and values say whether that type's checkbox is ticked.
        /// Network-view add/remove and paste consider only ticked keys, while inverse delete uses
        /// every key whatever its value.
        /// </summary>
        public Dictionary<string, bool> Types { get; set; }
        private ObservableCollection<GruppenzuordnungDO> _gruppenzuordnung;
        private ObservableCollection<GuppenStatistikElement> _statistik;
        /// <summary>
        /// One field drives both selection modes: SelektionInTabellen is its negation, so exactly
        /// one mode is active at any time.
        /// </summary>
        private bool _selektionInNetzansicht = true;
        private bool _randschaechteBehalten;
        private bool _keiner;
        private bool _isTypChecked;
        /// <summary>
        /// Starts true to match the constructor, where every type is initially ticked.
        /// </summary>
        private bool _alle = true;
        /// <summary>
        /// Starts as an empty collection, so the selection-based commands can index it without a
        /// null check until a binding replaces it.
        /// </summary>
        private ObservableCollection<GruppenzuordnungDO> _selectedGruppenzuordnungen = new ObservableCollection<GruppenzuordnungDO>();

        public GruppeViewModel(EvdaniaSystem system, GruppeDO obj)
            : base(system, obj)
        {
            // Types is still null at this point, so the Alle setter skips SetObjecttypCheckbox and
            // only clears Keiner; the ticks come from the initializer below.
            Alle = true;
            // Every type starts ticked, which is consistent with Alle being true.
            Types = new TypeCheckedDictionary(this)
            {
              {"SchachtDO", true},
              {"SpeicherschachtDO", true},
              {"VersickerungselementDO", true},
              {"AuslassDO", true},
              {"EinzeleinleiterDO", true},
              {"AussengebietDO", true},
              {"FlaecheDO", true},
              {"GipsEinzugsflaecheDO", true},
              {"RegenschreiberDO", true},
              {"RegenwasserbehandlungDO", true},
              {"RohrDO", true},
              {"PumpeDO", true},
              {"WehrDO", true},
              {"GrundSeitenauslassDO", true},
              {"SchieberDO", true},
              {"DrosselDO", true},
              {"QReglerDO", true },
              {"HReglerDO", true },
              {"BauwerkDO", true },
              {"FlurstueckDO", true }
            };
            // These six keys are read by GetVorgabenAddElemTypenToGruppe; renaming or dropping one
            // makes that lookup throw KeyNotFoundException. All options start unticked.
            MitAngeschlObjekten = new Dictionary<string, bool>
            {
              {"Aussengebiete", false},
              {"Bauwerke", false},
              {"Einzeleinleiter", false},
              {"EinzelflaechenUndRwbs", false},
              {"Kanalobjekte", false},
              {"ModellierungsflaechenUndFlurstuecke", false}
            };
            // Must run before CreateStatistik, which iterates _gruppenzuordnung and would fail on
            // the still-null field otherwise.
            CreateGruppenzuordnungen();
            CreateStatistik();
            // The matching unsubscribe is in Cleanup; until then the group object holds a
            // reference to this view model.
            EvdaniaObjekt.ListRefs.CollectionChanged += gruppeListRefs_CollectionChanged;
        }

        // !!! Aufgrund von potentiell sehr grossen Grupppen Reaktion immer auf das CollectionChanged-Event stattfinden lassen, nicht auf PropertyChanged "ListRefs" !!!
        private void gruppeListRefs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds both lists in full for every change action, whether it is an add, remove or
            // reset, so the cost grows with the group size on each event.
            CreateGruppenzuordnungen();
            CreateStatistik();
        }


        public override void Init(IObjectDialogViewModelProperties properties)
        {
            // The base initialization runs first, so the visibility properties re-read below see
            // the state it sets up.
            base.Init(properties);

            // Bindings benachrichtigen, die zur Initialisierung noch keine Elementtypinformation holen konnten
            OnPropertyChanged(nameof(EinfaerbenVisibility));
            OnPropertyChanged(nameof(TypSelektionVisibility));
        }

        public override void Cleanup()
        {
            // Only detaches the handler attached in the constructor; without this, later edits to
            // the group would keep rebuilding lists on a closed dialog.
            EvdaniaObjekt.ListRefs.CollectionChanged -= gruppeListRefs_CollectionChanged;
        }

        /// <summary>
        /// Hidden keeps the colouring control's layout space, unlike TypSelektionVisibility, which
        /// collapses it.
        /// </summary>
        public Visibility EinfaerbenVisibility =>
          IsFogPro
            ? Visibility.Hidden
            : Visibility.Visible;

        public Visibility TypSelektionVisibility =>
          IsFogPro
            ? Visibility.Collapsed
            : Visibility.Visible;

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.GruppenDefinieren;

        /// <summary>
        /// Replaced as a whole by CreateGruppenzuordnungen rather than edited in place, so a
        /// binding sees one change notification per rebuild.
        /// </summary>
        public ObservableCollection<GruppenzuordnungDO> Gruppenzuordnung
        {
            get
            {
                return _gruppenzuordnung;
            }
            set
            {
                _gruppenzuordnung = value;
                OnPropertyChanged("Gruppenzuordnung");
            }
        }

        /// <summary>
        /// Replaced as a whole by CreateStatistik; the last row is always the "Gesamt" total.
        /// </summary>
        public ObservableCollection<GuppenStatistikElement> Statistik
        {
            get
            {
                return _statistik;
            }
            set
            {
                _statistik = value;
                OnPropertyChanged("Statistik");
            }
        }

        /// <summary>
        /// Yields false when the group object is missing or has no metagroup value.
        /// </summary>
        public bool IsMetagruppe => EvdaniaObjekt?.IstMetagruppe ?? false;
        /// <summary>
        /// Also yields false when the object or its value is missing, so both this property and
        /// IsMetagruppe can be false at the same time.
        /// </summary>
        public bool IsNotMetagruppe => EvdaniaObjekt?.IstMetagruppe == false;

        /// <summary>
        /// Type checkboxes only apply to normal groups in network-view mode, matching
        /// ElementtypenEnabled being re-raised from the SelektionInTabellen setter.
        /// </summary>
        public bool ElementtypenEnabled => IsNotMetagruppe && !SelektionInTabellen;


        /// <summary>
        /// Alias that routes through SelektionInNetzansicht and so raises only that property's
        /// notification.
        /// </summary>
        public bool SelektionInNetzansichtOderTabellen
        {
            get { return SelektionInNetzansicht; }
            set { SelektionInNetzansicht = value; }
        }

        public bool SelektionInNetzansicht
        {
            get
            {
                return _selektionInNetzansicht;
            }
            // Setting this directly notifies only this name; the SelektionInTabellen setter adds
            // the notifications for itself and ElementtypenEnabled.
            set
            {
                _selektionInNetzansicht = value;
                OnPropertyChanged("SelektionInNetzansicht");
            }
        }

        /// <summary>
        /// Derived from the same field as SelektionInNetzansicht and inverted, so no separate state
        /// exists.
        /// </summary>
        public bool SelektionInTabellen
        {
            get
            {
                return !_selektionInNetzansicht;
            }
            set
            {
                SelektionInNetzansicht = !value;
                OnPropertyChanged("SelektionInTabellen");
                OnPropertyChanged("ElementtypenEnabled");
            }
        }

        public Dictionary<string, bool> MitAngeschlObjekten { get; set; }

        /// <summary>
        /// Read by Suchen, Entfernen and CanExecuteWithSelection; Entfernen clears it after
        /// removing the assignments.
        /// </summary>
        public ObservableCollection<GruppenzuordnungDO> SelectedGruppenzuordnungen
        {
            get
            {
                return _selectedGruppenzuordnungen;
            }
            set
            {
                _selectedGruppenzuordnungen = value;
                OnPropertyChanged("SelectedGruppenzuordnungen");
            }
        }

        /// <summary>
        /// Passed to GetModellObjektListe by NetzansichtLoeschen and, in NetzansichtInversLoeschen,
        /// keeps the end shafts of group edges from being deleted.
        /// </summary>
        public bool RandschaechteBehalten
        {
            get
            {
                return _randschaechteBehalten;
            }
            set
            {
                _randschaechteBehalten = value;

                OnPropertyChanged("RandschaechteBehalten");
            }
        }

        /// <summary>
        /// Writes the same twenty keys the constructor created, so the key set never grows. A
        /// single "Types" notification follows all writes.
        /// </summary>
        private void SetObjecttypCheckbox(bool value)
        {
            Types["SchachtDO"] = value;
            Types["SpeicherschachtDO"] = value;
            Types["VersickerungselementDO"] = value;
            Types["AuslassDO"] = value;
            Types["EinzeleinleiterDO"] = value;
            Types["AussengebietDO"] = value;
            Types["FlaecheDO"] = value;
            Types["GipsEinzugsflaecheDO"] = value;
            Types["RegenschreiberDO"] = value;
            Types["RegenwasserbehandlungDO"] = value;
            Types["RohrDO"] = value;
            Types["PumpeDO"] = value;
            Types["WehrDO"] = value;
            Types["GrundSeitenauslassDO"] = value;
            Types["SchieberDO"] = value;
            Types["DrosselDO"] = value;
            Types["QReglerDO"] = value;
            Types["HReglerDO"] = value;
            Types["BauwerkDO"] = value;
            Types["FlurstueckDO"] = value;
            OnPropertyChanged("Types");
        }

        /// <summary>
        /// Wenn Alle gesetzt wird, sind alle Checkboxen gesetzt.
        /// Wird Alle zurückgesetzt, sollen so viel Checkboxen auf True sein wie vorher, also kein weiterer Aufruf
        /// </summary>
        public bool Alle
        {
            get
            {
                return _alle;
            }
            // Setting true clears Keiner and ticks every type; setting false only stores the flag.
            // Keiner=false in turn does not call back into Alle, so the two setters cannot loop.
            set
            {
                _alle = value;
                if (value == true)
                {
                    Keiner = false;
                    if (Types != null) SetObjecttypCheckbox(true);
                }
                OnPropertyChanged("Alle");
            }
        }

        /// <summary>
        /// Wenn Keiner gesetzt wird, sind alle Checkboxen zurückgesetzt.
        /// Bei Zurücksetzen von Keiner sind keine Checkboxen gesetzt, also kein weiterer Aufruf.
        /// </summary>
        public bool Keiner
        {
            get
            {
                return _keiner;
            }
            // Setting true clears Alle and unticks every type. Unlike Alle this does not check
            // Types for null, so it relies on the constructor having assigned Types first.
            set
            {
                _keiner = value;
                if (value == true)
                {
                    Alle = false;
                    SetObjecttypCheckbox(false);
                }
                OnPropertyChanged("Keiner");
            }
        }

        /// <summary>
        /// Counts assignments per DisplayElementtyp and appends a total row. For example,
        /// assignments of types A, B, A give rows A=2, B=1 and Gesamt=3; an empty group gives only
        /// Gesamt=0.
        /// </summary>
        private void CreateStatistik()
        {
            Dictionary<string, int> typenAnzahl = new Dictionary<string, int>();
            foreach (GruppenzuordnungDO gruppenzuordnung in _gruppenzuordnung)
            {
                if (!typenAnzahl.ContainsKey(gruppenzuordnung.DisplayElementtyp))
                {
                    typenAnzahl.Add(gruppenzuordnung.DisplayElementtyp, 0);
                }
                typenAnzahl[gruppenzuordnung.DisplayElementtyp]++;
            }
            var statistikNeu = new ObservableCollection<GuppenStatistikElement>();
            foreach (string typ in typenAnzahl.Keys)
            {
                statistikNeu.Add(new GuppenStatistikElement { Typ = typ, Anzahl = typenAnzahl[typ] });
            }
            statistikNeu.Add(new GuppenStatistikElement { Anzahl = _gruppenzuordnung.Count, Typ = "Gesamt" });
            Statistik = statistikNeu;
        }

        private void CreateGruppenzuordnungen()
        {
            // ListRefs can hold entities of other kinds; only GruppenzuordnungDO entries become
            // rows.
            IEnumerable<IBusinessEntity> entityListGruppenzuordnung = EvdaniaObjekt.ListRefs.Where((ent) => ent is GruppenzuordnungDO);
            var newGruppenzuordnung = new ObservableCollection<GruppenzuordnungDO>();
            foreach (GruppenzuordnungDO bo in entityListGruppenzuordnung)
            {
                newGruppenzuordnung.Add(bo);
            }
            Gruppenzuordnung = newGruppenzuordnung;
        }

        [RelayCommand]
        private void Suchen()
        {
            // Suchen does nothing when CheckName fails, nothing is selected, or no network view
            // owner is set.
            if (!CheckName())
                return;

            if (SelectedGruppenzuordnungen == null || _netzansichtOwner == null)
                return;
            if (SelectedGruppenzuordnungen.Count == 0)
                return;

            // Only the first selected assignment is used, even when several rows are selected.
            GruppenzuordnungDO gzo = SelectedGruppenzuordnungen[0];

            // Zooms the network view to the element by its name, kind and id.
            _netzansichtOwner.DoZoomToObj(gzo.ElementRef.Name, gzo.Objektart, gzo.ElementRef.Id);
        }

        [RelayCommand]
        private void Entfernen()
        {
            if (!CheckName())
                return;

            if (SelectedGruppenzuordnungen == null || _netzansichtOwner == null)
                return;
            if (SelectedGruppenzuordnungen.Count == 0)
                return;

            // A copy, so the additions below and the later Clear of the selection do not interfere
            // with the list being deleted.
            var listZuLoeschendeGzo = SelectedGruppenzuordnungen.ToList();

            // The question about attached surfaces is only reached when
            // GruppenzuordnungDO.AlleReferenzenVomElement<KanteDO> returns true for the selection.
            if (GruppenzuordnungDO.AlleReferenzenVomElement<KanteDO>(listZuLoeschendeGzo))
            {
                var zugehoerigeFlaechenGzos = EvdaniaObjekt.GetZugeordnungenMitFlaechen(listZuLoeschendeGzo);
                // Abfrage, ob die Flächen angeschlossener Kanten mit entfernt werden sollen
                if (zugehoerigeFlaechenGzos.Count > 0)
                {
                    string strMessageAngeschlFlaechen;
                    // The singular text is used for exactly one surface; the plural text gets the
                    // count formatted in, for example 3.
                    if (zugehoerigeFlaechenGzos.Count == 1)
                    {
                        strMessageAngeschlFlaechen = global::evdania.Gui.Wpf.Properties.Resources.GZAngeschlosseneFlaecheLoeschen;
                    }
                    else
                    {
                        strMessageAngeschlFlaechen = string.Format(global::evdania.Gui.Wpf.Properties.Resources.GZAngeschlosseneFlaechenLoeschen, zugehoerigeFlaechenGzos.Count);
                    }
                    if (System.Windows.Forms.MessageBox.Show(strMessageAngeschlFlaechen, global::evdania.Gui.Wpf.Properties.Resources.GZLoeschenZuordnung, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On No, only the originally selected assignments are removed.
                        listZuLoeschendeGzo.AddRange(zugehoerigeFlaechenGzos);
                    }
                }
            }

            // Looked up for the final list, including any surfaces added above, and removed
            // together with them.
            var listMetagruppenGzo = EvdaniaObjekt.GetMetagruppenZuordnungen(listZuLoeschendeGzo);
            listZuLoeschendeGzo.AddRange(listMetagruppenGzo);

            var progress = GetUserInteractionToken(Resources.MarkierteElementeAusGruppeEntfernen);
            using (progress)
            {
                // Deletes every collected assignment inside the progress token, then validates the
                // group once at the end rather than once per deletion.
                listZuLoeschendeGzo.ForEach((ent) => EvdaniaObjekt.EvdaniaSystem.Delete(ent));
                EvdaniaObjekt.Validate();
            }

            SelectedGruppenzuordnungen.Clear();

            // The group's ListRefs handler may also rebuild both lists; this call makes sure the
            // lists are current after the removal.
            CreateGruppenzuordnungen();
            CreateStatistik();
        }

        public bool CanExecuteWithSelection
        {
            get
            {
                // A null selection gives null > 0, which is false.
                return SelectedGruppenzuordnungen?.Count > 0;
            }
        }

        [RelayCommand]
        private void Kopieren()
        {
            if (!CheckName())
                return;

            if (EvdaniaObjekt == null)
                return;

            // Writes one line per group model object as quoted kind, a tab, and quoted name, for
            // example "A", tab, "B". Objects with a null kind or name are skipped. This is the
            // format the paste command reads back.
            var listElements = EvdaniaObjekt.GetModellObjektListe();

            var sb = new System.Text.StringBuilder();
            foreach (ModellObjektDO element in listElements)
            {
                if (element.Objektart != null && element.Name != null)
                {
                    sb.AppendLine($"\"{element.Objektart}\"\t\"{element.Name}\"");
                }
            }

            System.Windows.Forms.Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Availability depends on CanExecuteWithClipboard. Any exception, including a clipboard
        /// format error, is shown as an error box instead of propagating.
        /// </summary>
        [RelayCommand(CanExecute = "CanExecuteWithClipboard")]
        private void Einfuegen()
        {
            if (EvdaniaObjekt == null)
                return;

            if (!CheckName())
                return;

            try
            {
                var progress = GetUserInteractionToken(Resources.ElementeAusZwischenablageEinfuegen);
                using (progress)
                {
                    // Parsing finishes for every line before any element is added, so a format
                    // error aborts the paste with nothing inserted.
                    string strMessageNichtUebernommeneElemente = InsertGroupItemsFromClipboardUnsafe();
                    CreateGruppenzuordnungen();
                    CreateStatistik();

                    // The returned text is non-empty only when some names could not be matched to
                    // an existing element.
                    if (!string.IsNullOrEmpty(strMessageNichtUebernommeneElemente))
                    {
                        System.Windows.Forms.MessageBox.Show(strMessageNichtUebernommeneElemente, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool CanExecuteWithClipboard
        {
            get
            {
                //clipboard does not necessarily have to contain any element, paste button should be available if clipboard content exists
                return System.Windows.Forms.Clipboard.GetText().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).Any();
            }
        }

        /// <summary>
        /// Matches each clipboard line to an existing element of a ticked type and adds the matches
        /// to the group. The method throws on malformed lines, and returns a notice string when
        /// names are not found, or null otherwise.
        /// </summary>
        private string InsertGroupItemsFromClipboardUnsafe()
        {
            var group = EvdaniaObjekt;
            var sClassNames = new List<string>();
            foreach (string t in Types.Keys)
            {
                if (Types[t])
                {
                    // Ticked type keys are turned into display class names through
                    // "<key>_ClassName" resources; the pasted kind column is compared against
                    // these.
                    string className = Evdania.Extran.Data.DataObjects.EvdaniaObjektDO.GetResourceString(t + "_ClassName");
                    sClassNames.Add(className);
                }
            }

            // Accepts CRLF, CR or LF line ends, so text from different sources splits into the
            // same lines.
            string[] copiedParts = System.Windows.Forms.Clipboard.GetText().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            if (copiedParts.Any() == false)
            {
                return null;
            }

            var listDOsToInsert = new List<EvdaniaObjektDO>();
            bool nichtVorhandeneElementeWurdenNichtUebernommen = false;

            // The quoting mode is decided once, from the first line. For example, after a first
            // line "X", tab, "Y", a later unquoted X, tab, Y throws; in unquoted mode, quote marks
            // stay in the text and then fail to match.
            bool doubleQuotesAtBeginning = copiedParts[0].StartsWith("\"");

            foreach (string copiedPart in copiedParts)
            {
                // This also skips blank lines in the middle of the text.
                if (copiedPart == string.Empty) continue; // der letzte Eintrag im Text-Array ist (wahrscheinlich wegen des allerletzten Zeilenumbruchs im String) leer

                string[] sTabSeparatedParts = copiedPart.Split('\t');

                // Every non-empty line needs exactly two tab-separated fields; for example, "A",
                // tab, "B", tab, "C" throws and aborts the whole paste.
                if (sTabSeparatedParts.Length != 2)
                {
                    throw new Exception(evdania.Gui.Wpf.Properties.Resources.FormatZwischenablageNichtPassend);
                }

                string className = doubleQuotesAtBeginning ? GetStringFromStringEnclosedByQuotationMarks(sTabSeparatedParts[0]) : sTabSeparatedParts[0];

                bool classNameIstAnzuzeigen = false;
                // Lines whose kind is empty or not a ticked type are skipped silently and do not
                // raise the not-found notice.
                if (!string.IsNullOrEmpty(className))
                {
                    if (sClassNames.Contains(className))
                    {
                        classNameIstAnzuzeigen = true;
                    }
                }
                if (classNameIstAnzuzeigen)
                {
                    string name = doubleQuotesAtBeginning ? GetStringFromStringEnclosedByQuotationMarks(sTabSeparatedParts[1]) : sTabSeparatedParts[1];

                    // Several elements of different kinds can share a name, so the candidates are
                    // narrowed below by display name.
                    var elementsWithSameName = EvdaniaObjekt.EvdaniaSystem.GetByName(name);
                    if (elementsWithSameName != null)
                    {
                        EvdaniaObjektDO zumEinfuegenGewaehltesObjekt = null;
                        foreach (IBusinessEntity elementWithSameName in elementsWithSameName)
                        {
                            // Entities that are not EvdaniaObjektDO give null here and never
                            // match; the first match wins.
                            if ((elementWithSameName as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO)?.GetDisplayName(string.Empty) == className)
                            {
                                zumEinfuegenGewaehltesObjekt = (EvdaniaObjektDO)elementWithSameName;
                                break;
                            }
                        }
                        if (zumEinfuegenGewaehltesObjekt == null)
                        {
                            // The notice is raised only when the name lookup returned a collection
                            // with no matching kind; a null lookup result skips the line without a
                            // notice.
                            nichtVorhandeneElementeWurdenNichtUebernommen = true;
                        }
                        else
                        {
                            listDOsToInsert.Add(zumEinfuegenGewaehltesObjekt);
                        }
                    }
                }
            }

            foreach (var insertElement in listDOsToInsert)
            {
                // The result of TryAddEntity is not checked, so rejected additions are not
                // reported.
                group.TryAddEntity(insertElement);
            }

            return nichtVorhandeneElementeWurdenNichtUebernommen ? evdania.Gui.Wpf.Properties.Resources.NichtVorhandeneElementeWurdenNichtUebernommen : null;
        }

        private string GetStringFromStringEnclosedByQuotationMarks(string input)
        {
            // The field must start and end with a quote and hold at least one character between
            // them. For example, "R1" with quotes yields R1, while "" with two quotes or a single
            // quote mark throws the format error.
            if (!input.StartsWith("\""))
            {
                throw new Exception(evdania.Gui.Wpf.Properties.Resources.FormatZwischenablageNichtPassend);
            }

            if (!input.EndsWith("\""))
            {
                throw new Exception(evdania.Gui.Wpf.Properties.Resources.FormatZwischenablageNichtPassend);
            }

            if (input.Length < 3)
            {
                throw new Exception(evdania.Gui.Wpf.Properties.Resources.FormatZwischenablageNichtPassend);
            }

            input = input.Substring(1, input.Length - 2);
            return input;
        }

        [RelayCommand]
        private void AusCSV()
        {
            if (!CheckName())
                return;
            try
            {
                var progress = GetUserInteractionToken(Resources.AusCSVEinfuegen);
                using (progress)
                {
                    // The helper receives the group object and performs the CSV import itself.
                    EditorManager.GruppenDialogHelper.AusCsv(EvdaniaObjekt);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            // Runs after the try/catch, so the lists are rebuilt even when the import failed
            // partway.
            CreateGruppenzuordnungen();
            CreateStatistik();
        }

        [RelayCommand]
        private void ElementeHinzufuegenEntfernen(string addDelete)
        {
            // The command parameter must be exactly "Add" or "Delete", with case mattering; null
            // or any other value only shows a message.
            switch (addDelete)
            {
                case "Add":
                    ElementeHinzufuegenEntfernen(true);
                    break;

                case "Delete":
                    ElementeHinzufuegenEntfernen(false);
                    break;

                default:
                    System.Windows.MessageBox.Show("wrong parameter");
                    break;
            }
        }

        private void ElementeHinzufuegenEntfernen(bool addDelete)
        {
            if (!CheckName())
                return;

            using (var wc = new WaitCursorHelper())
            {
                // The attached-object options are read once, so every type or table in this run
                // uses the same options.
                var vorgabenAddElemTypenToGruppe = GetVorgabenAddElemTypenToGruppe();
                var progress = GetUserInteractionToken(Resources.SelektierteElementeEinfuegen);
                using (progress)
                {
                    // Exactly one branch runs, because SelektionInTabellen is the negation of
                    // SelektionInNetzansicht.
                    if (SelektionInNetzansicht)
                    {
                        foreach (string key in Types.Keys)
                        {
                            if (Types[key])
                            {
                                // Only ticked types are asked for their network-view selection.
                                AddDeleteElemsFromNetzplan(addDelete, key, vorgabenAddElemTypenToGruppe);
                            }
                        }
                    }
                    else if (SelektionInTabellen)
                    {
                        // Keys are entity list names and values the names selected in the tables
                        // for that list.
                        var elemListGroupPartsInTabellen = EditorManager.GetDictionarySelectedGroupPartsTabellen();
                        foreach (string key in elemListGroupPartsInTabellen.Keys)
                        {
                            // Each key has its own try, so a failure for one table is shown and
                            // the remaining tables are still processed.
                            try
                            {
                                var elemsToAddOrRemove = EvdaniaObjekt.EvdaniaSystem.GetBindingList(key);
                                if (elemsToAddOrRemove.Count == 0)
                                {
                                    continue;
                                }

                                var bsBusinessObjekts = new BindingSource(elemsToAddOrRemove, "");

                                string sFilter = string.Empty;
                                if (elemListGroupPartsInTabellen.TryGetValue(key, out List<string> Gruppenelemente))
                                {
                                    // Builds a filter on the Name column from the names selected
                                    // for this key.
                                    sFilter = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(Gruppenelemente, "Name");
                                }

                                bsBusinessObjekts.Filter = sFilter;
                                // The add or remove call is made only when the resulting filter is
                                // non-empty.
                                if (bsBusinessObjekts.Filter.Length > 0)
                                {
                                    // Gruppe an EvdaniaObjekt macht das vom Bediener gewünschte
                                    EvdaniaObjekt.ExecuteAddDeleteElementsAusListe(addDelete, key, elemsToAddOrRemove, vorgabenAddElemTypenToGruppe);
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Windows.MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    CreateGruppenzuordnungen();
                    CreateStatistik();
                }
            }
        }

        private void AddDeleteElemsFromNetzplan(bool addDelete, string className, VorgabenAddElemTypenToGruppe vorgabenAddElemTypes)
        {
            try
            {
                var selElements = new BindingList<IBusinessEntity>();

                // The network view supplies ids of selected elements of this class, and each id is
                // resolved through GetById.
                _netzansichtOwner.SelectionAsIdList(className).ForEach((ent) => selElements.Add(EvdaniaObjekt.EvdaniaSystem.GetById(ent)));

                // An empty selection for a type makes no call, so unselected types leave the group
                // unchanged.
                if (selElements.Count > 0)
                {
                    // Gruppe an EvdaniaObjekt macht das vom Bediener gewünschte
                    EvdaniaObjekt.ExecuteAddDeleteElementsAusListe(addDelete, className, selElements, vorgabenAddElemTypes);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private VorgabenAddElemTypenToGruppe GetVorgabenAddElemTypenToGruppe()
        {
            // Dictionary keys and option names differ: "Kanalobjekte" sets MitAngeschlElementen,
            // "ModellierungsflaechenUndFlurstuecke" sets MitEinzugsflaechen and
            // "EinzelflaechenUndRwbs" sets MitFlaechen.
            return new VorgabenAddElemTypenToGruppe
            {
                MitAngeschlElementen = MitAngeschlObjekten["Kanalobjekte"],
                MitAussengebieten = MitAngeschlObjekten["Aussengebiete"],
                MitBauwerken = MitAngeschlObjekten["Bauwerke"],
                MitEinzeleinleitern = MitAngeschlObjekten["Einzeleinleiter"],
                MitEinzugsflaechen = MitAngeschlObjekten["ModellierungsflaechenUndFlurstuecke"],
                MitFlaechen = MitAngeschlObjekten["EinzelflaechenUndRwbs"]
            };
        }

        [RelayCommand]
        private async void NetzansichtSelektieren()
        {
            if (!CheckName())
                return;

            // The method is async void, so the try/catch here is the only place where a failure of
            // the awaited selection is handled.
            try
            {
                var elems = EvdaniaObjekt.GetModellObjektListe();
                await _netzansichtOwner.SelectElements(elems);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        [RelayCommand]
        private async void NetzansichtInversSelektieren()
        {
            if (!CheckName())
                return;

            // The wait cursor is set before the complement is computed and reset after the
            // selection finishes.
            Cursor = System.Windows.Input.Cursors.Wait;
            var elems = EvdaniaObjekt.GetModellObjektListe();
            // The member ids go into a set, so each lookup while scanning all model objects takes
            // constant time.
            var elemsId = new HashSet<int>();
            foreach (ModellObjektDO el in elems)
            {
                elemsId.Add(el.Id);
            }
            var allElems = EvdaniaObjekt.EvdaniaSystem.GetList<ModellObjektDO>();
            elems = new List<ModellObjektDO>();
            foreach (ModellObjektDO el in allElems)
            {
                // The complement is every non-deleted model object outside the group, with no
                // filtering by element type, unlike inverse delete.
                if (elemsId.Contains(el.Id) == false && el.IsDeleted() == false)
                {
                    elems.Add(el);
                }
            }
            try
            {
                await _netzansichtOwner.SelectElements(elems);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        [RelayCommand]
        private void NetzansichtEinfaerben()
        {
            if (!CheckName())
                return;

            try
            {
                // The helper receives the group object and does the colouring; errors are shown in
                // a message box.
                EditorManager.GruppenDialogHelper.Einfaerben(EvdaniaObjekt);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
        }

        [RelayCommand]
        private void NetzansichtLoeschen()
        {
            if (!CheckName())
                return;

            // The confirmation text is formatted with this list's count, so the user confirms the
            // exact number of objects about to be deleted.
            var elems = EvdaniaObjekt.GetModellObjektListe(RandschaechteBehalten);
            if (System.Windows.Forms.MessageBox.Show(string.Format(evdania.Gui.Wpf.Properties.Resources.GruppeLoeschen, elems.Count), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            using (new WaitCursorHelper())
            {
                var progress = GetUserInteractionToken(Resources.ElementeLoeschen);
                using (progress)
                {
                    ElementeLoeschen(elems);
                }
            }

            return;
        }

        private void ElementeLoeschen(List<ModellObjektDO> listModelObjectsToDelete)
        {
            // Taken before deletion, because it is passed to NotifyEntitiesDeleted after the
            // objects are gone.
            var deletedEntities = listModelObjectsToDelete.Select(elem => elem as IBusinessEntity).ToList();

            // A batch mode is used above 50 objects: 50 deletes without it, 51 deletes with it. In
            // batch mode, view notifications are suspended and import start and end are signalled
            // around the loop.
            bool isBigDelete = listModelObjectsToDelete.Count > 50;
            // GetView is called for every size, so a network view owner is required even for small
            // deletions.
            var editorView = _netzansichtOwner.GetView() as IEditorView;
            if (isBigDelete)
            {
                editorView?.SuspendPropertyChanged();
                EvdaniaObjekt.EvdaniaSystem.NotifyImportStartet();
            }

            try
            {
                foreach (var elem in listModelObjectsToDelete)
                {
                    EvdaniaObjekt.EvdaniaSystem.Delete(elem);
                }
            }
            finally
            {
                if (isBigDelete)
                {
                    EvdaniaObjekt.EvdaniaSystem.NotifyEntitiesDeleted(deletedEntities);
                    editorView?.ResumePropertyChanged(true, false);
                    EvdaniaObjekt.EvdaniaSystem.NotifyImportBeendet(true);
                    editorView?.InvalidateMap();
                }

                CreateGruppenzuordnungen();
                CreateStatistik();
            }
        }

        [RelayCommand]
        private void NetzansichtInversLoeschen()
        {
            if (!CheckName())
                return;

            var messageBoxResult = WFMessageBox.Show(
                evdania.Gui.Wpf.Properties.Resources.GruppenfremdeLoeschen,
                evdania.Gui.Wpf.Properties.Resources.ViewCM_Loeschen,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            if (messageBoxResult != DialogResult.Yes) return;

            // The using declaration keeps the wait cursor until the method returns, which covers
            // the deletion at the end.
            using var wc = new WaitCursorHelper();

            // Gruppen-Elemente
            var listElements = EvdaniaObjekt.GetModellObjektListe();
            var listElemsId = new HashSet<int>();
            foreach (ModellObjektDO element in listElements)
            {
                listElemsId.Add(element.Id);
            }

            var listeObj = EvdaniaObjekt.EvdaniaSystem.GetList<ModellObjektDO>();

            // alle zu bearbeitenden Objekte auf einen String pro Klassenname reduzieren
            var tempKeys = Types.Keys.ToList();
            var klassen = new HashSet<string>();
            foreach (string key in tempKeys)
            {
                // Hauptchema hat Klassenname (!) oder Tabellenname(!) mit "DO" am Ende
                klassen.Add($"{key}");
            }

            // alle zu bearbeitenden Objekte, welche nicht Teil der Gruppe sind
            var listeElementeZumLoeschen = listeObj.Where((m) =>
                !listElemsId.Contains(m.Id) &&
                !m.IsDeleted() &&
                klassen.Contains(m.GetType().Name) &&
                m.CanBePartOfGroup() &&
                !(m is RegenschreiberDO && !EvdaniaObjekt.EvdaniaSystem.IsGips)
            ).ToList();

            // For example, if group edge K runs from S1 to S2 and only S2 is outside the group, S2
            // would be deleted; with this option it stays.
            if (RandschaechteBehalten)
            {
                // alle Katalog-Elemente, die zu entfernen sind, ohne die Knoten, die an Kanten hängen, die nicht zu entfernen sind
                var listRandschaechte = new List<ModellObjektDO>();
                foreach (ModellObjektDO element in listElements)
                {
                    if (element is KanteDO)
                    {
                        var kante = element as KanteDO;
                        var schachtOben = kante.SchachtObenRef;

                        var schachtUnten = kante.SchachtUntenRef;

                        // Both ends are checked, and a shaft already recorded is not added twice.
                        if (listeElementeZumLoeschen.Contains(schachtOben) && !listRandschaechte.Contains(schachtOben))
                        {
                            // die nicht zu löschende Kante hängt am Randschacht, d.h. der Schacht wird nicht gelöscht
                            listRandschaechte.Add(schachtOben);
                        }
                        if (listeElementeZumLoeschen.Contains(schachtUnten) && !listRandschaechte.Contains(schachtUnten))
                        {
                            // die nicht zu löschende Kante hängt am Randschacht, d.h. der Schacht wird nicht gelöscht
                            listRandschaechte.Add(schachtUnten);
                        }
                    }
                }
                if (listRandschaechte.Count > 0)
                {
                    // aus allen zu löschenden Elementen die Randknoten entfernen
                    listeElementeZumLoeschen.RemoveAll((knoten) => listRandschaechte.Contains(knoten));
                }
            }

            var progress = GetUserInteractionToken(Resources.InversLoeschen);
            using (progress)
            {
                ElementeLoeschen(listeElementeZumLoeschen);
            }
        }

        public bool IsTypChecked
        {
            get { return _isTypChecked; }
            set
            {
                _isTypChecked = value;
                // Ticking one type clears Keiner and unticking one clears Alle; the other
                // checkboxes are left as they are, and no notification is raised for this
                // property.
                if (_isTypChecked)
                {
                    Keiner = false;
                }
                else
                {
                    Alle = false;
                }
            }
        }


        // *** Statistische Daten ***

        public long AnzahlElems =>
          EvdaniaObjekt.AnzahlElems;

        // *** ModellObjektDO ***

        public bool Aktiv
        {
            get
            {
                return EvdaniaObjekt.Aktiv;
            }
            set
            {
                // All writable pass-through properties below follow this pattern: an equal value
                // does nothing. Otherwise the change is announced as started, written to the group
                // object, notified, and announced as finished.
                if (EvdaniaObjekt.Aktiv != value)
                {
                    NotifyPropertyChangeStarted("Aktiv");
                    EvdaniaObjekt.Aktiv = value;
                    OnPropertyChanged("Aktiv");
                    NotifyPropertyChangeFinished("Aktiv");
                }
            }
        }

        public bool? Metagruppe
        {
            get
            {
                return EvdaniaObjekt.Metagruppe;
            }
            set
            {
                // The comparison uses nullable semantics, so null to false counts as a change;
                // only "Metagruppe" is notified, not IsMetagruppe, IsNotMetagruppe or
                // ElementtypenEnabled.
                if (EvdaniaObjekt.Metagruppe != value)
                {
                    NotifyPropertyChangeStarted("Metagruppe");
                    EvdaniaObjekt.Metagruppe = value;
                    OnPropertyChanged("Metagruppe");
                    NotifyPropertyChangeFinished("Metagruppe");
                }
            }
        }

        public int? Color
        {
            get
            {
                return EvdaniaObjekt.Color;
            }
            set
            {
                // DisplayColor is read from the object, and this setter does not raise a
                // notification for it.
                if (EvdaniaObjekt.Color != value)
                {
                    NotifyPropertyChangeStarted("Color");
                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged("Color");
                    NotifyPropertyChangeFinished("Color");
                }
            }
        }

        public System.Drawing.Color? DisplayColor =>
          EvdaniaObjekt.DisplayColor;

        public short? ColorIndex
        {
            get
            {
                return EvdaniaObjekt.ColorIndex;
            }
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ColorIndex");
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged("ColorIndex");
                    NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        public bool Visible
        {
            get
            {
                return EvdaniaObjekt.Visible;
            }
            set
            {
                if (EvdaniaObjekt.Visible != value)
                {
                    NotifyPropertyChangeStarted("Visible");
                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged("Visible");
                    NotifyPropertyChangeFinished("Visible");
                }
            }
        }

        public string ColorLayerName
        {
            get
            {
                return EvdaniaObjekt.ColorLayerName;
            }
            set
            {
                if (EvdaniaObjekt.ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted("ColorLayerName");
                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged("ColorLayerName");
                    NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }

        public DateTime LastModified
        {
            get
            {
                return EvdaniaObjekt.LastModified;
            }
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

        // *** BaseEntity ***

        public BaseEntity.ERecordState StateModelDB =>
          EvdaniaObjekt.StateModelDB;

        public string Objektart =>
          EvdaniaObjekt.Objektart;

        public AcceptPendingChangeHandler PendingChange
        {
            get
            {
                return EvdaniaObjekt.PendingChange;
            }
            set
            {
                // Delegates compare equal only when their target and method lists match, so
                // assigning an equivalent new handler still counts as a change.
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
