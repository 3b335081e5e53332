using System;

namespace Evdania.HE_Editor.Core
{
    public class UcGipsLabelConfiguration : Gui.Forms.EvdaniaControlContainer, Gui.Forms.IEvdaniaUserControl
    {
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.BindingSource MyDataSource;

        public System.ComponentModel.BindingList<Extran.Data.DataObjects.GipsLabelConfigurationDO> liste;

        private UCGipsMTextProperties ucMTextProperties;
        private UCGipsTextProperties ucTextProperties;
        private System.Windows.Forms.UserControl ucTextUserControl;

        private Evdania.Gui.Controls.CtrlColorPicker colorPicker;

        private UCGipsLabelContent  ucLabelContent;
         
        private System.Windows.Forms.ErrorProvider warningProvider;

        private System.Windows.Forms.ErrorProvider errorProvider;

        private Business.Framework.BusinessEntity currentEntity;

        public UCGipsTextProperties TextProperties { get { return ucTextProperties; } }

        public string Property { get; set; }

        public short No { get; set; }

        public bool WinkelAnzeigen { get; set; }

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler;
        private System.EventHandler dataSourceCurrentChanged;

        public System.Windows.Forms.ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }

        public System.Windows.Forms.ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        public Business.Framework.BusinessEntity CurrentEntity
        {
            get
            {
                return currentEntity;
            }
        }

        public event Gui.Forms.ShowHEDialogEventHandler ShowHEDialog;
    
        public bool Once = true; 
            public UcGipsLabelConfiguration()
        {
            
            InitializeComponent();
            propertyChangedEventHandler = new System.ComponentModel.PropertyChangedEventHandler(entity_PropertyChanged);
            dataSourceCurrentChanged = new System.EventHandler(dataSource_PositionChanged);
        }

        public void Init()
        {
            InitTextPanels();
            InitColorIndex();
            InitGridContent();
            if (!WinkelAnzeigen)
            {
                ucWinkel.Visible = false;
                ucLabelContent.Size = new System.Drawing.Size(ucLabelContent.Size.Width, ucLabelContent.Height + ucLabelContent.Location.Y - ucWinkel.Location.Y);
                ucLabelContent.Location = ucWinkel.Location;
            }
        }

