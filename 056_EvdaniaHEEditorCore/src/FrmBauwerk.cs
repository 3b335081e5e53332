/*
 * Provides the editing form for a structure (BauwerkDO): its general data, event balance, shaft
 * and transport elements, predecessor structures and catchment values, spread over tabs. Three
 * ElementContainer instances tie the element grids to the current entity. Init and every
 * data-source position change refill those grids and re-evaluate which parameter group is shown.
 * The action buttons add or remove elements, taken either from the network view selection or from
 * the table selection, and colour or select the structure's objects in the network view. Every
 * edit made from the form is enclosed between UserInteractionStarted and UserInteractionEnded,
 * each pair using the same resource text.
 */
using C1.Win.TrueDBGrid;
using DotSpatial.Projections;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Evdania.HE_Editor.Core;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
    public class FrmBauwerk : ObjectBauwerkDO
    {
        #region private Members
        
        /// <summary>
        /// Feeds gridTransportelemente with the structure's edge entries; its ExtranSystem is
        /// assigned in Init before the first ShowElemente.
        /// </summary>
        private ElementContainer<BauwerkKanteDO> containerTransportelemente;
        private ElementContainer<BauwerkKnotenDO> containerSchachtelemente;

        /// <summary>
        /// Feeds gridVorgaengerbauwerke with predecessor/successor entries of the current
        /// structure.
        /// </summary>
        private ElementContainer<BauwerkVorgaengerNachfolgerDO> containerVorgaengerBauwerke;
        /// <summary>
        /// Picker actually read by cmdEinfaerben_Click; InstanceColorPicker points it either at the
        /// designer control or at one supplied by the network view owner.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker colorPicker;

        /// <summary>
        /// Thirteen entity type names walked in order when elements are added or removed from the
        /// network selection; a type absent here is never taken from that selection.
        /// </summary>
        private List<string> elementtypen = new List<string>()
        {
            "SchachtDO",
            "AuslassDO",
            "SpeicherschachtDO",
            "VersickerungselementDO",
            "RohrDO",
            "WehrDO",
            "PumpeDO",
            "DrosselDO",
            "SchieberDO",
            "QReglerDO",
            "HReglerDO",
            "GrundSeitenauslassDO",
            "BauwerkDO"
        };

        #endregion

        private System.ComponentModel.IContainer components;
        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageAllgemein;
        private System.Windows.Forms.TabPage pageSchachtelemente;
        private System.Windows.Forms.TabPage pageTransportelemente;
        private System.Windows.Forms.TabPage pageEinzugsgebiet;
        private System.Windows.Forms.CheckBox cboxMitAngschlElementen;
        private System.Windows.Forms.RadioButton rbEditSelTabellen;
        private System.Windows.Forms.RadioButton rbEditSelNetz;
        private System.Windows.Forms.Button btnDelElems;
        private System.Windows.Forms.Button btnAddElems;
        private System.Windows.Forms.Label lblFarbe;
        /// <summary>
        /// Designer-placed picker; in the Acad case it stays in the class but is taken out of
        /// grpAction, hidden and disabled.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker controlPickerFarbe;
        private System.Windows.Forms.Button cmdEinfaerben;
        private System.Windows.Forms.Button btnSelectInNetz;
        private System.Windows.Forms.GroupBox grpAction;
        private Evdania.Gui.Forms.EvdaniaUserControl ucQtGesamt;
        private Evdania.Gui.Forms.EvdaniaUserControl ucQtEinzeleinleiter;
        private Evdania.Gui.Forms.EvdaniaUserControl ucQtSiedlungstyp;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaeche;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlaecheRW;
        private Evdania.Gui.Forms.EvdaniaUserControl ucEinzugsgebiet;
        private Evdania.Gui.Forms.EvdaniaGrid gridSchachtelemente;
        private Evdania.Gui.Forms.EvdaniaGrid gridTransportelemente;
        private System.Windows.Forms.Button btnNeuBerechnen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
        private UCXYKoordinate ucxyKoordinate;
        private System.Windows.Forms.GroupBox grpRW;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl2;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
        private System.Windows.Forms.TabPage pageEreignisbilanzierung;
        private UCEreignisbilanzierung ucEreignisbilanzierung1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFliesszeitEinzugsgebiet;
        private Evdania.Gui.Forms.EvdaniaUserControl ucVolumenKanalnetz;
        private Evdania.Gui.Forms.EvdaniaUserControl ucVolumenBauwerk;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabelStrasse;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private System.Windows.Forms.Label label1;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name1;
        private Evdania.Gui.Forms.EvdaniaComboBox evdaniaComboBox1;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel1;
        private System.Windows.Forms.GroupBox grpFiktivesZentralbecken;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel2;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox1;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit1;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name2;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel evdaniaPropertyPanel3;
        private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox2;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name3;
        private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit2;
        private Evdania.Gui.Forms.EvdaniaPropertyPanel propPanelEntlastungsbauwerk;
        private Evdania.Gui.Forms.EvdaniaCheckBox evdaniaCheckBox1;
        private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name4;
        private System.Windows.Forms.TabPage pageVorgaengerbauwerke;
        private Evdania.Gui.Forms.EvdaniaGrid gridVorgaengerbauwerke;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl3;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTwKonzentrationAblauf;

        
        /// <summary>
        /// FrmBauwerk
        /// </summary>
        public FrmBauwerk()
        {
            // The designer controls must exist first, because InstanceColorPicker moves controls
            // inside grpAction and the containers wrap the grids.
            InitializeComponent();
            InstanceColorPicker();

            // Each container takes one grid; together they are refreshed by ShowElemente.
            this.containerTransportelemente = new ElementContainer<BauwerkKanteDO>(this.gridTransportelemente);
            this.containerSchachtelemente = new ElementContainer<BauwerkKnotenDO>(this.gridSchachtelemente);
            this.containerVorgaengerBauwerke = new ElementContainer<BauwerkVorgaengerNachfolgerDO>(this.gridVorgaengerbauwerke);

            // Under FogPro the colouring button is hidden, so cmdEinfaerben_Click cannot be
            // triggered from the form.
            if (EditorManager.Manager.IsFogPro)
            {
                this.cmdEinfaerben.Visible = false;
            }

            // A cell edit in any of the three grids becomes one user interaction: BeforeColUpdate
            // opens it and AfterColUpdate closes it, both with the AenderungTabellenwert text.
            this.gridTransportelemente.BeforeColUpdate += (sender, args) => { UserInteractionStarted(Properties.Resources.AenderungTabellenwert); };
            this.gridTransportelemente.AfterColUpdate += (sender, args) => { UserInteractionEnded(Properties.Resources.AenderungTabellenwert); };

            this.gridSchachtelemente.BeforeColUpdate += (sender, args) => { UserInteractionStarted(Properties.Resources.AenderungTabellenwert); };
            this.gridSchachtelemente.AfterColUpdate += (sender, args) => { UserInteractionEnded(Properties.Resources.AenderungTabellenwert); };

            this.gridVorgaengerbauwerke.BeforeColUpdate += (sender, args) => { UserInteractionStarted(Properties.Resources.AenderungTabellenwert); };
            this.gridVorgaengerbauwerke.AfterColUpdate += (sender, args) => { UserInteractionEnded(Properties.Resources.AenderungTabellenwert); };

        }

        /// <summary>
        /// Chooses the colour picker for the current host and, for Acad, swaps the visible control
        /// in place.
        /// </summary>
        private void InstanceColorPicker()
        {
            if (EditorManager.Manager.IsAcad)
            {
                colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
                // The host picker takes the old picker's slot in grpAction: same bounds, location
                // and tab index, so the layout and tab order stay as designed.
                grpAction.Controls.Remove(controlPickerFarbe);
                grpAction.Controls.Add(colorPicker);
                colorPicker.Bounds = controlPickerFarbe.Bounds;
                colorPicker.Location = controlPickerFarbe.Location;
                colorPicker.TabIndex = controlPickerFarbe.TabIndex;
                controlPickerFarbe.Visible = false;
                controlPickerFarbe.Enabled = false;
                // The host picker starts at red, whereas the designer picker is set to black in
                // InitializeComponent.
                colorPicker.Initialize(System.Drawing.Color.Red);
            }
            else
            {
                // Outside Acad the designer control is used directly, so colorPicker is never null
                // after construction.
                colorPicker = controlPickerFarbe;
            }
        }

        /// <summary>
        /// EnableUserControls
        /// </summary>
        /// <param name="bEnable"></param>
        protected override void EnableUserControls(bool bEnable)
        {
            // The action group follows the enable state of the bound controls, and the
            // event-balance control is re-initialised on each toggle.
            base.EnableUserControls(bEnable);
            grpAction.Enabled = bEnable;
            this.ucEreignisbilanzierung1.Init();
        }

        /// <summary>
        /// Init
        /// </summary>
        protected override void Init()
        {
            // ExtranSystem is handed to the containers and the group control is bound to
            // bindingSource1 before ShowElemente fills the grids.
            base.Init();
            this.containerTransportelemente.ExtranSystem = this.ExtranSystem;
            this.containerSchachtelemente.ExtranSystem = this.ExtranSystem;
            this.containerVorgaengerBauwerke.ExtranSystem = this.ExtranSystem;
            this.ucZugeordneteGruppen1.Init(bindingSource1);
            ShowElemente();
            this.ShowFiktivesZentralbeckenParameter();
        }
        

        /// <summary>
        /// Reacts to property changes of the bound entity by refreshing the dependent parts of the
        /// form.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Either event-balance property refreshes the event-balance tab.
            if (e.PropertyName == nameof(BauwerkDO.Ereignisbilanzierung) ||
                e.PropertyName == nameof(BauwerkDO.EreignisIndividuell))
            {
                this.ucEreignisbilanzierung1.Init();
            }

            // Any property whose name begins with "Volumen", such as VolumenBauwerk or
            // VolumenKanalnetz bound on the catchment tab, triggers a recalculation of the
            // specific storage volume.
            if (e.PropertyName.StartsWith("Volumen"))
            {
                (currentEntity as BauwerkDO).BerechneSpezifischesSpeichervolumen();
            }

            // A change of the DWA-A 166 type can show or hide the fictitious central basin group.
            if(e.PropertyName == nameof(BauwerkDO.ArtDWAA166))
            {
                this.ShowFiktivesZentralbeckenParameter();
            }

            // Runs for every property change, whichever branch above matched.
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        /// <summary>
        /// On moving to another record, the event-balance tab, all three grids and the central
        /// basin group are rebuilt for the new entity.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            this.ucEreignisbilanzierung1.Init();
            ShowElemente();
            this.ShowFiktivesZentralbeckenParameter();
        }
        

        /// <summary>
        /// CheckName
        /// </summary>
        /// <returns></returns>
        private bool CheckName()
        {
            // A name is required before elements can be added; an entity with an empty name fails
            // the check.
            if (currentEntity != null && currentEntity.Name.Length > 0)
            {
                return true;
            }

            // The user is told to enter a name and the caller aborts.
            MessageBox.Show(Properties.Resources.NameEingeben);
            return false;
        }

        /// <summary>
        /// btnAddElems_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddElems_Click(object sender, EventArgs e)
        {
            // Adds the selected network or table elements to the current structure, one entity
            // type at a time.
            if (currentEntity == null)
            {
                return;
            }

            if (!CheckName())
            {
                return;
            }

            // The whole add run, over all types, counts as a single user interaction, closed after
            // the grids are refreshed.
            UserInteractionStarted(Properties.Resources.ElementeHinzufuegen);

            // The radio buttons choose the source; rbEditSelNetz is checked by default in the
            // designer, and with neither checked nothing is added.
            if (this.rbEditSelNetz.Checked)
            {
                foreach (string entityTypeName in elementtypen)
                {
                    try
                    {
                        // An entity type with no objects in the system is skipped before any
                        // filter is built.
                        System.ComponentModel.BindingList<IBusinessEntity> bs = ExtranSystem.GetBindingList(entityTypeName, false);
                        if (bs.Count == 0)
                        {
                            continue;
                        }

                        BindingSource bindingSource = new BindingSource(bs, "");
                        // The network view turns its selection of this type into a filter on the
                        // Name property.
                        bindingSource.Filter = netzansichtOwner.SelectionAsFilter(entityTypeName, nameof(BauwerkDO.Name));
                        // Only a non-empty filter string leads to the add call; the checkbox
                        // decides whether connected elements are added too.
                        if (bindingSource.Filter.Length > 0)
                        {
                            (currentEntity as BauwerkDO).ExecuteAddElementsAusListe(entityTypeName, bs, cboxMitAngschlElementen.Checked);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure for one type is shown and the loop goes on with the next type,
                        // so earlier additions stay in place.
                        MessageBox.Show(exc.Message);
                    }
                }
            }
            else if (this.rbEditSelTabellen.Checked)
            {
                // In table mode the keys are entity type names and the values are the names of the
                // selected rows of that type.
                Dictionary<string, List<string>> dict = EditorManager.Manager.DictionarySelectedGroupPartsTabellen;
                foreach (string name in dict.Keys)
                {
                    try
                    {
                        System.ComponentModel.BindingList<IBusinessEntity> bs = ExtranSystem.GetBindingList(name, false);
                        if (bs.Count == 0)
                        {
                            continue;
                        }

                        BindingSource bindingSource = new BindingSource(bs, "");
                        string filterString = string.Empty;
                        List<string> lstSelectedElements = null;
                        // Because the loop walks the dictionary's own keys, this lookup finds a
                        // list for each name.
                        if (dict.TryGetValue(name, out lstSelectedElements))
                        {
                            // The selected names are turned into a grid filter expression on the
                            // Name property.
                            filterString = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(lstSelectedElements, nameof(BauwerkDO.Name));
                        }
                        bindingSource.Filter = filterString;
                        if (bindingSource.Filter.Length > 0)
                        {
                            (currentEntity as BauwerkDO).ExecuteAddElementsAusListe(name, bs, cboxMitAngschlElementen.Checked);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
                }
            }

            // The grids are refreshed before the interaction closes, so they show the added
            // elements.
            ShowElemente();
            UserInteractionEnded(Properties.Resources.ElementeHinzufuegen);
            this.Focus();
        }

        /// <summary>
        /// Builds a ValueItem whose value and text are both the display name of T.
        /// </summary>
        private ValueItem CreateTypeEntry<T>() where T : ElementDO
        {
            return new ValueItem(BaseEntity.GetDisplayName<T>(), BaseEntity.GetDisplayName<T>());
        }
 
        /// <summary>
        /// ShowElemente
        /// </summary>
        private void ShowElemente()
        {
            // All three containers are refreshed from currentEntity, also when it is null.
            this.containerSchachtelemente.ShowElemente(currentEntity);
            this.containerTransportelemente.ShowElemente(currentEntity);
            this.containerVorgaengerBauwerke.ShowElemente(currentEntity);

            //Grids initialisieren
            if (currentEntity != null)
            {
                C1DataColumn col;

                col = this.gridSchachtelemente.Columns["Typ"];
                col.FilterDropdown = true;
                col.FilterDropdownText = "(" + Properties.Resources.Alle + ")";

                col = this.gridTransportelemente.Columns["Typ"];
                col.FilterDropdown = true;
                col.FilterDropdownText = "(" + Properties.Resources.Alle + ")";

                col = this.gridVorgaengerbauwerke.Columns["Typ"];
                col.FilterDropdown = true;
                col.FilterDropdownText = "(" + Properties.Resources.Alle + ")";
            }
        }

        /// <summary>
        /// Shows the fictitious central basin group only for the intermediate throttle basin at a
        /// central basin type; with no BauwerkDO loaded the visibility is left as it was.
        /// </summary>
        private void ShowFiktivesZentralbeckenParameter()
        {
            BauwerkDO bw = currentEntity as BauwerkDO;
            if(bw != null)
            {
                if(bw.ArtDWAA166 == EMWBauwerkArtDWAA166.ZwischendrosselbeckenAmZentralbecken)
                {
                    this.grpFiktivesZentralbecken.Visible = true;
                }
                else
                {
                    this.grpFiktivesZentralbecken.Visible = false;
                }
            }
        }

        /// <summary>
        /// btnDelElems_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelElems_Click(object sender, EventArgs e)
        {
            // Mirror of btnAddElems_Click that removes elements, with the same source choice,
            // filtering and per-type error handling; no name check is done here.
            if (currentEntity == null)
            {
                return;
            }

            UserInteractionStarted(Properties.Resources.ElementeEntfernen);

            if (this.rbEditSelNetz.Checked)
            {
                foreach (string entityTypeName in elementtypen)
                {
                    try
                    {
                        System.ComponentModel.BindingList<IBusinessEntity> bs = ExtranSystem.GetBindingList(entityTypeName, false);
                        if (bs.Count == 0)
                        {
                            continue;
                        }

                        BindingSource bindingSource = new BindingSource(bs, "");
                        bindingSource.Filter = netzansichtOwner.SelectionAsFilter(entityTypeName, nameof(BauwerkDO.Name));
                        if (bindingSource.Filter.Length > 0)
                        {
                            (currentEntity as BauwerkDO).ExecuteDeleteElementsAusListe(entityTypeName, bs, cboxMitAngschlElementen.Checked);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
                }
                // Focus returns to the form after removal from the network selection.
                this.Focus();
            }
            else if (this.rbEditSelTabellen.Checked)
            {
                Dictionary<string, List<string>> dict = EditorManager.Manager.DictionarySelectedGroupPartsTabellen;
                foreach (string name in dict.Keys)
                {
                    try
                    {
                        System.ComponentModel.BindingList<IBusinessEntity> bs = ExtranSystem.GetBindingList(name, false);
                        if (bs.Count == 0)
                        {
                            continue;
                        }

                        BindingSource bindingSource = new BindingSource(bs, "");
                        string filterString = string.Empty;
                        List<string> lstSelectedElements = null;
                        if (dict.TryGetValue(name, out lstSelectedElements))
                        {
                            filterString = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(lstSelectedElements, nameof(BauwerkDO.Name));
                        }
                        bindingSource.Filter = filterString;
                        if (bindingSource.Filter.Length > 0)
                        {
                            (currentEntity as BauwerkDO).ExecuteDeleteElementsAusListe(name, bs, cboxMitAngschlElementen.Checked);
                        }
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }
                }
            }

            // Grids are refreshed before the removal interaction is closed.
            ShowElemente();
            UserInteractionEnded(Properties.Resources.ElementeEntfernen);
        }

        /// <summary>
        /// btnSelectInNetz_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnSelectInNetz_Click(object sender, EventArgs e)
        {
            // Selects every model object of the current structure in the network view.
            if (currentEntity == null)
            {
                return;
            }

            try
            {
                System.Collections.Generic.List<ModellObjektDO> all = (currentEntity as BauwerkDO).GetModellObjektListe();

                // Awaited inside the try so that a failure of the view selection is caught and
                // shown as a message.
                await netzansichtOwner.SelectElements(all);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// cmdEinfaerben_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdEinfaerben_Click(object sender, EventArgs e)
        {
            if (currentEntity == null)
            {
                return;
            }

            // Colours the structure's nodes and edges in the network view with the picker's
            // colour.
            INetzansichtEinfaerben view = this.ExtranSystem.GetView() as INetzansichtEinfaerben;

            // Node objects are coloured first; the dictionary keeps each object once even if the
            // list holds it repeatedly.
            List<ModellObjektDO> all = (currentEntity as BauwerkDO).GetModellObjektListeKnoten();
            Dictionary<ModellObjektDO, EvdaniaColor> dict = new Dictionary<ModellObjektDO, EvdaniaColor>();
            // One colour value is shared by both the node and the edge passes.
            EvdaniaColor color = new EvdaniaColor(colorPicker.Color);
            foreach (ModellObjektDO mo in all)
            {
                if (!dict.ContainsKey(mo))
                {
                    dict.Add(mo, color);
                }
            }
            view.Einfaerben(dict);


            // A new dictionary is built for the edges, so the second Einfaerben call receives only
            // edge objects.
            all = (currentEntity as BauwerkDO).GetModellObjektListeKanten();
            dict = new Dictionary<ModellObjektDO, EvdaniaColor>();
            foreach (ModellObjektDO mo in all)
            {
                if (!dict.ContainsKey(mo))
                {
                    dict.Add(mo, color);
                }
            }
            view.Einfaerben(dict);
        }

        /// <summary>
        /// btnNeuBerechnen_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNeuBerechnen_Click(object sender, EventArgs e)
        {
            if (currentEntity == null)
            {
                return;
            }

            // The wait cursor covers the catchment recalculation and is reset to the default
            // cursor afterwards.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            BauwerkDO bwd = currentEntity as BauwerkDO;

            UserInteractionStarted(Properties.Resources.EinzugsgebietNeuBerechnen);

            // Recomputes the catchment values of the structure, called with true, inside the
            // surrounding user interaction.
            bwd.BerechneEinzugsgebiet(true);

            UserInteractionEnded(Properties.Resources.EinzugsgebietNeuBerechnen);

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Opens the help topic for defining a structure.
        /// </summary>
        public override void ShowHelp()
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.BauwerkDefinieren);
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base class
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: builds the tabs, binds the value controls through DataMember to
        /// BauwerkDO properties and wires the button click handlers; the constructor code depends
        /// on the fields it creates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBauwerk));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageAllgemein = new System.Windows.Forms.TabPage();
            this.propPanelEntlastungsbauwerk = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Name4 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaCheckBox1 = new Evdania.Gui.Forms.EvdaniaCheckBox();
            this.grpFiktivesZentralbecken = new System.Windows.Forms.GroupBox();
            this.evdaniaPropertyPanel3 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox2 = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Name3 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaLabel_Unit2 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaPropertyPanel2 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaTextBox1 = new Evdania.Gui.Forms.EvdaniaTextBox();
            this.evdaniaLabel_Unit1 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(this.components);
            this.evdaniaLabel_Name2 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaPropertyPanel1 = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
            this.evdaniaLabel_Name1 = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.evdaniaComboBox1 = new Evdania.Gui.Forms.EvdaniaComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
            this.evdaniaLabelStrasse = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
            this.ucxyKoordinate = new UCXYKoordinate();
            this.ucStrasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.pageEreignisbilanzierung = new System.Windows.Forms.TabPage();
            this.ucEreignisbilanzierung1 = new UCEreignisbilanzierung();
            this.pageSchachtelemente = new System.Windows.Forms.TabPage();
            this.gridSchachtelemente = new Evdania.Gui.Forms.EvdaniaGrid();
            this.pageTransportelemente = new System.Windows.Forms.TabPage();
            this.gridTransportelemente = new Evdania.Gui.Forms.EvdaniaGrid();
            this.pageVorgaengerbauwerke = new System.Windows.Forms.TabPage();
            this.gridVorgaengerbauwerke = new Evdania.Gui.Forms.EvdaniaGrid();
            this.pageEinzugsgebiet = new System.Windows.Forms.TabPage();
            this.ucTwKonzentrationAblauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl3 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFliesszeitEinzugsgebiet = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVolumenKanalnetz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucVolumenBauwerk = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.grpRW = new System.Windows.Forms.GroupBox();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaecheRW = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnNeuBerechnen = new System.Windows.Forms.Button();
            this.ucQtGesamt = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucQtEinzeleinleiter = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucQtSiedlungstyp = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEinzugsgebiet = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.cboxMitAngschlElementen = new System.Windows.Forms.CheckBox();
            this.rbEditSelTabellen = new System.Windows.Forms.RadioButton();
            this.rbEditSelNetz = new System.Windows.Forms.RadioButton();
            this.btnDelElems = new System.Windows.Forms.Button();
            this.btnAddElems = new System.Windows.Forms.Button();
            this.lblFarbe = new System.Windows.Forms.Label();
            this.controlPickerFarbe = new Evdania.Gui.Controls.CtrlColorPicker();
            this.cmdEinfaerben = new System.Windows.Forms.Button();
            this.btnSelectInNetz = new System.Windows.Forms.Button();
            this.grpAction = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pageAllgemein.SuspendLayout();
            this.propPanelEntlastungsbauwerk.SuspendLayout();
            this.grpFiktivesZentralbecken.SuspendLayout();
            this.evdaniaPropertyPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).BeginInit();
            this.evdaniaPropertyPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).BeginInit();
            this.evdaniaPropertyPanel1.SuspendLayout();
            this.pageEreignisbilanzierung.SuspendLayout();
            this.pageSchachtelemente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSchachtelemente)).BeginInit();
            this.pageTransportelemente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransportelemente)).BeginInit();
            this.pageVorgaengerbauwerke.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVorgaengerbauwerke)).BeginInit();
            this.pageEinzugsgebiet.SuspendLayout();
            this.grpRW.SuspendLayout();
            this.grpAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // bindingNavigator1
            // 
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            // 
            // warningProvider
            // 
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.pageAllgemein);
            this.tabControl1.Controls.Add(this.pageEreignisbilanzierung);
            this.tabControl1.Controls.Add(this.pageSchachtelemente);
            this.tabControl1.Controls.Add(this.pageTransportelemente);
            this.tabControl1.Controls.Add(this.pageVorgaengerbauwerke);
            this.tabControl1.Controls.Add(this.pageEinzugsgebiet);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // pageAllgemein
            // 
            this.pageAllgemein.Controls.Add(this.propPanelEntlastungsbauwerk);
            this.pageAllgemein.Controls.Add(this.grpFiktivesZentralbecken);
            this.pageAllgemein.Controls.Add(this.evdaniaPropertyPanel1);
            this.pageAllgemein.Controls.Add(this.label1);
            this.pageAllgemein.Controls.Add(this.ucZugeordneteGruppen1);
            this.pageAllgemein.Controls.Add(this.evdaniaLabelStrasse);
            this.pageAllgemein.Controls.Add(this.ucxyKoordinate);
            this.pageAllgemein.Controls.Add(this.ucStrasse);
            resources.ApplyResources(this.pageAllgemein, "pageAllgemein");
            this.pageAllgemein.Name = "pageAllgemein";
            this.pageAllgemein.UseVisualStyleBackColor = true;
            // 
            // propPanelEntlastungsbauwerk
            // 
            this.propPanelEntlastungsbauwerk.Controls.Add(this.evdaniaLabel_Name4);
            this.propPanelEntlastungsbauwerk.Controls.Add(this.evdaniaCheckBox1);
            this.propPanelEntlastungsbauwerk.DataMember = "Entlastungsbauwerk";
            resources.ApplyResources(this.propPanelEntlastungsbauwerk, "propPanelEntlastungsbauwerk");
            this.propPanelEntlastungsbauwerk.FillComboWithChild = false;
            this.propPanelEntlastungsbauwerk.IstDateinameExport = false;
            this.propPanelEntlastungsbauwerk.IstDateinameImport = false;
            this.propPanelEntlastungsbauwerk.Isy_DisplayMember = "WertBedeutung";
            this.propPanelEntlastungsbauwerk.Isy_Nullable = true;
            this.propPanelEntlastungsbauwerk.Isy_TypeName = null;
            this.propPanelEntlastungsbauwerk.Isy_ValueMember = null;
            this.propPanelEntlastungsbauwerk.Name = "propPanelEntlastungsbauwerk";
            this.propPanelEntlastungsbauwerk.RefCombo_EntityInListCondition = null;
            this.propPanelEntlastungsbauwerk.ReferenzAlsCombobox = false;
            this.propPanelEntlastungsbauwerk.StringAlsCombobox = false;
            this.propPanelEntlastungsbauwerk.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Name4
            // 
            resources.ApplyResources(this.evdaniaLabel_Name4, "evdaniaLabel_Name4");
            this.evdaniaLabel_Name4.DataMember = null;
            this.evdaniaLabel_Name4.Name = "evdaniaLabel_Name4";
            this.evdaniaLabel_Name4.NameEvdaniaComponent = null;
            // 
            // evdaniaCheckBox1
            // 
            resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
            this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
            this.evdaniaCheckBox1.NameEvdaniaComponent = null;
            this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
            // 
            // grpFiktivesZentralbecken
            // 
            this.grpFiktivesZentralbecken.Controls.Add(this.evdaniaPropertyPanel3);
            this.grpFiktivesZentralbecken.Controls.Add(this.evdaniaPropertyPanel2);
            resources.ApplyResources(this.grpFiktivesZentralbecken, "grpFiktivesZentralbecken");
            this.grpFiktivesZentralbecken.Name = "grpFiktivesZentralbecken";
            this.grpFiktivesZentralbecken.TabStop = false;
            // 
            // evdaniaPropertyPanel3
            // 
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaTextBox2);
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaLabel_Name3);
            this.evdaniaPropertyPanel3.Controls.Add(this.evdaniaLabel_Unit2);
            this.evdaniaPropertyPanel3.DataMember = "MischwasserabflussZuKlaeranl";
            resources.ApplyResources(this.evdaniaPropertyPanel3, "evdaniaPropertyPanel3");
            this.evdaniaPropertyPanel3.FillComboWithChild = false;
            this.evdaniaPropertyPanel3.IstDateinameExport = false;
            this.evdaniaPropertyPanel3.IstDateinameImport = false;
            this.evdaniaPropertyPanel3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel3.Isy_Nullable = true;
            this.evdaniaPropertyPanel3.Isy_TypeName = null;
            this.evdaniaPropertyPanel3.Isy_ValueMember = null;
            this.evdaniaPropertyPanel3.Name = "evdaniaPropertyPanel3";
            this.evdaniaPropertyPanel3.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel3.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel3.StringAlsCombobox = false;
            this.evdaniaPropertyPanel3.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox2
            // 
            resources.ApplyResources(this.evdaniaTextBox2, "evdaniaTextBox2");
            this.evdaniaTextBox2.Name = "evdaniaTextBox2";
            this.evdaniaTextBox2.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name3
            // 
            resources.ApplyResources(this.evdaniaLabel_Name3, "evdaniaLabel_Name3");
            this.evdaniaLabel_Name3.DataMember = null;
            this.evdaniaLabel_Name3.Name = "evdaniaLabel_Name3";
            this.evdaniaLabel_Name3.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
            this.evdaniaLabel_Unit2.DataMember = null;
            this.evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
            this.evdaniaLabel_Unit2.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel2
            // 
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaTextBox1);
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaLabel_Unit1);
            this.evdaniaPropertyPanel2.Controls.Add(this.evdaniaLabel_Name2);
            this.evdaniaPropertyPanel2.DataMember = "ErforderlichesGesamtvolumen";
            resources.ApplyResources(this.evdaniaPropertyPanel2, "evdaniaPropertyPanel2");
            this.evdaniaPropertyPanel2.FillComboWithChild = false;
            this.evdaniaPropertyPanel2.IstDateinameExport = false;
            this.evdaniaPropertyPanel2.IstDateinameImport = false;
            this.evdaniaPropertyPanel2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel2.Isy_Nullable = true;
            this.evdaniaPropertyPanel2.Isy_TypeName = null;
            this.evdaniaPropertyPanel2.Isy_ValueMember = null;
            this.evdaniaPropertyPanel2.Name = "evdaniaPropertyPanel2";
            this.evdaniaPropertyPanel2.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel2.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel2.StringAlsCombobox = false;
            this.evdaniaPropertyPanel2.UseCompatibleTextRendering = false;
            // 
            // evdaniaTextBox1
            // 
            resources.ApplyResources(this.evdaniaTextBox1, "evdaniaTextBox1");
            this.evdaniaTextBox1.Name = "evdaniaTextBox1";
            this.evdaniaTextBox1.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Unit1
            // 
            resources.ApplyResources(this.evdaniaLabel_Unit1, "evdaniaLabel_Unit1");
            this.evdaniaLabel_Unit1.DataMember = null;
            this.evdaniaLabel_Unit1.Name = "evdaniaLabel_Unit1";
            this.evdaniaLabel_Unit1.NameEvdaniaComponent = null;
            // 
            // evdaniaLabel_Name2
            // 
            resources.ApplyResources(this.evdaniaLabel_Name2, "evdaniaLabel_Name2");
            this.evdaniaLabel_Name2.DataMember = null;
            this.evdaniaLabel_Name2.Name = "evdaniaLabel_Name2";
            this.evdaniaLabel_Name2.NameEvdaniaComponent = null;
            // 
            // evdaniaPropertyPanel1
            // 
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaLabel_Name1);
            this.evdaniaPropertyPanel1.Controls.Add(this.evdaniaComboBox1);
            this.evdaniaPropertyPanel1.DataMember = "ArtDWAA166";
            resources.ApplyResources(this.evdaniaPropertyPanel1, "evdaniaPropertyPanel1");
            this.evdaniaPropertyPanel1.FillComboWithChild = false;
            this.evdaniaPropertyPanel1.IstDateinameExport = false;
            this.evdaniaPropertyPanel1.IstDateinameImport = false;
            this.evdaniaPropertyPanel1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaPropertyPanel1.Isy_Nullable = true;
            this.evdaniaPropertyPanel1.Isy_TypeName = null;
            this.evdaniaPropertyPanel1.Isy_ValueMember = null;
            this.evdaniaPropertyPanel1.Name = "evdaniaPropertyPanel1";
            this.evdaniaPropertyPanel1.RefCombo_EntityInListCondition = null;
            this.evdaniaPropertyPanel1.ReferenzAlsCombobox = false;
            this.evdaniaPropertyPanel1.StringAlsCombobox = false;
            this.evdaniaPropertyPanel1.UseCompatibleTextRendering = false;
            // 
            // evdaniaLabel_Name1
            // 
            resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
            this.evdaniaLabel_Name1.DataMember = "ArtDWAA166";
            this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
            this.evdaniaLabel_Name1.NameEvdaniaComponent = null;
            // 
            // evdaniaComboBox1
            // 
            this.evdaniaComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.evdaniaComboBox1, "evdaniaComboBox1");
            this.evdaniaComboBox1.Name = "evdaniaComboBox1";
            this.evdaniaComboBox1.NameEvdaniaComponent = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.warningProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
            this.label1.Name = "label1";
            // 
            // ucZugeordneteGruppen1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
            this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
            // 
            // evdaniaLabelStrasse
            // 
            resources.ApplyResources(this.evdaniaLabelStrasse, "evdaniaLabelStrasse");
            this.evdaniaLabelStrasse.DataClass = "BauwerkDO";
            this.evdaniaLabelStrasse.DataMember = "Strasse";
            this.evdaniaLabelStrasse.Name = "evdaniaLabelStrasse";
            this.evdaniaLabelStrasse.NameEvdaniaComponent = null;
            // 
            // ucxyKoordinate
            // 
            resources.ApplyResources(this.ucxyKoordinate, "ucxyKoordinate");
            this.ucxyKoordinate.Name = "ucxyKoordinate";
            // 
            // ucStrasse
            // 
            this.ucStrasse.DataMember = "Strasse";
            resources.ApplyResources(this.ucStrasse, "ucStrasse");
            this.ucStrasse.DisplayNameLabel = "Strasse";
            this.ucStrasse.FillComboWithChild = false;
            this.ucStrasse.GesamteBreite = true;
            this.ucStrasse.IndexDataControl = 2;
            this.ucStrasse.IstDateinameExport = false;
            this.ucStrasse.IstDateinameImport = false;
            this.ucStrasse.IstVerzeichnis = false;
            this.ucStrasse.Isy_DisplayMember = "WertBedeutung";
            this.ucStrasse.Isy_Nullable = true;
            this.ucStrasse.Isy_TypeName = null;
            this.ucStrasse.Isy_ValueMember = null;
            this.ucStrasse.KeineEinheit = false;
            this.ucStrasse.Multiline = false;
            this.ucStrasse.Name = "ucStrasse";
            this.ucStrasse.RefCombo_EntityInListCondition = null;
            this.ucStrasse.ReferenzAlsCombobox = true;
            this.ucStrasse.ReferenzAlsComboboxNullable = false;
            this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStrasse.StringAlsCombobox = false;
            this.ucStrasse.UseCompatibleTextRendering = false;
            // 
            // pageEreignisbilanzierung
            // 
            this.pageEreignisbilanzierung.Controls.Add(this.ucEreignisbilanzierung1);
            resources.ApplyResources(this.pageEreignisbilanzierung, "pageEreignisbilanzierung");
            this.pageEreignisbilanzierung.Name = "pageEreignisbilanzierung";
            this.pageEreignisbilanzierung.UseVisualStyleBackColor = true;
            // 
            // ucEreignisbilanzierung1
            // 
            resources.ApplyResources(this.ucEreignisbilanzierung1, "ucEreignisbilanzierung1");
            this.ucEreignisbilanzierung1.Name = "ucEreignisbilanzierung1";
            // 
            // pageSchachtelemente
            // 
            this.pageSchachtelemente.Controls.Add(this.gridSchachtelemente);
            resources.ApplyResources(this.pageSchachtelemente, "pageSchachtelemente");
            this.pageSchachtelemente.Name = "pageSchachtelemente";
            this.pageSchachtelemente.UseVisualStyleBackColor = true;
            // 
            // gridSchachtelemente
            // 
            resources.ApplyResources(this.gridSchachtelemente, "gridSchachtelemente");
            this.gridSchachtelemente.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridSchachtelemente.DefaultEntity = null;
            this.gridSchachtelemente.DefaultEntity2 = null;
            this.gridSchachtelemente.Images.Add(((System.Drawing.Image)(resources.GetObject("gridSchachtelemente.Images"))));
            this.gridSchachtelemente.KatalogdefinitionTabelle = null;
            this.gridSchachtelemente.Name = "gridSchachtelemente";
            this.gridSchachtelemente.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridSchachtelemente.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridSchachtelemente.PreviewInfo.ZoomFactor = 75D;
            this.gridSchachtelemente.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridSchachtelemente.PrintInfo.MeasurementPrinterName = null;
            this.gridSchachtelemente.PropBag = resources.GetString("gridSchachtelemente.PropBag");
            this.gridSchachtelemente.ShowObjectType = false;
            this.gridSchachtelemente.ShowState = false;
            // 
            // pageTransportelemente
            // 
            this.pageTransportelemente.Controls.Add(this.gridTransportelemente);
            resources.ApplyResources(this.pageTransportelemente, "pageTransportelemente");
            this.pageTransportelemente.Name = "pageTransportelemente";
            this.pageTransportelemente.UseVisualStyleBackColor = true;
            // 
            // gridTransportelemente
            // 
            resources.ApplyResources(this.gridTransportelemente, "gridTransportelemente");
            this.gridTransportelemente.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridTransportelemente.DefaultEntity = null;
            this.gridTransportelemente.DefaultEntity2 = null;
            this.gridTransportelemente.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTransportelemente.Images"))));
            this.gridTransportelemente.KatalogdefinitionTabelle = null;
            this.gridTransportelemente.Name = "gridTransportelemente";
            this.gridTransportelemente.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTransportelemente.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTransportelemente.PreviewInfo.ZoomFactor = 75D;
            this.gridTransportelemente.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridTransportelemente.PrintInfo.MeasurementPrinterName = null;
            this.gridTransportelemente.PropBag = resources.GetString("gridTransportelemente.PropBag");
            this.gridTransportelemente.ShowObjectType = false;
            this.gridTransportelemente.ShowState = false;
            // 
            // pageVorgaengerbauwerke
            // 
            this.pageVorgaengerbauwerke.Controls.Add(this.gridVorgaengerbauwerke);
            resources.ApplyResources(this.pageVorgaengerbauwerke, "pageVorgaengerbauwerke");
            this.pageVorgaengerbauwerke.Name = "pageVorgaengerbauwerke";
            this.pageVorgaengerbauwerke.UseVisualStyleBackColor = true;
            // 
            // gridVorgaengerbauwerke
            // 
            resources.ApplyResources(this.gridVorgaengerbauwerke, "gridVorgaengerbauwerke");
            this.gridVorgaengerbauwerke.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridVorgaengerbauwerke.DefaultEntity = null;
            this.gridVorgaengerbauwerke.DefaultEntity2 = null;
            this.gridVorgaengerbauwerke.Images.Add(((System.Drawing.Image)(resources.GetObject("gridVorgaengerbauwerke.Images"))));
            this.gridVorgaengerbauwerke.KatalogdefinitionTabelle = null;
            this.gridVorgaengerbauwerke.Name = "gridVorgaengerbauwerke";
            this.gridVorgaengerbauwerke.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridVorgaengerbauwerke.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridVorgaengerbauwerke.PreviewInfo.ZoomFactor = 75D;
            this.gridVorgaengerbauwerke.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridVorgaengerbauwerke.PrintInfo.MeasurementPrinterName = null;
            this.gridVorgaengerbauwerke.PropBag = resources.GetString("gridVorgaengerbauwerke.PropBag");
            this.gridVorgaengerbauwerke.ShowObjectType = false;
            this.gridVorgaengerbauwerke.ShowState = false;
            // 
            // pageEinzugsgebiet
            // 
            this.pageEinzugsgebiet.Controls.Add(this.ucTwKonzentrationAblauf);
            this.pageEinzugsgebiet.Controls.Add(this.evdaniaUserControl3);
            this.pageEinzugsgebiet.Controls.Add(this.ucFliesszeitEinzugsgebiet);
            this.pageEinzugsgebiet.Controls.Add(this.ucVolumenKanalnetz);
            this.pageEinzugsgebiet.Controls.Add(this.ucVolumenBauwerk);
            this.pageEinzugsgebiet.Controls.Add(this.grpRW);
            this.pageEinzugsgebiet.Controls.Add(this.btnNeuBerechnen);
            this.pageEinzugsgebiet.Controls.Add(this.ucQtGesamt);
            this.pageEinzugsgebiet.Controls.Add(this.ucQtEinzeleinleiter);
            this.pageEinzugsgebiet.Controls.Add(this.ucQtSiedlungstyp);
            this.pageEinzugsgebiet.Controls.Add(this.ucFlaeche);
            this.pageEinzugsgebiet.Controls.Add(this.ucEinzugsgebiet);
            resources.ApplyResources(this.pageEinzugsgebiet, "pageEinzugsgebiet");
            this.pageEinzugsgebiet.Name = "pageEinzugsgebiet";
            this.pageEinzugsgebiet.UseVisualStyleBackColor = true;
            // 
            // ucTwKonzentrationAblauf
            // 
            this.ucTwKonzentrationAblauf.DataMember = "TwKonzentrationAblauf";
            resources.ApplyResources(this.ucTwKonzentrationAblauf, "ucTwKonzentrationAblauf");
            this.ucTwKonzentrationAblauf.DisplayNameLabel = "TwKonzentrationAblauf";
            this.ucTwKonzentrationAblauf.FillComboWithChild = false;
            this.ucTwKonzentrationAblauf.GesamteBreite = false;
            this.ucTwKonzentrationAblauf.IndexDataControl = 5;
            this.ucTwKonzentrationAblauf.IstDateinameExport = false;
            this.ucTwKonzentrationAblauf.IstDateinameImport = false;
            this.ucTwKonzentrationAblauf.IstVerzeichnis = false;
            this.ucTwKonzentrationAblauf.Isy_DisplayMember = "WertBedeutung";
            this.ucTwKonzentrationAblauf.Isy_Nullable = true;
            this.ucTwKonzentrationAblauf.Isy_TypeName = null;
            this.ucTwKonzentrationAblauf.Isy_ValueMember = null;
            this.ucTwKonzentrationAblauf.KeineEinheit = false;
            this.ucTwKonzentrationAblauf.Multiline = false;
            this.ucTwKonzentrationAblauf.Name = "ucTwKonzentrationAblauf";
            this.ucTwKonzentrationAblauf.RefCombo_EntityInListCondition = null;
            this.ucTwKonzentrationAblauf.ReferenzAlsCombobox = false;
            this.ucTwKonzentrationAblauf.ReferenzAlsComboboxNullable = false;
            this.ucTwKonzentrationAblauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTwKonzentrationAblauf.StringAlsCombobox = false;
            this.ucTwKonzentrationAblauf.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl3
            // 
            this.evdaniaUserControl3.DataMember = "EinwohnerEinzugsgebiet";
            resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
            this.evdaniaUserControl3.DisplayNameLabel = "EinwohnerEinzugsgebiet";
            this.evdaniaUserControl3.FillComboWithChild = false;
            this.evdaniaUserControl3.GesamteBreite = false;
            this.evdaniaUserControl3.IndexDataControl = 4;
            this.evdaniaUserControl3.IstDateinameExport = false;
            this.evdaniaUserControl3.IstDateinameImport = false;
            this.evdaniaUserControl3.IstVerzeichnis = false;
            this.evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl3.Isy_Nullable = true;
            this.evdaniaUserControl3.Isy_TypeName = null;
            this.evdaniaUserControl3.Isy_ValueMember = null;
            this.evdaniaUserControl3.KeineEinheit = false;
            this.evdaniaUserControl3.Multiline = false;
            this.evdaniaUserControl3.Name = "evdaniaUserControl3";
            this.evdaniaUserControl3.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl3.ReferenzAlsCombobox = false;
            this.evdaniaUserControl3.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl3.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl3.StringAlsCombobox = false;
            this.evdaniaUserControl3.UseCompatibleTextRendering = false;
            // 
            // ucFliesszeitEinzugsgebiet
            // 
            this.ucFliesszeitEinzugsgebiet.DataMember = "FliesszeitEinzugsgebiet";
            resources.ApplyResources(this.ucFliesszeitEinzugsgebiet, "ucFliesszeitEinzugsgebiet");
            this.ucFliesszeitEinzugsgebiet.DisplayNameLabel = "FliesszeitEinzugsgebiet";
            this.ucFliesszeitEinzugsgebiet.FillComboWithChild = false;
            this.ucFliesszeitEinzugsgebiet.GesamteBreite = false;
            this.ucFliesszeitEinzugsgebiet.IndexDataControl = 5;
            this.ucFliesszeitEinzugsgebiet.IstDateinameExport = false;
            this.ucFliesszeitEinzugsgebiet.IstDateinameImport = false;
            this.ucFliesszeitEinzugsgebiet.IstVerzeichnis = false;
            this.ucFliesszeitEinzugsgebiet.Isy_DisplayMember = "WertBedeutung";
            this.ucFliesszeitEinzugsgebiet.Isy_Nullable = true;
            this.ucFliesszeitEinzugsgebiet.Isy_TypeName = null;
            this.ucFliesszeitEinzugsgebiet.Isy_ValueMember = null;
            this.ucFliesszeitEinzugsgebiet.KeineEinheit = false;
            this.ucFliesszeitEinzugsgebiet.Multiline = false;
            this.ucFliesszeitEinzugsgebiet.Name = "ucFliesszeitEinzugsgebiet";
            this.ucFliesszeitEinzugsgebiet.RefCombo_EntityInListCondition = null;
            this.ucFliesszeitEinzugsgebiet.ReferenzAlsCombobox = false;
            this.ucFliesszeitEinzugsgebiet.ReferenzAlsComboboxNullable = false;
            this.ucFliesszeitEinzugsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFliesszeitEinzugsgebiet.StringAlsCombobox = false;
            this.ucFliesszeitEinzugsgebiet.UseCompatibleTextRendering = false;
            // 
            // ucVolumenKanalnetz
            // 
            this.ucVolumenKanalnetz.DataMember = "VolumenKanalnetz";
            resources.ApplyResources(this.ucVolumenKanalnetz, "ucVolumenKanalnetz");
            this.ucVolumenKanalnetz.DisplayNameLabel = "VolumenKanalnetz";
            this.ucVolumenKanalnetz.FillComboWithChild = false;
            this.ucVolumenKanalnetz.GesamteBreite = false;
            this.ucVolumenKanalnetz.IndexDataControl = 5;
            this.ucVolumenKanalnetz.IstDateinameExport = false;
            this.ucVolumenKanalnetz.IstDateinameImport = false;
            this.ucVolumenKanalnetz.IstVerzeichnis = false;
            this.ucVolumenKanalnetz.Isy_DisplayMember = "WertBedeutung";
            this.ucVolumenKanalnetz.Isy_Nullable = true;
            this.ucVolumenKanalnetz.Isy_TypeName = null;
            this.ucVolumenKanalnetz.Isy_ValueMember = null;
            this.ucVolumenKanalnetz.KeineEinheit = false;
            this.ucVolumenKanalnetz.Multiline = false;
            this.ucVolumenKanalnetz.Name = "ucVolumenKanalnetz";
            this.ucVolumenKanalnetz.RefCombo_EntityInListCondition = null;
            this.ucVolumenKanalnetz.ReferenzAlsCombobox = false;
            this.ucVolumenKanalnetz.ReferenzAlsComboboxNullable = false;
            this.ucVolumenKanalnetz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucVolumenKanalnetz.StringAlsCombobox = false;
            this.ucVolumenKanalnetz.UseCompatibleTextRendering = false;
            // 
            // ucVolumenBauwerk
            // 
            this.ucVolumenBauwerk.DataMember = "VolumenBauwerk";
            resources.ApplyResources(this.ucVolumenBauwerk, "ucVolumenBauwerk");
            this.ucVolumenBauwerk.DisplayNameLabel = "VolumenBauwerk";
            this.ucVolumenBauwerk.FillComboWithChild = false;
            this.ucVolumenBauwerk.GesamteBreite = false;
            this.ucVolumenBauwerk.IndexDataControl = 5;
            this.ucVolumenBauwerk.IstDateinameExport = false;
            this.ucVolumenBauwerk.IstDateinameImport = false;
            this.ucVolumenBauwerk.IstVerzeichnis = false;
            this.ucVolumenBauwerk.Isy_DisplayMember = "WertBedeutung";
            this.ucVolumenBauwerk.Isy_Nullable = true;
            this.ucVolumenBauwerk.Isy_TypeName = null;
            this.ucVolumenBauwerk.Isy_ValueMember = null;
            this.ucVolumenBauwerk.KeineEinheit = false;
            this.ucVolumenBauwerk.Multiline = false;
            this.ucVolumenBauwerk.Name = "ucVolumenBauwerk";
            this.ucVolumenBauwerk.RefCombo_EntityInListCondition = null;
            this.ucVolumenBauwerk.ReferenzAlsCombobox = false;
            this.ucVolumenBauwerk.ReferenzAlsComboboxNullable = false;
            this.ucVolumenBauwerk.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucVolumenBauwerk.StringAlsCombobox = false;
            this.ucVolumenBauwerk.UseCompatibleTextRendering = false;
            // 
            // grpRW
            // 
            this.grpRW.Controls.Add(this.evdaniaUserControl2);
            this.grpRW.Controls.Add(this.evdaniaUserControl1);
            this.grpRW.Controls.Add(this.ucFlaecheRW);
            resources.ApplyResources(this.grpRW, "grpRW");
            this.grpRW.Name = "grpRW";
            this.grpRW.TabStop = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.DataMember = "FlaecheRWUnbefestigt";
            resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
            this.evdaniaUserControl2.DisplayNameLabel = "Unbefestigte Fläche";
            this.evdaniaUserControl2.FillComboWithChild = false;
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 4;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.IstVerzeichnis = false;
            this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl2.Isy_Nullable = true;
            this.evdaniaUserControl2.Isy_TypeName = null;
            this.evdaniaUserControl2.Isy_ValueMember = null;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.DataMember = "FlaecheRWBefestigt";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Befestigte Fläche";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 4;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucFlaecheRW
            // 
            this.ucFlaecheRW.DataMember = "FlaecheRW";
            resources.ApplyResources(this.ucFlaecheRW, "ucFlaecheRW");
            this.ucFlaecheRW.DisplayNameLabel = "Gesamtfläche";
            this.ucFlaecheRW.FillComboWithChild = false;
            this.ucFlaecheRW.GesamteBreite = false;
            this.ucFlaecheRW.IndexDataControl = 4;
            this.ucFlaecheRW.IstDateinameExport = false;
            this.ucFlaecheRW.IstDateinameImport = false;
            this.ucFlaecheRW.IstVerzeichnis = false;
            this.ucFlaecheRW.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaecheRW.Isy_Nullable = true;
            this.ucFlaecheRW.Isy_TypeName = null;
            this.ucFlaecheRW.Isy_ValueMember = null;
            this.ucFlaecheRW.KeineEinheit = false;
            this.ucFlaecheRW.Multiline = false;
            this.ucFlaecheRW.Name = "ucFlaecheRW";
            this.ucFlaecheRW.RefCombo_EntityInListCondition = null;
            this.ucFlaecheRW.ReferenzAlsCombobox = false;
            this.ucFlaecheRW.ReferenzAlsComboboxNullable = false;
            this.ucFlaecheRW.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlaecheRW.StringAlsCombobox = false;
            this.ucFlaecheRW.UseCompatibleTextRendering = false;
            // 
            // btnNeuBerechnen
            // 
            resources.ApplyResources(this.btnNeuBerechnen, "btnNeuBerechnen");
            this.btnNeuBerechnen.Name = "btnNeuBerechnen";
            this.btnNeuBerechnen.UseVisualStyleBackColor = true;
            this.btnNeuBerechnen.Click += new System.EventHandler(this.btnNeuBerechnen_Click);
            // 
            // ucQtGesamt
            // 
            this.ucQtGesamt.DataMember = "QtGesamt";
            resources.ApplyResources(this.ucQtGesamt, "ucQtGesamt");
            this.ucQtGesamt.DisplayNameLabel = "QtGesamt";
            this.ucQtGesamt.FillComboWithChild = false;
            this.ucQtGesamt.GesamteBreite = false;
            this.ucQtGesamt.IndexDataControl = 4;
            this.ucQtGesamt.IstDateinameExport = false;
            this.ucQtGesamt.IstDateinameImport = false;
            this.ucQtGesamt.IstVerzeichnis = false;
            this.ucQtGesamt.Isy_DisplayMember = "WertBedeutung";
            this.ucQtGesamt.Isy_Nullable = true;
            this.ucQtGesamt.Isy_TypeName = null;
            this.ucQtGesamt.Isy_ValueMember = null;
            this.ucQtGesamt.KeineEinheit = false;
            this.ucQtGesamt.Multiline = false;
            this.ucQtGesamt.Name = "ucQtGesamt";
            this.ucQtGesamt.RefCombo_EntityInListCondition = null;
            this.ucQtGesamt.ReferenzAlsCombobox = false;
            this.ucQtGesamt.ReferenzAlsComboboxNullable = false;
            this.ucQtGesamt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucQtGesamt.StringAlsCombobox = false;
            this.ucQtGesamt.UseCompatibleTextRendering = false;
            // 
            // ucQtEinzeleinleiter
            // 
            this.ucQtEinzeleinleiter.DataMember = "QtEinzeleinleiter";
            resources.ApplyResources(this.ucQtEinzeleinleiter, "ucQtEinzeleinleiter");
            this.ucQtEinzeleinleiter.DisplayNameLabel = "QtEinzeleinleiter";
            this.ucQtEinzeleinleiter.FillComboWithChild = false;
            this.ucQtEinzeleinleiter.GesamteBreite = false;
            this.ucQtEinzeleinleiter.IndexDataControl = 4;
            this.ucQtEinzeleinleiter.IstDateinameExport = false;
            this.ucQtEinzeleinleiter.IstDateinameImport = false;
            this.ucQtEinzeleinleiter.IstVerzeichnis = false;
            this.ucQtEinzeleinleiter.Isy_DisplayMember = "WertBedeutung";
            this.ucQtEinzeleinleiter.Isy_Nullable = true;
            this.ucQtEinzeleinleiter.Isy_TypeName = null;
            this.ucQtEinzeleinleiter.Isy_ValueMember = null;
            this.ucQtEinzeleinleiter.KeineEinheit = false;
            this.ucQtEinzeleinleiter.Multiline = false;
            this.ucQtEinzeleinleiter.Name = "ucQtEinzeleinleiter";
            this.ucQtEinzeleinleiter.RefCombo_EntityInListCondition = null;
            this.ucQtEinzeleinleiter.ReferenzAlsCombobox = false;
            this.ucQtEinzeleinleiter.ReferenzAlsComboboxNullable = false;
            this.ucQtEinzeleinleiter.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucQtEinzeleinleiter.StringAlsCombobox = false;
            this.ucQtEinzeleinleiter.UseCompatibleTextRendering = false;
            // 
            // ucQtSiedlungstyp
            // 
            this.ucQtSiedlungstyp.DataMember = "QtSiedlungstyp";
            resources.ApplyResources(this.ucQtSiedlungstyp, "ucQtSiedlungstyp");
            this.ucQtSiedlungstyp.DisplayNameLabel = "QtSiedlungstyp";
            this.ucQtSiedlungstyp.FillComboWithChild = false;
            this.ucQtSiedlungstyp.GesamteBreite = false;
            this.ucQtSiedlungstyp.IndexDataControl = 4;
            this.ucQtSiedlungstyp.IstDateinameExport = false;
            this.ucQtSiedlungstyp.IstDateinameImport = false;
            this.ucQtSiedlungstyp.IstVerzeichnis = false;
            this.ucQtSiedlungstyp.Isy_DisplayMember = "WertBedeutung";
            this.ucQtSiedlungstyp.Isy_Nullable = true;
            this.ucQtSiedlungstyp.Isy_TypeName = null;
            this.ucQtSiedlungstyp.Isy_ValueMember = null;
            this.ucQtSiedlungstyp.KeineEinheit = false;
            this.ucQtSiedlungstyp.Multiline = false;
            this.ucQtSiedlungstyp.Name = "ucQtSiedlungstyp";
            this.ucQtSiedlungstyp.RefCombo_EntityInListCondition = null;
            this.ucQtSiedlungstyp.ReferenzAlsCombobox = false;
            this.ucQtSiedlungstyp.ReferenzAlsComboboxNullable = false;
            this.ucQtSiedlungstyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucQtSiedlungstyp.StringAlsCombobox = false;
            this.ucQtSiedlungstyp.UseCompatibleTextRendering = false;
            // 
            // ucFlaeche
            // 
            this.ucFlaeche.DataMember = "Flaeche";
            resources.ApplyResources(this.ucFlaeche, "ucFlaeche");
            this.ucFlaeche.DisplayNameLabel = "Flaeche";
            this.ucFlaeche.FillComboWithChild = false;
            this.ucFlaeche.GesamteBreite = false;
            this.ucFlaeche.IndexDataControl = 4;
            this.ucFlaeche.IstDateinameExport = false;
            this.ucFlaeche.IstDateinameImport = false;
            this.ucFlaeche.IstVerzeichnis = false;
            this.ucFlaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucFlaeche.Isy_Nullable = true;
            this.ucFlaeche.Isy_TypeName = null;
            this.ucFlaeche.Isy_ValueMember = null;
            this.ucFlaeche.KeineEinheit = false;
            this.ucFlaeche.Multiline = false;
            this.ucFlaeche.Name = "ucFlaeche";
            this.ucFlaeche.RefCombo_EntityInListCondition = null;
            this.ucFlaeche.ReferenzAlsCombobox = false;
            this.ucFlaeche.ReferenzAlsComboboxNullable = false;
            this.ucFlaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlaeche.StringAlsCombobox = false;
            this.ucFlaeche.UseCompatibleTextRendering = false;
            // 
            // ucEinzugsgebiet
            // 
            this.ucEinzugsgebiet.ControlPosition = 145;
            this.ucEinzugsgebiet.DataMember = "Einzugsgebiet";
            resources.ApplyResources(this.ucEinzugsgebiet, "ucEinzugsgebiet");
            this.ucEinzugsgebiet.DisplayNameLabel = "Einzugsgebiet";
            this.ucEinzugsgebiet.FillComboWithChild = false;
            this.ucEinzugsgebiet.GesamteBreite = false;
            this.ucEinzugsgebiet.IndexDataControl = 1;
            this.ucEinzugsgebiet.IstDateinameExport = false;
            this.ucEinzugsgebiet.IstDateinameImport = false;
            this.ucEinzugsgebiet.IstVerzeichnis = false;
            this.ucEinzugsgebiet.Isy_DisplayMember = "WertBedeutung";
            this.ucEinzugsgebiet.Isy_Nullable = true;
            this.ucEinzugsgebiet.Isy_TypeName = null;
            this.ucEinzugsgebiet.Isy_ValueMember = null;
            this.ucEinzugsgebiet.KeineEinheit = false;
            this.ucEinzugsgebiet.Multiline = false;
            this.ucEinzugsgebiet.Name = "ucEinzugsgebiet";
            this.ucEinzugsgebiet.RefCombo_EntityInListCondition = null;
            this.ucEinzugsgebiet.ReferenzAlsCombobox = true;
            this.ucEinzugsgebiet.ReferenzAlsComboboxNullable = false;
            this.ucEinzugsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEinzugsgebiet.StringAlsCombobox = false;
            this.ucEinzugsgebiet.UseCompatibleTextRendering = false;
            // 
            // cboxMitAngschlElementen
            // 
            resources.ApplyResources(this.cboxMitAngschlElementen, "cboxMitAngschlElementen");
            this.cboxMitAngschlElementen.Name = "cboxMitAngschlElementen";
            this.cboxMitAngschlElementen.Tag = Properties.Resources.AboutText;
            this.cboxMitAngschlElementen.UseVisualStyleBackColor = true;
            // 
            // rbEditSelTabellen
            // 
            resources.ApplyResources(this.rbEditSelTabellen, "rbEditSelTabellen");
            this.rbEditSelTabellen.Name = "rbEditSelTabellen";
            this.rbEditSelTabellen.UseVisualStyleBackColor = true;
            // 
            // rbEditSelNetz
            // 
            resources.ApplyResources(this.rbEditSelNetz, "rbEditSelNetz");
            this.rbEditSelNetz.Checked = true;
            this.rbEditSelNetz.Name = "rbEditSelNetz";
            this.rbEditSelNetz.TabStop = true;
            this.rbEditSelNetz.UseVisualStyleBackColor = true;
            // 
            // btnDelElems
            // 
            resources.ApplyResources(this.btnDelElems, "btnDelElems");
            this.btnDelElems.Name = "btnDelElems";
            this.btnDelElems.UseVisualStyleBackColor = true;
            this.btnDelElems.Click += new System.EventHandler(this.btnDelElems_Click);
            // 
            // btnAddElems
            // 
            resources.ApplyResources(this.btnAddElems, "btnAddElems");
            this.btnAddElems.Name = "btnAddElems";
            this.btnAddElems.UseVisualStyleBackColor = true;
            this.btnAddElems.Click += new System.EventHandler(this.btnAddElems_Click);
            // 
            // lblFarbe
            // 
            resources.ApplyResources(this.lblFarbe, "lblFarbe");
            this.lblFarbe.Name = "lblFarbe";
            // 
            // controlPickerFarbe
            // 
            resources.ApplyResources(this.controlPickerFarbe, "controlPickerFarbe");
            this.controlPickerFarbe.ByLayer = false;
            this.controlPickerFarbe.Color = System.Drawing.Color.Black;
            this.controlPickerFarbe.ColorIndex = ((short)(-1));
            this.controlPickerFarbe.Name = "controlPickerFarbe";
            // 
            // cmdEinfaerben
            // 
            resources.ApplyResources(this.cmdEinfaerben, "cmdEinfaerben");
            this.cmdEinfaerben.Name = "cmdEinfaerben";
            this.cmdEinfaerben.UseVisualStyleBackColor = true;
            this.cmdEinfaerben.Click += new System.EventHandler(this.cmdEinfaerben_Click);
            // 
            // btnSelectInNetz
            // 
            resources.ApplyResources(this.btnSelectInNetz, "btnSelectInNetz");
            this.btnSelectInNetz.Name = "btnSelectInNetz";
            this.toolTip1.SetToolTip(this.btnSelectInNetz, resources.GetString("btnSelectInNetz.ToolTip"));
            this.btnSelectInNetz.UseVisualStyleBackColor = true;
            this.btnSelectInNetz.Click += new System.EventHandler(this.btnSelectInNetz_Click);
            // 
            // grpAction
            // 
            resources.ApplyResources(this.grpAction, "grpAction");
            this.grpAction.Controls.Add(this.cmdEinfaerben);
            this.grpAction.Controls.Add(this.btnSelectInNetz);
            this.grpAction.Controls.Add(this.lblFarbe);
            this.grpAction.Controls.Add(this.cboxMitAngschlElementen);
            this.grpAction.Controls.Add(this.btnAddElems);
            this.grpAction.Controls.Add(this.controlPickerFarbe);
            this.grpAction.Controls.Add(this.rbEditSelTabellen);
            this.grpAction.Controls.Add(this.btnDelElems);
            this.grpAction.Controls.Add(this.rbEditSelNetz);
            this.grpAction.Name = "grpAction";
            this.grpAction.TabStop = false;
            // 
            // FrmBauwerk
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmBauwerk";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.grpAction, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pageAllgemein.ResumeLayout(false);
            this.pageAllgemein.PerformLayout();
            this.propPanelEntlastungsbauwerk.ResumeLayout(false);
            this.propPanelEntlastungsbauwerk.PerformLayout();
            this.grpFiktivesZentralbecken.ResumeLayout(false);
            this.evdaniaPropertyPanel3.ResumeLayout(false);
            this.evdaniaPropertyPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox2)).EndInit();
            this.evdaniaPropertyPanel2.ResumeLayout(false);
            this.evdaniaPropertyPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaTextBox1)).EndInit();
            this.evdaniaPropertyPanel1.ResumeLayout(false);
            this.evdaniaPropertyPanel1.PerformLayout();
            this.pageEreignisbilanzierung.ResumeLayout(false);
            this.pageSchachtelemente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSchachtelemente)).EndInit();
            this.pageTransportelemente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTransportelemente)).EndInit();
            this.pageVorgaengerbauwerke.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridVorgaengerbauwerke)).EndInit();
            this.pageEinzugsgebiet.ResumeLayout(false);
            this.grpRW.ResumeLayout(false);
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
