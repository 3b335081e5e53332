/*
 * Shows and edits every entity of one type in a grid table dialog. Init fetches a binding list
 * from the system, binds it through bindingSource1 into the grid, and subscribes to the system's
 * add, delete, import and paste events so the footer counts and the binding follow outside
 * changes. While importLaeuft is set, those add and delete handlers do nothing. Clipboard paste,
 * multiple update, mass renaming and deletion suspend grid binding and wrap their changes in
 * Notify…Startet/Beendet calls, collecting InfoReasonValueNotChanged records that are reported at
 * the end. Per-element change handlers are detached before the list is replaced and attached again
 * to the new one.
 */
using C1.Win.Input;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms.BatchRenaming;
using Evdania.Gui.Forms.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Evdania.Gui.Forms;

/// <summary>
/// Objekttyp is the entity type listed in the table. Most overrides route base-dialog actions
/// (filters, paste, delete, extensions, groups) to the typed list and to the system's typed
/// lookups.
/// </summary>
public class FrmTabelledialogGeneric<Objekttyp> : FrmTabelledialog where Objekttyp : EvdaniaObjektDO
{
    /// <summary>
    /// The list bound to bindingSource1, replaced by ResetDatabinding and Init. Handlers attached
    /// to its elements must be removed while it is still the old list, because
    /// AddRemovePropertyChangedEventHandler enumerates whatever this field holds.
    /// </summary>
    protected EvdaniaBindingList<Objekttyp> liste;

    /// <summary>
    /// Created once in the constructor and used as a type prototype: for IHierarchicalObject,
    /// IStaticFilterInMehrfachzuweisung and network-view checks, GipsNo and the note filter type.
    /// </summary>
    protected Objekttyp defaultObject;

    /// <summary>
    /// Entities added to the system while the dialog is open, created lazily on the first add; on
    /// close, those whose Name is still null or empty are deleted again.
    /// </summary>
    private List<Objekttyp> newElements;

    /// <summary>
    /// Konstruktor eines generischen Tabellendialogs.
    /// </summary>
    /// <param name="extranSystem">ExtranSystem</param>
    public FrmTabelledialogGeneric(EvdaniaSystem extranSystem, INetzansichtOwner netzansichtOwner = null)
        : this(extranSystem, null, null, null, netzansichtOwner, null)
    {
    }

    /// <summary>
    /// The short constructor chains here with null title, catalog, table interface and settings.
    /// The order matters: defaultObject must exist before CreateNetzansichtMenuItem, which returns
    /// without adding anything when it is null.
    /// </summary>
    public FrmTabelledialogGeneric(EvdaniaSystem extranSystem, string fenstertitel, Katalogdefinition katalog,
        IInterfaceTabelle interfaceTabelle, INetzansichtOwner netzansichtOwner, EditorEinstellungen einstellungen)
        : base(extranSystem, fenstertitel, katalog, interfaceTabelle, netzansichtOwner, einstellungen)
    {
        this.netzansichtOwner = netzansichtOwner;
        // Default for GetListe; Init overwrites it from the catalog table definition when one
        // exists, before the list is fetched.
        TypeOnlyRestriction = true;
        // Assigning NumberFormat to a read-only CultureInfo throws InvalidOperationException, so
        // this is guarded. The current culture then drives the int, float and double parsing in
        // TryConvertString2PropertyDatatype.
        if (!Thread.CurrentThread.CurrentCulture.IsReadOnly)
        {
            Thread.CurrentThread.CurrentCulture.NumberFormat = HelperClass.ci.NumberFormat;
        }
        mnuAlleAuswählen.ShortcutKeys = Keys.Control | Keys.A;
        mnuAlleAuswählen.ShowShortcutKeys = true;
        mnuAlleAuswählen.ShortcutKeyDisplayString = "Ctrl+A";
        btnCheckClipboardData.Image = Evdania.Gui.Controls.Properties.Resources.TableClipboard_Error;
        btnInfo.Image = Evdania.Gui.Controls.Properties.Resources.InformationButton;
        ExtranSystem = extranSystem;
        // A null owner counts as "not a network-view object", which hides both filter-from-network
        // entries.
        bool isNetzansichtObject = netzansichtOwner?.IsNetzansichtObjekt(typeof(Objekttyp)) ?? false;
        mnuFilterNetz2Tabelle.Visible = isNetzansichtObject;
        btnFilterNetz2Tabelle.Visible = isNetzansichtObject;
        // Row context menu: element dialog, multiple assignment, delete, and possibly a
        // network-view item that CreateNetzansichtMenuItem appends last.
        cmnu = new ContextMenuStrip();
        ToolStripItem toolStripItem = cmnu.Items.Add(Resources.Elementdialog);
        toolStripItem.Click += cmnuElementdialog_Click;
        // The multiple-assignment item is kept in a field while the same local is reused for the
        // Click subscription.
        cmnuMehrfachzuweisung = (toolStripItem = cmnu.Items.Add(Resources.Mehrfachzuweisung));
        toolStripItem.Click += cmnuMehrfachzuweisung_Click;
        grid.ContextMenuStrip = cmnu;
        cmnu.Opening += cmnu_Popup;
        toolStripItem = cmnu.Items.Add(Resources.Loeschen);
        toolStripItem.Click += btnLoeschen_Click;
        defaultObject = BaseEntity.CreateEntity<Objekttyp>();
        // For hierarchical types DefaultEntity2 holds an instance of the child type. It is passed
        // to the grid in Init, names the child table in mnuOpenChildTable_Click, and makes paste
        // and multiple update run Init again afterwards.
        if (defaultObject is IHierarchicalObject hierarchicalObject)
        {
            // as yields null when the hierarchical type is not a EvdaniaObjektDO.
            DefaultEntity2 = Activator.CreateInstance(hierarchicalObject.HierarchicalObjectType) as EvdaniaObjektDO;
        }
        // The entity supplies a predicate that decides per element whether multiple assignment may
        // write to it; left unset, cmnuMehrfachzuweisung_Click writes to every element.
        if (defaultObject is IStaticFilterInMehrfachzuweisung staticFilterInMehrfachzuweisung)
        {
            MehrfachzuweisungOk = staticFilterInMehrfachzuweisung.StaticFilterInMehrfachzuweisung;
        }
        CreateNetzansichtMenuItem();
        // Second menu holding "filter on selection" and "remove filter"; it is only built here,
        // not attached to the grid.
        cmnuRand = new ContextMenuStrip();
        toolStripItem = cmnuRand.Items.Add(Resources.AufAuswahlFiltern);
        toolStripItem.Click += btnAufAuswahlSelektieren_Click;
        toolStripItem = cmnuRand.Items.Add(Resources.FilterEntfernen);
        toolStripItem.Click += btnFilterEntfernen_Click;
        grid.ResetGridLayout = ResetGridLayout;
    }

    /// <summary>
    /// hasNetzansichtMenuItem keeps the item from being added twice when both the constructor and
    /// SetNetzansichtOwner reach this point.
    /// </summary>
    protected override void CreateNetzansichtMenuItem()
    {
        if (!hasNetzansichtMenuItem && netzansichtOwner != null && defaultObject != null &&
            netzansichtOwner.IsNetzansichtObjekt(defaultObject.GetType()))
        {
            cmnu.Items.Add(Resources.InNetzansichtAnzeigen).Click += ShowNetzansicht;
            hasNetzansichtMenuItem = true;
        }
    }

    /// <summary>
    /// The owner is dereferenced directly when fetching the pending-change handling, so callers
    /// must pass a non-null owner.
    /// </summary>
    public override void SetNetzansichtOwner(INetzansichtOwner owner)
    {
        netzansichtOwner = owner;
        CreateNetzansichtMenuItem();
        _EntityPendingChangeEventHandling = netzansichtOwner.GetEntityPendingChangedEventHandling<Objekttyp>();
    }

    /// <summary>
    /// Counts only deletions of ids present in the bound list. A rebind is skipped when the delete
    /// came through liste itself or while DeleteSelectedRows clears bResetDatabinding during its
    /// removal loop.
    /// </summary>
    protected override void extranSystem_DeletedEntity(object sender, int id)
    {
        if (importLaeuft)
        {
            return;
        }
        if (liste.FirstOrDefault((Objekttyp me) => me.Id == id) != null)
        {
            if (bResetDatabinding && sender != liste)
            {
                ResetDatabinding();
            }
            // Feeds the deleted count shown in the table footer, which SetTabellenfussInfos then
            // redraws.
            CountDeletedEntities++;
            SetTabellenfussInfos();
        }
    }

