/*
 * Shows an Extran model network on a map in the editor and serves many editor interfaces:
 * selection, filtering, longitudinal sections, coloring, rain rasters and map export. The
 * constructor installs an EditorLayerManager as the shared layerManager, and nearly every member
 * casts it back to that type and forwards the call. The ExtranSystem setter passes the model to
 * that layer manager as well, so it must be set before ShowExtranSystem, DatenbankName, deletion
 * or grouping are used, since these read extranSystem without a null check. The editorManager
 * given to the constructor supplies the settings, the wait cursor, longitudinal-section display
 * and the assignment-line generators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using C1.Win.SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Editor.Properties;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor
{
    public class EvdaniaEditorView : EvdaniaView, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle, IEvdaniaLaengsschnittNetzansicht, INetzansichtEinfaerben,
        INetzansichtPropertyChanged, IEditorView, IRasterView
    {
        /// <summary>
        /// Set once in the constructor and never replaced; ElementeLoeschen also drives its Cursor,
        /// so a long delete shows the wait cursor on the editor as well as on the map.
        /// </summary>
        private IEditorManager editorManager;
        /// <summary>
        /// Stays null until the ExtranSystem setter runs; CheckIsDbAvailable and
        /// GetProjectUpperLeftCorner test for that, while most other members read it directly.
        /// </summary>
        private ExtranSystem extranSystem;

        /// <summary>
        /// Null after construction; ShowExtranSystem writes the model file name into it only when a
        /// label has been assigned.
        /// </summary>
        public ToolStripStatusLabel TextModelldatenbank { get; set; }

        /// <summary>
        /// Null after construction; UpdateStatus writes the selection count here only when a label
        /// has been assigned.
        /// </summary>
        public ToolStripStatusLabel TextSelection { get; set; }

        /// <summary>
        /// Prüft, ob genau 1 Element vom Typ T selektiert ist
        /// </summary>
        public bool IsSingleElementSelected<T>()
        {
            // Counts the selected entities that are T and stops at the second match, because two
            // is already enough for a false result; for example [KnotenDO, KanteDO, KnotenDO] with
            // T = KnotenDO breaks with a count of 2.
            List<IBusinessEntity> list = ((EditorLayerManager)layerManager).GetListeSelektiert();
            int iCount = 0;
            foreach (IBusinessEntity entity in list)
            {
                if (entity is T)
                {
                    iCount++;
                    if (iCount > 1)
                    {
                        break;
                    }
                }
            }
            // An empty selection or one with no T leaves the count at 0, so the result is false as
            // well.
            return iCount == 1;
        }

        /// <summary>
        /// Returns the single selected element of type T, or null when there is none or more than
        /// one. A T that is not a EvdaniaObjektDO is also returned as null.
        /// </summary>
        public EvdaniaObjektDO GetSelectedElement<T>()
        {
            EvdaniaObjektDO selectedElement = null;

            List<IBusinessEntity> list = ((EditorLayerManager)layerManager).GetListeSelektiert();
            int iCount = 0;
            foreach (IBusinessEntity entity in list)
            {
                if (entity is T)
                {
                    selectedElement = entity as EvdaniaObjektDO;
                    iCount++;
                    if (iCount > 1)
                    {
                        // A second match clears the remembered element, so an ambiguous selection
                        // such as two KanteDO returns null rather than the last one seen.
                        selectedElement = null;
                        break;
                    }
                }
            }
            return selectedElement;
        }

        /// <summary>
        /// Each get creates a new delegate, but delegates compare equal by target and method, so
        /// one taken from a later get still unsubscribes one added earlier.
        /// </summary>
        public PropertyChangedEventHandler aPropertyChangedEventHandler
        {
            get
            {
                return new PropertyChangedEventHandler(entity_PropertyChanged);
            }
        }

        /// <summary>
        /// Reacts only when a KanteDO changes its SchachtOben or SchachtUnten; other senders and
        /// other property names pass through without effect.
        /// </summary>
        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            KanteDO kante = sender as KanteDO;
            if (null != kante)
            {
                // Comparing with the Old value means that setting a shaft to the value it already
                // had raises no warning.
                if ((e.PropertyName == KanteDO.KanteDOPropertyNames.SchachtOben && kante.SchachtOben != kante.SchachtObenOld)
                    || (e.PropertyName == KanteDO.KanteDOPropertyNames.SchachtUnten && kante.SchachtUnten != kante.SchachtUntenOld))
                {
                    // Only an edge that had a bend shows the warning before UpdateGeometry
                    // rebuilds its geometry from the new shafts; a straight edge is left as it is.
                    if (kante.WasHaltungMitKnick)
                    {
                        MessageBox.Show(Resources.LostGeometryWarning, Resources.Warnung);
                        kante.UpdateGeometry();
                    }
                }
            }
        }

        public string DatenbankName
        {
            get
            {
                // Throws if no model is set or it has no ModelDatabase; check CheckIsDbAvailable
                // first when that can happen.
                return extranSystem.ModelDatabase.Basename;
            }
        }

        public EvdaniaEditorView(EvdaniaMap map, C1SuperTooltip tt, IEditorManager editorManager)
            : base(map)
        {
            // Starts with the default coordinate system; ShowExtranSystem later switches to the
            // model's own one when the model has one.
            map.Projection = Evdania.Gis.UI.EvdaniaView.Koordinatensystem;
            ContextMenuHandler.EditorManager = editorManager;
            this.editorManager = editorManager;
            produktEinstellungen = editorManager.CreateEinstellung();
            FesteEinstellungen = editorManager.CreateFesteEinstellung();
            // Einstellungen and EinfaerbenEinstellungen are set through the type names, so they
            // are shared by every feature layer, and a second view built later replaces them for
            // all layers.
            EvdaniaBaseFeatureLayer.Einstellungen = FesteEinstellungen;
            EvdaniaFeatureLayer.EinfaerbenEinstellungen = new EvdaniaEinfaerbenEinstellungen(FesteEinstellungen.KnotenSizeEingefaerbt, FesteEinstellungen.KanteWidthEingefaerbt);
            // Created only after the settings above are in place, so layers it creates can read
            // them; this EditorLayerManager is the one every cast in the class expects.
            layerManager = new EditorLayerManager(map, tt, this)
            {
                TooltipProvider = editorManager.GetTooltip
            };

            TextModelldatenbank = null;
            TextSelection = null;
            map.LayerManager = layerManager;
            // Every zoom change of the map is passed on as ListeZoomVerlaufChanged with this view
            // as sender, so listeners need not subscribe to the map.
            map.ZoomChangedEvent += (sender, args) => ListeZoomVerlaufChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ausgelöst, wenn sich der Zoomverlauf der Karte ändert (neuer Ausschnitt, zurück, vor, zurückgesetzt).
        /// </summary>
        public event EventHandler ListeZoomVerlaufChanged;

        /// <summary>
        /// Leert die Netzansicht (das Modell ist geschlossen); mit resetZoomScaleList beginnt auch der Zoomverlauf neu.
        /// </summary>
        public void ResetNetzansicht(bool resetZoomScaleList)
        {
            // The event below is raised whether or not the zoom history is cleared, so listeners
            // refresh their back and forward state in both cases.
            layerManager.ClearMap();
            if (resetZoomScaleList)
            {
                map.ClearZoomHistory();
            }
            ListeZoomVerlaufChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Zeichnet die Objekte in ihrer aktuellen Farbe (ohne Farbe in der ihres Layers).
        /// </summary>
        public void RefreshColor()
        {
            layerManager.Einfaerben();
        }

        /// <summary>
        /// Zeigt nur die Objekte der Gruppe (invers: nur die übrigen); ohne Gruppenname alle.
        /// </summary>
        public void FilterByGroup(string gruppe, bool invers)
        {
            layerManager.FilterByGroup(gruppe, invers);
        }

        /// <summary>
        /// Leaves the text unchanged when the selected layer is not a feature layer; with the
        /// legend text "Kanten" and three selected features it shows "Kanten: 3 Elemente
        /// ausgewählt".
        /// </summary>
        protected override void UpdateStatus()
        {
            if (TextSelection is not null)
            {
                if (map.Layers.SelectedLayer is null)
                {
                    TextSelection.Text = "Keine Auswahl";
                }
                else
                {
                    IMapFeatureLayer? featureLayerToShow = map.Layers.SelectedLayer as IMapFeatureLayer;
                    if (featureLayerToShow is not null)
                    {
                        TextSelection.Text = string.Format("{0}: {1} Elemente ausgewählt",
                        featureLayerToShow.LegendText, featureLayerToShow.Selection.Count);
                    }
                }
            }
        }

        public void PrepareMap()
        {
            layerManager.PrepareMap();
        }

        public ExtranSystem ExtranSystem
        {
            get
            {
                return extranSystem;
            }
            set
            {
                // The layer manager gets the same system, so the two never refer to different
                // models as long as it is set only through this property.
                extranSystem = value;
                ((EditorLayerManager)layerManager).ExtranSystem = extranSystem;
            }
        }

        /// <summary>
        /// Uses the model's coordinate system when it has one and the default otherwise, then
        /// prepares the layers and draws them in that order; extranSystem must already be set.
        /// </summary>
        public void ShowExtranSystem()
        {
            // zunächst altes Projection des Systems holen
            ProjectionInfo? utmProj = extranSystem.Koordinatenbezugssystem;
            if (utmProj is not null)
            {
                map.Projection = utmProj;
            }
            else
            {
                map.Projection = Evdania.Gis.UI.EvdaniaView.Koordinatensystem;
            }

            layerManager.PrepareAdd();
            layerManager.ShowOnMap();

            if (TextModelldatenbank is not null)
            {
                // Only the file name part of ModelDatabaseName is shown, without its folders.
                TextModelldatenbank.Text = Path.GetFileName(extranSystem.ModelDatabaseName);
            }
        }

        public void SelectElements(List<ModellObjektDO> listObj, Boolean bClear)
        {
            // With bClear false the current selection is not cleared here before the new objects
            // are passed on.
            if (bClear)
            {
                NetzansichtClearSelection();
            }

            ((EditorLayerManager)layerManager).SelectElements(listObj);
        }

        /// <summary>
        /// Erzeugt einen Filterausdruck für alle selektierten Elemente einer Klasse
        /// </summary>
        /// <param name="className">Name der Klasse, für die der Filterausdruck erstellt werden soll</param>
        /// <param name="filterProperty">erstellt die Liste direkt über ein Feld
        /// (z.B. "Name", -> der Ausdruck wird nur aus den Bezeichnungen erstellt)</param>
        public string SelectionAsFilter(string className, string filterProperty = "Name")
        {
            // With the default "Name" the filter is built from the selected objects' names.
            return ((EditorLayerManager)layerManager).SelectionAsFilter(className, filterProperty);
        }

        public bool CanFilter(string className)
        {
            // Filtering is offered only for classes that have a layer in the map.
            return layerManager.ContainsLayerForClass(className);
        }

        public List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO
        {
            return ((EditorLayerManager)layerManager).GetListeSelektiert<T>();
        }

        public string SelectionAsFilter<T>() where T : BusinessEntity
        {
            // Names of the selected network objects of exactly the type T, taken from the layer
            // manager.
            List<String> list = ((EditorLayerManager)layerManager).GetListeSelektierteNetzobjekte(typeof(T));

            string filter = string.Empty;

            if (list.Count > 0)
            {
                filter = HelperClass.GetGridFilterAusdruck(list, "Name");
            }
            else
            {
                // An empty selection shows a message and returns an empty string, so callers must
                // treat an empty filter as nothing to filter.
                MessageBox.Show("Keine Auswahl vorhanden.");
            }

            return filter;
        }

        public void RemoveElementFromSystem(EvdaniaObjektDO element)
        {
            ((EditorLayerManager)layerManager).RemoveElementFromSystem(element);
        }

        public void FrmTabellendialog_FormClosed(Type objektTyp)
        {
        }

        public void FrmTabellendialog_Load(Type objektTyp)
        {
        }

        #region IInterfaceTabelle

        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl)
        {
            // Always returns true; the handler is called by the select function when the user
            // clicks a coordinate on the map.
            layerManager.SelectFunction.StartCoordSelect(evtHdl);
            return true;
        }

        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl, int clicks)
        {
            ((EditorSelectFunction)layerManager.SelectFunction).StartCoordSelect(evtHdl, clicks);
            return true;
        }

        public void StopToolWaitForMouseClickCoord()
        {
            layerManager.SelectFunction.StopCoordSelect();
        }

        #endregion IInterfaceTabelle

        #region INetzansichtSelektion

        public void ZoomToKanten(List<String> selectedEdges)
        {
            ((EditorLayerManager)layerManager).ZoomToKanten(selectedEdges);
        }

        #endregion INetzansichtSelektion

        #region IitwhLongitudinalSectionView

        /// <summary>
        /// Delete current selected elements of editor view
        /// </summary>
        /// <param name="mitFrage">If false, no question is made</param>
        public void ExecuteDeleteSelectedEntities(bool mitFrage)
        {
            // Nothing happens when no EvdaniaObjektDO is selected; one element uses the singular
            // question and more use the plural text with the count filled in.
            IList<EvdaniaObjektDO> list = GetListeSelektiert<EvdaniaObjektDO>();
            if (list.Count > 0)
            {
                string msg = "";
                if (list.Count == 1)
                {
                    msg = Resources.View_ElementLoeschenFrage;
                }
                else
                {
                    msg = string.Format(Resources.View_ElementeLoeschenFrage,
                        list.Count);
                }

                // With mitFrage false no dialog is shown and the selection is deleted at once.
                bool bLoeschen = true;

                if (mitFrage)
                {
                    bLoeschen = MessageBox.Show(msg, Resources.View_ElementLoeschenCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes;
                }

                if (bLoeschen)
                {
                    // Widens the element type to IBusinessEntity because ElementeLoeschen takes
                    // that list type.
                    ElementeLoeschen(list.ToList().ConvertAll<IBusinessEntity>(delegate(EvdaniaObjektDO ent) { return ent; }));
                }
            }
        }

        private void ElementeLoeschen(List<IBusinessEntity> listEntitiesToDelete)
        {
            // Above 50 elements the deletion is wrapped in import start and end notifications; 51
            // elements use them, 50 do not.
            bool bSendSpecialChangedEvents = listEntitiesToDelete.Count > 50;

            editorManager.Cursor = map.Cursor = Cursors.WaitCursor;
            // Processes pending messages so the wait cursor is drawn before the possibly long
            // delete loop starts.
            Application.DoEvents();

            if (bSendSpecialChangedEvents)
            {
                extranSystem.NotifyImportStartet();
            }

            try
            {
                foreach (IBusinessEntity element in listEntitiesToDelete)
                {
                    extranSystem.Delete(element);
                }
            }
            finally
            {
                // Running in finally means the end-of-import notification is sent and both cursors
                // are reset to the default even if a Delete throws.
                if (bSendSpecialChangedEvents)
                {
                    extranSystem.NotifyEntitiesDeleted(listEntitiesToDelete);
                    extranSystem.NotifyImportBeendet(false);
                }
                editorManager.Cursor = map.Cursor = Cursors.Default;
            }
        }

        public void ShowLaengsschnitt(Int32 id, TypLaengsschnitt laengsschnittDefintion)
        {
            editorManager.ShowLaengsschnitt(id, laengsschnittDefintion);
        }

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
        {
            // Looks the group up by its name to decide between replacing an existing group and
            // creating a new one.
            GruppeDO gruppeLS = extranSystem.GetByName<GruppeDO>(bezeichnung);
            if (null != gruppeLS)
            {
                // Answering anything but Yes keeps the existing group unchanged and returns
                // without creating anything.
                if (MessageBox.Show(String.Format(Resources.GruppeExistiert, bezeichnung), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // The existing group is emptied first so FromLaengsschnitt fills it only with the
                // section's nodes and edges.
                gruppeLS.RemoveAll();
            }
            else
            {
                gruppeLS = extranSystem.CreateEntity<GruppeDO>();
            }

            gruppeLS.FromLaengsschnitt(bezeichnung, kommentar, laengsschnittDefinition.Knotenliste, laengsschnittDefinition.Kantenliste);
        }

        /// <summary>
        /// Gibt zurück, ob ein Modell geladen ist
        /// </summary>
        public bool CheckIsDbAvailable()
        {
            // False when no model is set or the model has no database, true otherwise.
            if (null == extranSystem || null == extranSystem.ModelDatabase)
            {
                return false;
            }

            return true;
        }

        public string GetSelectedNetzansichtNodeName()
        {
            List<KnotenDO> listKnoten = ((EditorLayerManager)layerManager).GetListeSelektiert<KnotenDO>();
            if (listKnoten.Count > 0)
            {
                // The first selected node in the list the layer manager returns; an empty
                // selection gives an empty string.
                return listKnoten[0].Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the first selected node whose name differs from skipThisNode; with A and B
        /// selected and A skipped it returns B, and with only A selected it returns an empty
        /// string.
        /// </summary>
        private string GetSelectedNetzansichtNodeName(string skipThisNode)
        {
            List<KnotenDO> listKnoten = ((EditorLayerManager)layerManager).GetListeSelektiert<KnotenDO>();
            foreach (KnotenDO knoten in listKnoten)
            {
                if (knoten.Name != skipThisNode)
                {
                    return knoten.Name;
                }
            }
            return String.Empty;
        }

        public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
        {
            string s = GetSelectedNetzansichtNodeName(skipThisNode);
            // With no usable node selected, the first selected edge's upper shaft becomes the
            // start; that value is not compared with skipThisNode.
            if (String.IsNullOrEmpty(s))
            {
                List<KanteDO> listKanten = ((EditorLayerManager)layerManager).GetListeSelektiert<KanteDO>();
                // The loop reads only the first edge; with no selected edge s stays empty.
                foreach (KanteDO kante in listKanten)
                {
                    s = kante.SchachtOben;
                    break;
                }
            }

            return s;
        }

        public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
        {
            string s = GetSelectedNetzansichtNodeName(skipThisNode);
            // Same fallback as the start node, but takes the lower shaft of the first selected
            // edge as the end.
            if (String.IsNullOrEmpty(s))
            {
                List<KanteDO> listKanten = ((EditorLayerManager)layerManager).GetListeSelektiert<KanteDO>();
                foreach (KanteDO kante in listKanten)
                {
                    s = kante.SchachtUnten;
                    break;
                }
            }

            return s;
        }

        public string GetSelectedNetzansichtLinkName()
        {
            List<KanteDO> listKanten = ((EditorLayerManager)layerManager).GetListeSelektiert<KanteDO>();
            if (listKanten.Count > 0)
            {
                // The first selected edge's name, or an empty string when no edge is selected.
                return listKanten[0].Name;
            }
            return String.Empty;
        }

        public void SelectLinksInNetzansicht(List<String> listeLinks)
        {
            ((EditorLayerManager)layerManager).SelectLinksInNetzansicht(listeLinks);
        }

        public void DeSelectLinksInNetzansicht(List<String> listeLinks)
        {
            ((EditorLayerManager)layerManager).DeSelectLinksInNetzansicht(listeLinks);
        }

        public void DeSelectAllLinksInNetzansicht()
        {
            ((EditorLayerManager)layerManager).DeSelectAllLinksInNetzansicht();
        }

        public IEvdaniaNetzansichtLSLink GetNetzansichtLink(String linkName)
        {
            // Returns null for an unknown name; otherwise the KanteDO is wrapped for the
            // longitudinal-section code.
            KanteDO kante = extranSystem.GetByName<KanteDO>(linkName);
            if (null != kante)
            {
                return new NetzansichtLSLink(kante);
            }
            return null;
        }

        public IEvdaniaNetzansichtLSNode GetNetzansichtNode(String nodeName)
        {
            // Returns null for an unknown name; otherwise the KnotenDO is wrapped for the
            // longitudinal-section code.
            KnotenDO knoten = extranSystem.GetByName<KnotenDO>(nodeName);
            if (null != knoten)
            {
                return new NetzansichtLSNode(knoten);
            }
            return null;
        }

        public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown)
        {
            List<string> list = new List<string>();
            // Without a node the names of every KanteDO in the model are returned; with a node,
            // each of its links except linkKnown, judged by IsLinkEqual, and with linkKnown null
            // all its links.
            if (null != node)
            {
                foreach (IEvdaniaNetzansichtLSLink link in node.ListIthwLinks)
                {
                    if (null == linkKnown || !link.IsLinkEqual(linkKnown))
                    {
                        list.Add(link.Name);
                    }
                }
            }
            else
            {
                return extranSystem.GetList<KanteDO>().Select(k => k.Name).ToList();
            }

            return list;
        }

        /// <summary>
        /// Speichert einen relativen Dateipfad in ExtranSystem als Eigenschaft des selektierten ModellObjektDO-Elements.
        /// Dabei sind die Bedingungen zu beachten, die an die Dateipfad im ExtranSystem geknüpft sind.
        /// Wird diesen Bedingungen nicht entsprochen, wird false returned.
        /// </summary>
        /// <param name="fileName">relativer Dateipfad zu Längsschnittdatei</param>
        /// <returns>true-Einstellung gesichert, false-Einstellung nicht gesichert</returns>
        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
        {
            string strRelDateipfad = "";
            string strMsg = "";
            bool bReturn = false;

            // A name that fails validation against the longitudinal-section extension leaves
            // bReturn false and the message empty, so false is returned without any message.
            if (Projekteinstellung.ValidateDateiname(fileName, HelperClassLaengsschnitt.FileExtension))
            {
                bReturn = extranSystem.SaveProjEinstPathInDB(fileName,
                    out strRelDateipfad,
                    out strMsg);
            }
            if (bReturn)
            {
                // Erfolg
                editorManager.RelPathLaengsschnittdatei = strRelDateipfad;
                editorManager.ProjektEinstellgLaengsschnitt = projEinstellgLaengsschnitt;
            }
            else
            {
                // Fehlermeldung
                if (!string.IsNullOrEmpty(strMsg))
                {
                    MessageBox.Show(strMsg);
                }
            }
            return bReturn;
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            extranSystem.DeleteProjEinstPathInDB(relDateipfad);
            // The editor manager's longitudinal-section setting is cleared together with the
            // stored path.
            editorManager.ProjektEinstellgLaengsschnitt = null;
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            return extranSystem.GetIsRelDateipfadLaengsschnittdateiValid();
        }

        #endregion IitwhLongitudinalSectionView

        #region INetzansichtEinfaerben

        /// <summary>
        /// Colors the given objects, then updates the main form only if it implements
        /// IMainFormUpdateInfo: showing colors is switched on when colored objects exist, and the
        /// switch-off function is updated with false.
        /// </summary>
        public void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung)
        {
            ((EditorLayerManager)base.LayerManager).Einfaerben(zuordnung);

            if (Hauptformular is IMainFormUpdateInfo)
            {
                if (HatNetzObjekteMitColor)
                {
                    ((IMainFormUpdateInfo)Hauptformular).ToggleShowEinfaerbungen(true);
                }
                ((IMainFormUpdateInfo)Hauptformular).UpdateFunctSwitchOffEinfaerbungen(false);
            }
        }

        /// <summary>
        /// Same steps as the overload above, with named colored layers instead of single colors.
        /// </summary>
        public void Einfaerben(Dictionary<ModellObjektDO, NamedColoredLayer> zuordnung)
        {
            ((EditorLayerManager)base.LayerManager).Einfaerben(zuordnung);

            if (Hauptformular is IMainFormUpdateInfo)
            {
                if (HatNetzObjekteMitColor)
                {
                    ((IMainFormUpdateInfo)Hauptformular).ToggleShowEinfaerbungen(true);
                }
                ((IMainFormUpdateInfo)Hauptformular).UpdateFunctSwitchOffEinfaerbungen(false);
            }
        }

        /// <summary>
        /// Only this overload without arguments notifies the main form; the overloads for a
        /// subcategory or a list reset colors without telling it.
        /// </summary>
        public void ResetColor()
        {
            ((EditorLayerManager)base.LayerManager).ResetColor();

            if (Hauptformular is IMainFormUpdateInfo)
            {
                ((IMainFormUpdateInfo)Hauptformular).UpdateFunctSwitchOffEinfaerbungen(false);
            }
        }

        public void ResetColor(ESubKategorie subKategorie)
        {
            ((EditorLayerManager)base.LayerManager).ResetColor(subKategorie);
        }

        public void ResetColor(List<ModellObjektDO> list)
        {
            ((EditorLayerManager)base.LayerManager).ResetColor(list);
        }

        #endregion INetzansichtEinfaerben

        #region INetzansichtPropertyChanged

        public void SuspendPropertyChanged()
        {
            ((EditorLayerManager)layerManager).SuspendPropertyChanged();
        }

        /// <summary>
        /// Counterpart of SuspendPropertyChanged; by default view and zoom are not kept.
        /// </summary>
        public void ResumePropertyChanged(bool keepView = false, bool keepZoom = false)
        {
            ((EditorLayerManager)layerManager).ResumePropertyChanged(keepView, keepZoom);
        }

        public void SuspendOnEntityDeleted()
        {
            ((EditorLayerManager)layerManager).SuspendOnDeletedEntity();
        }

        /// <summary>
        /// Counterpart of SuspendOnEntityDeleted.
        /// </summary>
        public void ResumeOnEntityDeleted()
        {
            ((EditorLayerManager)layerManager).ResumeOnDeletedEntity();
        }

        #endregion INetzansichtPropertyChanged

        #region IEditorView

        public void ShowHelpOnEnumerations(Type type)
        {
            editorManager.ShowHelpOnEnumerations(type);
        }

        public void RefreshObjectType(Type typ)
        {
            ((EditorLayerManager)layerManager).RefreshObjectType(typ);
        }

        public void ScaleAndPositionBackgroundImage(String filePath,
            int transparenz,
            int? postionWithinGroupLayer)
        {
            ((INetzansichtOwnerEditor)editorManager.NetzansichtOwner).ScaleAndPositionBackgroundImage(filePath, transparenz, postionWithinGroupLayer);
        }

        public PointF GetProjectUpperLeftCorner()
        {
            // Starts at the largest X and the smallest Y so that the smallest X and largest Y of
            // the nodes replace them; nodes (10, 5) and (3, 8) give (3, 8).
            PointF result = new PointF(float.MaxValue, float.MinValue);
            if (extranSystem is not null)
            {
                foreach (KnotenDO k in extranSystem.GetList<KnotenDO>())
                {
                    if (k.XKoordinate.HasValue)
                    {
                        result.X = Math.Min(result.X, (float)k.XKoordinate.Value);
                    }
                    if (k.YKoordinate.HasValue)
                    {
                        result.Y = Math.Max(result.Y, (float)k.YKoordinate.Value);
                    }
                }
            }
            // no valid result
            if (result.X == float.MaxValue ||
                result.Y == float.MinValue)
            {
                return new PointF(0f, 0f);
            }

            return result;
        }

        public Extent Extent { get => ((EditorLayerManager)base.LayerManager).Extent; }

        /// <summary>
        /// The flag and the list of named polygons are handed as they are to the layer manager.
        /// </summary>
        public void ShowThiessenPolygone(bool show, List<KeyValuePair<string, MultiPolygon>> lstPoly)
        {
            ((EditorLayerManager)base.LayerManager).ShowThiessenPolygone(show, lstPoly);
        }

        #endregion

        #region IRasterView

        public string GetLayerDefinitionAsString()
        {
            return base.LayerManager.GetLayerDefinitionAsString();
        }

        public void RemoveRainRasterLayer()
        {
            base.LayerManager.RemoveRainRasterLayer();
        }

        public bool HasRainRaster { get { return base.LayerManager.HasRainRaster; } }

        #region Properties

        public RegenrasterDO Regenraster
        {
            get
            {
                // Kept by the layer manager; ShowRegenraster sets it after the raster layer is
                // added.
                return ((EditorLayerManager)base.LayerManager).Regenraster;
            }
            set
            {
                ((EditorLayerManager)base.LayerManager).Regenraster = value;
            }
        }
        #endregion Properties

        #region private methods

        /// <summary>
        /// Zeigt einen Regenraster als Layer an
        /// </summary>
        private void AddRainRasterLayer(Base.EvdaniaRaster raster, string layerName, float opacity)
        {
            // Used by ShowRegenraster, which always passes an opacity of 0.5.
            base.LayerManager.AddRainRasterLayer(raster, layerName, opacity);
        }

        /// <summary>
        /// Setzt den Regen Layer für eine Animation
        /// </summary>
        public void SetRainRasterAnimationLayer(EvdaniaRaster raster, string layerName, float opacity, double maxValue)
        {
            base.LayerManager.SetRainRasterAnimationLayer(raster, layerName, opacity, maxValue);
        }

        /// <summary>
        /// Zeichnet die Layer neu
        /// </summary>
        public void RefreshMap()
        {
            base.LayerManager.RefreshMap();
        }
        #endregion private methods

        #endregion IRasterView

        /// <summary>
        /// Reads and writes the legend text of the background group layer directly.
        /// </summary>
        public string GroupHintergrundLegendText { get { return base.LayerManager.GroupHintergrund.LegendText; } set { base.LayerManager.GroupHintergrund.LegendText = value; } }

        public void AddGeoReferencedImageLayer(string fileName, int transparenz, int? position)
        {
            base.LayerManager.AddGeoReferencedImageLayer(fileName, transparenz, position);
        }

        public object GetFormDarstellungsprofilAssistent(EvdaniaSystem evdaniaSystem, FesteProduktabhaengeEinstellung festeEinstellung)
        {
            // The assistant form is built on this view's EditorLayerManager and returned as
            // object.
            return new FrmDarstellungsprofilAssistent(evdaniaSystem, (EditorLayerManager)LayerManager, festeEinstellung);
        }

        public IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            // Both generator factories only forward to the editor manager with the given model and
            // layer.
            return editorManager.CreateZuordnungslinienGenerator(extranSystem, layer);
        }

        public IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            return editorManager.CreateZuordnungslinienGeneratorBauwerk(extranSystem, layer);
        }

        public Task ShowRegenraster(RegenrasterDO regenraster, DateTime start, DateTime end, string layerName)
        {
            // Builds the raster for the start to end time window, shows it at half opacity and
            // remembers it; the work runs synchronously and a completed task is returned.
            var raster = regenraster.GetEvdaniaRaster(start, end);
            AddRainRasterLayer(raster, layerName, 0.5f);
            Regenraster = regenraster;
            return Task.CompletedTask;
        }

        public bool CanShowGelaendemodell(GelaendemodellRasterDO modell)
        {
            // This view declines every terrain model, and ShowGelaendemodellRaster below returns a
            // completed task without showing anything.
            return false;
        }

        public Task ShowGelaendemodellRaster(GelaendemodellRasterDO model)
        {
            return Task.CompletedTask;
        }

        #region Explicit Members for Interfaces.

        /// <summary>
        /// The explicit members below expose base-class members under the names these interfaces
        /// expect, without adding behavior of their own.
        /// </summary>
        bool IFilterTabelle.ExistsSelection
        {
            get
            {
                return base.ExistsSelection;
            }
        }

        Form IFilterTabelle.CurrentForm
        {
            get
            {
                return base.CurrentForm;
            }
            set
            {
                base.CurrentForm = value;
            }
        }

        bool IFilterTabelle.SaveSelection
        {
            get
            {
                return base.SaveSelection;
            }
            set
            {
                base.SaveSelection = value;
            }
        }

        Form IEvdaniaLaengsschnittNetzansicht.Hauptformular
        {
            get
            {
                return base.Hauptformular;
            }
        }

        HashSet<string> IEvdaniaLaengsschnittNetzansicht.NetzansichtNodes
        {
            get
            {
                return base.NetzansichtNodes;
            }
        }

        Extent IEditorView.ModelExtents
        {
            get
            {
                return base.ModelExtents;
            }
        }

        Extent IEditorView.ViewExtents
        {
            get
            {
                return base.ViewExtents;
            }
            set
            {
                base.ViewExtents = value;
            }
        }

        void IEditorView.InvalidateMap()
        {
            base.InvalidateMap();
        }

        void IEditorView.ZoomToFit()
        {
            base.ZoomToFit();
        }

        Bitmap IEditorView.GetBitmap()
        {
            return base.GetBitmap();
        }

        Task<Bitmap> IEditorView.GetBitmapAsync(int width, int height, double x, double y, double viewWidth, double viewHeight)
        {
            return base.GetBitmapAsync(width, height, x, y, viewWidth, viewHeight);
        }

        void IEditorView.NetzansichtClearSelection()
        {
            base.NetzansichtClearSelection();
        }

        void IEditorView.PanToObj(int id)
        {
            base.PanToObj(id);
        }

        void IEditorView.SelectObj(int id)
        {
            base.SelectObj(id);
        }

        #endregion Explicit Members for Interfaces.
    }
}
