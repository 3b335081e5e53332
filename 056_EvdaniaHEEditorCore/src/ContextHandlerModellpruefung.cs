/*
 * Context-menu handlers for the model-check result grids. Each handler maps the current,
 * highlighted or listed grid rows to model objects. The base class holds the system, the menu and
 * the network-view owner. It runs the shared actions (creating a group, colouring, copying,
 * zooming, selecting, deleting, enabling menu items) on top of three virtual lookups: GetObject
 * for the current element, GetSelectedObjects for the highlighted rows and GetObjectList for the
 * whole list. The grid-based subclasses override these lookups, mostly by resolving row names
 * through the system. Their constructors set the flags and capabilities that SetActive and the
 * caller read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Evdania.HE_Editor.Core.ModellPruefung;
using ExtranZeitschritt = Evdania.HE_Editor.Core.ModellPruefung.ExtranZeitschritt;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using C1.Win.TrueDBGrid;
using System;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The base versions of the lookups return null or empty lists. Without overrides, the dialog,
    /// zoom, select and delete actions do nothing, and group creation and colouring receive no
    /// elements.
    /// </summary>
    public class ContextHandlerModellpruefung
    {
        /// <summary>
        /// Used for name lookups, deletions and getting the current view. Einfaerben returns early
        /// when it is null, and DeleteElement does not ask when it is null.
        /// </summary>
        protected EvdaniaSystem system;
        /// <summary>
        /// Its items are enabled or disabled by fixed names in SetActive.
        /// DoppelteSchaechteContextModellpruefung also reads its Tag.
        /// </summary>
        protected ContextMenuStrip mnu;
        /// <summary>
        /// May be null, in which case Zoom and SelectElementAsync do nothing.
        /// </summary>
        protected INetzansichtOwner netzansicht;

        /// <summary>
        /// Gibt an, ob eine Gruppe erzeugt werden kann
        /// </summary>
        public bool CanGroup { get; protected set; }
        /// <summary>
        /// Gibt an, ob Elemente eingefärbt werden können
        /// </summary>
        public bool CanColor { get; protected set; }

        /// <summary>
        /// SetActive combines each of these flags with HasData. Subclass constructors clear them to
        /// keep delete, zoom or network-view selection disabled even when data is present.
        /// </summary>
        protected bool mnuLoeschen = true;
        protected bool mnuZoom = true;
        protected bool mnuNetzansichtSelect = true;
        /// <summary>
        /// Gates all four menu items in SetActive. The dialog item depends on this value alone.
        /// </summary>
        public bool HasData { get; set; }

        public ContextHandlerModellpruefung(EvdaniaSystem system, ContextMenuStrip mnu, INetzansichtOwner owner)
        {
            this.system = system;
            this.mnu = mnu;

            this.netzansicht = owner;

            CanGroup = false;
            CanColor = false;
            HasData = false;
        }

        /// <summary>
        /// Liefert (je nach ausgewähltem Element) das aktuelle Objekt
        /// </summary>
        /// <returns></returns>
        public virtual ModellObjektDO GetObject()
        {
            // The base has no current element, so ShowElementDialog, Zoom and SelectElementAsync
            // stay inactive unless a subclass overrides this.
            return null;
        }

        public virtual List<ModellObjektDO> GetSelectedObjects()
        {
            // An empty list makes DeleteElement return false without showing its question.
            return new List<ModellObjektDO>();
        }
        /// <summary>
        /// Liefert die aktuell zu bearbeitende Objektliste
        /// </summary>
        /// <returns></returns>
        public virtual List<ModellObjektDO> GetObjectList()
        {
            // With this empty base list, GruppeErzeugen still creates an empty group and
            // Einfaerben passes two empty dictionaries to the view.
            return new List<ModellObjektDO>();
        }

        public virtual void ShowElementDialog()
        {
            GetObject()?.ShowDialog();
        }

        /// <summary>
        /// The user enters a name and comment. If a group with that name already exists, the user
        /// must confirm, and that group is deleted before the group is fetched again by the same
        /// name. All groupable, non-null objects from GetObjectList are then offered to it.
        /// </summary>
        public void GruppeErzeugen()
        {
            FrmGruppeBezeichnung frm = new FrmGruppeBezeichnung();
            frm.Kommentar = Resources.GruppeAusPruefung;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                GruppeDO neuerName = system.GetByName<GruppeDO>(frm.Gruppe);
                if (neuerName != null)
                {
                    // Answering No leaves the existing group as it is and creates nothing.
                    if (MessageBox.Show(Resources.GruppeNameExistiertSchon, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    system.Delete(neuerName);
                }
                // With the flag set, the result is used without a null check, so this call must
                // yield a group for the name.
                neuerName = system.GetByName<GruppeDO>(frm.Gruppe, true);
                neuerName.Kommentar = frm.Kommentar;

                // Null entries are skipped, because several AddToList overrides add the result of
                // a name lookup without checking it. Elements that cannot be part of a group are
                // skipped too, and the result of TryAddEntity is not evaluated.
                foreach (ModellObjektDO element in GetObjectList())
                {
                    if (element != null)
                    {
                        if (element.CanBePartOfGroup())
                        {
                            neuerName.TryAddEntity(element);
                        }
                    }
                }

                // The confirmation is shown even when no element was added.
                MessageBox.Show(string.Format(Resources.GruppeErzeugt, frm.Gruppe));
            }
        }

        /// <summary>
        /// Does nothing when the system is missing or the current view cannot colour elements.
        /// Nodes and edges go to the view in two separate calls.
        /// </summary>
        public void Einfaerben(Color farbe)
        {
            if (system == null)
            {
                return;
            }
            INetzansichtEinfaerben eNet = system.GetView() as INetzansichtEinfaerben;
            if (eNet != null)
            {
                List<ModellObjektDO> liste = GetObjectList();
                Dictionary<ModellObjektDO, EvdaniaColor> elements = new Dictionary<ModellObjektDO, EvdaniaColor>();
                EvdaniaColor farb = new EvdaniaColor(farbe);

                // The type check also drops null entries and anything that is neither a node nor
                // an edge, and ContainsKey drops repeats. Example: the list [K1, E1, K1, null]
                // gives {K1} in this pass and {E1} in the next.
                foreach (ModellObjektDO item in liste)
                {
                    if ((item is KnotenDO) && (!elements.ContainsKey(item)))
                    {
                        elements.Add(item, farb);
                    }
                }
                eNet.Einfaerben(elements);

                // A fresh dictionary, so the second call carries edges only.
                elements = new Dictionary<ModellObjektDO, EvdaniaColor>();
                foreach (ModellObjektDO item in liste)
                {
                    if ((item is KanteDO) && (!elements.ContainsKey(item)))
                    {
                        elements.Add(item, farb);
                    }
                }
                eNet.Einfaerben(elements);
            }
        }

        public void Kopieren()
        {
            // The text comes from GetClipboardText, which subclasses override.
            Clipboard.SetText(GetClipboardText());
        }
        protected virtual string GetClipboardText()
        {
            return string.Empty;
        }

        public void Zoom()
        {
            if (netzansicht != null)
            {
                ModellObjektDO element = GetObject();
                if (element != null)
                {
                    // The view locates the element by name, object type and id together.
                    netzansicht.DoZoomToObj(element.Name, element.Objektart, element.Id);
                }
            }
        }
        /// <summary>
        /// Selects only the current element in the network view. Any exception from the view is
        /// shown in a message box and not passed on to the caller.
        /// </summary>
        public async Task SelectElementAsync()
        {
            if (netzansicht != null)
            {
                ModellObjektDO element = GetObject();
                if (element != null)
                {
                    try
                    {
                        await netzansicht.SelectElements(new List<ModellObjektDO>() { element });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only when the selection is non-empty, the system is present and the user answers
        /// Yes. The question shows the element count. Because the condition short-circuits, the
        /// message box appears only after the first two checks pass. Returns true exactly when the
        /// deletions were run.
        /// </summary>
        public virtual bool DeleteElement()
        {
            List<ModellObjektDO> liste = GetSelectedObjects();
            if ((liste.Count > 0) && (system != null) && (MessageBox.Show(string.Format(Resources.View_ElementeLoeschenFrage, liste.Count),
                    Resources.View_ElementLoeschenCaption, MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                foreach (ModellObjektDO item in liste)
                {
                    system.Delete(item);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// SetActive looks the items up by fixed keys. A missing key yields null, and the resulting
        /// exception is swallowed, which leaves that item and the items after it unchanged.
        /// Example: mnuZoom false and HasData true disables zoom but enables delete, selection and
        /// the dialog.
        /// </summary>
        public void SetActive()
        {
            try
            {
                ((ToolStrip)mnu).Items["mnuKnotenLoeschen"].Enabled = mnuLoeschen && HasData;
                ((ToolStrip)mnu).Items["mnuKnotenZoom"].Enabled = mnuZoom && HasData;
                ((ToolStrip)mnu).Items["mnuKnotenAuswahl"].Enabled = mnuNetzansichtSelect && HasData;
                ((ToolStrip)mnu).Items["mnuKnotenDialog"].Enabled = HasData;
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Rows describe rule violations. Delete, zoom and network selection stay disabled, and the
    /// dialog opens the rule named by the row.
    /// </summary>
    internal class RegelnContextModellpruefung : GridContextHandlerModellpruefung
    {
        public RegelnContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = false;
            mnuZoom = false;
            mnuNetzansichtSelect = false;
        }
        public override void ShowElementDialog()
        {
            // Rows of another type, or no current row, open nothing.
            if (grid.CurrentDataBoundItem is Regelverletzung row)
            {
                RegelDO regel = system.GetByName<RegelDO>(row.Name);
                if (regel != null)
                {
                    regel.ShowDialog();
                }
            }
        }
    }
    /// <summary>
    /// Rows are Extran time steps. The dialog opens the parameter set whose name the row carries.
    /// </summary>
    internal class ExtranZeitschrittContextModellpruefung : GridContextHandlerModellpruefung
    {
        public ExtranZeitschrittContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = false;
            mnuZoom = false;
            mnuNetzansichtSelect = false;
        }
        public override void ShowElementDialog()
        {
            if (grid.CurrentDataBoundItem is ExtranZeitschritt row)
            {
                ExtranParametersatzDO parameter = system.GetByName<ExtranParametersatzDO>(row.Name);
                if (parameter != null)
                {
                    parameter.ShowDialog();
                }
            }
        }
    }
    /// <summary>
    /// Each row names a node with its outgoing and incoming edge. The current element is the node,
    /// and the group and colour list contains all three objects.
    /// </summary>
    internal class AbsturzContextModellpruefung : GridContextHandlerModellpruefung
    {
        public AbsturzContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = false;
            CanColor = true;
            CanGroup = true;
        }
        public override ModellObjektDO GetObject()
        {
            AbsturzAufsprung absturz = grid.CurrentDataBoundItem as AbsturzAufsprung;
            if (absturz != null)
            {
                return system.GetByName<KnotenDO>(absturz.Knoten);
            }
            return null;
        }
        /// <summary>
        /// The lookups are not checked. A name that is not found adds null, which GruppeErzeugen
        /// and Einfaerben skip.
        /// </summary>
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            if (!(obj is AbsturzAufsprung absturz))
            {
                return;
            }
            ModellObjektDO knoten = system.GetByName<KnotenDO>(absturz.Knoten);
            liste.Add(knoten);
            ModellObjektDO kante = system.GetByName<KanteDO>(absturz.Abgehend);
            liste.Add(kante);
            kante = system.GetByName<KanteDO>(absturz.Zufuehrend);
            liste.Add(kante);
        }
    }

    #region NullKoordinate
    /// <summary>
    /// Each row names an element and may record its exact type. That type tells elements apart that
    /// share a name, and the node lookup is used when no type is recorded.
    /// </summary>
    internal class NullKoordinatenContextModellpruefung : GridContextHandlerModellpruefung
    {
        public NullKoordinatenContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = true;
            CanColor = true;
            CanGroup = true;
        }
        public override ModellObjektDO GetObject()
        {
            NullKoordinate row = grid.CurrentDataBoundItem as NullKoordinate;
            if (row != null)
            {
                Type t = row.NetzElementType;
                if (t != null)
                {
                    // The predicate compares exact runtime types, so an instance of a subclass of
                    // t does not match.
                    return system.GetByNameCondition<ModellObjektDO>(row.Name, elem => elem.GetType() == t, false);
                }
                return system.GetByName<KnotenDO>(row.Name);
            }
            return null;
        }
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            // Rows that are flagged as exempt from the coordinate check are never added.
            if (!(obj is NullKoordinate row) || !row.ShouldThisObjectBeChekedOnNullCoordinates)
            {
                return;
            }
            // A row is skipped only when both coordinates are present and non-zero. X=0, Y=5 and
            // X=3, Y=null are added, while X=3, Y=4 is not. This lookup goes by name alone and
            // does not use the recorded type.
            if ((row.X != null) && (row.X != 0) && (row.Y != null) && (row.Y != 0))
            {
                return;
            }
            ModellObjektDO knoten = system.GetByName<ModellObjektDO>(row.Name);
            liste.Add(knoten);
        }
        /// <summary>
        /// With no highlighted rows, the current row is used, and it may be null. Highlighted rows
        /// are looked up by the type the row records, or as nodes when it records none.
        /// </summary>
        public override List<ModellObjektDO> GetSelectedObjects()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            if (((ICollection)grid.SelectedRows).Count == 0)
            {
                liste.Add(GetObject());
            }
            else
            {
                // SelectedRows holds row indices, which GetDataBoundItem turns back into the bound
                // row objects.
                foreach (int index in (ICollection)grid.SelectedRows)
                {
                    NullKoordinate row = grid.GetDataBoundItem(index) as NullKoordinate;
                    Type t = row.NetzElementType;
                    liste.Add(t != null ? system.GetByNameCondition<ModellObjektDO>(row.Name, elem => elem.GetType() == t, false) : system.GetByName<KnotenDO>(row.Name));
                }
            }
            return liste;
        }
    }
    #endregion

    #region SammelGruppe
    /// <summary>
    /// The current element is looked up by the row's name together with the runtime type of its
    /// Element. The list and selection lookups take that Element directly, without a lookup.
    /// </summary>
    internal class SammelGruppeEindeutigContextModellpruefung : GridContextHandlerModellpruefung
    {
        public SammelGruppeEindeutigContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = true;
            CanColor = true;
            CanGroup = true;
        }
        public override ModellObjektDO GetObject()
        {
            SammelGruppeUneindeutig row = grid.CurrentDataBoundItem as SammelGruppeUneindeutig;
            if (row != null)
            {
                Type t = row.Element.GetType();
                if (t != null)
                {
                    return system.GetByNameCondition<ModellObjektDO>(row.Name, elem => elem.GetType() == t, false);
                }
                return system.GetByName<KnotenDO>(row.Name);
            }
            return null;
        }
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            if (obj != null)
            {
                SammelGruppeUneindeutig row = obj as SammelGruppeUneindeutig;
                // The stored element is added as it is, so no name lookup can fail here.
                liste.Add(row.Element);
            }
        }
        public override List<ModellObjektDO> GetSelectedObjects()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            if (((ICollection)grid.SelectedRows).Count == 0)
            {
                liste.Add(GetObject());
            }
            else
            {
                foreach (int index in (ICollection)grid.SelectedRows)
                {
                    SammelGruppeUneindeutig row = grid.GetDataBoundItem(index) as SammelGruppeUneindeutig;
                    liste.Add(row.Element);
                }
            }
            return liste;
        }
    }
    #endregion

    #region Haltungslänge
    /// <summary>
    /// Rows carry the pipe itself in Haltung, so no name lookup is needed. Delete stays disabled.
    /// </summary>
    internal class HaltungslaengeContextModellpruefung : GridContextHandlerModellpruefung
    {
        public HaltungslaengeContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            CanColor = true;
            CanGroup = true;
            mnuLoeschen = false;
        }

        public override ModellObjektDO GetObject()
        {
            return (grid.CurrentDataBoundItem as HaltungslaengeAbweichung).Haltung;
        }
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            // Rows without a pipe are left out of the list. The current-row and selection paths
            // add Haltung without this check.
            if (!(obj is HaltungslaengeAbweichung row))
            {
                return;
            }
            if (row.Haltung == null)
            {
                return;
            }
            liste.Add(row.Haltung);
        }
        public override List<ModellObjektDO> GetSelectedObjects()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            if (((ICollection)grid.SelectedRows).Count == 0)
            {
                liste.Add(GetObject());
            }
            else
            {
                foreach (int index in (ICollection)grid.SelectedRows)
                {
                    HaltungslaengeAbweichung row = grid.GetDataBoundItem(index) as HaltungslaengeAbweichung;
                    liste.Add((row.Haltung));
                }
            }
            return liste;
        }
    }
    #endregion

    #region Schaeche
    /// <summary>
    /// The grid is bound directly to node objects, so rows are used as they are. Delete keeps the
    /// base default and stays enabled.
    /// </summary>
    internal class EinzelschachtContextModellpruefung : GridContextHandlerModellpruefung
    {
        public EinzelschachtContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            CanColor = true;
            CanGroup = true;
        }

        public override ModellObjektDO GetObject()
        {
            return grid.CurrentDataBoundItem as KnotenDO;
        }
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            if (!(obj is KnotenDO row))
            {
                return;
            }
            liste.Add(row);
        }
        public override List<ModellObjektDO> GetSelectedObjects()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            if (((ICollection)grid.SelectedRows).Count == 0)
            {
                liste.Add(GetObject());
            }
            else
            {
                foreach (int index in (ICollection)grid.SelectedRows)
                {
                    KnotenDO row = grid.GetDataBoundItem(index) as KnotenDO;
                    liste.Add(row);
                }
            }
            return liste;
        }
    }
    /// <summary>
    /// Each row names two nodes that duplicate each other. The menu's Tag chooses which of them is
    /// the current element.
    /// </summary>
    internal class DoppelteSchaechteContextModellpruefung : GridContextHandlerModellpruefung
    {
        public DoppelteSchaechteContextModellpruefung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            CanColor = true;
            CanGroup = true;
        }

        public override ModellObjektDO GetObject()
        {
            DoppelteSchaechte doppelt = grid.CurrentDataBoundItem as DoppelteSchaechte;
            if (doppelt == null)
            {
                return null;
            }
            // mnu.Tag must hold a boxed int whenever a row is current, because the unboxing cast
            // fails otherwise. A value of 0 picks the first node, 1 picks the second, and any
            // other value gives null.
            switch ((int)mnu.Tag)
            {
                case 0: return system.GetByName<KnotenDO>(doppelt.Knoten1);
                case 1: return system.GetByName<KnotenDO>(doppelt.Knoten2);
                default:
                    return null;
            }
        }
        protected override void AddToList(List<ModellObjektDO> liste, object obj)
        {
            if (!(obj is DoppelteSchaechte doppelt))
            {
                return;
            }
            // Both nodes of the pair are added, so grouping and colouring cover each of them.
            liste.Add(system.GetByName<KnotenDO>(doppelt.Knoten1));
            liste.Add(system.GetByName<KnotenDO>(doppelt.Knoten2));
        }
        public override List<ModellObjektDO> GetSelectedObjects()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            // Only the current row's element is returned. With highlighted rows the list stays
            // empty, and DeleteElement then returns false without asking.
            if (((ICollection)grid.SelectedRows).Count == 0)
            {
                liste.Add(GetObject());
            }
            return liste;
        }
    }
    #endregion

    #region HochTief
    /// <summary>
    /// The grid is bound to a DataSet in which column 0 of each row holds an element name. Delete
    /// stays disabled.
    /// </summary>
    internal class HochTiefContextModellpreufung : GridContextHandlerModellpruefung
    {
        public HochTiefContextModellpreufung(EvdaniaSystem system, C1TrueDBGrid grid, ContextMenuStrip mnu, INetzansichtOwner owner)
            : base(system, grid, mnu, owner)
        {
            mnuLoeschen = false;
            CanColor = true;
            CanGroup = true;
        }
        public override ModellObjektDO GetObject()
        {
            DataRowView row = grid.CurrentDataBoundItem as DataRowView;
            if (row != null)
            {
                // The direct cast requires column 0 to hold a string. A DBNull value would make it
                // fail.
                string name = (string)row[0];
                return system.GetByName<KnotenDO>(name);
            }
            return null;
        }
        /// <summary>
        /// The list covers every row of both tables, regardless of the selection. Table 0 holds
        /// node names and table 1 holds edge names. Example: node rows "S1" and "S2" and an edge
        /// row "H1" give [S1, S2, H1], and names that are not found add null.
        /// </summary>
        public override List<ModellObjektDO> GetObjectList()
        {
            List<ModellObjektDO> liste = new List<ModellObjektDO>();
            foreach (var item in (grid.DataSource as System.Data.DataSet).Tables[0].Rows)
            {
                string eleName = (item as System.Data.DataRow)[0].ToString();
                ModellObjektDO knoten = system.GetByName<KnotenDO>(eleName);
                liste.Add(knoten);
            }
            foreach (var item in (grid.DataSource as System.Data.DataSet).Tables[1].Rows)
            {
                string eleName = (item as System.Data.DataRow)[0].ToString();
                ModellObjektDO kante = system.GetByName<KanteDO>(eleName);
                liste.Add(kante);
            }
            return liste;
        }
    }
    #endregion
}