    /// <summary>
    /// Manages two independent registrations: the table interface's PropertyChanged handler and the
    /// pending-change tracking of the network view. Calls must pair add with remove on the same
    /// liste, because an add without a prior remove subscribes the handler a second time.
    /// </summary>
    protected override void AddRemovePropertyChangedEventHandler(bool add)
    {
        if (interfTabelle?.aPropertyChangedEventHandler != null)
        {
            if (add)
            {
                foreach (Objekttyp element in liste)
                {
                    element.PropertyChanged += interfTabelle.aPropertyChangedEventHandler;
                }
            }
            else
            {
                foreach (Objekttyp item in liste)
                {
                    item.PropertyChanged -= interfTabelle.aPropertyChangedEventHandler;
                }
            }
        }
        if (_EntityPendingChangeEventHandling != null)
        {
            if (add)
            {
                foreach (Objekttyp item2 in liste)
                {
                    _EntityPendingChangeEventHandling.AddEntityChangePending(this, item2);
                }
            }
            else
            {
                foreach (Objekttyp item3 in liste)
                {
                    _EntityPendingChangeEventHandling.RemoveEntityChangePending(this, item3);
                }
            }
        }
    }

    /// <summary>
    /// Steps run in this order: settings saved, sort key kept, handlers detached from the old list,
    /// new list fetched and bound while grid binding is suspended, settings restored, handlers
    /// attached. Without an old list the sort key is empty.
    /// </summary>
    protected override void ResetDatabinding()
    {
        RememberTabellenfensterEinstellungen();
        string oldSorting = "";
        if (liste != null)
        {
            oldSorting = liste.Sortierung;
            AddRemovePropertyChangedEventHandler(add: false);
        }
        liste = GetListe();
        liste.Sortierung = oldSorting;
        grid.SuspendBinding();
        bindingSource1.DataSource = liste;
        grid.SetDataBinding(bindingSource1, null, true);
        grid.ResumeBinding();
        TabellenFensterEinstellungen();
        AddRemovePropertyChangedEventHandler(add: true);
    }

    /// <summary>
    /// Sources are tried in priority order. A custom GetBindingListSource result is used only if it
    /// is an EvdaniaBindingList of this type, otherwise the next source is tried. Hierarchical
    /// types get a typed list. TypeOnlyRestriction keeps only elements whose runtime type is
    /// exactly Objekttyp, so with a base type subclasses drop out. Otherwise every element is
    /// listed.
    /// </summary>
    private EvdaniaBindingList<Objekttyp> GetListe()
    {
        if (GetBindingListSource != null)
        {
            if (GetBindingListSource(ExtranSystem) is EvdaniaBindingList<Objekttyp> list)
            {
                return list;
            }
        }
        if (defaultObject is IHierarchicalObject)
        {
            return GetTypedBindingList<Objekttyp>(ExtranSystem);
        }
        if (TypeOnlyRestriction)
        {
            return ExtranSystem.GetBindingList<Objekttyp>((Objekttyp Me) => Me.GetType() == typeof(Objekttyp));
        }
        return ExtranSystem.GetBindingList<Objekttyp>();
    }

    /// <summary>
    /// Wraps the system's list with the navigation properties "Extensions" and "Flaechen". Each
    /// FlurstueckDO item has SetHierList called once; other types pass through untouched by the
    /// as-cast.
    /// </summary>
    internal EvdaniaTypedBindingList<T> GetTypedBindingList<T>(EvdaniaSystem system) where T : EvdaniaObjektDO
    {
        string[] navigationProperties = new string[2] { "Extensions", "Flaechen" };
        EvdaniaTypedBindingList<T> bindingList = new EvdaniaTypedBindingList<T>(system.GetList<T>(), system, navigationProperties);
        {
            foreach (T item in bindingList)
            {
                (item as FlurstueckDO)?.SetHierList();
            }
            return bindingList;
        }
    }

    /// <summary>
    /// Ignored during import. An add that did not come through liste forces a rebind so the new row
    /// appears. The entity is also remembered in newElements so it can be removed on close if it
    /// never gets a name.
    /// </summary>
    protected override void extranSystem_AddingEntity(object sender, int id)
    {
        if (!importLaeuft)
        {
            Objekttyp entity = ExtranSystem.GetById<Objekttyp>(id);
            if (entity != null)
            {
                if (sender != liste)
                {
                    ResetDatabinding();
                }
                SetTabellenfussInfos();
                if (newElements == null)
                {
                    newElements = new List<Objekttyp>();
                }
                newElements.Add(entity);
            }
        }
    }

    /// <summary>
    /// Init runs first, because the settings, extension and enable steps after it need the bound
    /// grid and list. The pending-change handling is fetched last, so the registration done inside
    /// Init covers it only if SetNetzansichtOwner had set it earlier.
    /// </summary>
    protected override void FrmTabelledialog_Load(object sender, EventArgs e)
    {
        Init(useShowExtGlobal: true);
        TabellenFensterEinstellungen();
        ShowHideExtensions();
        SetFunctionsEnable();
        if (interfTabelle != null)
        {
            interfTabelle.CurrentForm = this;
            interfTabelle.FrmTabellendialog_Load(typeof(Objekttyp));
        }
        SetIdFilter();
        if (netzansichtOwner != null)
        {
            _EntityPendingChangeEventHandling = netzansichtOwner.GetEntityPendingChangedEventHandling<Objekttyp>();
        }
    }

