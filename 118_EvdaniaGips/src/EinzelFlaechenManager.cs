/*
 * Keeps the project's surface (Flaeche) data records and the CAD drawing in step. Init locks the
 * document and makes sure each surface type has a main layer, both as a GipsLayerDO record in
 * projekt.Daten and as a drawing layer; all types except Geb16_Symbolik also get a connection
 * layer and an info layer. CreateFlaechen turns existing drawing entities into new FlaecheDO
 * records. UpdateGroesseUndGeometry copies an edited polyline's outline back into its record, and
 * also its area when the settings or a stored answer allow it. The two event callbacks work as a
 * pair: the open-for-modify handler remembers a polyline with XData and its current layer, and the
 * changed handler uses that to detect a layer move, which CheckFlaechentypAfterChangingLayer turns
 * into a new surface type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Acad;
using System.Linq;
using Evdania.Acad.Arguments;
using Brx = Bricscad.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Log;
using Teigha.Runtime;
using Bricscad.ApplicationServices;
using EFlaechentyp = Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
    class EinzelFlaechenManager
    {
        /// <summary>
        /// Project supplying the data store (Daten), the drawing network (Netz) and the general
        /// settings; every method reads through it and none replaces it.
        /// </summary>
        readonly GipsProject projekt;

        /// <summary>
        /// Last polyline carrying XData that was reported as opened for modify; set by
        /// callback_ObjectOpenedForModify and compared by reference in
        /// callback_ObjectChangedEventHandler.
        /// </summary>
        private Teigha.DatabaseServices.DBObject _dbObjectOpenedForModify;
        /// <summary>
        /// Layer the remembered object had when it was opened, so a later change event can tell
        /// whether the layer moved.
        /// </summary>
        private string _dbObjectOpenedForModifyLayer;
        private ObjectId lastChangeDbObjectId = ObjectId.Null;

        public EinzelFlaechenManager(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        public void Init()
        {
            // Does nothing unless the network, its drawing database and the data store all exist,
            // since every layer helper writes to both.
            if (projekt.Netz != null    && projekt.Netz.AcadDatabase != null
                                        && projekt.Daten != null)
            {
                Document doc = projekt.Netz.GetDocument();
            
                var listLayer = projekt.Daten.GetList<GipsLayerDO>();
                // The document stays locked for the whole batch because the helpers create layers
                // in the drawing database.
                using (doc.LockDocument())
                { 
                    CreateLayer(listLayer, EFlaechentyp.Geb02_Haus, (short)253);
                    CreateLayer(listLayer, EFlaechentyp.Geb05_Strasse, (short)251);
                    CreateLayer(listLayer, EFlaechentyp.Geb14_Gewaesser, (short)5);
                    CreateLayer(listLayer, EFlaechentyp.Geb15_Gruen, (short)3);
                    CreateLayer(listLayer, EFlaechentyp.Geb16_Symbolik, (short)7);

                    // Connection and info layers are made only for the four real surface types,
                    // not for Geb16_Symbolik.
                    CreateConnectionLayer(listLayer, EFlaechentyp.Geb02_Haus, (short)253);
                    CreateConnectionLayer(listLayer, EFlaechentyp.Geb05_Strasse, (short)251);
                    CreateConnectionLayer(listLayer, EFlaechentyp.Geb14_Gewaesser, (short)5);
                    CreateConnectionLayer(listLayer, EFlaechentyp.Geb15_Gruen, (short)3);

                    CreateInfoLayer(listLayer, EFlaechentyp.Geb02_Haus, (short)7);
                    CreateInfoLayer(listLayer, EFlaechentyp.Geb05_Strasse, (short)7);
                    CreateInfoLayer(listLayer, EFlaechentyp.Geb14_Gewaesser, (short)7);
                    CreateInfoLayer(listLayer, EFlaechentyp.Geb15_Gruen, (short)7);
                } 
            }

        }

        void CreateInfoLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            // Find-or-create pattern shared with the other two layer helpers: exactly one match is
            // reused; two or more are all deleted from the store and replaced by one fresh record,
            // so duplicates never survive; zero matches also creates a new one.
            var findlayer = listLayer.FindAll(ent => ent.Name == EinzelFlaechenManager.LayerNameInfo(typ));
            GipsLayerDO layerinfo = null;

            if (findlayer.Count > 1)
            {
                //Alle löschen!
                findlayer.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (findlayer.Count == 1)
            {
                layerinfo = findlayer[0];
            }

            if (layerinfo == null)
            {
                layerinfo = new GipsLayerDO();
                // The record is registered with the store before its properties are filled in.
                projekt.Daten.AddNew(layerinfo);
                layerinfo.Name = EinzelFlaechenManager.LayerNameInfo(typ);
                layerinfo.Kommentar = Properties.Resources.Layer_Kommentar_Infobox;
                layerinfo.ColorIndex = farbe;
                layerinfo.Objekttyp = Gips7Classes.FlaecheOhneGeometrie;
                layerinfo.Transparency = 70;
            }

             // Display text is only filled in when empty, so an existing text is kept.
             if (String.IsNullOrEmpty(layerinfo.DisplayText))
            {
                layerinfo.DisplayText = DisplayName(typ) + " " + Properties.Resources.Layer_Kommentar_Infobox;
            }
            // Passes false, so unlike the connection-layer helper this one never hands on an
            // update request for an existing layer.
            Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, layerinfo, false);
        }

        void CreateConnectionLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            var findlayer = listLayer.FindAll(ent => ent.Name == EinzelFlaechenManager.LayerNameConnection(typ));
            GipsLayerDO layerconn = null;

            if (findlayer.Count > 1)
            {
                //Alle löschen!
                findlayer.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (findlayer.Count == 1)
            {
                layerconn = findlayer[0];
            }

            if (layerconn == null)
            {
                layerconn = new GipsLayerDO();
                projekt.Daten.AddNew(layerconn);
                layerconn.Name = EinzelFlaechenManager.LayerNameConnection(typ);
                layerconn.Kommentar = Properties.Resources.ConnectionLayerFlaeche;
                layerconn.ColorIndex = farbe;
                layerconn.Objekttyp = Gips7Classes.FlaecheOhneGeometrie;
            }
            bool update = false;
            // Rewrites the display text when it is empty or still equals the older form built from
            // the ConnectionLayer resource; any other text stays.
            if (String.IsNullOrEmpty(layerconn.DisplayText) ||  layerconn?.DisplayText == DisplayName(typ) + " " + Properties.Resources.ConnectionLayer)
            {
                layerconn.DisplayText = DisplayName(typ) + " " + Properties.Resources.Layer_Kommentar_Connection;
                update = true;
            }
            // A comment that still holds the generic ConnectionLayer text is migrated to the
            // surface-specific one.
            if (layerconn.Kommentar == Properties.Resources.ConnectionLayer)
            {
                layerconn.Kommentar = Properties.Resources.ConnectionLayerFlaeche;
                update = true;
            }
            
            // update is true when either text was rewritten above, and it is handed on as the
            // update flag of CreateIfNotExists.
            Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, layerconn, update);
        }


        void CreateLayer(List<GipsLayerDO> listLayer, EFlaechentyp typ, short farbe)
        {
            var findlayer = listLayer.FindAll(ent => ent.Name == EinzelFlaechenManager.LayerName(typ));
            GipsLayerDO gipslayer1  = null;

            if (findlayer.Count > 1)
            {
                //Alle löschen!
                findlayer.ForEach(ent => projekt.Daten.Delete(ent));
            }
            else if (findlayer.Count == 1)
            {
                gipslayer1 = findlayer[0];
            }

            if (gipslayer1 == null)
            {
                gipslayer1 = new GipsLayerDO();
                projekt.Daten.AddNew(gipslayer1);
                gipslayer1.Name = EinzelFlaechenManager.LayerName(typ);
                gipslayer1.Kommentar = DisplayName(typ);
                gipslayer1.ColorIndex = farbe;
                gipslayer1.Objekttyp = Gips7Classes.FlaecheOhneGeometrie;
                gipslayer1.Transparency = 70;
            }

            if (String.IsNullOrEmpty(gipslayer1.DisplayText))
            {
                // Example: the house layer gets DisplayName, a space and the Polylinie text; only
                // Geb16_Symbolik gets the Symbolik text instead.
                gipslayer1.DisplayText = DisplayName(typ) + " ";
                if (!typ.Equals(EFlaechentyp.Geb16_Symbolik))
                {
                    gipslayer1.DisplayText += Properties.Resources.Polylinie;
                }
                else
                {
                    gipslayer1.DisplayText += Properties.Resources.Symbolik;
                }
            }

                Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, gipslayer1, false);
        }

        public static string LayerName(EFlaechentyp typ)
        {
            // Example: Geb02_Haus gives GIPS_F_GEB02_HAUS; the connection and info names below
            // append their postfix to this same stem.
            return ("GIPS_F_" + typ.ToString().ToUpper());
        }
        public static string LayerNameConnection(EFlaechentyp typ)
        {
            return ("GIPS_F_" + typ.ToString().ToUpper()) 
                + GipsLayer.Postfix_CONN;
        }
        public static string LayerNameInfo(EFlaechentyp typ)
        {
            return ("GIPS_F_" + typ.ToString().ToUpper())
                + GipsLayer.Postfix_INFO;
        }

        public static EFlaechentyp? GipsFlaechentypByLayername(string layer)
        {
            // A name without the GIPS_F_ prefix gives null at once.
            if (layer.StartsWith("GIPS_F_"))
            {
                foreach (EFlaechentyp typ in Enum.GetValues(typeof(EFlaechentyp)))
                {
                    // Every occurrence of _SAV is removed before comparing, so
                    // GIPS_F_GEB05_STRASSE_SAV maps to Geb05_Strasse; only main layer names are
                    // compared, and a name with no match falls through to null.
                    if (LayerName(typ) == layer.Replace("_SAV",""))
                    {
                        return typ;
                    }
                }
            }
            return null;
        }

        public void CheckFlaechentypAfterChangingLayer(Entity poly)
        {
            GipsXData xdata = new GipsXData();
            // Entities without readable GIPS XData, or whose object class is not
            // FlaecheOhneGeometrie, are left alone.
            if (xdata.ReadEntityXD(poly))
            {
                if (xdata.Objektklasse == (int)Gips7Classes.FlaecheOhneGeometrie)
                {
                    //Vielleicht die Flächenart verändert, und nicht nur die Geometrie!
                    EFlaechentyp? t1 = GipsFlaechentypByLayername(poly.Layer);
                    // A layer that is not a main surface layer yields null and leaves the record
                    // unchanged.
                    if (t1 != null)
                    {
                        FlaecheDO f = projekt.Daten.GetById<FlaecheDO>(xdata.Id);
                        // Records already in the network's ignored list are skipped. A changed
                        // record is added to that list before SetFlaechentypByGips runs, so a
                        // repeated check on the same record does nothing.
                        if (f != null && !projekt.Netz.ListIgnoredObjects.Contains(f))
                        {
                            // The type is overwritten only when the layer's type differs from the
                            // record's current type, converted by name.
                            if (t1 != ToGipsFlaechentyp(f.Flaechentyp))
                            {
                                f.GipsFlaechentyp = t1;
                                projekt.Netz.ListIgnoredObjects.Add(f);
                                f.SetFlaechentypByGips();
                            }
                        }
                    }
                }
            }
        }

        public static EFlaechentyp? ToGipsFlaechentyp(Evdania.Extran.Data.DataObjects.EFlaechentyp flaechentyp)
        {
            // Converts by member name; Enum.Parse throws ArgumentException when the other enum
            // holds a name this one lacks.
            return Enum.Parse(typeof(EFlaechentyp), flaechentyp.ToString()) as EFlaechentyp?;
        }

        public static string DisplayName(EFlaechentyp typ)
        {
            switch (typ)
            {
                case EFlaechentyp.Geb02_Haus:
                    return Properties.Resources.Gebaeudeflaeche;
                case EFlaechentyp.Geb05_Strasse:
                    return Properties.Resources.Strassenflaeche;
                case EFlaechentyp.Geb15_Gruen:
                    return Properties.Resources.Gruenflaeche;
                case EFlaechentyp.Geb14_Gewaesser:
                    return Properties.Resources.Gewaesserflaeche;
                case EFlaechentyp.Geb16_Symbolik:
                    return Properties.Resources.FlaecheOhneGeometrie;
                default:
                    // Any type without its own case yields the fixed text unbekannt.
                    return "unbekannt";
            }
        }

        public void CreateFlaechen(EFlaechentyp typ, List<ObjectId> objectIds, string layer)
        {
            // Each id becomes its own record; an empty list creates nothing.
            foreach (ObjectId id in objectIds)
            {
                CreateFlaeche(typ, layer, id);
            }
        }

        private void CreateFlaeche(EFlaechentyp typ, string layer, Teigha.DatabaseServices.ObjectId id)
        {
            // The new record refers back to the drawing entity by its handle value. Its size is
            // the entity's Area property divided by 10000, e.g. 25000 gives 2.5.
            FlaecheDO flaeche = new FlaecheDO()
            {
                Kommentar = DisplayName(typ) + " " + Evdania.Gips.Properties.Resources.FlaechenUebernahmeVonLayer + " " + layer,

                GipsFlaechentyp = typ,
                IstPolygonalflaeche = true,
                Handle = id.Handle.Value,
                Neigungsklasse = ENeigungsklasse.eben,
                Groesse = (double)Acad.DBTools.QueryAcadEntityProperty(id, projekt.Netz.AcadDatabase, "Area") / 10000

        };
            // The type is applied first, then the name is forced, and only then is the record
            // added to the store.
            flaeche.SetFlaechentypByGips();
            SetFlaechenName(flaeche, true);
            projekt.Daten.AddNew(flaeche);
        }


        /// <summary>
        /// Maps the old type set onto the current one: Platz is grouped with Haus and See with
        /// Fluss, and any unlisted value falls back to the road surface.
        /// </summary>
        public static EAlleFlaechen FromGips5ToGips7ToEAlleFlaechen(EGips5Flaechentyp typ)
        {
            switch (typ)
            {
                    case EGips5Flaechentyp.Haus:
                return EAlleFlaechen.Gebaeudeflaeche_HOUSE;
                    case EGips5Flaechentyp.Platz:
                return EAlleFlaechen.Gebaeudeflaeche_HOUSE;
                    case EGips5Flaechentyp.Fluss:
                return EAlleFlaechen.Gewaesserflaeche_WATER;
                    case EGips5Flaechentyp.Gras:
                return EAlleFlaechen.Gruenflaeche_GREEN;
                    case EGips5Flaechentyp.Strasse:
                return EAlleFlaechen.Strassenflaeche_ROAD;
                    case EGips5Flaechentyp.See:
                return EAlleFlaechen.Gewaesserflaeche_WATER;
                    default:
                return EAlleFlaechen.Strassenflaeche_ROAD;
            }
        }


        public static void SetFlaechenName(FlaecheDO flaeche, bool forced)
        {
            // Runs when the name is empty or when forced is true.
            if (string.IsNullOrEmpty(flaeche.Name) |forced)
            {
                // Example: Haltung H12 and handle 42 give H12_Hdl42. Without a Haltung reference
                // the current name is kept and the handle suffix is appended to it, giving Hdl42
                // if the name was empty. With neither a handle nor a name the result is Id
                // followed by the record id.
                if (flaeche.HaltungRef != null)
                {
                    flaeche.Name = flaeche.Haltung;
                }

                if (flaeche.Handle != null)
                {
                    if (!String.IsNullOrEmpty(flaeche.Name))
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
                    flaeche.Name ="Id" + flaeche.Id.ToString();
                }

            }
        }

        public bool UpdateGroesseUndGeometry(Polyline poly, int Id)
        {
            // Returns false without changing anything when the id is not a FlaecheDO or its
            // outline cannot be set from the polyline.
            FlaecheDO flaeche = projekt.Daten.GetById(Id) as FlaecheDO;
            if (flaeche == null)
            {
                return false;
            }

            if ( ! Acad2DotSpatial.SetMPolygon(flaeche,poly))
            {
                return false;
            }

            // When automatic updating is off globally, the user is asked once per record. Yes and
            // No are stored on the record, while Cancel stores nothing and shows the reset hint,
            // so the question comes again next time.
            if ( !projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt)
            {
                if (!flaeche.FlaecheGoesseAutomAktualisieren.HasValue)
                {
                    string title = Properties.Resources.FlaecheAktualiserenFrage;

                    var r = System.Windows.Forms.MessageBox.Show(Properties.Resources.FlaecheAktualsierenHinweis,
                        title, System.Windows.Forms.MessageBoxButtons.YesNoCancel);

                    switch (r)
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            flaeche.FlaecheGoesseAutomAktualisieren = true;
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            flaeche.FlaecheGoesseAutomAktualisieren = false;
                            break;
                        default:
                            System.Windows.Forms.MessageBox.Show(Properties.Resources.PolylinieZuruecksetzenHinweis);
                            break;
                    }
                }

            }


            // The size is written only if the global setting is on or the record's stored answer
            // is yes; example: an area of 123456 gives 12.3456 after division by 10000 and
            // rounding to four places.
            if (projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt
                || (flaeche.FlaecheGoesseAutomAktualisieren.GetValueOrDefault()))
            {
                flaeche.Groesse
                      = Math.Round(poly.Area / 10000, 4);
            }

            // Runs whenever SetMPolygon succeeded, even if the size was left unchanged.
            projekt.Netz.UpdateEntity(flaeche, true, true);


            return true;
        }

        public void callback_ObjectOpenedForModify(object sender, ObjectEventArgs e)
        {
            // Only polylines that carry XData are remembered; other objects leave the previous
            // values in place.
            if(((e.DBObject as Teigha.DatabaseServices.Polyline)?.XData != null))
            {
                _dbObjectOpenedForModify = e.DBObject;
                _dbObjectOpenedForModifyLayer = (e.DBObject as Teigha.DatabaseServices.Entity)?.Layer;
            }
            


        }

        public void callback_ObjectChangedEventHandler(object sender, ObjectEventArgs e)
        {
            // No remembered object means no polyline with XData was opened for modify, so nothing
            // is checked.
            if (_dbObjectOpenedForModify == null)
            {
                // in this case gips data change ist not the reason for the layer change
                return;
            }

            if(e.DBObject is Polyline poly)
            {
                // Acts only when the changed object is the same instance remembered at open time
                // and its layer now differs from the layer recorded then.
                if (poly != null && poly == _dbObjectOpenedForModify && poly.XData != null &&  poly.Layer != _dbObjectOpenedForModifyLayer)
                {
                    projekt.FlaechenManager.CheckFlaechentypAfterChangingLayer(poly);
                }
            }
        }

    }
}
