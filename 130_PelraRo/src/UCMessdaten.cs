using System;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Libs.KOSTRA2020;
using PelraRo.Properties;
using Evdania.Extran.Simulation;

// ReSharper disable InconsistentNaming

namespace PelraRo
{
    /// <summary>
    /// UserControl zur Anzeige der Messdaten.
    /// </summary>
    public partial class UCMessdaten : UserControl, IUserControlWithCustomAction
    {
        /// <summary>
        /// True, wenn es sich um eine Regenreihe handelt.
        /// </summary>
        private bool isRegen;

        /// <summary>
        /// OldValue des DataGrids.
        /// </summary>
        private double maxY;

        /// <summary>
        /// OldValue des DataGrids.
        /// </summary>
        private long maxX;

        /// <summary>
        /// Gets or sets the NetzansichtOwner.
        /// </summary>
        /// <value>NetzansichtOwner.</value>
        public INetzansichtOwner NetzansichtOwner { get; set; }

        /// <summary>
        /// Event wenn eine Networkproperty geändert wird.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event die eine Networkproperty ändert an alle querierten weitergibt.
        /// </summary>
        /// <param name="info">Property die geändert wurde</param>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged!=null)
            {
                // Listeners receive this control as sender.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Setzt die UI für den Steps-Wizard in den Messdatendialog.
        /// </summary>
        public void SetSimpleUI()
        {
            // The wizard shows only the type and the table, so the name, comment and element
            // fields are hidden.
            txtName.Visible = false;
            ucKommentar.Visible = false;
            lblKommentar.Visible = false;
            ucElement.Visible = false;
            btnSelectElement.Visible = false;
            
            // The plot table is switched to its own simple mode as well.
            ucPlotTable1.SetSimpleUI();
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public UCMessdaten()
        {
            InitializeComponent();
            lblKommentar.Enabled = false;
            // The element controls are visible by default. SetSimpleUI is what hides them.
            btnSelectElement.Visible = true;
            ucElement.Visible = true;
            EnableButtons();

            // The order of these entries fixes the combo indexes. Water level must stay first
            // because SelectTypComboBox falls back to index 0.
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.Wasserstand,EZeitreihe.Wasserstand));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.Zufluss, EZeitreihe.Zufluss));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.Durchfluss, EZeitreihe.Durchfluss));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.Regenvorhersage, EZeitreihe.Regenvorhersage));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.Temperatur, EZeitreihe.Temperatur));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.SteuerungHoeheAbsolut, EZeitreihe.SteuerungsHoehe));
            cbTyp.Items.Add(new Tuple<string, EZeitreihe>(Resource.SteuerungHoeheRelativ, EZeitreihe.SteuerungsSchwelle));
            // Item1 holds the localized resource text, so the combo shows that text instead of the
            // tuple.
            cbTyp.DisplayMember = "Item1";
        }

        #region Wird bei Schließen des Dialogs automatisch aufgerufen

        /// <summary>
        /// Kümmert sich um alles, was vor dem Schließen des Dialogs aufgeräumt und gelöst werden muss.
        /// Event-Handler z.Bsp müssen hier gelöst werden!!!!
        /// </summary>
        public void Close()
        {
            // The handler was attached in SetMessdaten. It must be detached here so the data
            // object no longer calls into this control after the dialog closes.
            if (ucPlotTable1.Daten!=null)
            {
                ucPlotTable1.Daten.PropertyChanged -= Daten_PropertyChanged;
            }
            ucPlotTable1.Close();
        }

        #endregion

        /// <summary>
        /// Setzt den Button auf enabled oder disabled.
        /// </summary>
        private void EnableButtons()
        {
            bool einBlendenMglich = ucPlotTable1.Daten != null;

            // The type can only be changed when a data object is loaded and it is not a rain
            // series.
            cbTyp.Enabled = einBlendenMglich && !isRegen;
            ucPlotTable1.EnableButtons();
        }

        /// <summary>
        /// Initialisiert das UI checkbox.
        /// </summary>
        public void InitOnlineAnpassung()
        {
            // The checkbox is shown only under this condition. SetOnlineAnpassung does nothing
            // while it is hidden.
            if (HelperClassBase.He8Warschau())
            {
                ucAnpassungOnline.Visible = true;
            }
            SetOnlineAnpassung();
        }

        /// <summary>
        /// Setzt das UI checkbox.
        /// </summary>
        public void SetOnlineAnpassung()
        {
            if (ucAnpassungOnline.Visible)
            {
                var daten = ucPlotTable1.Daten as MessdatenDO;
                // Online adjustment is only allowed for a water level series that already has an
                // element.
                ucAnpassungOnline.Enabled = daten != null && daten.Typ == EZeitreihe.Wasserstand && !string.IsNullOrEmpty(daten.Element);
                // If the series can no longer use online adjustment, a stored true is cleared so
                // it does not stay set unseen.
                if (daten != null && !ucAnpassungOnline.Enabled && daten.OnlineAnpassung)
                {
                    daten.OnlineAnpassung = false;
                }
            }
        }

        /// <summary>
        /// Wählt relevanten Eintrag in der combobox aus.
        /// </summary>
        /// <param name="zeitreihe">Typ der Zeitreihe aus einer Combobox</param>
        /// <returns>index des relevanten eintrags in der combobox</returns>
        private int SelectTypComboBox(EZeitreihe zeitreihe)
        {
            // Returns the position of the first entry whose type matches. Unknown types fall back
            // to index 0, which is the water level entry, the first one added in the constructor.
            int index = 0;
            foreach (Tuple<string, EZeitreihe> t in cbTyp.Items)
            {
                if (zeitreihe == t.Item2)
                {
                    return index;     
                }
                index++;
            }
            return 0;
        }

        /// <summary>
        /// Setzt den übergebenen Messdaten Datensatz. 
        /// </summary>
        /// <param name="messdaten">Messdaten oder Regenreihendatensatz</param>
        public void SetMessdaten(ZeitreiheDO messdaten)
        {
            isRegen = messdaten is RegenreiheDO;
            // Rain series take an extra entry in the type list so that their Niederschlag type can
            // be shown.
            if (isRegen && cbTyp.Items.Count==7)
            {
                cbTyp.Items.Add(new Tuple<string, EZeitreihe>("Niederschlag", EZeitreihe.Niederschlag));
            }

            ucPlotTable1.SetMessdaten(messdaten, false);
            if (ucPlotTable1.Daten != null)
            {
                if (ucPlotTable1.Daten!=null)
                {
                    // This subscription is undone in Close.
                    ucPlotTable1.Daten.PropertyChanged += Daten_PropertyChanged;
                    if (ucPlotTable1.Daten.Typ == EZeitreihe.Niederschlag)
                    {
                        // A Niederschlag series that is not a rain series is shown under the water
                        // level entry, because only rain series offer the extra entry.
                        cbTyp.SelectedIndex = isRegen
                            ? SelectTypComboBox(EZeitreihe.Niederschlag)
                            : SelectTypComboBox(EZeitreihe.Wasserstand);
                    }
                    else
                    {
                        cbTyp.SelectedIndex = SelectTypComboBox(ucPlotTable1.Daten.Typ);
                    }
                    lblKommentar.Enabled = true;

                    // Only rain series have start and end fields to fill.
                    if (isRegen) UpdateGrenzen(messdaten);
                }
                
            }
            else
            {
                lblKommentar.Enabled = false;
            }

            // This runs after the data is set, because whether the buttons are enabled depends on
            // Daten being non-null.
            EnableButtons();
            // The plot is updated to the type now selected.
            ucPlotTable1.SetTyp();
        }

        /// <summary>
        /// Aktualisiert die Zeitreihengrenzen.
        /// </summary>
        /// <param name="messdaten">Messdaten Datensatz</param>
        private void UpdateGrenzen(ZeitreiheDO messdaten)
        {
            // The bounds are recalculated first, so the fields show the current values instead of
            // stale ones.
            messdaten.AktualisiereGrenzen();
            ucRegenbeginn.Text = messdaten.Regenbeginn.ToString("G");
            ucRegenende.Text = messdaten.Regenende.ToString("G");
            
        }

        /// <summary>
        /// Methode die bei Eigenschaftsänderung des Datenobjekts aufgerufen wird. Aktualisiert dann ggf. das Diagramm.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void Daten_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on the data object, for example a new element, can change the
            // plot type and whether online adjustment is allowed.
            ucPlotTable1.SetTyp();
            SetOnlineAnpassung();
        }

        /// <summary>
        /// Setzt beim Wechsel der Combobox-Selektion den Typ im Messdaten Datensatz, selektiert Element und Knoten entsprechend und setzt die Anzahl der
        /// im Datagrid anuzeigenden Nachkommastellen für Messdaten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Setzt den Datenobjekt-Typ entsprechend der ausgwählten ComboBox-Typ-Selektion
            EZeitreihe typ = (cbTyp.SelectedItem as Tuple<string, EZeitreihe>).Item2;
            // The index only changes while Daten is set, either in SetMessdaten or through the
            // combo, which is disabled without data.
            ucPlotTable1.Daten.Typ = typ;
            // The control element field is enabled only for flow and the two control height types.
            // All other types leave it disabled.
            ucMessDatenSteuernElement.Enabled = false;
            switch (typ)
            {
                case EZeitreihe.Wasserstand:
                    SetGridValueNfi(2);
                    break;
                case EZeitreihe.SteuerungsSchwelle:
                case EZeitreihe.SteuerungsHoehe:
                    SetGridValueNfi(2);
                    ucMessDatenSteuernElement.Enabled = true;
                    break;
                case EZeitreihe.Zufluss:
                    (ucPlotTable1.Daten as MessdatenDO).ElementRef = null;
                    SetGridValueNfi(2);
                    break;
                case EZeitreihe.Durchfluss:
                    ucMessDatenSteuernElement.Enabled = true;
                    SetGridValueNfi(4);
                    break;
                case EZeitreihe.Regenvorhersage:
                    SetGridValueNfi(2);
                    break;
                case EZeitreihe.Niederschlag:
                    SetGridValueNfi(2);
                    break;
                case EZeitreihe.Temperatur:
                    SetGridValueNfi(1);
                    break;
            }
            // The plot type is updated after Daten.Typ has been set above.
            ucPlotTable1.SetTyp();
            // A type change can make online adjustment unavailable and clear its flag.
            SetOnlineAnpassung();
        }

        /// <summary>
        /// Bildet die Nullfolge für die gewünschte Anzahl an Nachkommastellen.
        /// </summary>
        /// <param name="numDecimalDigits">Anzahl Nachkommastellen</param>
        private void SetGridValueNfi(int numDecimalDigits)
        {
            var sb = new StringBuilder();
            sb.Append('0', numDecimalDigits);
        }

        /// <summary>
        /// Event bei Button "Element auswählen" Click. Weist den Messdaten den in der Netzdarstellung ausgewählten Knoten bzw. die ausgewählte Kante
        /// entsprechend der Combobox-Selektion zu.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        private async void btnSelectElement_Click(object sender, EventArgs e)
        {
            try
            {
                if (ucPlotTable1.Daten != null)
                {

                    // Only these four types can be linked to a network element. For all other
                    // types the button does nothing.
                    if (ucPlotTable1.Daten.Typ == EZeitreihe.Wasserstand || ucPlotTable1.Daten.Typ == EZeitreihe.Durchfluss || ucPlotTable1.Daten.Typ == EZeitreihe.SteuerungsHoehe || ucPlotTable1.Daten.Typ == EZeitreihe.SteuerungsSchwelle)
                    {

                        var messdaten = ucPlotTable1.Daten as MessdatenDO;
                        // A water level series is linked to a node. The other three types are
                        // linked to a link.
                        bool isKnotenZeitreihe = ucPlotTable1.Daten.Typ == EZeitreihe.Wasserstand;
                        // With custom actions, the assignment happens later in the callback, once
                        // the user has picked an element.
                        if (CustomActions != null)
                        {
                            if (isKnotenZeitreihe)
                            {
                                CustomActions.StartAssignment((KnotenDO k) =>
                                {
                                    messdaten.ElementRef = k;
                                });
                            }
                            else
                            {
                                CustomActions.StartAssignment((KanteDO k) =>
                                {
                                    SetKante(k, messdaten);
                                });
                            }
                        }
                        else
                        {

                            // The old link is cleared first. If no single matching element is
                            // selected, the series ends up with no element.
                            messdaten.ElementRef = null;
                            if (NetzansichtOwner != null)
                            {
                                if (isKnotenZeitreihe)
                                {
                                    if (NetzansichtOwner.IsSingleNodeSelected)
                                    {
                                        messdaten.ElementRef = (ElementDO)(await NetzansichtOwner.GetSelectedNode());
                                    }
                                }
                                else
                                {
                                    if (NetzansichtOwner.IsSingleLinkSelected<KanteDO>())
                                    {
                                        // The element's type is checked in SetKante, so a selected
                                        // link that does not fit the series type is not assigned.
                                        var elem = (ElementDO)(await NetzansichtOwner.GetSelectedLink());
                                        SetKante(elem, messdaten);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Because this is an async void handler, an exception here would not reach the
                // caller. It is logged instead.
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Assigns the element only if its type matches the series type: a link (KanteDO) for flow,
        /// a weir (WehrDO) for absolute control height, a gate (SchieberDO) for relative control
        /// height. Any other combination leaves ElementRef unchanged.
        /// </summary>
        private void SetKante(ElementDO elem, MessdatenDO messdaten)
        {
            var zeitreihe = ucPlotTable1.Daten.Typ;

            // Only Durchfluss is checked in this branch.
            if (elem is KanteDO && zeitreihe == EZeitreihe.Durchfluss)
            {
                messdaten.ElementRef = elem;
                return;
            }
            else if (elem is WehrDO && zeitreihe == EZeitreihe.SteuerungsHoehe)
            {
                messdaten.ElementRef = elem;
                return;
            }
            else if (elem is SchieberDO && zeitreihe == EZeitreihe.SteuerungsSchwelle)
            {
                messdaten.ElementRef = elem;
                return;
            }
        }

        #region IUserControlWithCustomAction implementation

        /// <summary>
        /// Gets or sets the custom actions.
        /// </summary>
        /// <value>The custom actions.</value>
        public IObjektDialogCustomActions CustomActions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether dialog is closed.
        /// </summary>
        /// <value><c>true</c> if [dialog is closed]; otherwise, <c>false</c>.</value>
        public bool DialogIsClosed { get; set; }

        #endregion

    }
}
