/*
 * Shows the group assignments (GruppenzuordnungDO) of the current GruppeDO in a reference grid and
 * maps selected grid rows back to those assignment objects. SetDataBinding must run first: it
 * stores the error and warning providers and, only for a group, sets up the grid with two extra
 * text columns and a filter on element type. Opening a row yields the assignment's referenced
 * element instead of the assignment. ListeMarkierteGruppenzuordnungen finds the assignment for
 * each selected row by matching its type and name columns against the group's assignments. SetNull
 * clears the grid's data source, after which SetErrorProvider does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core;

public class UCNetzelementListe : System.Windows.Forms.UserControl, Evdania.Gui.Forms.IEvdaniaUserControl
{
    private System.Windows.Forms.ErrorProvider warningProvider;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private EventHandler gridSelChangedEventHandler;
    private System.ComponentModel.IContainer components;
    private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
    private System.Windows.Forms.Label label;
    private System.Windows.Forms.ErrorProvider errorProvider1;

    public System.Windows.Forms.ErrorProvider WarningProvider
    {
        get { return warningProvider; }
    }

    public System.Windows.Forms.ErrorProvider ErrorProvider
    {
        get { return errorProvider; }
    }

    public event ShowHEDialogEventHandler ShowHEDialog;

    [System.ComponentModel.Localizable(true)]
    public string Labeltext
    {
        get { return label.Text; }
        set
        {
            label.Text = value;
            // An empty caption hides the label; any other text shows it.
            if (label.Text.Length == 0)
            {
                label.Visible = false;
            }
            else
            {
                label.Visible = true;
            }
        }
    }

    public bool IsLabeltextBold
    {
        get { return label.Font.Bold; }
        set
        {
            // Font(Font, FontStyle) replaces the whole style, so setting either value also drops
            // italic or underline.
            System.Drawing.Font newFont = null;
            if (value == true)
            {
                newFont = new System.Drawing.Font(label.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                newFont = new System.Drawing.Font(label.Font, System.Drawing.FontStyle.Regular);
            }
            label.Font = newFont;
        }
    }

    public void SetErrorProvider()
    {
        // With no data source, from before SetDataBinding or after SetNull, no message is shown.
        if (evdaniaRefGrid1.GridsDataSource == null)
        {
            return;
        }
        // Messages for the GruppeRef property of the grid's current entity go to this control
        // through both providers.
        Gui.Forms.HelperClass.SetErrorProviderTextAndIcon(evdaniaRefGrid1.GridsDataSource.Current as Evdania.Business.Framework.BusinessEntity, "GruppeRef", this, errorProvider, warningProvider);
    }

    public List<Evdania.Extran.Data.DataObjects.GruppenzuordnungDO> ListeMarkierteGruppenzuordnungen
    {
        get
        {
            // Null when the grid's current item is not a group.
            Evdania.Extran.Data.DataObjects.GruppeDO gr = evdaniaRefGrid1.GridsDataSource.Current as Evdania.Extran.Data.DataObjects.GruppeDO;
            // The parent form must implement IFrmObjektDialog. The list holds only assignments
            // whose GruppeRef is the very same instance as the current group, not an equal copy.
            System.ComponentModel.BindingList<Evdania.Extran.Data.DataObjects.GruppenzuordnungDO> bl = (ParentForm as Gui.Forms.IFrmObjektDialog).ExtranSystem.GetBindingList<Evdania.Extran.Data.DataObjects.GruppenzuordnungDO>(gz => object.ReferenceEquals(gz.GruppeRef, gr));
            List<Evdania.Extran.Data.DataObjects.GruppenzuordnungDO> list = new List<Evdania.Extran.Data.DataObjects.GruppenzuordnungDO>();
            // SelectedRows yields row indices; each one is resolved through the currency manager
            // of the grid's data source.
            foreach (int s in this.evdaniaRefGrid1.SelectedRows)
            {
                System.Windows.Forms.CurrencyManager manager = (System.Windows.Forms.CurrencyManager)(this.BindingContext[this.evdaniaRefGrid1.DataSource, this.evdaniaRefGrid1.DataMember]);
                // Columns 1 and 2 of the row are compared against DisplayElementtyp and Element of
                // each assignment.
                System.Data.DataRow rowView = ((System.Data.DataRowView)manager.List[s]).Row;
                try
                {
                    // First throws when nothing matches, and the empty catch then skips that row,
                    // so with rows {0, 3} selected and only row 3 matching, the list has one
                    // entry. Two assignments with the same type and name give only the first.
                    Evdania.Extran.Data.DataObjects.GruppenzuordnungDO gz = bl.First(gz => gz.DisplayElementtyp.Equals(rowView[1]) && gz.Element.Equals(rowView[2]));
                    if ((object)gz != null && gz != null)
                    {
                        list.Add(gz);
                    }
                }
                catch
                {
                }
            }
            return list;
        }
    }

    public EventHandler GridSelChangedEventHandler
    {
        set
        {
            // Each assignment subscribes once more to SelChange; handlers subscribed earlier stay
            // attached.
            gridSelChangedEventHandler = value;
            this.evdaniaRefGrid1.SelChange += new C1.Win.TrueDBGrid.CancelEventHandler(gridSelChangedEventHandler.Invoke);
        }
    }

    public bool IsGruppenzuordMarkiert
    {
        get
        {
            return this.evdaniaRefGrid1.SelectedRows.Count > 0;
        }
    }

    public UCNetzelementListe()
    {
        InitializeComponent();
    }

    public void SetDataBinding(System.Windows.Forms.BindingSource dataSource, Type t, System.Windows.Forms.ToolTip tt, System.Windows.Forms.ErrorProvider errorProv, System.Windows.Forms.ErrorProvider warningProv)
    {
        errorProvider = errorProv;
        warningProvider = warningProv;
        // Any other current item leaves the grid unconfigured and only stores the providers.
        if (dataSource.Current is Evdania.Extran.Data.DataObjects.GruppeDO)
        {
            // Two string columns for element type and element name, with captions from resources,
            // are handed to the grid as extra columns.
            var extraColumns = new List<System.Data.DataColumn>();
            System.Data.DataColumn dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.Caption = Properties.Resources.Elementtyp;
            dc.ColumnName = "DisplayElementtyp";
            extraColumns.Add(dc);

            dc = new System.Data.DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.Caption = Properties.Resources.Name;
            dc.ColumnName = "Element";
            extraColumns.Add(dc);

            evdaniaRefGrid1.Init(dataSource, delegate (Evdania.Business.Framework.BusinessEntity e)
            {
                if (e is Evdania.Extran.Data.DataObjects.GruppenzuordnungDO)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }, false, false, extraColumns, true, null);

            // Only the element type column gets a filter dropdown, with the resource text for
            // "all" in parentheses as its entry.
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn c in evdaniaRefGrid1.Splits[0].DisplayColumns)
            {
                if (c.DataColumn.DataField.Equals("DisplayElementtyp") == true)
                {
                    c.DataColumn.FilterDropdown = true;
                    c.DataColumn.FilterDropdownText = "(" + Properties.Resources.Alle + ")";
                }
            }
            evdaniaRefGrid1.AllowFilter = true;

            // Opening a row shows the element the assignment refers to, not the assignment.
            evdaniaRefGrid1.selectRefObjektToOpen += LeseElementAusZuordnung;

            errorProvider1.DataSource = evdaniaRefGrid1.DataSource;
        }
    }

    public void SetNull()
    {
        evdaniaRefGrid1.GridsDataSource = null;
    }

    internal void RefreshGridElements()
    {
        evdaniaRefGrid1.RefreshGridElements();
    }

    private Evdania.Business.Framework.BusinessEntity LeseElementAusZuordnung(Evdania.Business.Framework.BusinessEntity selectedEntity)
    {
        Evdania.Business.Framework.BusinessEntity selectedEntity1 = null;
        // Any other entity, or null, yields null, since "is" is false for both.
        if (selectedEntity is Evdania.Extran.Data.DataObjects.GruppenzuordnungDO)
        {
            selectedEntity1 = (selectedEntity as Evdania.Extran.Data.DataObjects.GruppenzuordnungDO).ElementRef;
        }
        return selectedEntity1;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is the container given to the grid and errorProvider1 in InitializeComponent.
        if (disposing && (components != null))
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNetzelementListe));
        this.label = new System.Windows.Forms.Label();
        this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
        this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
        this.SuspendLayout();
        // 
        // label
        // 
        resources.ApplyResources(this.label, "label");
        this.label.Name = "label";
        // 
        // evdaniaRefGrid1
        // 
        resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
        this.evdaniaRefGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
        this.evdaniaRefGrid1.GridsDataSource = null;
        this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
        this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
        this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
        this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
        this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
        this.evdaniaRefGrid1.UseCompatibleTextRendering = false;
        this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
        // 
        // errorProvider1
        // 
        this.errorProvider1.ContainerControl = this;
        // 
        // UCNetzelementListe
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.label);
        this.Controls.Add(this.evdaniaRefGrid1);
        this.Name = "UCNetzelementListe";
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
}