        public void SetDataBinding(System.Windows.Forms.BindingSource dataSource, Type t, System.Windows.Forms.ToolTip tt, System.Windows.Forms.ErrorProvider errorProv, System.Windows.Forms.ErrorProvider warningProv)
        {
            if (t == typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO))
            {
                SetDataBinding2(dataSource, t, tt, errorProv, warningProv);
            }
        }

        public void JustSetDataBinding(System.Windows.Forms.BindingSource dataSource, Type t, System.Windows.Forms.ToolTip tt, System.Windows.Forms.ErrorProvider errorProv, System.Windows.Forms.ErrorProvider warningProv)
        {
            errorProvider = errorProv;
            warningProvider = warningProv;
            MyDataSource = dataSource;

            if (dataSource.Current == null || 
                dataSource.Current.GetType() == typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO)
                )
            {
                if (currentEntity != dataSource.Current)
                {
                    SetPropertyChangedEventHandler();  
                }
              
                bindingSource1 = MyDataSource;
                JustSetDataBinding();
            }
            else
            {
                liste = (MyDataSource.Current as Business.Framework.BusinessEntity).EvdaniaSystem.GetBindingList<Extran.Data.DataObjects.GipsLabelConfigurationDO>(label =>
                    label.ObjektkonfigurationId == (MyDataSource.Current as Business.Framework.BusinessEntity).Id &&
                    label.Nr == this.No);
                if (liste.Count == 0)
                {
                    liste.Add(NewObject());
                }
                if (liste.Count != 0)
                {
                    if (t != typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO) || bindingSource1 == null)
                    {
                        bindingSource1 = new System.Windows.Forms.BindingSource(components);
                    }
                    bindingSource1.CurrentChanged -= dataSourceCurrentChanged;
                    bindingSource1.DataSource = liste;
                    bindingSource1.CurrentChanged += dataSourceCurrentChanged;
                    SetPropertyChangedEventHandler();
                    JustSetDataBinding();
                }
            }
            if (bindingSource1.DataSource != null)
            {
                bindingSource1.CurrentChanged -= dataSourceCurrentChanged;
                bindingSource1.CurrentChanged += dataSourceCurrentChanged;
            }
            SetPropertyChangedEventHandler();
        }

        public void SetDataBinding2(System.Windows.Forms.BindingSource dataSource, Type t, System.Windows.Forms.ToolTip tt, System.Windows.Forms.ErrorProvider errorProv, System.Windows.Forms.ErrorProvider warningProv)
        {
            if (!Once)
            {
                JustSetDataBinding(dataSource, t, tt, errorProv, warningProv);
                return;
            }
            Once = false;

            errorProvider = errorProv;
            warningProvider = warningProv;
            MyDataSource = dataSource;
            Visible = true;
            if (dataSource.Current == null ||
                dataSource.Current.GetType() == typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO)
                )
            {
                if (dataSource.Current == null)
                {
                    Visible = false;
                    Once = true;
                    return;
                }
                bindingSource1 = MyDataSource;
                InitUserControls();
            }
            else
            {
                liste = (MyDataSource.Current as Business.Framework.BusinessEntity).EvdaniaSystem.GetBindingList<Extran.Data.DataObjects.GipsLabelConfigurationDO>(label =>
                    label.ObjektkonfigurationId == (MyDataSource.Current as Business.Framework.BusinessEntity).Id &&
                    label.Nr == this.No);
                if (liste.Count == 0)
                {
                    liste.Add(NewObject());
                }
                if (liste.Count != 0)
                {
                    if (t != typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO) || bindingSource1 == null)
                    {
                        bindingSource1 = new System.Windows.Forms.BindingSource(components);
                    }
                    bindingSource1.CurrentChanged -= dataSourceCurrentChanged;
                    bindingSource1.DataSource = liste;
                    InitUserControls();
                }
            }
            if (bindingSource1.DataSource != null)
            {
                bindingSource1.CurrentChanged += dataSourceCurrentChanged;
            }
            SetPropertyChangedEventHandler();
        }

      

        private Extran.Data.DataObjects.GipsLabelConfigurationDO NewObject()
        {
            Extran.Data.DataObjects.GipsLabelConfigurationDO labelConfigurationDO = null;
                labelConfigurationDO = new Extran.Data.DataObjects.GipsLabelConfigurationDO();
                
            if (MyDataSource != null && MyDataSource.Current != null)
            {
                Business.Framework.BusinessEntity entity = MyDataSource.Current as Business.Framework.BusinessEntity;
                if (entity.EvdaniaSystem.GetById(entity.Id) != null)
                {
                    entity.EvdaniaSystem.AddNew(labelConfigurationDO);
                    
                    labelConfigurationDO.Name = entity.Id.ToString() + "_" + No.ToString();
                    labelConfigurationDO.ContentType = Property;
                    labelConfigurationDO.Objektkonfiguration = entity.Name;
                    labelConfigurationDO.ObjektkonfigurationId = entity.Id;
                    labelConfigurationDO.Nr = No;

                    if (Property == "flaechen" || Property == "sohlhoehen")
                    {
                        Extran.Data.DataObjects.GipsLineConfigurationDO lineconfiguration = entity as Extran.Data.DataObjects.GipsLineConfigurationDO;

                        if (lineconfiguration != null)
                        {
                            if (Property == "flaechen")
                            {
                                Extran.Data.DataObjects.GipsLabelConfigurationDO.SetFlaechenLabelDel(lineconfiguration, lineconfiguration.Layer, labelConfigurationDO);
                            }
                            else
                            {
                                Extran.Data.DataObjects.GipsLabelConfigurationDO.SetSohlhoehenLabelDel(lineconfiguration, lineconfiguration.Layer, labelConfigurationDO);
                            }
                        }
                    }

                    entity.CheckReferences();
                }
            }
            return (labelConfigurationDO);
        }

        private void dataSource_PositionChanged(object sender, System.EventArgs e)
        {
            DataBindingPositionChanged();
        }

        private void DataBindingPositionChanged()
        {
            Enabled = true;
            if (MyDataSource.Current is Extran.Data.DataObjects.GipsLabelConfigurationDO)
            {
                if(Once)
                {
                    InitUserControls();
                    Once = false;
                }
            }
            else
            {
                liste = (MyDataSource.Current as Business.Framework.BusinessEntity).EvdaniaSystem.GetBindingList<Extran.Data.DataObjects.GipsLabelConfigurationDO>(label =>
                    label.ObjektkonfigurationId == (MyDataSource.Current as Business.Framework.BusinessEntity).Id &&
                    label.Nr == this.No);
                     if (liste.Count == 0)
                    {
                        liste.Add(NewObject());
                    }
                if (bindingSource1 == MyDataSource)
                {
                    bindingSource1 = new System.Windows.Forms.BindingSource(components);
                }
                bindingSource1.CurrentChanged -= dataSourceCurrentChanged;
                bindingSource1.DataSource = liste;
                if (Once)
                {
                    InitUserControls();
                }
                else
                {
                    JustSetDataBinding();
                }
                bindingSource1.CurrentChanged += dataSourceCurrentChanged;
            }
            SetPropertyChangedEventHandler();
        }

        private void SetPropertyChangedEventHandler()
        {
                RemoveEntityPropertyChangeEventHandler();
                if (bindingSource1.Current != null)
                {
                   (bindingSource1.Current as Extran.Data.DataObjects.EvdaniaObjektDO).PropertyChanged += propertyChangedEventHandler;
                    currentEntity = bindingSource1.Current as 
                    Business.Framework.BusinessEntity;
                    SetColorIndex();
                    SetGridContent();
                    SetTextPanel();
                }
                else
                {
                    currentEntity = null;
                }
        }

        public void RemoveEntityPropertyChangeEventHandler()
        {
            if (currentEntity != null)
            {
                currentEntity.PropertyChanged -= propertyChangedEventHandler;
            }
        }

        public void SetErrorProvider()
        {
            if (bindingSource1 != null && !String.IsNullOrEmpty(Property))
            {
                Business.Framework.BusinessEntity currententity = bindingSource1.Current as Business.Framework.BusinessEntity;
                Gui.Forms.HelperClass.SetErrorProviderTextAndIcon(currententity, Property, this, errorProvider, warningProvider);
            }
        }

        public void SetNull()
        {
            MyDataSource = null;
            bindingSource1 = null;
            liste = null;
            SetNull(this);
        }

        #region private methods

        private void SetEnabled(bool bEnabled, System.Windows.Forms.Control ctl)
        {
            ctl.Enabled = bEnabled;
            foreach (var ctl2 in ctl.Controls)
            {
                if (ctl2 is Evdania.Gui.Forms.IEvdaniaUserControl)
                {
                    SetEnabled(bEnabled, (System.Windows.Forms.Control)ctl2);
                }
            }
        }

        private void InitUserControls()
        {
            SetTextPanel();
            InitUserControls(this);
            ucTextProperties.InitTextStyles();
            ucMTextProperties.Init();
        }

        private void InitUserControls(System.Windows.Forms.Control ctl)
        {
            if (ctl is Evdania.Gui.Forms.IEvdaniaUserControl && ctl!=this )
            {
                (ctl as Evdania.Gui.Forms.IEvdaniaUserControl).SetDataBinding(bindingSource1, typeof(Extran.Data.DataObjects.GipsLabelConfigurationDO), toolTip1, errorProvider, warningProvider);
                (ctl as Evdania.Gui.Forms.IEvdaniaUserControl).ShowHEDialog -= new Gui.Forms.ShowHEDialogEventHandler(userControls_ShowHEDialog);
                (ctl as Evdania.Gui.Forms.IEvdaniaUserControl).ShowHEDialog += new Gui.Forms.ShowHEDialogEventHandler(userControls_ShowHEDialog);
              
            }
            else
            {
                foreach (var ctl2 in ctl.Controls)
                {
                    InitUserControls((System.Windows.Forms.Control)ctl2);
                }
            }
        }

        private void JustSetDataBinding(System.Windows.Forms.Control ctl)
        {
            if (ctl is Gui.Forms.EvdaniaUserControl && ctl != this)
            {
                (ctl as Gui.Forms.EvdaniaUserControl).JustSetDataBinding(bindingSource1, typeof(Evdania.Extran.Data.DataObjects.GipsLabelConfigurationDO), toolTip1, errorProvider, warningProvider);

            }
            else
            {
                foreach (var ctl2 in ctl.Controls)
                {
                    JustSetDataBinding((System.Windows.Forms.Control)ctl2);
                }
            }
        }

        private void JustSetDataBinding()
        {
            JustSetDataBinding(this);
        }

        private void SetNull(System.Windows.Forms.Control ctl)
        {
            if (ctl is Evdania.Gui.Forms.IEvdaniaUserControl && ctl != this)
            {
                (ctl as Evdania.Gui.Forms.IEvdaniaUserControl).SetNull();
            }
            else
            {
                foreach (var ctl2 in ctl.Controls)
                {
                    SetNull((System.Windows.Forms.Control)ctl2);
                }
            }
        }

        void userControls_ShowHEDialog(object sender, Gui.Forms.ShowHEDialogEventArgs e)
        {
            string datamember = e.DataMember;
            Business.Framework.BusinessEntity entity;
                entity = bindingSource1.Current as Business.Framework.BusinessEntity;
            if (entity == null)
            {
                return;
            }
            try
            {
                entity.ShowReferenceDialog(datamember);
            }
            catch (InvalidOperationException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                SetEnabled(value, this);
            }

        }

        #endregion

        #region private events

        protected void entity_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMText")
            {
                SetTextPanel();
            }
            if (e.PropertyName == "ColorIndex")
            {
                SetColorIndex();
            }
            Extran.Data.DataObjects.GipsLabelConfigurationDO entity = sender as Extran.Data.DataObjects.GipsLabelConfigurationDO;
            if (entity != null)
            {
                if (e.PropertyName.StartsWith("TP"))
                {
                    if (!entity.IsMText)
                    {
                        entity.HasChanged();
                    }
                }
                else
                    if (e.PropertyName.StartsWith("MTP"))
                    {
                        if (entity.IsMText)
                        {
                            entity.HasChanged();
                        }
                    }
                    else
                    {
                        entity.HasChanged();
                    }
            }

        }
        #endregion

        #region TextPanels
        private void SetTextPanel()
        {
            if (ucTextProperties == null || ucMTextProperties == null)
            {
                InitTextPanels();
            }
            Extran.Data.DataObjects.GipsLabelConfigurationDO labelconf = bindingSource1.Current as Extran.Data.DataObjects.GipsLabelConfigurationDO;
            if (labelconf != null)
            {
                if (labelconf.IsMText)
                {
                    SetTextPanel(ucMTextProperties, ucTextProperties);
                    ucMTextProperties.Init();
                }
                else
                {
                    SetTextPanel(ucTextProperties, ucMTextProperties);
                }
            }
        }

        public void SetTextPanel(System.Windows.Forms.UserControl ucEnable, System.Windows.Forms.UserControl ucDisable)
        {
            ucDisable.Visible = false;
            ucEnable.Visible = true;
            ucTextUserControl = ucEnable;
        }

        protected void InitTextPanels()
        {
            this.SuspendLayout();
            if (ucTextProperties == null)
            {

                // 
                // ucTextProperties
                // 
                ucTextProperties = new Evdania.HE_Editor.Core.UCGipsTextProperties();

                this.Controls.Add(ucTextProperties);
          
            }
            ucTextProperties.Visible = false;
            ucTextProperties.Location = panelTextEigenschaften.Location;

            if (ucMTextProperties == null)
            {

                // 
                // ucMTextProperties
                // 
                ucMTextProperties = new Evdania.HE_Editor.Core.UCGipsMTextProperties();
                this.Controls.Add(ucMTextProperties);

            }
            ucMTextProperties.Visible = false;
            ucMTextProperties.Location = panelTextEigenschaften.Location;

            panelTextEigenschaften.Visible = false;
            this.ResumeLayout();
            this.PerformLayout();
        }
        #endregion

        #region ColorIndex
        protected void InitColorIndex()
        {
            if (colorPicker != null) { return; }
            colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
            colorPicker.ByLayer = true;
            this.Controls.Add(colorPicker);
            colorPicker.Bounds = txtColorIndex.Bounds;
            colorPicker.Location = txtColorIndex.Location;
            colorPicker.TabIndex = txtColorIndex.TabIndex;
            txtColorIndex.Visible = false;
            txtColorIndex.Enabled = false;

            colorPicker.ColorChanged += new System.ComponentModel.PropertyChangedEventHandler(colorPicker_ColorChanged);
        }

        void colorPicker_ColorChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (currentEntity is Extran.Data.DataObjects.GipsLabelConfigurationDO)
            {
                (currentEntity as Extran.Data.DataObjects.GipsLabelConfigurationDO).ColorIndex = Int16.Parse(e.PropertyName);
            }
        }

        private void SetColorIndex()
        {
            if (colorPicker == null) { InitColorIndex(); }
            if (currentEntity is Extran.Data.DataObjects.GipsLabelConfigurationDO)
            {
                colorPicker.ColorIndex = (currentEntity as Extran.Data.DataObjects.GipsLabelConfigurationDO).ColorIndex;
            }
        }
        #endregion


        #region Layer
        protected void InitGridContent()
        {
            if (ucLabelContent == null)
            {
                ucLabelContent = new UCGipsLabelContent();

                ucLabelContent.Location = panelContents.Location;
                ucLabelContent.Bounds  = panelContents.Bounds;
                this.Controls.Add(ucLabelContent);
                panelContents.Visible = false;
                ucLabelContent.Init();
            }
         
        }

        protected void SetGridContent()
        {
            if (ucLabelContent == null)
            {
                InitGridContent();
            }
            if (currentEntity is Extran.Data.DataObjects.GipsLabelConfigurationDO)
            {
                ucLabelContent.LabelConfiguration= currentEntity  as Extran.Data.DataObjects.GipsLabelConfigurationDO;
                }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.HE_Editor.Core.UcGipsLabelConfiguration));
            this.panelTextEigenschaften = new System.Windows.Forms.Panel();
            this.ucLabelMText = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.panelContents = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucLabelYOffset = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLabelXOffset = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLabelLayer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblColorIndex = new System.Windows.Forms.Label();
            this.txtColorIndex = new System.Windows.Forms.TextBox();
            this.ucWinkel = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.panelTextEigenschaften.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTextEigenschaften
            // 
            this.panelTextEigenschaften.Controls.Add(this.ucLabelMText);
            resources.ApplyResources(this.panelTextEigenschaften, "panelTextEigenschaften");
            this.panelTextEigenschaften.Name = "panelTextEigenschaften";
            // 
            // ucLabelMText
            // 
            this.ucLabelMText.DataClass = "GipsLabelConfigurationDO";
            this.ucLabelMText.DataMember = "IsMText";
            resources.ApplyResources(this.ucLabelMText, "ucLabelMText");
            this.ucLabelMText.FillComboWithChild = false;
            this.ucLabelMText.GesamteBreite = true;
            this.ucLabelMText.IndexDataControl = 2;
            this.ucLabelMText.IstDateinameExport = false;
            this.ucLabelMText.IstDateinameImport = false;
            this.ucLabelMText.Isy_DisplayMember = "WertBedeutung";
            this.ucLabelMText.Isy_Nullable = true;
            this.ucLabelMText.Isy_TypeName = null;
            this.ucLabelMText.Isy_ValueMember = null;
            this.ucLabelMText.KeineEinheit = false;
            this.ucLabelMText.Multiline = false;
            this.ucLabelMText.Name = "ucLabelMText";
            this.ucLabelMText.RefCombo_EntityInListCondition = null;
            this.ucLabelMText.ReferenzAlsCombobox = false;
            this.ucLabelMText.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLabelMText.StringAlsCombobox = false;
            this.ucLabelMText.UseCompatibleTextRendering = false;
            // 
            // panelContents
            // 
            resources.ApplyResources(this.panelContents, "panelContents");
            this.panelContents.Name = "panelContents";
            // 
            // ucLabelYOffset
            // 
            this.ucLabelYOffset.DataClass = "GipsLabelConfigurationDO";
            this.ucLabelYOffset.DataMember = "YOffset";
            resources.ApplyResources(this.ucLabelYOffset, "ucLabelYOffset");
            this.ucLabelYOffset.FillComboWithChild = false;
            this.ucLabelYOffset.GesamteBreite = false;
            this.ucLabelYOffset.IndexDataControl = 2;
            this.ucLabelYOffset.IstDateinameExport = false;
            this.ucLabelYOffset.IstDateinameImport = false;
            this.ucLabelYOffset.Isy_DisplayMember = "WertBedeutung";
            this.ucLabelYOffset.Isy_Nullable = true;
            this.ucLabelYOffset.Isy_TypeName = null;
            this.ucLabelYOffset.Isy_ValueMember = null;
            this.ucLabelYOffset.KeineEinheit = false;
            this.ucLabelYOffset.Multiline = false;
            this.ucLabelYOffset.Name = "ucLabelYOffset";
            this.ucLabelYOffset.RefCombo_EntityInListCondition = null;
            this.ucLabelYOffset.ReferenzAlsCombobox = false;
            this.ucLabelYOffset.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLabelYOffset.StringAlsCombobox = false;
            this.ucLabelYOffset.UseCompatibleTextRendering = false;
            // 
            // ucLabelXOffset
            // 
            this.ucLabelXOffset.DataClass = "GipsLabelConfigurationDO";
            this.ucLabelXOffset.DataMember = "XOffset";
            resources.ApplyResources(this.ucLabelXOffset, "ucLabelXOffset");
            this.ucLabelXOffset.FillComboWithChild = false;
            this.ucLabelXOffset.GesamteBreite = false;
            this.ucLabelXOffset.IndexDataControl = 2;
            this.ucLabelXOffset.IstDateinameExport = false;
            this.ucLabelXOffset.IstDateinameImport = false;
            this.ucLabelXOffset.Isy_DisplayMember = "WertBedeutung";
            this.ucLabelXOffset.Isy_Nullable = true;
            this.ucLabelXOffset.Isy_TypeName = null;
            this.ucLabelXOffset.Isy_ValueMember = null;
            this.ucLabelXOffset.KeineEinheit = false;
            this.ucLabelXOffset.Multiline = false;
            this.ucLabelXOffset.Name = "ucLabelXOffset";
            this.ucLabelXOffset.RefCombo_EntityInListCondition = null;
            this.ucLabelXOffset.ReferenzAlsCombobox = false;
            this.ucLabelXOffset.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLabelXOffset.StringAlsCombobox = false;
            this.ucLabelXOffset.UseCompatibleTextRendering = false;
            // 
            // ucLabelLayer
            // 
            this.ucLabelLayer.DataClass = "GipsLabelConfigurationDO";
            this.ucLabelLayer.DataMember = "Layer";
            resources.ApplyResources(this.ucLabelLayer, "ucLabelLayer");
            this.ucLabelLayer.FillComboWithChild = false;
            this.ucLabelLayer.GesamteBreite = false;
            this.ucLabelLayer.IndexDataControl = 2;
            this.ucLabelLayer.IstDateinameExport = false;
            this.ucLabelLayer.IstDateinameImport = false;
            this.ucLabelLayer.Isy_DisplayMember = "WertBedeutung";
            this.ucLabelLayer.Isy_Nullable = true;
            this.ucLabelLayer.Isy_TypeName = null;
            this.ucLabelLayer.Isy_ValueMember = null;
            this.ucLabelLayer.KeineEinheit = false;
            this.ucLabelLayer.Multiline = false;
            this.ucLabelLayer.Name = "ucLabelLayer";
            this.ucLabelLayer.RefCombo_EntityInListCondition = null;
            this.ucLabelLayer.ReferenzAlsCombobox = false;
            this.ucLabelLayer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLabelLayer.StringAlsCombobox = false;
            this.ucLabelLayer.UseCompatibleTextRendering = false;
            // 
            // lblColorIndex
            // 
            resources.ApplyResources(this.lblColorIndex, "lblColorIndex");
            this.lblColorIndex.Name = "lblColorIndex";
            // 
            // txtColorIndex
            // 
            resources.ApplyResources(this.txtColorIndex, "txtColorIndex");
            this.txtColorIndex.Name = "txtColorIndex";
            // 
            // ucWinkel
            // 
            this.ucWinkel.DataClass = "GipsLabelConfigurationDO";
            this.ucWinkel.DataMember = "Winkel";
            resources.ApplyResources(this.ucWinkel, "ucWinkel");
            this.ucWinkel.FillComboWithChild = false;
            this.ucWinkel.GesamteBreite = false;
            this.ucWinkel.IndexDataControl = 2;
            this.ucWinkel.IstDateinameExport = false;
            this.ucWinkel.IstDateinameImport = false;
            this.ucWinkel.Isy_DisplayMember = "WertBedeutung";
            this.ucWinkel.Isy_Nullable = true;
            this.ucWinkel.Isy_TypeName = null;
            this.ucWinkel.Isy_ValueMember = null;
            this.ucWinkel.KeineEinheit = false;
            this.ucWinkel.Multiline = false;
            this.ucWinkel.Name = "ucWinkel";
            this.ucWinkel.RefCombo_EntityInListCondition = null;
            this.ucWinkel.ReferenzAlsCombobox = false;
            this.ucWinkel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWinkel.StringAlsCombobox = false;
            this.ucWinkel.UseCompatibleTextRendering = false;
            // 
            // UcGipsLabelConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucWinkel);
            this.Controls.Add(this.txtColorIndex);
            this.Controls.Add(this.lblColorIndex);
            this.Controls.Add(this.panelContents);
            this.Controls.Add(this.panelTextEigenschaften);
            this.Controls.Add(this.ucLabelYOffset);
            this.Controls.Add(this.ucLabelXOffset);
            this.Controls.Add(this.ucLabelLayer);
            this.Name = "UcGipsLabelConfiguration";
            this.panelTextEigenschaften.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Gui.Forms.EvdaniaUserControl ucLabelLayer;
        private Gui.Forms.EvdaniaUserControl ucLabelXOffset;
        private Gui.Forms.EvdaniaUserControl ucLabelYOffset;
        private System.Windows.Forms.Panel panelTextEigenschaften;
        private System.Windows.Forms.Panel panelContents;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblColorIndex;
        private System.Windows.Forms.TextBox txtColorIndex;
        private Gui.Forms.EvdaniaUserControl ucLabelMText;
        private Gui.Forms.EvdaniaUserControl ucWinkel;
    }
}
