/*
 * Builds a wizard for calculating the total storage volume. The constructor loads all structures
 * sorted by name and fetches or creates a single parameter entity. It preselects structures and
 * passes both the parameter entity and the selection to a CalculationViewModel. Each entry of
 * RowDefinitions.All becomes a RowViewModel, which reads and writes one CalculationViewModel
 * property by reflection and relays that calculation's change notifications as changes of its own
 * Value or Origin. The results grid can be exported to a PDF chosen through a save dialog, and
 * CanOK always returns false, so the OK button stays disabled.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace evdania.Gui.Wpf.ViewModels.Assistenten
{
    /// <summary>
    /// ViewModel für die Berechnung des Gesamtspeichervolumens.
    /// </summary>
    public class GesamtspeichervolumenViewModel : AssistentViewModel, IEditorManagerOwner
    {
        #region Fields

        /// <summary>
        /// Parameter entity shared with the calculation; GetBauwerkeOhneNachfolger also reaches the
        /// system through it.
        /// </summary>
        private readonly GesamtspeicherVolA102ParameterDO _parameterDO;

        #endregion

        #region Properties

        #region Berechnung

        /// <summary>
        /// Set once in the constructor after preselection; every row reflects against this
        /// instance, and EditorManager is forwarded to it.
        /// </summary>
        public CalculationViewModel Calculation { get; }

        #endregion

        #region Bauwerke

        /// <summary>
        /// All structures of the system in case-insensitive name order; the first preselection pass
        /// walks this list.
        /// </summary>
        public List<BauwerkDO> AlleBauwerke { get; }

        /// <summary>
        /// Typed as object rather than BauwerkDO; this same instance is handed to
        /// CalculationViewModel, so the rows of this list are the selection the calculation
        /// receives.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<object> GewaehlteBauwerke { get; }

        #endregion

        #region Rows

        /// <summary>
        /// Gibt die Zeilen für die Darstellung zurück.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<RowViewModel> Rows { get; } =
            new System.Collections.ObjectModel.ObservableCollection<RowViewModel>();

        #endregion

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// Initialisiert die Klasse <see cref="GesamtspeichervolumenViewModel"/>.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <param name="netzansichtOwner">The netzansicht owner.</param>
        public GesamtspeichervolumenViewModel(EvdaniaSystem system, INetzansichtOwner netzansichtOwner)
            : base(system, netzansichtOwner)
        {
            AlleBauwerke = system.GetList<BauwerkDO>();
            // OrdinalIgnoreCase compares without regard to letter case, so "abc" sorts before
            // "Bcd" even though lowercase letters come after uppercase ones in plain ordinal
            // order.
            AlleBauwerke.Sort(delegate(BauwerkDO b1, BauwerkDO b2)
                              { return string.Compare(b1.Name, b2.Name, StringComparison.OrdinalIgnoreCase); });
            GewaehlteBauwerke = new System.Collections.ObjectModel.ObservableCollection<object>();
            // Reuses the first existing parameter entity; only when none exists is a new one
            // created, which happens just by opening the wizard.
            _parameterDO = system.GetFirst<GesamtspeicherVolA102ParameterDO>()
                ?? system.CreateEntity<GesamtspeicherVolA102ParameterDO>();
            // Runs before the calculation is built, so the collection already holds its starting
            // structures when CalculationViewModel receives it.
            PreselectBauwerke();
            Calculation = new CalculationViewModel(_parameterDO, GewaehlteBauwerke);

            // Zeilen mit der Datenquelle verknüpfen.
            foreach (RowDefinition definition in RowDefinitions.All)
            {
                // RowViewModel throws ArgumentException when a definition names an unknown
                // property, so one bad definition makes this whole constructor fail.
                Rows.Add(new RowViewModel(definition, Calculation));
            }
        }
        #endregion

        #region Attributes, Formulareigenschaften

        /// <summary>
        /// Abbrechen
        /// </summary>
        public override void Abbrechen()
        {

        }

        /// <summary>
        /// Speichern
        /// </summary>
        public override bool OK()
        {
            return true;
        }

        /// <summary>
        /// Prüft, ob OK Button aktivierbar ist.
        /// </summary>
        /// <returns>true, wenn OK Button aktivierbar ist; false sonst</returns>
        public override bool CanOK()
        {
            // Always false, so the dialog is only used to calculate and export, never confirmed.
            return false;
        }

        /// <summary>
        /// Command, das die Ergebnisliste als PDF exportiert.
        /// </summary>
        public ICommand ExportPdfCommand =>
            new CommunityToolkit.Mvvm.Input.RelayCommand<DataGrid>(ExportPdf);

        /// <summary>
        /// Exportiert die Ergebnisliste als PDF.
        /// </summary>
        private void ExportPdf(DataGrid grid)
        {
            // The grid arrives as the command parameter; without one there is nothing to export
            // and no dialog is shown.
            if (grid == null)
            {
                return;
            }
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";
            // ShowDialog returns a nullable bool; cancelling or closing the dialog gives false,
            // and only an explicit confirmation continues.
            if (dialog.ShowDialog() == true)
            {
                try
                {
                    // The document is built top-down: company header, heading, the DWA-A 102-2
                    // subheading, the project designation, then the grid contents, and only then
                    // written to the chosen file.
                    MigraDocCore.DocumentObjectModel.Document document = Evdania.Documents.Export.Pdf.PdfExport.CreateDefaultDocument();
                    MigraDocCore.DocumentObjectModel.Section section = Evdania.Documents.Export.Pdf.PdfExport.CreateSection(document);
                    Evdania.Documents.Export.Pdf.PdfExport.AddFirmendatenHeaderSection(section);
                    Evdania.Documents.Export.Pdf.PdfExport.AddHeading(section, "Berechnung des Gesamtspeichervolumens");
                    Evdania.Documents.Export.Pdf.PdfExport.AddSubHeading(section, "gemäß DWA-A 102-2 12/2020");
                    Evdania.Documents.Export.Pdf.PdfExport.AddSubHeading(section, _system.Projektbezeichnung);
                    Evdania.Documents.Export.Pdf.PdfExport.AddDataGridSection(grid, section);
                    Evdania.Documents.Export.Pdf.PdfExport.ExportPdfDocument(document, dialog.FileName);
                    // Offers to open the result only if the file actually exists after writing.
                    if (System.IO.File.Exists(dialog.FileName))
                    {
                        if (MessageBox.Show(Properties.Resources.ExportierteDateiAnzeigen, Properties.Resources.Frage,
                                            MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // UseShellExecute lets the shell open the PDF with whatever
                            // application is associated with the file type.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = dialog.FileName, UseShellExecute = true });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while building or writing the PDF is shown to the user under the
                    // dialog title and not rethrown.
                    MessageBox.Show(ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Vorselektiert Bauwerke.
        /// </summary>
        private void PreselectBauwerke()
        {
            foreach (BauwerkDO bauwerk in AlleBauwerke)
            {
                // First pass: every structure whose DWA-A 166 kind is Dort is selected.
                if (bauwerk.ArtDWAA166 == EMWBauwerkArtDWAA166.Dort)
                {
                    GewaehlteBauwerke.Add(bauwerk);
                }
            }
            // Second pass adds structures without a successor, skipping those already selected by
            // the first pass so none appears twice.
            foreach (BauwerkDO bauwerk in GetBauwerkeOhneNachfolger())
            {
                if (!GewaehlteBauwerke.Contains(bauwerk))
                {
                    GewaehlteBauwerke.Add(bauwerk);
                }
            }
        }

        /// <summary>
        /// Gibt die Bauwerke ohne Nachfolger zurück.
        /// </summary>
        private HashSet<BauwerkDO> GetBauwerkeOhneNachfolger()
        {
            // Reads the structure list again from the system rather than using the sorted
            // AlleBauwerke.
            List<BauwerkDO> bauwerken = _parameterDO.EvdaniaSystem.GetList<BauwerkDO>();
            HashSet<BauwerkDO> bauwerkeOhneNachfolger = new HashSet<BauwerkDO>();

            foreach (BauwerkDO bauwerk in bauwerken)
            {
                // A structure counts as having no successor when every one of its
                // predecessor/successor link objects refers back to itself through BauwerkRef; All
                // is true on an empty sequence, so a structure with no links at all is included
                // too.
                if (bauwerk.GetBauwerkVorgaengerNachfolgerDOs().All(v => v.BauwerkRef == bauwerk))
                {
                    bauwerkeOhneNachfolger.Add(bauwerk);
                }
            }
            return bauwerkeOhneNachfolger;
        }

        /// <inheritdoc/>
        public override string HelpId => "";

        /// <summary>
        /// Name des Dialoges.
        /// </summary>
        public override string Title => Resources.Gesamtspeichervolumen;

        #endregion

        /// <summary>
        /// Pure pass-through to Calculation, which the constructor always sets, so both accessors
        /// work right after construction.
        /// </summary>
        public IEditorManagerWpf EditorManager
        {
            get => Calculation.EditorManager;
            set => Calculation.EditorManager = value;
        }
    }

    /// <summary>
    /// Beschreibung und Position einer Zeile der Berechnung.
    /// </summary>
    public class RowDefinition
    {
        /// <summary>
        /// Gibt die RowNumber zurück oder legt sie fest.
        /// </summary>
        public int RowNumber { get; set; }

        /// <summary>
        /// Gibt die Category zurück oder legt sie fest.
        /// </summary>
        public RowCategory Category { get; set; }
        public string Description { get; set; } = string.Empty;
        public string Formula { get; set; } = string.Empty;
        /// <summary>
        /// A public field rather than a property; RowViewModel re-exposes it as a property for
        /// display.
        /// </summary>
        public HorizontalAlignment FormulaAlignment;
        public string Symbol { get; set; } = string.Empty;
        public string Unit { get; set; } = string.Empty;
        /// <summary>
        /// Must name a public property of CalculationViewModel holding a double, otherwise the
        /// RowViewModel constructor or the Value getter throws.
        /// </summary>
        public string PropertyName { get; set; } = string.Empty;
        public bool IsInput { get; set; }
        /// <summary>
        /// Optional name of the CalculationViewModel property holding the value's EParameterOrigin;
        /// null means the row shows no origin.
        /// </summary>
        public string? OriginPropertyName { get; set; }

        public string FontWeight { get; set; } = "Normal";

        /// <summary>
        /// Number of decimals; the default 4 becomes the format string "N4".
        /// </summary>
        public int NumberDecimalDigits { get; set; } = 4;

        /// <summary>
        /// Optional name of an ICommand property of CalculationViewModel; null hides the row's
        /// calculate button.
        /// </summary>
        public string? CalculateCommandName { get; set; }
    }

    /// <summary>
    /// Repräsentiert eine Zeile der Berechnung.
    /// </summary>
    public class RowViewModel : INotifyPropertyChanged
    {
        private readonly CalculationViewModel _calc;
        /// <summary>
        /// Resolved once in the constructor from Definition.PropertyName and never null afterwards.
        /// </summary>
        private readonly System.Reflection.PropertyInfo _property;
        private readonly System.Reflection.PropertyInfo? _originProperty;

        /// <summary>
        /// Wird ausgelöst, wenn eine Eigenschaft geändert wird.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gibt die Definition der Zeile zurück.
        /// </summary>
        public RowDefinition Definition { get; }

        /// <summary>
        /// Gibt die Zeilennummer zurück.
        /// </summary>
        public int RowNumber => Definition.RowNumber;
        public string Description => Definition.Description;
        public string Formula => Definition.Formula;
        public HorizontalAlignment FormulaAlignment => Definition.FormulaAlignment;
        public string Symbol => Definition.Symbol;
        public string Unit => Definition.Unit;
        public RowCategory Category => Definition.Category;
        public bool IsInput => Definition.IsInput;
        public string FontWeight => Definition.FontWeight;

        public int NumberDecimalDigits => Definition.NumberDecimalDigits;

        /// <summary>
        /// For example, 2 decimals give "N2", which shows 1234.567 as 1,234.57 with
        /// culture-dependent separators.
        /// </summary>
        public string NumberFormat => $"N{NumberDecimalDigits}";

        /// <summary>
        /// Gibt den Wert der Zeile zurück oder legt ihn fest.
        /// </summary>
        public double Value
        {
            // Reads the calculation property by reflection and unboxes it, which throws if that
            // property is not a double.
            get => (double)_property.GetValue(_calc)!;
            set
            {
                // Writes on rows that are not inputs are silently dropped; the refreshed value
                // reaches the view only through the calculation's own PropertyChanged relayed in
                // the constructor.
                if (this.IsInput)
                {
                    _property.SetValue(_calc, value);
                }
            }
        }

        /// <summary>
        /// Gibt die Herkunft des Wertes zurück.
        /// </summary>
        public EParameterOrigin? Origin =>
            _originProperty == null ? default(EParameterOrigin?) : (EParameterOrigin)_originProperty.GetValue(_calc);

        /// <summary>
        /// Read once in the constructor; a later change of the command property on the calculation
        /// is not picked up.
        /// </summary>
        public ICommand? CalculateCommand { get; }

        public Visibility CalculateButtonVisibility =>
            CalculateCommand == null ? Visibility.Collapsed : Visibility.Visible;

        public RowViewModel(RowDefinition definition, CalculationViewModel calc)
        {
            Definition = definition;
            _calc = calc;
            // Name lookup is case-sensitive and covers public instance properties only; a missing
            // property stops construction with an ArgumentException.
            _property = typeof(CalculationViewModel).GetProperty(definition.PropertyName)
                ?? throw new ArgumentException("Property " + definition.PropertyName + " not found");

            if (definition.OriginPropertyName != null)
            {
                // Unlike the value property, a missing origin property is not an error;
                // _originProperty stays null and Origin then returns null.
                _originProperty = typeof(CalculationViewModel).GetProperty(definition.OriginPropertyName);
            }

            if (definition.CalculateCommandName != null)
            {
                // The null-conditional lookup means an unknown command name yields null and simply
                // hides the button.
                CalculateCommand = (ICommand?)typeof(CalculationViewModel).GetProperty(definition.CalculateCommandName)?
                    .GetValue(_calc);
            }

            // The handler captures this row, so the calculation's event keeps every row alive as
            // long as the calculation itself.
            _calc.PropertyChanged += (s, e) =>
            {
                // Compares against the names in the definition, so a change of the value property
                // raises Value and a change of the origin property raises Origin; when both names
                // match, only Value is raised.
                if (e.PropertyName == definition.PropertyName)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                }
                else if (e.PropertyName == definition.OriginPropertyName)
                {
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Origin)));
                }
            };
        }
    }
}
