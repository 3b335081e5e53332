/*
 * Deletes objects from the project's data after the user confirms in a FrmDeleteObject dialog.
 * Each entry point picks the objects (the current drawing selection or one object the user picks)
 * and asks once for confirmation, through the DeleteDialog overloads. It then passes the database
 * ids to DeleteObjects. When DeleteObjects deletes a node (KnotenDO or IsyStammKnotenTypeDO), it
 * first deletes the edges and pipes attached to that node, and it deletes the nodes themselves
 * only after all other entities. In a multi-selection it can ask again per node, and a checkbox
 * lets one answer apply to the remaining nodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gips.Properties;
using Gips.Acad.Addins;
using Gips.Interface;
using Gips.Internal;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
    internal class CmdDeleteObject
    {
        /// <summary>
        /// Supplies Netz for picking and selection and Daten for loading and deleting entities by
        /// database id.
        /// </summary>
        private GipsProject _project;

        public CmdDeleteObject(GipsProject project)
        {
            _project = project;
        }

        /// <summary>
        /// Deletes the current selection of the project's drawing, with one confirmation for a
        /// single object or one count-based confirmation for several.
        /// </summary>
        public void Go()
        {
            // Makes the project's drawing the active document before its selection is read.
            Drawing.MdiActiveDocument = _project.Netz.GetDocument();
            List<ObjectInfo> objects = null;
            _project.Netz.GetSelectedObjects(out objects, false);

            if (objects == null) return;
            if (objects.Count == 0) return;

            // The same DbId can occur several times in the selection, so ids are collected once
            // each and the unique count decides the branch below.
            Dictionary<int, ObjectInfo> dict = new Dictionary<int, ObjectInfo>();
            foreach (var objectInfo in objects)
            {
                if (!dict.ContainsKey(objectInfo.DbId))
                    dict.Add(objectInfo.DbId, objectInfo);
            }

            if (dict.Count == 1)
            {
                // With one unique id every entry in objects shares it, so objects[0] gives that
                // id.
                var businessEntity = _project.Daten.GetById(objects[0].DbId);
        	    if (DeleteDialog(businessEntity))
		        {
	        	    // Per-node questions are off here, so a confirmed node always loses its
	        	    // attached edges and pipes too.
	        	    DeleteObjects(dict.Keys.ToList(), true, false);
		        }
            }
            else if (dict.Count > 1)
            {
                // The wait thread is used only for large selections: 51 unique ids start it, 50 do
                // not.
                bool setWaitThread = (dict.Count > 50);
                if (DeleteDialog(dict.Count))
                {
                    // The finally block ends the wait thread even when a deletion throws.
                    try
                    {
                        if (setWaitThread)
                            GipsManager.Manager.StartWaitThread();
                        // Questions stay on, so DeleteObjects can ask again for each node that has
                        // attachments.
                        DeleteObjects(dict.Keys.ToList(), true, true);
                    }
                    finally
                    {
                        if (setWaitThread)
                            GipsManager.Manager.EndWaitThread();
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick one object of the given class, confirms, and deletes it along with
        /// anything attached if it is a node.
        /// </summary>
        public void Go_DeleteOneOf(Gips7Classes objektklasse)
        {
            string spezifikation;
            int dbId;
            // Nothing happens when the pick returns false; a null entity from GetById is refused
            // by DeleteDialog.
            if ((_project.Netz.GetObjectByUser(objektklasse, out spezifikation, out dbId)))
            {
                var businessEntity = _project.Daten.GetById(dbId);

		        var liste = new List<int>(1);
		        liste.Add(dbId);

		        if (DeleteDialog(businessEntity))
		        {
	        	    DeleteObjects(liste, true, false);
		        }

            }
        }

        /// <summary>
        /// Same as the class overload but for single areas, with a prompt naming the area type and
        /// the pick limited to that type's layer.
        /// </summary>
        public void Go_DeleteOneOf(EFlaechentyp typ)
        {
            Drawing.MdiActiveDocument.Editor.WriteMessage("\n{0} " + Resources.Auswaehlen, EinzelFlaechenManager.DisplayName(typ));

            string spezifikation;
            int dbId;
            byte redColorFromUser;

            if ((_project.Netz.GetObjectByUser(Gips7Classes.EINZELFLAECHE, out spezifikation, out dbId, out redColorFromUser, EinzelFlaechenManager.LayerName(typ))))
            {
                var businessEntity = _project.Daten.GetById(dbId);

		        var liste = new List<int>(1);
		        liste.Add(dbId);

		        if (DeleteDialog(businessEntity))
		        {
	        	    DeleteObjects(liste, true, false);
		        }
            }
        }


        /// <summary>
        /// Deletes the pipes attached to a node, then calls DeleteIsySchacht on it; a null node
        /// does nothing.
        /// </summary>
        private void AngeschlosseneIsyLeitungenLoeschen(KnotenDO knoten)
        {
            if (knoten != null)
            {
	            // ToArray takes a copy of the pipe list before any pipe is deleted, and the loop
	            // walks that copy from last to first.
	            var lstIsyLtgs = knoten.GetIsyLeitungen().ToArray();
        		for (int index = lstIsyLtgs.Count() - 1; index >= 0; index--)
		        {
		            _project.Daten.Delete(lstIsyLtgs[index]);
        		}
                knoten.DeleteIsySchacht();
            }
        }

        /// <summary>
        /// Deletes every edge returned by GetKanten for the node, walking a copied array from the
        /// end.
        /// </summary>
        private void AngeschlosseneKantenLoeschen(KnotenDO knoten)
        {
            if (knoten != null)
            {
                var lstKanten = knoten.GetKanten().ToArray();
                for (int index = lstKanten.Count() - 1; index >= 0; index--)
                {
                    _project.Daten.Delete(lstKanten[index]);
                }
            }
        }

        /// <summary>
        /// For a pipe node, the attached items are the IsyLeitungDO entries in ListRefs; only those
        /// are deleted.
        /// </summary>
        private void AngeschlosseneKantenLoeschen(IsyStammKnotenTypeDO knoten)
        {
            if (knoten != null)
            {
                var lstIsyLtgs = knoten.ListRefs.FindAll(ent => ent is IsyLeitungDO).ToArray();
                for (int index = lstIsyLtgs.Count() - 1; index >= 0; index--)
                {
                    _project.Daten.Delete(lstIsyLtgs[index]);
                }
            }
        }

        /// <summary>
        /// Deletes the entities with the given ids; null lookups are skipped, other entities go at
        /// once, and nodes are collected and deleted after the loop.
        /// </summary>
        public void DeleteObjects(List<int> liste, bool mitAngeschlossenTransportelementenLoeschen, bool nachfragen)
        {
            var listeKnoten = new List<IBusinessEntity>();
            foreach (var item in liste)
            {
                var businessEntity = _project.Daten.GetById(item);
        		if (businessEntity != null)
		        {
		            if (businessEntity is KnotenDO)
		            {
        		        var knoten = businessEntity as KnotenDO;
                        if (nachfragen)
                        {
		                    // A node with no edges and no pipes is never asked about. While each
		                    // node is still asked about, it is deleted.
		                    if (knoten.AnzahlKanten > 0 || knoten.AnzahlIsyLeitungen() > 0)
                            {
                                // The answer also holds for the following nodes: with the checkbox
                                // ticked, Yes makes nachfragen false and deletes all later nodes
                                // without asking, and No skips all of them. Cancel skips this node
                                // and asks again at the next one.
                                mitAngeschlossenTransportelementenLoeschen =
                                    DeleteKnotenDialog(
                                        knoten,
                                        (liste.Count > 1),
                                        out nachfragen);
                            }
                            else
                                mitAngeschlossenTransportelementenLoeschen = true;
                        }
                        // When this is false the node stays, together with its edges and pipes.
                        if (mitAngeschlossenTransportelementenLoeschen)
                        {
                            AngeschlosseneKantenLoeschen(knoten);
                            AngeschlosseneIsyLeitungenLoeschen(knoten);
                            listeKnoten.Add(knoten);
                        }
		            }
                    else
                    {
                        var isyNode = businessEntity as IsyStammKnotenTypeDO;
                        if (isyNode != null)
                        {
                            if (nachfragen)
                            {
		                        // The dialog is shown only when pipes are actually attached. A
		                        // lone node is deleted.
		                        if (isyNode.ListRefs.FindAll((IBusinessEntity ent) => ent is IsyLeitungDO).Count > 0)
                                {
                                    mitAngeschlossenTransportelementenLoeschen =
                                        DeleteKnotenDialog(
                                            businessEntity as EvdaniaObjektDO,
                                            (liste.Count > 1),
                                            out nachfragen);
                                }
                                else
                                    mitAngeschlossenTransportelementenLoeschen = true;
                            }
                            if (mitAngeschlossenTransportelementenLoeschen)
                            {
                                AngeschlosseneKantenLoeschen(isyNode);
                                listeKnoten.Add(businessEntity);
                            }
                        }
                        else
                        {
            		        // Any entity that is neither kind of node is deleted right away, with
            		        // no further question.
            		        _project.Daten.Delete(businessEntity);
                        }
                    }
		        }
            }

            // Nodes are deleted only here, after their attachments and all other entities in the
            // list.
            foreach (var knoten in listeKnoten)
            {
    		    _project.Daten.Delete(knoten);
            }
        }

        /// <summary>
        /// Returns true only for Yes; the checkbox is shown only when more than one id is being
        /// deleted.
        /// </summary>
        private bool DeleteKnotenDialog(EvdaniaObjektDO knoten, bool withCheckbox, out bool nachfragenWiederholen)
        {
            var dlg = new FrmDeleteObject();
		    string strKnoten = string.Format("{0} {1}.", GipsProject.ObjektName(knoten), Resources.UndAngeschlosseneTransportElementeLeitungen);
            dlg.Objekte = strKnoten;
		    dlg.Checkbox_Visible = withCheckbox;
		    dlg.Checkbox_Text = Resources.AufAlleWeiterenSchachtelementeAnwenden;
            DialogResult res = dlg.ShowDialog();
            bool deleteObjects = (res == DialogResult.Yes);
            // Asking continues unless the checkbox was ticked, and Cancel always keeps it on.
            // Example: ticked plus No gives false for both results, so every later node is
            // skipped.
            nachfragenWiederholen = (!dlg.Checkbox_Checked || res == DialogResult.Cancel);
            return deleteObjects;
        }

		/// <summary>
		/// Builds a one-object confirmation text that says what else will be deleted, and returns
		/// true only for Yes.
		/// </summary>
		private bool DeleteDialog(IBusinessEntity businessEntity)
		{
            // Entities that are not EvdaniaObjektDO, including a null result from GetById, are
            // never offered for deletion.
            if (!(businessEntity is EvdaniaObjektDO))
				return false;

        	var dlg = new FrmDeleteObject();
			dlg.Checkbox_Visible = false;

			string strKnoten;
			
			if (businessEntity is KnotenDO)
			{
    		    var knoten = businessEntity as KnotenDO;
    		    var cntKante = knoten.AnzahlKanten;
    		    var cntIsyLtg = knoten.AnzahlIsyLeitungen();
    		    // The text depends on the counts: 3 edges and 0 pipes gives
    		    // UndAngeschlosseneTransportElemente, 0 edges and 2 pipes gives
    		    // UndAngeschlosseneLeitungen, and both counts above zero give the combined text.
    		    if (cntKante + cntIsyLtg == 0)
    		    {
				    strKnoten = string.Format("{0} ( {1}). ", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.KeineAngeschlossenenTransportelemente);
    		    }
    		    else if (cntIsyLtg == 0)
    		    {
				    strKnoten = string.Format("{0} {1}.", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.UndAngeschlosseneTransportElemente);
    		    }
    		    else if (cntKante == 0)
    		    {
				    strKnoten = string.Format("{0} {1}.", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.UndAngeschlosseneLeitungen);
    		    }
    		    else
    		    {
				    strKnoten = string.Format("{0} {1}.", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.UndAngeschlosseneTransportElementeLeitungen);
                }
			}
            else if (businessEntity is IsyStammKnotenTypeDO)
			{
		        // A pipe node counts only IsyLeitungDO entries in ListRefs, the same test
		        // DeleteObjects uses.
		        if ((businessEntity as IsyStammKnotenTypeDO).ListRefs.FindAll((IBusinessEntity ent) => ent is IsyLeitungDO).Count == 0)
                {
				    strKnoten = string.Format("{0} ( {1}). ", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.KeineAngeschlossenenLeitungen);
                }
                else
                {
				    strKnoten = string.Format("{0} {1}.", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO), Resources.UndAngeschlosseneLeitungen);
                }
			}
            else
			{
				strKnoten = string.Format("{0}.", GipsProject.ObjektName(businessEntity as EvdaniaObjektDO));
			}

            dlg.Objekte = strKnoten;
			var resDlg = dlg.ShowDialog();

			return resDlg == DialogResult.Yes;
		}

		/// <summary>
		/// Confirmation for several objects, showing only the count; for 120 ids the message is
		/// FrageDeleteDialog followed by "(120)".
		/// </summary>
		private bool DeleteDialog(int count)
		{
			var dlg = new FrmDeleteObject();
			var strKnoten = string.Format("{0} ({1})", Resources.FrageDeleteDialog, count);

			dlg.Checkbox_Visible = false;

			// Objekte is cleared, and the question goes into Message instead.
			dlg.Objekte = "";
			dlg.Message = strKnoten;

			var resDlg = dlg.ShowDialog();
			return resDlg == DialogResult.Yes;
		}
	}
}