    /// <summary>
    /// Can run repeatedly, from Load and again after paste or multiple update for hierarchical
    /// types. On later runs the six system handlers are removed before being added again, so each
    /// stays subscribed once. PasteStarted shares the ImportStartet handler.
    /// </summary>
    public override void Init(bool useShowExtGlobal)
    {
        if (ExtranSystem != null)
        {
            if (initSchonGelauf)
            {
                ExtranSystem.DeletedEntity -= extranSystem_DeletedEntity;
                ExtranSystem.AddingEntity -= extranSystem_AddingEntity;
                ExtranSystem.ImportStartet -= ExtranSystem_ImportStartet;
                ExtranSystem.ImportBeendet -= ExtranSystem_ImportBeendet;
                ExtranSystem.PasteStarted -= ExtranSystem_ImportStartet;
                ExtranSystem.PasteBeendet -= ExtranSystem_PasteBeendet;
            }
            else
            {
                initSchonGelauf = true;
            }
            // The catalog definition must be read before GetListe below, since its
            // TypeOnlyRestriction chooses which list is fetched.
            KatalogdefinitionTabelle kvKatalogdefinitionTabelle = GetKatalogdefinitionTabelle();
            if (kvKatalogdefinitionTabelle != null)
            {
                TypeOnlyRestriction = kvKatalogdefinitionTabelle.TypeOnlyRestriction;
                grid.ShowState = kvKatalogdefinitionTabelle.ShowState;
                grid.ShowObjectType = kvKatalogdefinitionTabelle.ShowObjectType;
            }
            if (liste != null)
            {
                AddRemovePropertyChangedEventHandler(add: false);
            }
            liste = GetListe();
            bindingSource1.DataSource = liste;
            // A fresh instance, not defaultObject, becomes the grid's default entity; it gets the
            // system assigned so its extension and group queries below work.
            grid.DefaultEntity = BaseEntity.CreateEntity<Objekttyp>();
            grid.DefaultEntity2 = DefaultEntity2;
            grid.DefaultEntity.EvdaniaSystem = ExtranSystem;
            grid.SetDataBinding(bindingSource1, null);
            // Selection actions with index 0 and 1 from the network view only switch their buttons
            // visible; nothing here hides them again.
            auswahlAktion0 = netzansichtOwner?.AuswahlAktionenTabelle?.GetAuswahlAktion<Objekttyp>(0);
            if (auswahlAktion0 != null)
            {
                btnBatch.Visible = true;
            }
            auswahlAktion1 = netzansichtOwner?.AuswahlAktionenTabelle?.GetAuswahlAktion<Objekttyp>(1);
            if (auswahlAktion1 != null)
            {
                btnVRRechnen.Visible = true;
            }
            errorProvider1.DataSource = bindingSource1;
            ExtranSystem.DeletedEntity += extranSystem_DeletedEntity;
            ExtranSystem.AddingEntity += extranSystem_AddingEntity;
            ExtranSystem.ImportStartet += ExtranSystem_ImportStartet;
            ExtranSystem.PasteStarted += ExtranSystem_ImportStartet;
            ExtranSystem.PasteBeendet += ExtranSystem_PasteBeendet;
            ExtranSystem.ImportBeendet += ExtranSystem_ImportBeendet;
            AddRemovePropertyChangedEventHandler(add: true);
        }
        // grid.DefaultEntity is only set in the block above, so the ExtranSystem check must come
        // first. The combobox gets an "(Alle)" entry only when groups exist. For example, two
        // groups give three entries with index 0 selected; no groups leave it empty and disabled.
        if (ExtranSystem != null && grid.DefaultEntity.CanBePartOfGroup())
        {
            SetMenueItemsGruppeVisible(visible: true);
            comboboxGruppe.Items.Clear();
            BindingList<GruppeDO> lstGruppen = ExtranSystem.GetBindingList<GruppeDO>();
            if (lstGruppen.Count > 0)
            {
                comboboxGruppe.Items.Add("(" + Resources.Alle + ")");
            }
            foreach (GruppeDO lstGroup in lstGruppen)
            {
                comboboxGruppe.Items.Add(lstGroup.Name);
            }
            if (comboboxGruppe.Items.Count > 0)
            {
                comboboxGruppe.SelectedIndex = 0;
            }
            if (lstGruppen.Count == 0)
            {
                comboboxGruppe.Enabled = false;
                lblGruppen.Enabled = false;
            }
            SetFilterNetz2TabelleEnabled(enabled: true);
        }
        else
        {
            SetMenueItemsGruppeVisible(visible: false);
            SetFilterNetz2TabelleEnabled(enabled: false);
        }
        SetTabellenfussInfos();
        if (ExtranSystem != null && grid.DefaultEntity is IExtendedObject)
        {
            mapExtensions = grid.DefaultEntity.GetExtensionMap(ExtranSystem.IsGips);
        }
        // Without Gips, or for the "DetailFlaecheFlurstueck" table, the GipsObjectExt columns are
        // hidden and the key is removed from the map, so the menu loop below creates no entry for
        // it.
        if (mapExtensions != null)
        {
            if (!ExtranSystem.IsGips || ((TypTabelle)KatalogdefinitionTabelle)?.Name == "DetailFlaecheFlurstueck")
            {
                ShowExtension("GipsObjectExt", show: false, showExtensionsversion: true);
                mapExtensions.Remove("GipsObjectExt");
            }
        }
        // true builds the extension menu from the map, only while it is still empty. false
        // re-applies the checked state each existing menu item already has, which keeps user
        // choices after a rebind.
        if (useShowExtGlobal)
        {
            _showExt = einstellg.Eingaben.ErweiterungenEinblenden;
            if (mapExtensions != null && dropDownErweiterungen.DropDownItems.Count == 0)
            {
                bool haltLzErwOk = false;
                bool haltVerlustErwOk = false;
                foreach (string item in mapExtensions.Keys)
                {
                    // For HReglerDO and QReglerDO the two Haltung extensions get no menu entry.
                    // They are hidden and removed after the loop, once the enumeration over
                    // mapExtensions.Keys has finished.
                    if ((grid.DefaultEntity is HReglerDO || grid.DefaultEntity is QReglerDO) && item.Equals("HaltungLangzeitExt"))
                    {
                        haltLzErwOk = true;
                    }
                    else if ((grid.DefaultEntity is HReglerDO || grid.DefaultEntity is QReglerDO) && item.Equals("HaltungVerlustExt"))
                    {
                        haltVerlustErwOk = true;
                    }
                    else
                    {
                        // The Tag holds the map key; the false branch of useShowExtGlobal and the
                        // click handler use it to know which extension to show. GipsObjectExt
                        // starts checked, the others follow the stored setting.
                        ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(mapExtensions[item], null, btnErweiterung_Click, item + "_toolstripitem");
                        toolStripMenuItem.CheckOnClick = true;
                        toolStripMenuItem.Tag = item;
                        if (item.Equals("GipsObjectExt"))
                        {
                            toolStripMenuItem.Checked = true;
                        }
                        else
                        {
                            toolStripMenuItem.Checked = _showExt;
                        }
                        dropDownErweiterungen.DropDownItems.Add(toolStripMenuItem);
                    }
                }
                if (haltLzErwOk && mapExtensions.Keys.Contains("HaltungLangzeitExt"))
                {
                    ShowExtension("HaltungLangzeitExt", show: false, showExtensionsversion: false);
                    mapExtensions.Remove("HaltungLangzeitExt");
                }
                if (haltVerlustErwOk && mapExtensions.Keys.Contains("HaltungVerlustExt"))
                {
                    ShowExtension("HaltungVerlustExt", show: false, showExtensionsversion: false);
                    mapExtensions.Remove("HaltungVerlustExt");
                }
            }
            ShowHideExtensions();
        }
        else
        {
            // Each dropdown entry is cast to ToolStripMenuItem and its Tag read, which relies on
            // the entries being the ones built above.
            foreach (ToolStripMenuItem item2 in dropDownErweiterungen.DropDownItems)
            {
                ShowExtension(item2.Tag.ToString(), item2.Checked, showExtensionsversion: false);
            }
        }
    }

    /// <summary>
    /// Copies the current cell's value into the same column of every element in liste. The Name
    /// column is refused. For enums the prompt shows the displayed text, and null is shown as
    /// "Null".
    /// </summary>
    private void cmnuMehrfachzuweisung_Click(object sender, EventArgs e)
    {
        int col = grid.Col;
        object val = grid.Splits[0].DisplayColumns[col].DataColumn.Value;
        string field = grid.Splits[0].DisplayColumns[col].DataColumn.DataField;
        if (field == "Name")
        {
            return;
        }
        string richtigerValue;
        if (val is Enum)
        {
            richtigerValue = grid.Splits[0].DisplayColumns[col].DataColumn.Text;
        }
        else
        {
            richtigerValue = ((val == null) ? "Null" : val.ToString());
        }
        if (MessageBox.Show(string.Format(Resources.FrageAllenElementenWertZuweisen, richtigerValue, grid.Splits[0].DisplayColumns[col].DataColumn.Caption), Text + " " + Resources.Mehrfachzuweisung, MessageBoxButtons.OKCancel) != DialogResult.OK)
        {
            return;
        }
        Cursor = Cursors.WaitCursor;
        // GetView is called on netzansichtOwner without a null check, so this action needs an
        // owner; the view's change notifications are suspended during the loop and resumed after
        // it.
        INetzansichtPropertyChanged aktvLinie = netzansichtOwner.GetView() as INetzansichtPropertyChanged;
        bool nichtAngezeigt = true;
        aktvLinie?.SuspendPropertyChanged();
        // With a predicate, rejected elements are skipped. The explanation box appears only for
        // the first rejected one, and nichtAngezeigt then suppresses repeats.
        if (MehrfachzuweisungOk == null)
        {
            foreach (Objekttyp item in liste)
            {
                item.SetPropertyValue(field, val);
            }
        }
        else
        {
            foreach (Objekttyp item2 in liste)
            {
                if (MehrfachzuweisungOk(item2))
                {
                    item2.SetPropertyValue(field, val);
                }
                else if (nichtAngezeigt)
                {
                    MessageBox.Show(Resources.ElementeNichtOkFuerMehrfachzuweisungImGrid + " " + (defaultObject as IStaticFilterInMehrfachzuweisung).Mehrfachzuweisung_MeldungElementeNichtOk);
                    nichtAngezeigt = false;
                }
            }
        }
        aktvLinie?.ResumePropertyChanged(false, false);
        Cursor = Cursors.Default;
        grid.Invalidate();
    }

    /// <summary>
    /// The total comes from the unfiltered OriginalList, the filtered count from the bound list
    /// itself. For example, 120 elements with 15 passing the filter give 120 and 15, passed to the
    /// footer together with the deleted count.
    /// </summary>
    protected override void SetTabellenfussInfos()
    {
        int anzGesamt = (bindingSource1.DataSource as EvdaniaBindingList<Objekttyp>).OriginalList.Count;
        int anzGefiltert = (bindingSource1.DataSource as EvdaniaBindingList<Objekttyp>).Count;
        TabellenfussInfos.Set(out var anzGesamtString, out var anzGefitlertString, anzGesamt, anzGefiltert, CountDeletedEntities);
        lblAnzahl.Text = anzGesamtString;
        lblGefiltert.Text = anzGefitlertString;
    }

