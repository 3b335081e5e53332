/*
 * Connects the project's business objects to the AutoCAD drawing that shows the network plan. It
 * searches entities by name and puts the matching drawing objects into the editor's implied
 * (pickfirst) selection, and it zooms to a single object by handle. It also asks the user to pick
 * single nodes, links, areas or polylines, storing the picked ids in fields that the Selected…
 * properties expose. Finally, it links an area object to a polyline by writing XData and a layer.
 * Most entry points first check Condition and GetDocument and return quietly when either gives
 * nothing to work on. Handles stored on the business objects become ObjectIds through
 * Drawing.ObjectIdFromHandle against AcadDatabase, and interactive methods end with SetFocus or
 * run inside a FocusKeeper scope.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using Evdania.Acad;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Acad;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.Profildaten;
using Evdania.Gips.Properties;
using Evdania.Gips.Services;
using Evdania.Gips.UI;
using Evdania.Extran.Data.DataSets;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Gui.Wpf.UI.Utils;
using Evdania.IO.Logger;
using Log = Evdania.IO.Logger.Log;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using NetTopologySuite.Geometries;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
    public partial class GipsMap : Drawing,
        IInterfaceTabelle,
        INetzansichtSelektion,
        IFilterTabelle,
        INetzelementAuswahlNachFarbeIndexColor,
        INetzelementAuswahlNachFarbe0,
        INetzansichtEinfaerben,
        IEvdaniaLaengsschnittNetzansicht,
        INetzUpdate
    {
        /// <summary>
        /// Die übergebene Suchstring wird gesucht in den 
        /// Elementen/Netzobjekten, die in der aktuellen 
        /// Karte / im Netzplan vorhanden sind ... 
        /// die gefundenen Netzobjekte werden im Netzplan selektiert.
        /// </summary>
        /// <param name="suchString">string, nach welcher in den Netzobjekten welche in der Karte dargestellt werden gesucht wird</param>
        public void DoSearchAndSelectInNetzansicht(string suchString)
        {
            // Clearing comes first, so an empty or unmatched search still leaves the plan with
            // nothing selected.
            NetzansichtClearSelection();

            // A null or empty search returns right after clearing, without touching the document
            // or the focus.
            if (string.IsNullOrEmpty(suchString))
                return;

            // Both the search and every entity name are upper-cased, giving a case-insensitive
            // substring match; for example "ab" matches an entity named "Xab1".
            string search = suchString.ToUpper();

            // When Condition is 0 the method ends here, and the selection stays cleared.
            if (Condition == 0)
            {
                return;
            }
            // dokument feststellen, mit dem der Netzplan dargestellt wurde ... 
            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }
            // The plan's document is made active so that the implied selection below lands in the
            // drawing the plan is shown in.
            if (Drawing.MdiActiveDocument != doc)
            {
                Drawing.MdiActiveDocument = doc;
            }


            // The matches are kept in the field enSelectInNetzansicht after the call returns; they
            // cover every entity in the project whose name matches, whether or not it is drawn.
            enSelectInNetzansicht = Projekt.Daten.EntityList.Select(ent => ent.Value).Where(en => en.Name.ToUpper().Contains(search)).ToList();
            // Only ModellObjektDO matches that carry a handle yield ObjectIds, so this list can be
            // shorter than the match list or empty.
            List<ObjectId> liste = RestrictSearchResultToNetzplanObjects(enSelectInNetzansicht);

            // The test is on the unfiltered match list, so SetImpliedSelection may receive an
            // empty id list, in which case it leaves the pickfirst set unchanged.
            if (enSelectInNetzansicht.Any())
                SetImpliedSelection(doc, liste);

            //übergang an das AutoCAD ... sonst nicht lauffähig, 
            // kann wahrscheinlich für alle AcadDoc - PropertyGrids benötigt werden ... 
            SetFocus();
        }

        /// <summary>
        /// Markiert das Objekt mit der übergebenen Id im Netzplan
        /// </summary>
        /// <param name="id">Id des zu selektierenden Objekts</param>
        public void SelectObject(int id)
        {
            // Returns without selecting anything when no drawing document belongs to this map.
            Document doc = GetDocument();
            if (doc == null)
                return;

            // Ids not in the project, or not of type EvdaniaObjektDO, are ignored.
            EvdaniaObjektDO objekt = projekt.Daten.GetById(id) as EvdaniaObjektDO;
            if (objekt == null)
                return;
            
            // Objects without a handle have no drawing counterpart and are skipped; a handle that
            // resolves to a null ObjectId selects nothing either.
            if (objekt.Handle != null)
            {
                ObjectId objId = Drawing.ObjectIdFromHandle(AcadDatabase, objekt.Handle);
                if (!objId.IsNull)
                    SetImpliedSelection(doc, new List<ObjectId>(){ objId });
            }
        }

        /// <summary>
        /// Alle betroffenen IBusinessEntities werden in AutoCAD Objekte (ObjectIds) umgewandelt,
        /// diese werden dann zurückgegeben ...
        /// </summary>
        /// <returns>Liste der ObjectIds aller betroffenen Netzobjekte</returns>
        private List<ObjectId> RestrictSearchResultToNetzplanObjects(IEnumerable<IBusinessEntity> ergebnisUngefiltert)
        {
            // The ids are not checked for null here; SetImpliedSelection skips null entries when
            // it copies them into the buffer.
            return ergebnisUngefiltert.Select(ent => ent as ModellObjektDO)
                .Where(evdaniaObj => evdaniaObj != null && evdaniaObj.Handle != null)
                .Select(evdaniaObj => Drawing.ObjectIdFromHandle(AcadDatabase, evdaniaObj.Handle))
                .ToList();
        }

        /// <param name="liste">die gefundenen Objekte/ Objektiden</param>
        private void SetImpliedSelection(Document doc, List<ObjectId> liste)
        {
            PromptSelectionResult acadEntities;
            try
            {
                // The ids of the drawing's entities serve as the buffer that is handed to the
                // editor; if obtaining them throws, the method returns and the current selection
                // stays as it is.
                acadEntities = SelectAllEntities(doc);
            }
            catch (Exception)
            {
                return;
            }

            // nothing found according to the filter ... should be impossible ... 
            if (acadEntities.Status != PromptStatus.OK)
                return;
            // A non-OK status or a missing selection set ends the method with no change to the
            // pickfirst set.
            if (acadEntities.Value == null)
                return;

            // idArray has one slot per entity in the drawing; entries of liste past its end are
            // not written.
            ObjectId[] idArray = acadEntities.Value.GetObjectIds();
            // über die vorgegebene id-liste gehen und den Element-Ids die es in der AcadDB gibt eine neue Id zuweisen ... 
            if (liste.Count > 0)
            {
                // The listed ids overwrite the buffer from its start. Traced: with four drawing
                // entities [e1,e2,e3,e4] and liste [A,B], this loop gives [A,B,e3,e4], and the
                // next loop turns it into [A,B,A,A]. The editor thus receives the found ids, with
                // the first one repeated in every remaining slot.
                for (int lp = 0; lp < liste.Count && lp < idArray.Length; lp++)
                {
                    if (liste[lp] != ObjectId.Null)
                        idArray[lp] = liste[lp];
                }
                // alle anderen Elemente id belegen um weiter bearbeiten zu können?        
                for (int lp = liste.Count; lp < idArray.Length; lp++)
                {
                    // When the first listed id is null, the remaining slots keep the ids returned
                    // by SelectAllEntities.
                    if (liste[0] != ObjectId.Null)
                        idArray[lp] = liste[0];
                }
                // übergabe an das AutoCAD PickSet ...
                // wenn das SetImpliedSelection weggelassen wird, ist der Focus auf dem Suchfenster und nicht auf dem Drawing, warum auch immer ...
                doc.Editor.SetImpliedSelection(idArray);
            }
        }

        /// <summary>
        /// Same fill as the overload above, except that the buffer comes from a SelectionSet the
        /// caller already holds instead of a fresh query of the drawing.
        /// </summary>
        private void SetImpliedSelection(Document doc, SelectionSet set, List<ObjectId> liste)
        {
            ObjectId[] idArray = set.GetObjectIds();
            // über die vorgegebene id-liste gehen und den Element-Ids die es in der AcadDB gibt eine neue Id zuweisen ... 
            if (liste.Count > 0)
            {
                for (int lp = 0; lp < liste.Count; lp++)
                {
                    if (liste[lp] != ObjectId.Null)
                        idArray[lp] = liste[lp];
                }
                // alle anderen Elemente id belegen um weiter bearbeiten zu können?        
                for (int lp = liste.Count; lp < idArray.Length; lp++)
                {
                    if (liste[0] != ObjectId.Null)
                        idArray[lp] = liste[0];
                }
                // übergabe an das AutoCAD PickSet ...
                // wenn das SetImpliedSelection weggelassen wird, ist der Focus auf dem Suchfenster und nicht auf dem Drawing, warum auch immer ...
                doc.Editor.SetImpliedSelection(idArray);
            }
        }

        /// <summary>
        /// AutoCAD gets focus first and the current dialog last, so the dialog is the final
        /// recipient of the focus call.
        /// </summary>
        private void SetFocus()
        {
            SetFocusAutoCAD();
            CurrentDialog.SetFocus();
        }

        /// <summary>
        /// Zooms by making the object with the given handle the implied selection and then queuing
        /// the gips_ZoomSelected command; it returns early when Condition is 0 or no document is
        /// found.
        /// </summary>
        public void DoZoomToObj(long? handle)
        {
            if (Condition == 0)
                return;

            // dokument feststellen, mit dem der Netzplan dargestellt wurde ... 
            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }
            if (Drawing.MdiActiveDocument != doc)
            {
                Drawing.MdiActiveDocument = doc;
            }
            
            // A handle that gives a null or invalid ObjectId ends the method before the selection
            // is touched or any command is sent.
            ObjectId objId = Drawing.ObjectIdFromHandle(AcadDatabase, handle);
            if (objId == ObjectId.Null || !objId.IsValid)
                return;

            // With this constant fixed at 1, the branch below always runs and the zoom command is
            // always queued.
            const int promptToSetViewScale = 1;
            List<ObjectId> liste = new List<ObjectId>();
            liste.Add(objId);
            // The object is put into the pickfirst set before the command string is queued.
            doc.Editor.SetImpliedSelection(liste.ToArray());

            SetFocusToDrawing();

            // The trailing space in the string ends the command input like Enter; the boolean
            // arguments do not activate the document, do not wrap up an inactive document, and
            // echo the command.
            if (promptToSetViewScale != 0)
                doc.SendStringToExecute("gips_ZoomSelected ", false, false, true);
        }

        #region IEvdaniaLaengsschnittNetzansicht

        /// <summary>
        /// Dokument Maßstab für diese Anwendung für den Aufruf der 
        /// Einstellungsfunktion am Dokument im AutoCAD 
        /// </summary>
        public float GeheZuDocScale { get; set; }

        /// <summary>
        /// In dieser Klasse immer false
        /// </summary>
        public bool HasDocScale => false;

        #endregion

        /// <summary>
        /// Builds one "Name,ClassName,Id,TypeName" line per EvdaniaObjektDO and skips all other
        /// entities; for example, an object named S1 with Id 42 of class RohrDO gives
        /// "S1,&lt;GetClassName()&gt;,42,RohrDO".
        /// </summary>
        protected List<string> GetSelectedObjects(IEnumerable<IBusinessEntity> enSelect)
        {
            List<string> liste = new List<string>();
            foreach (IBusinessEntity be in enSelect)
            {
                EvdaniaObjektDO evdaniaObj = be as EvdaniaObjektDO;
                
                if (evdaniaObj != null)
                {
                    string txt = string.Format("{0},{1},{2},{3}", evdaniaObj.Name, evdaniaObj.GetClassName(),
                        evdaniaObj.Id, evdaniaObj.GetType().Name);
                    liste.Add(txt);
                }

            }
            return liste;
        }

        /// <summary>
        /// Prompts through GetObjectByUser until the picked object fits selectionType or
        /// GetObjectByUser returns false. The returned code is used as the project entity id, and
        /// on success it is written to selectedId. selectedId is null after every failure or
        /// cancel, and SetFocus runs in both cases before the FocusKeeper scope ends.
        /// </summary>
        public bool GetIsSingleSelected<T>(out int? selectedId, Selection.SelectionType selectionType, string message)
        {
            using (new FocusKeeper())
            {
                selectedId = null;
                // For a map that is NotCreated or has Condition 0, the method returns false
                // without prompting.
                if (Condition == ECondition.NotCreated || Condition == 0)
                {
                    return false; 
                }
                if (GetDocument() == null)
                {
                    return false;
                }
                
                short id = -1;
                string value = "";
                string label = "";
                int code = 0;
                string message2 = "";
                if (!string.IsNullOrEmpty(message))
                {
                    // A message such as "Bitte wählen" becomes "\nBitte wählen:", so the prompt
                    // starts on a new command-line row; an empty message gives an empty prompt.
                    message2 = "\n" + message + ":";
                }
                bool isOk = GetObjectByUser(out id, out value, out code, message2, label);
                bool bSelectionOK = false;
                while (isOk)
                {
                    // The picked object's code is looked up as a business-entity id in the project
                    // data.
                    var entity = Projekt.Daten.GetById<BusinessEntity>(code);
                    switch (selectionType)
                    {
                        case Selection.SelectionType.Knoten:
                            // T restricts only the Knoten, Kante and KeineEinschraenkung cases;
                            // the other cases test fixed classes and ignore T.
                            if (entity is KnotenDO && entity is T)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.Kante:
                            if (entity is KanteDO && entity is T)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.Flaeche:
                            if (entity is FlaecheDO)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.GipsEinzugsflaeche:
                            if (entity is GipsEinzugsflaecheDO)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.FlaecheAgg:
                            if (entity is FlurstueckDO)
                                bSelectionOK = true;
                            break;
                        // The Isy cases also accept the general node or pipe class, not only the
                        // Isy stamm types.
                        case Selection.SelectionType.IsyKnoten:
                            if (entity is KnotenDO || entity is IsyStammKnotenTypeDO)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.IsyKante:
                            if (entity is RohrDO || entity is IsyStammKanteTypeDO)
                                bSelectionOK = true;
                            break;
                        case Selection.SelectionType.KeineEinschraenkung:
                            if (entity is T)
                                bSelectionOK = true;
                            break;
                        // HaltungOnly accepts only a RohrDO whose GipsNo equals RohrDO.GIPSNO;
                        // pipes with any other GipsNo are rejected.
                        case Selection.SelectionType.HaltungOnly:

                            RohrDO rohrDo = entity as RohrDO;
                            if (rohrDo != null
                                && rohrDo.GipsNo == RohrDO.GIPSNO)
                                bSelectionOK = true;
                            break;
                    }
                    // A mismatching pick shows no message; the user is simply prompted again.
                    if (bSelectionOK)
                        break;
                    isOk = GetObjectByUser(out id, out value, out code, message2, label);
                }

                // isOk can only be true here when the loop was left through a matching pick.
                if (isOk)
                {
                    // wenn selectedId schon einen Wert hat ...
                    if (selectedId != null)
                    {
                        if (code != selectedId.Value)
                        {
                            selectedId = null;
                            isOk = false;
                        }
                    }
                    else
                    {
                        selectedId = code;   
                    }

                }
                SetFocus();
                return isOk;
            }
        }
        /// <summary>
        /// bNode true maps to Knoten and false maps to Kante, with no other restriction.
        /// </summary>
        public bool GetIsSingleSelected<T>(out int? selectedId, bool bNode, string message)
        {
            return GetIsSingleSelected<T>(out selectedId, bNode ? Selection.SelectionType.Knoten : Selection.SelectionType.Kante, message);
        }

        /// <summary>
        /// Methode für den polygonalen Flächenimport.
        /// </summary>
        /// <param name="onlyFreePolyline">
        /// Überprüfung ob Polylinie bereits verwendet wird. Wenn true, prüfe, ansonsten nicht. 
        /// </param>
        public bool GetPolylineArea(ref object geometry, ref long? handle, ref double area, ref string layer, short gipsNo,
            string name, bool onlyFreePolyline)
        {
            // A lambda cannot use ref parameters, so the ref values are copied to locals, the
            // inner method runs inside ResourceSwitcher.Use, and the locals are copied back
            // afterwards.
            bool ret = false;
            object geom = geometry;
            long? h = handle;
            string l = layer;
            double a = area;
            
            ResourceSwitcher.Use(() => 
                ret = GetPolylineAreaInner(ref geom, ref h, ref a, ref l, gipsNo, name, onlyFreePolyline));

            // The values are copied back even when ret is false, so the caller's variables can
            // hold values from a rejected pick.
            handle = h;
            layer = l;
            area = a;
            geometry = geom;
            return ret;
        }

        public bool GetPolylineArea(ref object geometry, ref double area, ref string layer, short gipsNo,
            string name, bool onlyFreePolyline)
        {
            bool ret = false;
            object geom = geometry;
            string l = layer;
            double a = area;

            ResourceSwitcher.Use(() =>
                ret = GetPolylineAreaInner(ref geom, ref a, ref l, gipsNo, name, onlyFreePolyline));

            geometry = geom;
            layer = l;
            area = a;
            return ret;
        }

        /// <summary>
        /// Only single lightweight polylines can be picked here. The loop keeps prompting until a
        /// pick passes the in-use, closed and PolylineChecker tests or the user cancels, and a
        /// rejected pick only shows a message box.
        /// </summary>
        private bool GetPolylineAreaInner(ref object geometry, ref double area, ref string layer, short gipsNo,
            string name, bool onlyFreePolyline)
        {
            bool ret = false;
            if (Condition == ECondition.NotCreated || Condition == 0)
            {
                return ret;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return ret;
            }
            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = true;
            ResourceSwitcher.Use(() => 
                options.MessageForAdding = "\n" + Resources.BittePolylinieAuswaehlen + ":");

            // The DXF start filter makes the editor accept LWPOLYLINE entities only.
            TypedValue[] filterlist = new[] { new TypedValue((int)DxfCode.Start, "lwpolyline") };
            PromptSelectionResult prSelResult = null;
            SelectionFilter filter = new SelectionFilter(filterlist);
            try
            {
                // If GetSelection throws, the message is shown and prSelResult stays null, so the
                // loop is skipped and false is returned.
                prSelResult = doc.Editor.GetSelection(options, filter);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            long? myHandle = null;
            // Other non-Error states prompt again; an Error or Cancel status or a successful
            // pick ends the loop.
            while (prSelResult != null && prSelResult.Status != PromptStatus.Error && prSelResult.Status != PromptStatus.Cancel)
            {
                // Statuses other than OK, Error and Cancel skip processing and lead straight to a
                // new prompt.
                if (prSelResult.Status == PromptStatus.OK)
                {
                    foreach (ObjectId id in prSelResult.Value.GetObjectIds())
                    {
                        try
                        {
                            // With onlyFreePolyline set, a polyline that CheckPolylineInUse
                            // reports as in use surfaces as PolylineInUseException; the catch
                            // below shows it, and the user is prompted again.
                            if (onlyFreePolyline)
                            {
                                EinzugsflaechenManager.CheckPolylineInUse(id, gipsNo, name, true);
                            }
                            // check if polyline has bulges ... .... wenn bulges, dann in eine sampeldPolyline umwandeln
                            // also in eine Kette von Punkten ... einzeln zugreifbar ....
                            Selection select = new Selection(this);
                            // The area written here is overwritten by PolylineInfo on the next
                            // call, so the returned area comes from PolylineInfo.
                            select.PolylineRemoveBulges(id, 1.0d, 0.1d, out area);
                            List<PointF> points;
                            bool bIsClosedPolyline;
                            PolylineChecker.PolylineInfo(id, out points, out area, out myHandle,
                                out bIsClosedPolyline, out layer, out MultiPolygon multiPolygon);
                            // The geometry and area are assigned before the closed and checker
                            // tests, so after a rejected pick they hold that pick's values.
                            geometry = multiPolygon;
                            if (!bIsClosedPolyline)
                            {
                                throw new PolylineNotClosedException();
                            }
                            if (!PolylineChecker.CheckPolyline(doc, id))
                            {
                                throw new PolylineCheckerException();
                            }
                            // ret becomes true only after a pick has passed both tests.
                            ret = true;
                        }
                        catch (PolylineNotClosedException ex)
                        {
                            // The expected rejections show their own message and leave ret false,
                            // so the outer loop prompts again.
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (PolylineCheckerException ex)
                        {
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (PolylineInUseException ex)
                        {
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (Exception ex)
                        {
                            // Any other exception is logged, a generic message is shown, and the
                            // method stops prompting and returns true.
                            Log.Message(ex); 
                            MessageBox.Show(Evdania.Gips.Properties.Resources.ExceptionAufgetreten);
                            ret = true;
                            break;
                        }
                    }
                    if (ret)
                    {
                        break;
                    }
                }
                // A new prompt follows every pass that did not break out of the loop, including
                // one after a rejected pick.
                prSelResult = doc.Editor.GetSelection(options, filter);
            }
            SetFocus();
            return ret;
        }

        /// <summary>
        /// Works like the lightweight-only variant but also accepts MPOLYGON entities, and it
        /// passes the handle found by PolylineInfo back to the caller.
        /// </summary>
        private bool GetPolylineAreaInner(ref object geometry, ref long? handle, ref double area, ref string layer, short gipsNo,
            string name, bool onlyFreePolyline)
        {
            bool ret = false;
            if (Condition == ECondition.NotCreated || Condition == 0)
            {
                return ret;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return ret;
            }
            PromptSelectionOptions options = new PromptSelectionOptions();
            options.SingleOnly = true;
            ResourceSwitcher.Use(() =>
                options.MessageForAdding = "\n" + Resources.BittePolylinieAuswaehlen + ":");

            // The "<or" … "or>" operator pair lets the filter accept either entity type.
            TypedValue[] filterlist = new[]
            { new TypedValue((int)DxfCode.Operator, "<or"), 
              new TypedValue((int)DxfCode.Start, "lwpolyline"), 
              new TypedValue((int)DxfCode.Start, "mpolygon"), 
              new TypedValue((int)DxfCode.Operator, "or>")
            };
            SelectionFilter filter = new SelectionFilter(filterlist);
            // This call is not wrapped in try, so an exception from GetSelection reaches the
            // caller.
            PromptSelectionResult prSelResult = doc.Editor.GetSelection(options, filter);

            while (prSelResult.Status != PromptStatus.Error && prSelResult.Status != PromptStatus.Cancel)
            {
                if (prSelResult.Status == PromptStatus.OK)
                {
                    foreach (ObjectId id in prSelResult.Value.GetObjectIds())
                    {
                        try
                        {
                            if (onlyFreePolyline)
                            {
                                EinzugsflaechenManager.CheckPolylineInUse(id, gipsNo, name, true);
                            }
                            // check if polyline has bulges ... .... wenn bulges, dann in eine sampeldPolyline umwandeln
                            // also in eine Kette von Punkten ... einzeln zugreifbar ....
                            Selection select = new Selection(this);
                            select.PolylineRemoveBulges(id, 1.0d, 0.1d, out area);
                            List<PointF> points;
                            bool bIsClosedPolyline;

                            // When PolylineInfo reports false, the pick is rejected with the
                            // MPolygon-specific checker message, and the user is prompted again.
                            ret = PolylineChecker.PolylineInfo(id, out points, out area, out handle,
                                out bIsClosedPolyline, out layer, out MultiPolygon multiPolygon);

                            if (ret)
                            {
                                geometry = multiPolygon;
                                if (!bIsClosedPolyline)
                                {
                                    throw new PolylineNotClosedException();
                                }
                                if (!PolylineChecker.CheckPolyline(doc, id))
                                {
                                    throw new PolylineCheckerException();
                                }
                            }
                            else
                            {
                                throw new PolylineCheckerException(Resources.PolylineCheckerExceptionMitMPolygon);
                            }
                            // ret is reset to true because PolylineInfo already set it; every
                            // failing path above throws before reaching this line.
                            ret = true;
                        }
                        catch (PolylineNotClosedException ex)
                        {
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (PolylineCheckerException ex)
                        {
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (PolylineInUseException ex)
                        {
                            MessageBox.Show(ex.Message, "GIPS");
                        }
                        catch (Exception ex)
                        {
                            // An unexpected exception is logged and ends the prompting with a true
                            // result, just as in the lightweight-only variant.
                            Log.Message(ex); 
                            MessageBox.Show(Evdania.Gips.Properties.Resources.ExceptionAufgetreten);
                            ret = true;
                            break;
                        }
                    }
                    if (ret)
                    {
                        break;
                    }
                }
                prSelResult = doc.Editor.GetSelection(options, filter);
            }
            SetFocus();
            return ret;
        }
        /// <summary>
        /// Lets the user pick a polyline and turns its sampled points into the profile's shape. It
        /// returns false when the polyline gives no handle, yields fewer than three points, or is
        /// closed while the profile is open; otherwise it returns true, even when the conversion
        /// throws.
        /// </summary>
        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            using (new FocusKeeper())
            {

                string promptStr = "";
                ResourceSwitcher.Use(() =>
                    promptStr = Resources.promptSelectPolyline);

                double area;
                bool removedBulges;

                ObjectId closedLwPolylineId = SelectionHelper.GetPolylineByUserSelection(promptStr, out area,
                    out removedBulges, true, false, false);
                List<Tuple<double, double>> liste = null;
                double length;
                long? handle;
                bool isClosedLwPolyLine;
                // The returned list holds the polyline's points as coordinate pairs, with bulges
                // sampled into points.
                if (!SelectionHelper.PolylineInfoWSampledBulges(closedLwPolylineId, out liste, out length, out handle,
                    out isClosedLwPolyLine))
                {
                    return false;
                }

                // At least three points are needed; for example, a two-vertex line is rejected and
                // the profile is left unchanged.
                if (!handle.HasValue || liste.Count < 3)
                {
                    return false;
                }
                // The handle is stored before the open/closed test, so a closed polyline picked
                // for an open profile returns false but leaves the profile's Handle set.
                profil.Handle = closedLwPolylineId.Handle.Value;
                try
                {
                    HelperProfil helper = new HelperProfil();
                    OffenesSonderprofilDO offenesProfil = profil as OffenesSonderprofilDO;

                    if (offenesProfil != null)
                    {
                        // An open special profile (OffenesSonderprofilDO) needs an open polyline;
                        // all other profiles pass the closed flag on to ConvertPolyLineToProfil.
                        if (isClosedLwPolyLine)
                            return false;
                        helper.ConvertPolyLineToGerinne(offenesProfil, liste);
                    }
                    else
                    {
                        helper.ConvertPolyLineToProfil(profil, liste, isClosedLwPolyLine);
                    }
                }
                catch (Exception ex)
                {
                    // Conversion errors are shown to the user, but the method still returns true.
                    MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return true;
            }
        }

        public bool GetIsSingleNodeSelected()
        {
            string message = "";
            ResourceSwitcher.Use(() =>
                    message = Resources.BitteEinSchachtelementWaehlen);
            // The picked node's id is stored in selectedNodeId and exposed by SelectedNode.
            return GetIsSingleSelected<EvdaniaObjektDO>(out selectedNodeId, true, message);
        }
        /// <summary>
        /// The target field and restriction depend on T. RohrDO uses the Kante restriction and
        /// RegenwasserbehandlungDO uses none, both storing into selectedLinkId. FlaecheDO uses the
        /// Flaeche restriction, and every other T uses none, both storing into selectedElementId.
        /// All of this runs inside ResourceSwitcher.Use.
        /// </summary>
        public bool GetIsSingleLinkSelected<T>()
        {
            bool ret = false;
            ResourceSwitcher.Use(() =>
            {
                if (typeof(T) == typeof(RohrDO))
                {
                    ret = GetIsSingleSelected<T>(out selectedLinkId, false, Resources.BitteEineHaltungWaehlen);
                }
                else if (typeof(T) == typeof(RegenwasserbehandlungDO))
                {
                    ret = GetIsSingleSelected<T>(out selectedLinkId, Selection.SelectionType.KeineEinschraenkung,
                        string.Format(Resources.BitteObjektXAuswaehlen, GipsProject.ObjektTypDisplayName(Gips7Classes.RBEHANDLUNG)));
                }
                else if (typeof(T) == typeof(FlaecheDO))
                {
                    ret = GetIsSingleSelected<T>(out selectedElementId, Selection.SelectionType.Flaeche, 
                        string.Format(Resources.BitteObjektXAuswaehlen, GipsProject.ObjektTypDisplayName(Gips7Classes.GipsFlaeche)));
                }
                else
                    ret = GetIsSingleSelected<T>(out selectedElementId, Selection.SelectionType.KeineEinschraenkung, 
                        Resources.BitteObjektWaehlen);
            });

            return ret;
        }

        public bool GetIsSingleIsyLinkSelected<T>()
        {
            // The picked Isy link's id goes to selectedIsyLinkId.
            return GetIsSingleSelected<T>(out selectedIsyLinkId, Selection.SelectionType.IsyKante, 
                Resources.BitteIsyKanteWaehlen);
        }

        public bool GetIsSingleIsyNodeSelected<T>()
        {
            // The picked Isy node's id goes to selectedIsyNodeId.
            return GetIsSingleSelected<T>(out selectedIsyNodeId, Selection.SelectionType.IsyKnoten, 
                Resources.BitteIsyKnotenWaehlen);
        }
        public bool GetIsSingleAreaSelected()
        {
            // The picked area's id lands in selectedLinkId, so it appears through SelectedLink and
            // not SelectedElement.
            return GetIsSingleSelected<EvdaniaObjektDO>(out selectedLinkId, Selection.SelectionType.Flaeche, "");
        }

        /// <summary>
        /// These read back the fields filled by the GetIsSingle… methods; a cancelled pick leaves
        /// the field null, because the out parameter is set to null before prompting.
        /// </summary>
        public int? SelectedNode => selectedNodeId;
        public int? SelectedLink => selectedLinkId;
        public int? SelectedIsyLink => selectedIsyLinkId;
        public int? SelectedIsyNode => selectedIsyNodeId;
        /// <summary>
        /// This is the only one of these properties that callers can also write.
        /// </summary>
        public int? SelectedElement
        {
            get => selectedElementId;
            set => selectedElementId = value;
        }

        public void SetFlaechenPolylinie(IFlaeche flaeche, long? handle, string layer)
        {
            // The area type is passed only for FlaecheDO instances; any other IFlaeche gets null.
            SetFlaechenPolylinie(flaeche, handle, (flaeche is FlaecheDO) ? ((FlaecheDO)flaeche).GipsFlaechentyp : null, layer);
        }

        /// <summary>
        /// Relinks an area object to the polyline with the given handle. The old polyline's map
        /// element is updated, and a MapArea is erased. The new polyline gets the object's XData
        /// and, for catchment areas, a layer. The stored handle is updated at the end, and a null
        /// handle just unlinks. Nothing is done unless the plan's document is the active one.
        /// </summary>
        public void SetFlaechenPolylinie(IFlaeche flaeche, long? handle, EFlaechentyp? flaechenTyp, string layer)
        {
            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }

            if (doc != Drawing.MdiActiveDocument)
                return;

            // handle hat sich nicht geändert, also brauch man nichts tun ... 
            if (flaeche.Handle == handle)
                return;
            
            // Geometry is cleared whenever the link changes, including an unlink with a null
            // handle.
            flaeche.Geometry = null;

            // All reads and writes of drawing objects below happen while this document lock is
            // held.
            using (DocumentLock docLock = doc.LockDocument())
            {
                if (flaeche.Handle != null)
                {
                    // Karte evtl updaten ... 
                    MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(Drawing.ObjectIdFromHandle(AcadDatabase, flaeche.Handle), this, OpenMode.ForWrite);
                    // The old polyline's map element receives the object as its data, and a
                    // MapArea is erased before the element is closed.
                    if (me != null)
                    {
                        me.Data = flaeche;
                        if (me is MapArea)
                            ((MapArea)me).Erase();
                        me.Close(true);
                    }
                }
                
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {

                    if (handle != null)
                    {
                        ObjectId objId = Drawing.ObjectIdFromHandle(AcadDatabase, handle);
                        // Erased or invalid target ids are skipped, but the transaction is still
                        // committed and the new handle is still stored below.
                        if (objId.IsValid && !objId.IsErased)
                        {

                            Entity ent = tr.GetObject(objId, OpenMode.ForWrite) as Entity;
                            if (ent == null)
                            {
                                // A non-Entity object ends the method: the transaction is disposed
                                // without Commit, and the handle assignment and UpdateEntity below
                                // are not reached.
                                return;
                            }

                            // XData setzen
                            GipsXData xdat = new GipsXData
                                {
                                    Objektklasse = flaeche.GipsNo, Name = flaeche.Name, Id = flaeche.Id
                                };
                            // The XData carries the object's class number, name and Id on the
                            // polyline.
                            xdat.SetEntityXD(ent);

                            // evtl. die flaecheTyp aus GipsNo setzten (muss für alle Flächentypen gemacht werden, für die es da eine XData gibt
                            FlaecheDO flaecheDo = flaeche as FlaecheDO;
                            if (flaecheDo != null)
                            {
                                // A FlaecheDO linked to a polyline is marked as polygonal, and its
                                // Flaechentyp is then derived from the given GIPS area type.
                                flaecheDo.IstPolygonalflaeche = true;
                                flaecheDo.GipsFlaechentyp = flaechenTyp;
                                flaecheDo.SetFlaechentypByGips();
                            }

                            // jetzt bei GipsEinzugsflächen noch schauen, ob layer gesetzt ist, und
                            // gegebenenfalls layer setzen
                            if (flaeche is GipsEinzugsflaecheDO && !string.IsNullOrEmpty(layer))
                            {
                                // wenn der Layer nicht vorhanden ist, wird er angelegt ...
                                if (Projekt.Daten.GetByName<GipsLayerDO>(layer) == null)
                                {
                                    // A layer name unknown to the project is created through
                                    // EinzugsflaechenManager before it is assigned to the
                                    // polyline.
                                    Projekt.EinzugsflaechenManager.CreateGipsLayer(layer);
                                }

                                // The entity was opened ForWrite, so UpgradeOpen only runs when it
                                // is not write-enabled.
                                if (!ent.IsWriteEnabled)
                                    ent.UpgradeOpen();
                                ent.Layer = layer;
                            }
                        }
                    }
                    tr.Commit();
                }
            }
           
            // The handle is stored only after the drawing changes are committed. The cast requires
            // flaeche to be an EvdaniaObjektDO, and any other IFlaeche throws InvalidCastException
            // here.
            flaeche.Handle = handle;
            new ActionAsAcadCommand(projekt).UpdateEntity((EvdaniaObjektDO)flaeche, true);
        }
    }
}
