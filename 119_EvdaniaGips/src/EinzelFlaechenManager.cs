/*
 * Keeps area records (FlaecheDO) in the project data in step with AutoCAD polylines. Init makes
 * sure each area type has its layer records, both in the data store and in the drawing.
 * CreateFlaechen turns selected polyline ids into new records. The two AutoCAD event handlers work
 * as a pair: the opened-for-modify handler remembers a polyline carrying XData together with its
 * layer, and the changed handler compares that layer with the current one so the record's area
 * type can follow a layer move. UpdateGroesseUndGeometry copies a polyline's geometry into its
 * record and, depending on a setting or the user's answer, its area too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Acad;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using DS=DotSpatial.Data;
using NTS=NetTopologySuite;
using ACAD=Autodesk.AutoCAD;
using acaddb=Autodesk.AutoCAD.DatabaseServices;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;
using EAlleFlaechen = global::Gips.Interface.EAlleFlaechen;

namespace Evdania.Gips
{
    /// <summary>
    /// Verwaltet die Einzelflächen (=HatELT Polylinien auf der Zeichnung).
    /// </summary>
    internal class EinzelFlaechenManager
    {
        private readonly GipsProject projekt;
        /// <summary>
        /// Set by callback_ObjectOpenedForModify only for polylines with XData, and read by
        /// callback_ObjectChangedEventHandler. It is never cleared here, so it holds the last such
        /// object.
        /// </summary>
        private ACAD.DatabaseServices.DBObject _dbObjectOpenedForModify=null;
        /// <summary>
        /// Layer of the remembered object at open time; the changed handler compares against it to
        /// detect that the polyline was moved to another layer.
        /// </summary>
        private string _dbObjectOpenedForModifyLayer=null;

        #region member


        private ACAD.DatabaseServices.ObjectId lastChangeDbObjectId = ACAD.DatabaseServices.ObjectId.Null;


        #endregion

        /// <summary>
        /// Every instance method reads Netz, Daten or settings through this project.
        /// </summary>
        public EinzelFlaechenManager(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        public void Init()
        {
            // Nothing is created unless the network, its AutoCAD database and the data store all
            // exist, since the Create methods dereference each of them.
            if ((projekt.Netz != null) && (projekt.Netz.AcadDatabase != null) && (projekt.Daten != null))
            {
                var document = projekt.Netz.GetDocument();
                // The list is read once and shared by all Create calls; each call only looks at
                // records carrying its own name.
                List<GipsLayerDO> list = projekt.Daten.GetList<GipsLayerDO>();

                // Lock the document while we make our edit    
                using (var docLock = document.LockDocument())
                {

                    // The short values become each record's ColorIndex. Plain layers are made for
                    // all five types, including OhneGeometrie.
                    CreateLayer(list, EFlaechentyp.Gebaeudeflaeche, 253);
                    CreateLayer(list, EFlaechentyp.Strassenflaeche, 251);
                    CreateLayer(list, EFlaechentyp.Gewaesserflaeche, 5);
                    CreateLayer(list, EFlaechentyp.Gruenflaeche, 3);
                    CreateLayer(list, EFlaechentyp.OhneGeometrie, 7);

                    // Connection and info layers are made only for the four types that have
                    // geometry, never for OhneGeometrie.
                    CreateConnectionLayer(list, EFlaechentyp.Gebaeudeflaeche, 253);
                    CreateConnectionLayer(list, EFlaechentyp.Strassenflaeche, 251);
                    CreateConnectionLayer(list, EFlaechentyp.Gewaesserflaeche, 5);
                    CreateConnectionLayer(list, EFlaechentyp.Gruenflaeche, 3);


                    // All info layers get the same color value 7.
                    CreateInfoLayer(list, EFlaechentyp.Gebaeudeflaeche, 7);
                    CreateInfoLayer(list, EFlaechentyp.Strassenflaeche, 7);
                    CreateInfoLayer(list, EFlaechentyp.Gewaesserflaeche, 7);
                    CreateInfoLayer(list, EFlaechentyp.Gruenflaeche, 7);


                }

               
            }
        }

        /// <summary>
        /// If more than one record carries the info name, all of them are deleted and one fresh
        /// record with defaults replaces them; a single match is reused unchanged.
        /// </summary>
        private void CreateInfoLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            List<GipsLayerDO> layers =
                listLayer.FindAll(ent => ent.Name == LayerNameInfo(typ));
            GipsLayerDO hatter = null;
            if (layers.Count > 1)
            {
                // hatter stays null here, so the block below creates the replacement record.
                layers.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (layers.Count == 1)
            {
                hatter = layers[0];
            }
            if (hatter == null)
            {
                hatter = new GipsLayerDO();
                projekt.Daten.AddNew(hatter);
                hatter.Name = LayerNameInfo(typ);
                hatter.Kommentar = Resources.Layer_Kommentar_Infobox;
                hatter.ColorIndex = farbe;
                hatter.Objekttyp = global::Gips.Interface.Gips7Classes.FlaecheDO;
                // Info and plain layers get transparency 70; connection layers get none.
                hatter.Transparency = 70;
               
               
            }

            // Text is filled only when empty, so text already stored on a reused record is kept.
            if (string.IsNullOrEmpty(hatter.DisplayText))
            {
                hatter.DisplayText = DisplayName(typ) + " " +  Resources.Layer_Kommentar_Infobox;

            }

            // Passes false as the last argument, whereas CreateConnectionLayer passes true when it
            // rewrote text or comment.
            Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, hatter, false);
        }

        /// <summary>
        /// Uses the same duplicate handling as CreateInfoLayer and also rewrites wording from the
        /// ConnectionLayer resource to the current resources.
        /// </summary>
        private void CreateConnectionLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            List<GipsLayerDO> layers =
                listLayer.FindAll(ent => ent.Name == LayerNameConnection(typ));
            GipsLayerDO hatter = null;
            if (layers.Count > 1)
            {
                layers.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (layers.Count == 1)
            {
                hatter = layers[0];
            }
            if (hatter == null)
            {
                hatter = new GipsLayerDO();
                projekt.Daten.AddNew(hatter); 
                hatter.Name = LayerNameConnection(typ);
                hatter.Kommentar = Resources.ConnectionLayerFlaeche;
                hatter.ColorIndex = farbe;
                hatter.Objekttyp = global::Gips.Interface.Gips7Classes.FlaecheDO;

            }

            bool update = false;
            // Empty text, or text built as display name plus ConnectionLayer, is replaced by
            // display name plus Layer_Kommentar_Connection, and the update flag is set.
            if(string.IsNullOrEmpty(hatter.DisplayText) || hatter?.DisplayText == (DisplayName(typ) + " " + Resources.ConnectionLayer))
            {
                hatter.DisplayText = (DisplayName(typ) + " " +Resources.Layer_Kommentar_Connection);
                update = true;
            }

            // A comment equal to ConnectionLayer is switched to ConnectionLayerFlaeche, which also
            // sets the update flag.
            if (hatter.Kommentar == Resources.ConnectionLayer)
            {
                hatter.Kommentar = Resources.ConnectionLayerFlaeche;
                update = true;

            }

            // update is true only when one of the two rewrites above happened.
            Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, hatter, update);
        }

        /// <summary>
        /// Builds the main polyline layer for a type; a new record's comment is simply the display
        /// name.
        /// </summary>
        private void CreateLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            List<GipsLayerDO> layers =
                listLayer.FindAll(ent => ent.Name == LayerName(typ));
            GipsLayerDO hatter = null;
            if (layers.Count > 1)
            {
                layers.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (layers.Count == 1)
            {
                hatter = layers[0];
            }
            if (hatter == null)
            {
                hatter = new GipsLayerDO();
                projekt.Daten.AddNew(hatter); 
                hatter.Name = LayerName(typ);
                hatter.Kommentar = DisplayName(typ);
                hatter.ColorIndex = farbe;
                hatter.Objekttyp = global::Gips.Interface.Gips7Classes.FlaecheDO;
                hatter.Transparency = 70;
               

            }

            if (string.IsNullOrEmpty(hatter.DisplayText))
            {
                // The suffix is Polylinie for types with geometry and Symbolik for OhneGeometrie.
                hatter.DisplayText = DisplayName(typ) + " ";
                if (!typ.Equals(EFlaechentyp.OhneGeometrie))
                {
                    hatter.DisplayText += Resources.Polylinie;
                }
                else
                {
                    hatter.DisplayText += Resources.Symbolik;
                }
            }
            
            Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, hatter, false);

        }

        /// <summary>
        /// Layer Standard Name Gre3 Var
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        public static string LayerName(EFlaechentyp typ)
        {
            // Example: Gebaeudeflaeche gives "GIPS_F_GEBAEUDEFLAECHE".
            return "GIPS_F_" + typ.ToString().ToUpper();
        }

        public static string LayerNameConnection(EFlaechentyp typ)
        {
            // Same base name as LayerName, with GipsLayer.Postfix_CONN appended.
            return "GIPS_F_" + typ.ToString().ToUpper() + (GipsLayer.Postfix_CONN);
        }

        public static string LayerNameInfo(EFlaechentyp typ)
        {
            return "GIPS_F_" + typ.ToString().ToUpper() + (GipsLayer.Postfix_INFO);
        }

        /// <summary>
        /// Reverse of LayerName. Every "_SAV" in the name is removed before comparing, so
        /// "GIPS_F_GRUENFLAECHE_SAV" yields Gruenflaeche. Names without the prefix, or with any
        /// other suffix, yield null.
        /// </summary>
        public static EFlaechentyp? GipsFlaechentypByLayername(string layer)
        {
            if (layer.StartsWith("GIPS_F_"))
            {
                foreach (object typ in Enum.GetValues(typeof(EFlaechentyp)))
                {
                    EFlaechentyp? myGipstyp = typ as EFlaechentyp?;
                    if (myGipstyp != null)
                    {
                        if (LayerName((EFlaechentyp) myGipstyp) == layer.Replace("_SAV",""))
                        {
                            return myGipstyp;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs only for entities whose XData reads as a FlaecheDO and whose layer maps to a type;
        /// the record is then looked up by the Id stored in the XData.
        /// </summary>
        public void CheckFlaechentypAfterChangingLayer(ACAD.DatabaseServices.Entity poly)
        {
            GipsXData gipsXd = new GipsXData();
            if (gipsXd.ReadEntityXD(poly))
            {
                if (gipsXd.Objektklasse == (int)global::Gips.Interface.Gips7Classes.FlaecheDO)
                {
                    var gipsFlaechenTyp=GipsFlaechentypByLayername(poly.Layer);
                    if (gipsFlaechenTyp != null)
                    {
                        FlaecheDO flaecheDo = projekt.Daten.GetById<FlaecheDO>(gipsXd.Id);
                        if (flaecheDo != null)
                        {

                            // A record already in ListIgnoredObjects is not touched. A record
                            // changed here is added to that list, so while it stays listed,
                            // further layer moves are not applied by this method.
                            if (!projekt.Netz.ListIgnoredObjects.Contains(flaecheDo))
                            {
                                // Compares the two enum families through ToGipsFlaechentyp, which
                                // matches by member name.
                                if (!(gipsFlaechenTyp == ToGipsFlaechentyp(flaecheDo.Flaechentyp)))
                                {
                                    // The new type is set first; SetFlaechentypByGips is called
                                    // afterwards, once GipsFlaechentyp holds the new value.
                                    flaecheDo.GipsFlaechentyp = gipsFlaechenTyp;
                                    projekt.Netz.ListIgnoredObjects.Add(flaecheDo);
                                    flaecheDo.SetFlaechentypByGips();
                                }
                            }
                        }
                    }

                }
            }
        }

        public static EFlaechentyp? ToGipsFlaechentyp(Evdania.Extran.Data.DataObjects.EFlaechentyp flaechentyp)
        {
            // Matches by member name via Enum.Parse, which throws ArgumentException if the
            // data-layer name has no member in the interface enum.
            return Enum.Parse(typeof(EFlaechentyp),flaechentyp.ToString()) as EFlaechentyp?;
        }

        public static string DisplayName(EFlaechentyp typ)
        {
            switch (typ)
            {
                case EFlaechentyp.Gebaeudeflaeche:
                    return Resources.Gebaeudeflaeche;
                case EFlaechentyp.Strassenflaeche:
                    return Resources.Strassenflaeche;
                case EFlaechentyp.Gruenflaeche:
                    return Resources.Gruenflaeche;
                case EFlaechentyp.Gewaesserflaeche:
                    return Resources.Gewaesserflaeche;
                case EFlaechentyp.OhneGeometrie:
                    return Resources.FlaecheOhneGeometrie;

                // Any value not listed above gets the fixed text "unbekannt".
                default:
                    return "unbekannt";
            }

        }
     
        /// <summary>
        /// Creates one record per id. The layer argument is only used in the comment text of each
        /// record.
        /// </summary>
        public void CreateFlaechen(EFlaechentyp typ, List<ACAD.DatabaseServices.ObjectId> objectIds, string layer)
        {
            foreach (var id in objectIds)
            {
                CreateFlaeche(typ, layer, id);
            }

        }

        /// <summary>
        /// The Area property is cast straight to double and divided by 10000; for example, an area
        /// of 25000 gives Groesse 2.5.
        /// </summary>
        private void CreateFlaeche(EFlaechentyp typ, string layer, ACAD.DatabaseServices.ObjectId id)
        {
            FlaecheDO flaeche = new FlaecheDO
            {
                Kommentar = DisplayName(typ) + " " +Resources.FlaechenUebernahmeVonLayer + " " + layer,
                GipsFlaechentyp = typ,
                IstPolygonalflaeche = true,
                Handle = id.Handle.Value,
                Neigungsklasse = ENeigungsklasse.Eben,
                Groesse = (double)Evdania.Acad.DBTools.QueryAcadEntityProperty(id, projekt.Netz.AcadDatabase, "Area") / 10000d

            };

            // Called after the initializer has set GipsFlaechentyp, which it works from.
            flaeche.SetFlaechentypByGips();

            // Forced naming: Handle is always set here, so the name ends in "_Hdl" plus the
            // handle, or is "Hdl1234" for handle 1234 when no Haltung is referenced.
            SetFlaechenName(flaeche, true);
            projekt.Daten.AddNew(flaeche);

        }

        /// <summary>
        /// Konvertiert von Gips5 zu EAlleFlaechen.
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        public static EAlleFlaechen FromGips5ToGips7ToEAlleFlaechen(EGips5Flaechentyp typ)
        {
            // Haus and Platz map to Gebaeudeflaeche, and Fluss and See to Graes_Wasserflaeche.
            // Strasse and any unlisted value both map to Strassenflaeche.
            switch (typ)
            {
                case EGips5Flaechentyp.Haus:
                case EGips5Flaechentyp.Platz:
                    return EAlleFlaechen.Gebaeudeflaeche;
                case (EGips5Flaechentyp.Fluss):
                case (EGips5Flaechentyp.See):
                    return EAlleFlaechen.Graes_Wasserflaeche;
                    

                case EGips5Flaechentyp.Gras:
                    return EAlleFlaechen.Gruenflaeche;
                case (EGips5Flaechentyp.Strasse):
                    return EAlleFlaechen.Strassenflaeche;
                default:
                    return EAlleFlaechen.Strassenflaeche;
            }
        }


        /// <summary>
        /// Setzt (ggf) einen Namen für die NSWRufläche, der dem Namen der Haltung entspricht.
        /// </summary>
        /// <param name="flaeche"></param>
        /// <param name="forced">Überschreibt auf jedem Fall den evtl. vorhandenen . Schema Haltungsname_HdlID</param>
        public static void SetFlaechenName(FlaecheDO flaeche,bool forced)
        {
            // Runs when the name is empty or forced is true. Both operands are plain bools, so |
            // gives the same result as ||.
            if (string.IsNullOrEmpty(flaeche.Name) | forced)
            {
                if (flaeche.HaltungRef != null)
                {
                    // The Haltung name becomes the base. For example, Haltung "H12" with handle
                    // 255 ends as "H12_Hdl255".
                    flaeche.Name = flaeche.Haltung;
                }

                if (flaeche.Handle.HasValue)
                {
                    if (!string.IsNullOrEmpty(flaeche.Name))
                    {
                        flaeche.Name = flaeche.Name + "_Hdl" + flaeche.Handle.Value.ToString();
                    }
                    else
                    {
                        flaeche.Name = "Hdl" + flaeche.Handle.Value.ToString();
                    }
                }

                if (string.IsNullOrEmpty(flaeche.Name))
                {
                    // Fallback only when neither a Haltung nor a handle produced a name.
                    flaeche.Name = "Id" + flaeche.Id.ToString();
                }
            }
        }

        /// <summary>
        /// Returns false, changing nothing, if Id is not a FlaecheDO or SetMPolygon fails.
        /// Otherwise the geometry is set and the entity updated, and the method returns true.
        /// </summary>
        public bool UpdateGroesseUndGeometry(Autodesk.AutoCAD.DatabaseServices.Polyline poly, int Id)
        {
            var flaeche = projekt.Daten.GetById(Id) as FlaecheDO;
            if (flaeche == null)
            {
                return false;
            }

            if (!Acad2DotSpatial.SetMPolygon(flaeche, poly))
            {
                return false;
            }
           

            // The user is asked only when the global auto-update setting is off and the record has
            // no stored answer. Yes or No is stored on the record, so the question comes once per
            // record. Cancel stores nothing and shows a hint, and the method still goes on and
            // returns true.
            if (!projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt)
            {
                if (!flaeche.FlaecheGoesseAutomAktualisieren.HasValue)
                {
                    string caption = Resources.FlaecheAktualiserenFrage;
                    var  result= MessageBox.Show(Resources.FlaecheAktualsierenHinweis,
                         caption, MessageBoxButtons.YesNoCancel);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            flaeche.FlaecheGoesseAutomAktualisieren = true;
                            break;
                        case DialogResult.No:
                            flaeche.FlaecheGoesseAutomAktualisieren = false;
                            break;
                        default:
                            MessageBox.Show(Resources.PolylinieZuruecksetzenHinweis);
                            break;
                    }
                }
            }


            // The area is updated when the global setting is on or the record's stored answer is
            // true. Example: poly.Area 12345.678 gives 1.2345678, which is rounded to 1.2346.
            if (projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt || flaeche.FlaecheGoesseAutomAktualisieren == true)
            {
                flaeche.Groesse = Math.Round((poly.Area / 10000),4);
            }



            projekt.Netz.UpdateEntity(flaeche, true, true);
            return true;

        }


        /// <summary>
        /// Only polylines with XData are remembered; other objects leave the earlier remembered
        /// object in place.
        /// </summary>
        public void callback_ObjectOpenedForModify(object sender, ACAD.DatabaseServices.ObjectEventArgs e)
        {
            ACAD.DatabaseServices.Polyline poly = e.DBObject as ACAD.DatabaseServices.Polyline;
            if (poly?.XData != null)
            {
                _dbObjectOpenedForModify = e.DBObject;
                _dbObjectOpenedForModifyLayer= (e.DBObject as ACAD.DatabaseServices.Entity)?.Layer;
            }
           

        }

        public void callback_ObjectChangedEventHandler(object sender, ACAD.DatabaseServices.ObjectEventArgs e)
        {


            // Nothing happens until an opened-for-modify event has remembered a polyline.
            if (_dbObjectOpenedForModify == null)
            {
                return;
            }

            ACAD.DatabaseServices.Polyline poly = e.DBObject as ACAD.DatabaseServices.Polyline;
            if (poly != null)
            {
                // Acts only on the same object that was remembered when it was opened for
                // modification.
                if ((poly == _dbObjectOpenedForModify))

                {
                    if (poly.XData != null)
                    {

                        if (poly.Layer != _dbObjectOpenedForModifyLayer)
                        {
                            // Runs the check through projekt.FlaechenManager rather than this
                            // instance, so the project's manager performs the type update.
                            projekt.FlaechenManager.CheckFlaechentypAfterChangingLayer(poly);
                        }
                 

                    }
                }

                
            }



        }


    }
}