    /// <summary>
    /// A filter expression that fails is reported in a message box, and the footer is refreshed
    /// either way.
    /// </summary>
    protected override void btnFilterNetz2Tabelle_Click(object sender, EventArgs e)
    {
        if (interfTabelle == null)
        {
            return;
        }
        try
        {
            bindingSource1.Filter = interfTabelle.SelectionAsFilter<Objekttyp>();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
        SetTabellenfussInfos();
    }

    /// <summary>
    /// Builds a Name filter from two sources. The first is elements named by notes that are not
    /// done (a null Erledigt counts as not done) and whose reference type matches the type's note
    /// filter type. The second is elements with errors. The local liste holds names and hides the
    /// field.
    /// </summary>
    protected override void btnFilterNotizen_Click(object sender, EventArgs e)
    {
        List<NotizDO> list = ExtranSystem.GetList<NotizDO>((NotizDO ent) => ent.ElementRef != null && ent.ElementRef.GetType() == ((EvdaniaObjektDO)defaultObject).GetTypeNotizFilter() && !ent.Erledigt.GetValueOrDefault());
        List<string> liste = ((list != null) ? list.Select((NotizDO ent) => ent.Element).ToList() : new List<string>());
        List<Objekttyp> elementeMitFehlern = ExtranSystem.GetList<Objekttyp>((Objekttyp ent) => ent.ErrorList.Count > 0);
        (elementeMitFehlern?.Select((Objekttyp ent) => ent.Name).ToList() ?? new List<string>()).ForEach(delegate(string name)
        {
            if (!liste.Contains(name))
            {
                liste.Add(name);
            }
        });
        string freeFilter2;
        // With no names the expression "Name in ()" is still set, so the previous filter is
        // replaced rather than left in place.
        if (liste.Any())
        {
            freeFilter2 = HelperClass.GetGridFilterAusdruck(liste, "Name");
        }
        else
        {
            freeFilter2 = "Name in ()";
        }
        bindingSource1.Filter = freeFilter2;
        SetTabellenfussInfos();
    }

    /// <summary>
    /// Only acts when the current row is an Objekttyp. The copy is flagged IsCopy and opened in its
    /// own dialog after confirmation.
    /// </summary>
    protected override void btnCopyElement_Click(object sender, EventArgs e)
    {
        if (!(bindingSource1.Current is Objekttyp objekttyp))
        {
            return;
        }
        DialogResult dialogResult = MessageBox.Show(string.Format(Resources.FrageKopieVonElementErzeugen, objekttyp.Name), Text, MessageBoxButtons.OKCancel);
        if (dialogResult == DialogResult.OK)
        {
            Objekttyp kopie = objekttyp.Copy<Objekttyp>();
            kopie.IsCopy = true;
            kopie.ShowDialog();
        }
    }

    /// <summary>
    /// Ids and names are read from the grid's "Id" and "Name" cells, so the Id text must parse as
    /// an int. With no selection the current row is used. With more than three rows the prompt
    /// gives only the count.
    /// </summary>
    protected override void DeleteSelectedRows(bool meldungAnzeigen)
    {
        HashSet<int> idFilter = new HashSet<int>();
        StringBuilder nachfrage = new StringBuilder();
        int modulo = 1;
        for (int i = 0; i < grid.SelectedRows.Count; i++)
        {
            int id = int.Parse(grid.Splits[0].DisplayColumns["Id"].DataColumn.CellText(grid.SelectedRows[i]));
            string name = grid.Splits[0].DisplayColumns["Name"].DataColumn.CellText(grid.SelectedRows[i]);
            idFilter.Add(id);
            nachfrage.Append((i < grid.SelectedRows.Count - 1) ? (name + ", ") : name);
            Math.DivRem(i, 5, out modulo);
            if (modulo == 4)
            {
                nachfrage.Append("\n");
            }
        }
        if (grid.SelectedRows.Count == 0 && bindingSource1.Current != null)
        {
            idFilter.Add((bindingSource1.Current as Objekttyp).Id);
            nachfrage.Append((bindingSource1.Current as Objekttyp).Name);
        }
        string nachfrageText = string.Format(Resources.LoeschenFrage, nachfrage.ToString());
        if (grid.SelectedRows.Count > 3)
        {
            nachfrageText = string.Format(Resources.LoeschenFrage2, grid.SelectedRows.Count.ToString());
        }
        // meldungAnzeigen false deletes without asking.
        if (!meldungAnzeigen || MessageBox.Show(nachfrageText, Text + " - " + Resources.Loeschen, MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            grid.SuspendBinding();
            List<Objekttyp> listZuLoeschendeElement = new List<Objekttyp>(idFilter.Count);
            foreach (Objekttyp item in liste)
            {
                if (idFilter.Contains(item.Id))
                {
                    listZuLoeschendeElement.Add(item);
                }
            }
            // Several deletions are announced through the system's import notification, while a
            // single one calls the local import handler directly; the matching end call follows
            // the loop.
            if (listZuLoeschendeElement.Count > 1)
            {
                ExtranSystem.NotifyImportStartet();
            }
            else
            {
                ExtranSystem_ImportStartet(null);
            }
            // Cleared during removal so extranSystem_DeletedEntity does not rebind while this loop
            // runs.
            bResetDatabinding = false;
            // Matches were collected into a separate list first, so liste is not modified while it
            // is enumerated. Each element is removed from both the unfiltered OriginalList and the
            // bound list.
            foreach (Objekttyp item2 in listZuLoeschendeElement)
            {
                (bindingSource1.DataSource as EvdaniaBindingList<Objekttyp>).OriginalList.Remove(item2);
                liste.Remove(item2);
                CountDeletedEntities++;
            }
            bResetDatabinding = true;
            if (listZuLoeschendeElement.Count > 1)
            {
                ExtranSystem.NotifyImportBeendet(false);
                // For several rows a single NotifyEntitiesDeleted carries all removed entities
                // after the import end.
                List<IBusinessEntity> deletedEntities = new List<IBusinessEntity>(listZuLoeschendeElement.Count);
                foreach (Objekttyp item3 in listZuLoeschendeElement)
                {
                    EvdaniaObjektDO be = item3;
                    deletedEntities.Add(be);
                }
                ExtranSystem.NotifyEntitiesDeleted(deletedEntities);
            }
            else
            {
                ExtranSystem_ImportBeendet(null, valueCanged: false);
            }
            grid.ResumeBinding();
        }
    }

    /// <summary>
    /// Two modes. With selected rows, clipboard data rows overwrite those rows in order. Without a
    /// selection, each data row becomes a new entity after confirmation. Problems go to listeFehler
    /// and are reported in the finally block.
    /// </summary>
    protected override void btnGetClipboardData_Click(object sender, EventArgs e)
    {
        if (!CheckClipboardMayHaveData().ClipboardFitsTable)
        {
            return;
        }
        string[] strZeilen = HelperClass.PrepareClipboardText();
        Cursor = Cursors.WaitCursor;
        bool batchUpdatePossible = false;
        List<FrmTabelledialog.InfoReasonValueNotChanged> listeFehler = new List<FrmTabelledialog.InfoReasonValueNotChanged>();
        try
        {
            // The number of data rows must equal the number of selected rows. For example, three
            // selected rows need exactly three rows passing CheckIsRowADataRow, else the paste
            // stops with a single AbbruchWgFehler entry.
            if (grid.SelectedRows.Count > 0)
            {
                int selectedRowsCount = 0;
                for (int i = 0; i < strZeilen.Length; i++)
                {
                    string[] aktZeile = strZeilen[i].Split(new string[1] { "\t" }, StringSplitOptions.None);
                    if (CheckIsRowADataRow(aktZeile))
                    {
                        selectedRowsCount++;
                    }
                }
                if (grid.SelectedRows.Count != selectedRowsCount)
                {
                    FrmTabelledialog.InfoReasonValueNotChanged fehler = default(FrmTabelledialog.InfoReasonValueNotChanged);
                    fehler.Kommentar = Resources.Clipboard_AnzZeilenPasstNicht;
                    fehler.Reason = FrmTabelledialog.EReasonValueNotChanged.AbbruchWgFehler;
                    listeFehler.Add(fehler);
                }
                else
                {
                    grid.SuspendBinding();
                    ExtranSystem.NotifyPasteStartet();
                    batchUpdatePossible = true;
                    int strZeilenPointer = 0;
                    int selPointer = 0;
                    // Two cursors: rows that are not data rows advance only strZeilenPointer,
                    // without consuming a selected row. Reported row numbers are the clipboard
                    // index plus one.
                    while (selPointer < grid.SelectedRows.Count && strZeilenPointer < strZeilen.Length)
                    {
                        string[] aktZeile = strZeilen[strZeilenPointer].Split(new string[1] { "\t" }, StringSplitOptions.None);
                        if (CheckIsRowADataRow(aktZeile))
                        {
                            int rowIndex = grid.SelectedRows[selPointer];
                            int existingElementId = int.Parse(grid.Splits[0].DisplayColumns["Id"].DataColumn.CellText(rowIndex));
                            Objekttyp existingElement = ExtranSystem.GetById<Objekttyp>(existingElementId);
                            if (existingElement == null)
                            {
                                FrmTabelledialog.InfoReasonValueNotChanged fehler = default(FrmTabelledialog.InfoReasonValueNotChanged);
                                fehler.Objektname = grid.Splits[0].DisplayColumns["Name"].DataColumn.CellText(rowIndex);
                                fehler.Reason = FrmTabelledialog.EReasonValueNotChanged.ObjNoTFound;
                                fehler.Zeilennummer = strZeilenPointer + 1;
                                listeFehler.Add(fehler);
                            }
                            else
                            {
                                // The row is first applied to a clone in test mode. Only if that
                                // succeeds is it applied to the real element. In test mode the
                                // only false return is an attempted Name change, so such a row
                                // leaves the existing element untouched. The clone is then deleted
                                // again.
                                Objekttyp newElement = existingElement.Clone<Objekttyp>();
                                newElement.EvdaniaSystem = ExtranSystem;
                                if (TrySetClipboardRowValues(listeFehler, aktZeile, newElement, isNewElem: false, isTest: true, strZeilenPointer))
                                {
                                    TrySetClipboardRowValues(listeFehler, aktZeile, existingElement, isNewElem: false, isTest: false, strZeilenPointer);
                                    existingElement.CheckReferences();
                                }
                                if (newElement.EvdaniaSystem != null)
                                {
                                    ExtranSystem.Delete(newElement, false);
                                }
                            }
                            selPointer++;
                        }
                        strZeilenPointer++;
                    }
                }
            }
            else
            {
                // Above 300 clipboard rows the creation loop is also wrapped in import start and
                // end notifications.
                bool showConfigurationDialog = strZeilen.Length > 300;
                DialogResult dialogResult = MessageBox.Show(Resources.Clipboard_FrageNeueObjekteErzeugen, Resources.Clipboard_FrageNeueObjekteTitel, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.OK)
                {
                    grid.SuspendBinding();
                    ExtranSystem.NotifyPasteStartet();
                    batchUpdatePossible = true;
                    bool validateAll = false;
                    if (showConfigurationDialog)
                    {
                        ExtranSystem.NotifyImportStartet();
                    }
                    for (int zeilenIndex = 0; zeilenIndex < strZeilen.Length; zeilenIndex++)
                    {
                        string[] aktZeile = strZeilen[zeilenIndex].Split(new string[1] { "\t" }, StringSplitOptions.None);
                        if (CheckIsRowADataRow(aktZeile))
                        {
                            // For new elements TrySetClipboardRowValues returns true, since its
                            // only false return is the name check skipped when isNewElem is set.
                            // Conversion errors are recorded while the element is kept.
                            Objekttyp newElement = ExtranSystem.CreateEntity<Objekttyp>();
                            if (TrySetClipboardRowValues(listeFehler, aktZeile, newElement, isNewElem: true, isTest: false, zeilenIndex))
                            {
                                newElement.CheckReferences();
                                // If a parent entity is defined and its reference property is
                                // still null after CheckReferences, the element is deleted and a
                                // MissingParentReference entry replaces earlier entries for that
                                // name. A property like "ParentRef" is shown by the display name
                                // of "Parent".
                                if (ParentEntity != null && newElement.GetType().GetProperty(ParentEntity.PropertyInChildEntity).GetValue(newElement) == null)
                                {
                                    ExtranSystem.Delete(newElement);
                                    FrmTabelledialog.InfoReasonValueNotChanged fehler = default(FrmTabelledialog.InfoReasonValueNotChanged);
                                    fehler.Objektname = newElement.Name;
                                    fehler.Zeilennummer = zeilenIndex + 1;
                                    if (ParentEntity.PropertyInChildEntity.EndsWith("Ref"))
                                    {
                                        fehler.Property = newElement.GetDisplayName(ParentEntity.PropertyInChildEntity.Remove(ParentEntity.PropertyInChildEntity.Length - 3, 3));
                                    }
                                    else
                                    {
                                        fehler.Property = ParentEntity.PropertyInChildEntity;
                                    }
                                    fehler.Reason = FrmTabelledialog.EReasonValueNotChanged.MissingParentReference;
                                    listeFehler.RemoveAll((FrmTabelledialog.InfoReasonValueNotChanged ent) => ent.Objektname.Equals(newElement.Name));
                                    listeFehler.Add(fehler);
                                }
                                // Set once any row was accepted, so a single ValidateAll runs
                                // after the loop instead of one per row.
                                validateAll = true;
                            }
                        }
                    }
                    if (validateAll)
                    {
                        ExtranSystem.ValidateAll();
                    }
                    if (showConfigurationDialog)
                    {
                        ExtranSystem.NotifyImportBeendet(false);
                    }
                }
                else
                {
                    FrmTabelledialog.InfoReasonValueNotChanged fehler = default(FrmTabelledialog.InfoReasonValueNotChanged);
                    fehler.Kommentar = Resources.Clipboard_EinfuegenErgAbbruch;
                    fehler.Reason = FrmTabelledialog.EReasonValueNotChanged.AbbruchBenutzer;
                    listeFehler.Add(fehler);
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception is logged and recorded as Others; the finally block still reports it
            // and restores the cursor.
            Evdania.IO.Logger.Log.Message(ex);
            FrmTabelledialog.InfoReasonValueNotChanged fehler = default(FrmTabelledialog.InfoReasonValueNotChanged);
            fehler.Kommentar = ex.Message;
            fehler.Reason = FrmTabelledialog.EReasonValueNotChanged.Others;
            listeFehler.Add(fehler);
        }
        finally
        {
            StringBuilder meldung = new StringBuilder();
            // A lone user cancel is shown as information and a lone AbbruchWgFehler as an error
            // box. Otherwise entries are grouped by reason in fixed order, or success is shown.
            // The grid is refreshed only in the last two cases.
            if (listeFehler.Count == 1 && listeFehler[0].Reason.Equals(FrmTabelledialog.EReasonValueNotChanged.AbbruchBenutzer))
            {
                meldung.Append(listeFehler[0].Kommentar);
                MessageBox.Show(meldung.ToString(), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (listeFehler.Count == 1 && listeFehler[0].Reason.Equals(FrmTabelledialog.EReasonValueNotChanged.AbbruchWgFehler))
            {
                meldung.Append(listeFehler[0].Kommentar);
                MessageBox.Show(meldung.ToString(), Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (listeFehler.Count > 0)
            {
                meldung.Append(Resources.Clipboard_EinfuegenErgMeldung);
                meldung.Append("\n\n");
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.MissingParentReference));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.ReadOnly));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.NullNotAllowed));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.CanNotConvertDatatype));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.ObjNoTFound));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.ChangeObjNameNotAllowed));
                FrmTabelledialog.CreateTeilFehlermeldung(meldung, listeFehler.FindAll((FrmTabelledialog.InfoReasonValueNotChanged f) => f.Reason == FrmTabelledialog.EReasonValueNotChanged.Others));
                ShowMessageBoxWithScrollbar(meldung.ToString(), Resources.Warnung, listeFehler);
                UpdateGridInhalt();
            }
            else
            {
                meldung.Append(Resources.Clipboard_EinfuegenErgOk);
                MessageBox.Show(meldung.ToString(), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                UpdateGridInhalt();
            }
            Cursor = Cursors.Default;
        }
        // batchUpdatePossible is set right after SuspendBinding, so binding is resumed,
        // importLaeuft cleared and the paste end announced only when a paste actually started.
        if (batchUpdatePossible)
        {
            grid.ResumeBinding();
            importLaeuft = false;
            ExtranSystem.NotifyPasteBeendet(false);
        }
        if (DefaultEntity2 != null)
        {
            Init(useShowExtGlobal: false);
        }
    }

    /// <summary>
    /// Maps clipboard cells to the visible display columns left to right, skipping hidden ones, and
    /// ignores a first cell equal to the dialog's Text. For example, with a hidden Id,
    /// "Titel\tA\t5" puts "A" into Name and "5" into the next visible column. Read-only columns
    /// still consume their cell.
    /// </summary>
    private bool TrySetClipboardRowValues(List<FrmTabelledialog.InfoReasonValueNotChanged> listeFehler, string[] rowValues, Objekttyp element, bool isNewElem, bool isTest, int clipBoardRowIndex)
    {
        int displayColumnsIndex = 0;
        for (int i = 0; i < rowValues.Length; i++)
        {
            string rowValue = rowValues[i];
            FrmTabelledialog.PrepareRowValue(ref rowValue);
            if (i != 0 || !rowValue.Equals(Text))
            {
                while (!grid.Splits[0].DisplayColumns[displayColumnsIndex].Visible)
                {
                    displayColumnsIndex++;
                }
                string field = grid.Splits[0].DisplayColumns[displayColumnsIndex++].DataColumn.DataField;
                if (!element.GetGUIReadOnly(field))
                {
                    // For existing elements an equal name is skipped. A different name records
                    // ChangeObjNameNotAllowed and returns at once, leaving the rest of the row
                    // unprocessed.
                    if (!isNewElem && field.Equals("Name"))
                    {
                        if (!rowValue.Equals(element.GetPropertyValue("Name")))
                        {
                            FrmTabelledialog.InfoReasonValueNotChanged item = new FrmTabelledialog.InfoReasonValueNotChanged
                            {
                                Objektname = element.Name,
                                ClipboardValue = rowValue,
                                Property = element.GetDisplayName("Name"),
                                Reason = FrmTabelledialog.EReasonValueNotChanged.ChangeObjNameNotAllowed,
                                Zeilennummer = clipBoardRowIndex + 1
                            };
                            listeFehler.Add(item);
                            return false;
                        }
                        continue;
                    }
                    // An empty cell in a non-optional column is never written. It is recorded only
                    // if the property is not nullable and this is not a test run. An empty cell in
                    // an optional column is converted to null and written.
                    if (string.IsNullOrEmpty(rowValue) && !element.GetOptional(field))
                    {
                        if (!HelperClass.CheckIsPropertyNullable(element, field) && !isTest)
                        {
                            FrmTabelledialog.InfoReasonValueNotChanged item2 = new FrmTabelledialog.InfoReasonValueNotChanged
                            {
                                Objektname = element.Name,
                                ClipboardValue = rowValue,
                                Property = element.GetDisplayName(field),
                                Reason = FrmTabelledialog.EReasonValueNotChanged.NullNotAllowed,
                                Zeilennummer = clipBoardRowIndex + 1
                            };
                            listeFehler.Add(item2);
                        }
                        continue;
                    }
                    object convertedValue = null;
                    if (TryConvertString2PropertyDatatype(rowValue, field, out convertedValue))
                    {
                        element.SetPropertyValue(field, convertedValue);
                        continue;
                    }
                    // In test mode conversion failures are neither recorded nor stop the row, so
                    // they are reported once, on the real pass.
                    if (!isTest)
                    {
                        FrmTabelledialog.InfoReasonValueNotChanged item3 = new FrmTabelledialog.InfoReasonValueNotChanged
                        {
                            Objektname = element.Name,
                            ClipboardValue = rowValue,
                            Property = element.GetDisplayName(field),
                            Reason = FrmTabelledialog.EReasonValueNotChanged.CanNotConvertDatatype,
                            Zeilennummer = clipBoardRowIndex + 1
                        };
                        listeFehler.Add(item3);
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The filter string is saved and cleared before ResetDatabinding replaces the list. It is then
    /// set again on the BindingSource, so it is applied to the new list.
    /// </summary>
    protected override void UpdateGridInhalt()
    {
        Cursor = Cursors.WaitCursor;
        string filter = "";
        if (grid.DataSource == null)
        {
            if (bindingSource1.DataSource == null)
            {
                bindingSource1.DataSource = liste;
            }
            grid.DataSource = bindingSource1;
        }
        if (grid.DataSource != null)
        {
            filter = (grid.DataSource as BindingSource).Filter;
            (grid.DataSource as BindingSource).Filter = null;
        }
        ResetDatabinding();
        (grid.DataSource as BindingSource).Filter = filter;
        SetTabellenfussInfos();
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// An empty string converts to null. The property is looked up on a new entity's runtime type,
    /// so the name must exist there. A type whose parse fails falls through to the enum check and
    /// returns false.
    /// </summary>
    protected override bool TryConvertString2PropertyDatatype(string val, string property, out object valObj)
    {
        valObj = null;
        if (val.Equals(""))
        {
            valObj = null;
            return true;
        }
        Type objekttypType = BaseEntity.CreateEntity<Objekttyp>().GetType();
        PropertyInfo propertyInfo = objekttypType.GetProperty(property);
        if (propertyInfo.PropertyType == typeof(string))
        {
            valObj = val;
            return true;
        }
        if (propertyInfo.PropertyType == typeof(bool) || propertyInfo.PropertyType == typeof(bool?))
        {
            // bool.TryParse accepts "true" and "false" in any case; other text is passed on to
            // TryParseBool.
            if (bool.TryParse(val.ToString(), out var boolResult))
            {
                valObj = boolResult;
                return true;
            }
            if (TryParseBool(val, out var mehrSpracheBoolResult))
            {
                valObj = mehrSpracheBoolResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
        {
            // These styles allow group separators but neither sign nor surrounding whitespace.
            // With "." as group separator "1.234" gives 1234, while "-5" or " 5" fail.
            if (int.TryParse(val.ToString(), NumberStyles.AllowThousands, Thread.CurrentThread.CurrentCulture.NumberFormat, out var intResult))
            {
                valObj = intResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(short) || propertyInfo.PropertyType == typeof(short?))
        {
            if (short.TryParse(val.ToString(), out var shortResult))
            {
                valObj = shortResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(long) || propertyInfo.PropertyType == typeof(long?))
        {
            if (long.TryParse(val.ToString(), out var longResult))
            {
                valObj = longResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(float) || propertyInfo.PropertyType == typeof(float?))
        {
            if (float.TryParse(val.ToString(), out var floatResult))
            {
                valObj = floatResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(double) || propertyInfo.PropertyType == typeof(double?))
        {
            if (double.TryParse(val.ToString(), out var doubleResult))
            {
                valObj = doubleResult;
                return true;
            }
        }
        else if (propertyInfo.PropertyType == typeof(DateTime) || propertyInfo.PropertyType == typeof(DateTime?))
        {
            if (DateTime.TryParse(val.ToString(), out var dateTimeResult))
            {
                valObj = dateTimeResult;
                return true;
            }
        }
        else if ((propertyInfo.PropertyType == typeof(TimeSpan) || propertyInfo.PropertyType == typeof(TimeSpan?)) && TimeSpan.TryParse(val.ToString(), out var timeSpanResult))
        {
            valObj = timeSpanResult;
            return true;
        }
        // The enum value is found through the catalog's enum of the same type name and its pair
        // whose DisplayName equals the text. Any missing entry raises an exception that the empty
        // catch turns into a false return.
        if (propertyInfo.PropertyType.IsEnum)
        {
            try
            {
                TypEnum typEnum = katalog.Enum.Find((TypEnum e) => e.Name == propertyInfo.PropertyType.Name);
                valObj = typEnum.Wertepaar.Find((TypEnumWertepaar e) => e.DisplayName == val).Wert;
                return true;
            }
            catch
            {
            }
        }
        return false;
    }

    /// <summary>
    /// Creates a new entity on each access just to read its class name.
    /// </summary>
    public override string ObjekttypName => BaseEntity.CreateEntity<Objekttyp>().GetClassName();

    /// <summary>
    /// Each selected grid row index is used directly as an index into liste; only elements that can
    /// be part of a group contribute their names.
    /// </summary>
    public override List<string> SelectedGroupParts
    {
        get
        {
            List<string> selectedGroupParts = new List<string>();
            foreach (int item in grid.SelectedRows)
            {
                if (liste[item] is EvdaniaObjektDO evdaniaObjektDO && evdaniaObjektDO.CanBePartOfGroup())
                {
                    selectedGroupParts.Add(evdaniaObjektDO.Name);
                }
            }
            return selectedGroupParts;
        }
    }

    /// <summary>
    /// New entities still without a name are deleted before the table interface is told the dialog
    /// closed.
    /// </summary>
    protected override void FrmTabelledialog_FormClosed(object sender, FormClosedEventArgs e)
    {
        List<Objekttyp> list = newElements?.FindAll((Objekttyp ent) => string.IsNullOrEmpty(ent.Name));
        if (list != null)
        {
            list.ForEach(delegate (Objekttyp ent)
            {
                ExtranSystem.Delete(ent);
            });
        }
        if (interfTabelle != null)
        {
            interfTabelle.FrmTabellendialog_FormClosed(typeof(Objekttyp));
        }
    }

    /// <summary>
    /// The clipboard's first row is a header matched to column captions. Column 1 names the object
    /// and values start at column 2. Yes writes empty cells as null, No skips them, Cancel aborts.
    /// </summary>
    protected override void mnuMehrfachupdate_Click(object sender, EventArgs e)
    {
        if (!CheckClipboardMayHaveData().BatchUpdatePossible)
        {
            return;
        }
        DialogResult dialogResult = MessageBox.Show(Resources.MehrfachupdateMitNull, Resources.Mehrfachupdate, MessageBoxButtons.YesNoCancel);
        if (dialogResult == DialogResult.Cancel)
        {
            return;
        }
        bool skipEmptyValues = dialogResult == DialogResult.No;
        string[] strZeilen = HelperClass.PrepareClipboardText();
        Cursor = Cursors.WaitCursor;
        grid.SuspendBinding();
        ExtranSystem.NotifyImportStartet();
        List<EvdaniaObjektDO> gipsPendingChange = null;
        // With Gips and a set GipsNo, change handlers are detached and changed objects collected
        // for one network-view update at the end. Otherwise the view's change notifications are
        // suspended.
        if (ExtranSystem.IsGips && defaultObject.GipsNo != -1)
        {
            AddRemovePropertyChangedEventHandler(add: false);
            gipsPendingChange = new List<EvdaniaObjektDO>();
        }
        else
        {
            (netzansichtOwner?.GetView() as INetzansichtPropertyChanged)?.SuspendPropertyChanged();
        }
        List<FrmTabelledialog.InfoReasonValueNotChanged> listeFehler = new List<FrmTabelledialog.InfoReasonValueNotChanged>();
        try
        {
            string[] kopfZeile = strZeilen[0].Split(new string[1] { "\t" }, StringSplitOptions.None);
            List<string> felderList = new List<string>(kopfZeile.Length);
            felderList.Add(string.Empty);
            int readRows = 0;
            // Each header cell is normalised the same way as the captions, and the first matching
            // column wins. Unmatched or empty headers add an empty slot so indices stay aligned.
            // readRows counts matched columns; zero aborts with AbbruchWgFehler.
            for (int i = 1; i < kopfZeile.Length; i++)
            {
                string kopfFeldName = kopfZeile[i];
                FrmTabelledialog.PrepareRowValue(ref kopfFeldName);
                kopfFeldName = kopfFeldName.Trim();
                if (kopfFeldName.Length == 0)
                {
                    felderList.Add(string.Empty);
                    continue;
                }
                bool found = false;
                foreach (C1DisplayColumn displayColumn in grid.Splits[0].DisplayColumns)
                {
                    string header = HelperClass.PrepareCaption(displayColumn.DataColumn.Caption);
                    FrmTabelledialog.PrepareRowValue(ref header);
                    header = header.Trim();
                    if (kopfFeldName == header)
                    {
                        found = true;
                        felderList.Add(displayColumn.DataColumn.DataField);
                        readRows++;
                        break;
                    }
                }
                if (!found)
                {
                    felderList.Add(string.Empty);
                }
            }
            if (readRows == 0)
            {
                FrmTabelledialog.InfoReasonValueNotChanged ent = new FrmTabelledialog.InfoReasonValueNotChanged
                {
                    Kommentar = Resources.MehrfachupdateKeineSpaltenzuordnung,
                    Reason = FrmTabelledialog.EReasonValueNotChanged.AbbruchWgFehler
                };
                listeFehler.Add(ent);
                return;
            }
            // Only the first occurrence of the extension column name is remapped to the entity's
            // own ColorIndex property.
            if (felderList.Contains("GipsObjectExt_ColorIndex"))
            {
                felderList[felderList.IndexOf("GipsObjectExt_ColorIndex")] = "ColorIndex";
            }
            for (int strZeilenPointer = 1; strZeilenPointer < strZeilen.Length; strZeilenPointer++)
            {
                string[] aktZeile = strZeilen[strZeilenPointer].Split(new string[1] { "\t" }, StringSplitOptions.None);
                // Rows with at most two cells carry no values beyond the name and are skipped. For
                // example, "x\tKanal1" has two cells.
                if (aktZeile.Length <= 2)
                {
                    continue;
                }
                string aktObjName = aktZeile[1];
                FrmTabelledialog.PrepareRowValue(ref aktObjName);
                if (string.IsNullOrEmpty(aktObjName))
                {
                    continue;
                }
                // Objects are found by name. Unknown names record ObjNoTFound with the clipboard
                // index plus one, so the first data row under the header is reported as row 2.
                Objekttyp aktObj = ExtranSystem.GetByName<Objekttyp>(aktObjName);
                if (aktObj == null)
                {
                    FrmTabelledialog.InfoReasonValueNotChanged ent2 = new FrmTabelledialog.InfoReasonValueNotChanged
                    {
                        Objektname = aktObjName,
                        Reason = FrmTabelledialog.EReasonValueNotChanged.ObjNoTFound,
                        Zeilennummer = strZeilenPointer + 1
                    };
                    listeFehler.Add(ent2);
                    continue;
                }
                for (int feldIndex = 2; feldIndex < aktZeile.Length; feldIndex++)
                {
                    string aktFeldWert = aktZeile[feldIndex];
                    FrmTabelledialog.PrepareRowValue(ref aktFeldWert);
                    string aktFeldName = felderList[feldIndex];
                    // Columns without a mapped field and GUI-read-only fields are skipped without
                    // a record.
                    if (string.IsNullOrEmpty(aktFeldName) || aktObj.GetGUIReadOnly(aktFeldName))
                    {
                        continue;
                    }
                    // An empty value for a non-optional field is never written, whatever
                    // skipEmptyValues says. A record is added only when the property is not
                    // nullable.
                    if (string.IsNullOrEmpty(aktFeldWert) && !aktObj.GetOptional(aktFeldName))
                    {
                        if (!HelperClass.CheckIsPropertyNullable(aktObj, aktFeldName))
                        {
                            FrmTabelledialog.InfoReasonValueNotChanged ent3 = new FrmTabelledialog.InfoReasonValueNotChanged
                            {
                                Objektname = aktObj.Name,
                                ClipboardValue = aktFeldWert,
                                Property = aktObj.GetDisplayName(aktFeldName),
                                Reason = FrmTabelledialog.EReasonValueNotChanged.NullNotAllowed,
                                Zeilennummer = strZeilenPointer + 1
                            };
                            listeFehler.Add(ent3);
                        }
                    }
                    else if (!skipEmptyValues || !string.IsNullOrEmpty(aktFeldWert))
                    {
                        object valObj = null;
                        if (TryConvertString2PropertyDatatype(aktFeldWert, aktFeldName, out valObj))
                        {
                            aktObj.SetPropertyValue(aktFeldName, valObj);
                            // gipsPendingChange is non-null only in the Gips branch above;
                            // Contains keeps each object in it once.
                            if (ExtranSystem.IsGips && gipsPendingChange?.Contains(aktObj) == false)
                            {
                                gipsPendingChange?.Add(aktObj);
                            }
                            continue;
                        }
                        FrmTabelledialog.InfoReasonValueNotChanged ent4 = new FrmTabelledialog.InfoReasonValueNotChanged
                        {
                            Objektname = aktObj.Name,
                            ClipboardValue = aktFeldWert,
                            Property = aktObj.GetDisplayName(aktFeldName),
                            Reason = FrmTabelledialog.EReasonValueNotChanged.CanNotConvertDatatype,
                            Zeilennummer = strZeilenPointer + 1
                        };
                        listeFehler.Add(ent4);
                    }
                }
                aktObj.CheckReferences();
            }
        }
        catch (Exception ex)
        {
            Evdania.IO.Logger.Log.Message(ex);
            FrmTabelledialog.InfoReasonValueNotChanged ent5 = new FrmTabelledialog.InfoReasonValueNotChanged
            {
                Kommentar = ex.Message,
                Reason = FrmTabelledialog.EReasonValueNotChanged.Others
            };
            listeFehler.Add(ent5);
        }
        finally
        {
            Cursor = Cursors.Default;
            InformUserAboutResult(listeFehler, Resources.Clipboard_EinfuegenErgMeldung, Resources.Clipboard_EinfuegenErgOk);
            // Also after the early return for captions that match no column, so the binding,
            // the import state and the change handlers are always restored.
            grid.ResumeBinding();
            ExtranSystem.NotifyImportBeendet(false);
            // A Gips run with more than 100 changed objects only asks the user to refresh the
            // network view; smaller sets are pushed with UpdateEntities. Change handlers are then
            // attached again.
            if (!ExtranSystem.IsGips)
            {
                (netzansichtOwner?.GetView() as INetzansichtPropertyChanged)?.ResumePropertyChanged(false, false);
            }
            else if (gipsPendingChange != null)
            {
                if (gipsPendingChange.Count > 100)
                {
                    MessageBox.Show(Resources.NetzansichtAktualisieren);
                }
                else
                {
                    netzansichtOwner.UpdateEntities(gipsPendingChange, true);
                }
                AddRemovePropertyChangedEventHandler(add: true);
            }
        }
        // Hierarchical types rebuild the table so child-derived columns follow the changed values.
        if (DefaultEntity2 != null)
        {
            Init(useShowExtGlobal: false);
        }
    }

    /// <summary>
    /// A name already used by a group aborts. Otherwise the new group is offered every element of
    /// liste through TryAddEntity, which decides per element whether it joins.
    /// </summary>
    protected override void btnNewGroup_Click(object sender, EventArgs e)
    {
        FrmGruppeBezeichnung groupDetails = new FrmGruppeBezeichnung();
        groupDetails.Kommentar = string.Format(Resources.GruppeTabelleKommentar, Text);
        if (groupDetails.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        if (ExtranSystem.GetByName<GruppeDO>(groupDetails.Gruppe) != null)
        {
            MessageBox.Show(string.Format(Resources.GruppeVorhanden, groupDetails.Gruppe));
            return;
        }
        GruppeDO grp = ExtranSystem.CreateEntity<GruppeDO>();
        grp.Name = groupDetails.Gruppe;
        grp.Kommentar = groupDetails.Kommentar;
        foreach (Objekttyp item in liste)
        {
            grp.TryAddEntity(item);
        }
        MessageBox.Show(string.Format(Resources.GruppeErzeugt, groupDetails.Gruppe));
    }

    protected override void btnInfo_Click(object sender, EventArgs e)
    {
        if (BaseEntity.CreateEntity<Objekttyp>() is Objekttyp entity)
        {
            entity.EvdaniaSystem = ExtranSystem;
            entity.ShowHelp();
        }
    }

    /// <summary>
    /// The child table comes from the catalog's Detail entry or else the child type's name. The
    /// title reads "child display name (parent display name)", which needs DefaultEntity2 to be
    /// set.
    /// </summary>
    protected override void mnuOpenChildTable_Click(object sender, EventArgs e)
    {
        string detail = GetKatalogdefinitionTabelle()?.Detail;
        if (string.IsNullOrEmpty(detail))
        {
            detail = DefaultEntity2.GetType().Name;
        }
        KatalogdefinitionTabelle katalog = GetKatalogdefinitionTabelle(detail);
        netzansichtOwner.ShowChildObjectDialog((object)defaultObject as IHierarchicalObject, katalog, GetKatalogdefinitionTabelle(DefaultEntity2.GetType().Name)?.DisplayName + " (" + GetKatalogdefinitionTabelle()?.DisplayName + ")");
    }

    /// <summary>
    /// Needs at least three columns, with the header's second and third cells both exactly "Name".
    /// Each data row supplies a pair from cells 1 and 2, and cells are split on tabs and carriage
    /// returns. The pairs are applied to all entities of the type in the system, not only the
    /// filtered rows.
    /// </summary>
    protected override void mnuMassenumbenennung_Click(object sender, EventArgs e)
    {
        FrmTabelledialog.ClipboardValidationResult valResult = CheckClipboardMayHaveData();
        if (!valResult.BatchUpdatePossible || valResult.NumberOfColumns < 3)
        {
            return;
        }
        string[] strZeilen = HelperClass.PrepareClipboardText();
        Cursor = Cursors.WaitCursor;
        grid.SuspendBinding();
        ExtranSystem.NotifyImportStartet();
        List<FrmTabelledialog.InfoReasonValueNotChanged> listeFehler = new List<FrmTabelledialog.InfoReasonValueNotChanged>();
        try
        {
            string[] columns = strZeilen[0].Split(new string[2] { "\t", "\r" }, StringSplitOptions.None);
            if (columns.Length < 3)
            {
                throw new ValidationException(Resources.MassenumbenennungbenötigtmindestensDreiSpalten);
            }
            if (columns[1] != "Name" || columns[2] != "Name")
            {
                throw new ValidationException(Resources.MassenumbenennungSpaltenkopfZweiteUndDritteSpalteMussNameSein);
            }
            List<EvdaniaKeyValuePair<string, string>> nameExchange = new List<EvdaniaKeyValuePair<string, string>>();
            int rowNumber = 1;
            for (int j = 1; j < strZeilen.Length; j++)
            {
                string[] row = strZeilen[j].Split(new string[2] { "\t", "\r" }, StringSplitOptions.None);
                // rowNumber counts data rows from 1, so a short first data row reports row 1.
                if (row.Length < 3)
                {
                    throw new ValidationException(string.Format(Resources.ZeileDerZwischenablageEnthaeltWenigerAlsNSpalten, rowNumber, 3));
                }
                nameExchange.Add(new EvdaniaKeyValuePair<string, string>(row[1], row[2]));
                rowNumber++;
            }
            List<EvdaniaObjektDO> objekte = ExtranSystem.GetList<Objekttyp>().Cast<EvdaniaObjektDO>().ToList();
            BatchRenamer batchRenamer = new BatchRenamer();
            batchRenamer.ApplyRenaming(objekte, nameExchange.ToArray());
            if (ExtranSystem.IsGips)
            {
                netzansichtOwner.UpdateEntities(objekte, false);
            }
        }
        catch (ValidationException ex)
        {
            // Validation failures end the run as AbbruchWgFehler; other exceptions are logged and
            // recorded as Others.
            FrmTabelledialog.InfoReasonValueNotChanged ent = new FrmTabelledialog.InfoReasonValueNotChanged
            {
                Kommentar = ex.Message,
                Reason = FrmTabelledialog.EReasonValueNotChanged.AbbruchWgFehler
            };
            listeFehler.Add(ent);
        }
        catch (Exception ex)
        {
            Evdania.IO.Logger.Log.Message(ex);
            FrmTabelledialog.InfoReasonValueNotChanged ent = new FrmTabelledialog.InfoReasonValueNotChanged
            {
                Kommentar = ex.Message,
                Reason = FrmTabelledialog.EReasonValueNotChanged.Others
            };
            listeFehler.Add(ent);
        }
        finally
        {
            Cursor = Cursors.Default;
            InformUserAboutResult(listeFehler, Resources.FehlerBeiMassenumbenennung, Resources.MassenumbenennungErfolgreichDurchgefuehrt);
        }
        // Binding and the import end are restored after the finally block, in the same order as in
        // paste.
        grid.ResumeBinding();
        ExtranSystem.NotifyImportBeendet(false);
    }
}
