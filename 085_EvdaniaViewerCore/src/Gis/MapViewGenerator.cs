/*
 * Fills a map view from the model database of the current mode. Each layer kind is described by an
 * SQL statement stored under the mode's XML view definition. The statements run one after another,
 * and their result rows become map elements that go to the shared view manager and get a context
 * menu. Clear empties the view, and Generate stores the settings, checks that the view definition
 * exists and creates the layers. FillWithModelElemens then adds elements between PrepareAdd and
 * FinishedAdd, refreshes, sets the tooltip provider and zooms or restores a saved viewpoint. The
 * order of its sections matters: nodes come before the link section, which passes node names to
 * CreateLinkFromNodes, and treatment units come before single areas, which look them up by name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using HE_Viewer.MapElements;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using NetTopologySuite.Geometries;
using ViewerManager = Evdania.Viewer.Core.ViewerManager;

namespace Evdania.Viewer.Core.Gis
{
    /// <summary>
    /// Generator class for the map view's content
    /// </summary>
    public static class MapViewGenerator
    {
        /// <summary>
        /// Clears the content of the map view
        /// </summary>
        /// <returns> The result is successfull </returns>
        public static bool Clear()
        {
            // Without a view manager there is nothing to clear, so the caller gets false and no
            // call is made on a null reference.
            if (ViewerManager.Manager.ViewManager == null)
            {
                return false;
            }

            ViewerManager.Manager.ViewManager.ClearContent();

            return true;
        }

        /// <summary>
        /// Generates the map view
        /// </summary>
        /// <param name="einstellungen">Einstellungen.</param>
        /// <param name="darstellungEinstellungen">Darstellung einstellungen.</param>>
        /// <param name="festeEinstellungen">Feste einstellungen</param>
        /// <returns>
        /// The result is successfull
        /// </returns>
        public static bool Generate(ProduktabhaengigeEinstellung einstellungen, DarstellungEinstellungen darstellungEinstellungen, FesteProduktabhaengeEinstellung festeEinstellungen)
        {
            // The settings are stored on the manager before any check runs, so they stay set even
            // when the method returns false below. The manager itself is used unchecked here, so
            // it must exist.
            var manager = ViewerManager.Manager.ViewManager;
            manager.Einstellungen = einstellungen;

            // A current mode and its XML configuration are both required, and the layers are not
            // created without them.
            if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null ||
                ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
            {
                return false;
            }

            // The XPath starts at the document root, so the configuration's root element must be
            // Viewdefinition with a Netzansicht child. A configuration without that child returns
            // false, and the view gets no layers.
            if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
                "/Viewdefinition/Netzansicht") == null)
            {
                return false;
            }

            // Layers are created only after both checks pass. FillWithModelElemens reads the same
            // Netzansicht node later and adds its elements through this same manager.
            manager.CreateLayers();
            return true;
        }

        /// <summary>
        /// Fills the map view with model components
        /// </summary>
        /// <param name="einstellungen">Einstellungen.</param>
        /// <param name="darstellungEinstellungen">Darstellung einstellungen.</param>>
        /// <param name="festeEinstellungen">Feste einstellungen</param>
        public static void FillWithModelElemens(ProduktabhaengigeEinstellung einstellungen, DarstellungEinstellungen darstellungEinstellungen, FesteProduktabhaengeEinstellung festeEinstellungen)
        {
            // The view manager and CurrentMode are used without a null check, so both must exist.
            // Only a missing Config or a missing Netzansicht node makes the method return early,
            // and the view is left untouched in that case.
            var manager = ViewerManager.Manager.ViewManager;
            // Under Netzansicht there is one child element per layer kind, each holding an SQL
            // child whose text is the query for that kind. Most sections below skip their kind
            // when the SQL node is absent. Knoten and Kanten are read without that check.
            var nodeViewdefListe = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config?.SelectSingleNode("/Viewdefinition/Netzansicht");
            if (nodeViewdefListe == null)
            {
                return;
            }

            // The diagram and info lists are fetched once, before any query runs. Each list is
            // then handed to MapMenuHandler.CreateMenu for every element of its kind, so all
            // elements of one kind share the same menu sources.
            List<XmlNode> listeKnotenDiagramme = new List<XmlNode>();
            List<XmlNode> listeKantenDiagramme = new List<XmlNode>();
            List<XmlNode> listeRwbDiagramme = new List<XmlNode>();
            List<XmlNode> listeAgDiagramme = new List<XmlNode>();

            List<MenuInfoNode> listeKnotenInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeKantenInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeEelInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeAgebInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeRbinfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeStrassenablaufInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeRegenschreiberInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeRwbInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeBwInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeNotizInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeFlaechenInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeEinzelflaechenInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeEinzugsflaechenInfos = new List<MenuInfoNode>();
            List<MenuInfoNode> listeFlurstueckInfos = new List<MenuInfoNode>();

            // Node diagrams and node infos go to the menus built in the Knoten section.
            listeKnotenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();
            listeKnotenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();
            
            // Only links, treatment units and Aussengebiet elements get diagram lists. The other
            // kinds pass null for diagrams and get menus from info lists alone.
            listeKantenDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();
            listeRwbDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRwbDiagramme();
            listeAgDiagramme = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAgDiagramme();

            // Each of these info lists is paired with one element kind in the sections below.
            // Because all of them are loaded here, the database calls happen even for kinds whose
            // SQL node is absent.
            listeKantenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();
            listeEelInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEELInfos();
            listeAgebInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAGebietInfos();
            listeRegenschreiberInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRegenschreiberInfos();
            listeStrassenablaufInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerStrassenablaufInfos();
            listeRwbInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerRwbInfos();
            listeBwInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerBwInfos();
            listeNotizInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerNotizInfos();
            listeFlaechenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerPauschalflaechenInfos();
            listeEinzelflaechenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEinzelflaechenInfos();
            listeEinzugsflaechenInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEinzugsflaechenInfos();
            listeFlurstueckInfos = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerFlurstueckInfos();

            // PrepareAdd opens the batch that FinishedAdd(false) closes near the end. Every
            // AddElement, AddImageLayer and AddRainRasterLayer call in this method happens between
            // the two.
            manager.PrepareAdd();

            // One reader variable is shared by the sections and is reassigned by each ReadSelect.
            DbDataReader reader;
            
            // ==================== Hintergrundbilder ==================
            XmlNode nodeSQLHintergrundbild = nodeViewdefListe.SelectSingleNode("Hintergrundbild/SQL");
            // Background image rows are read by column position: 0 name, 2 storage path, 3 and 4
            // position, 5 and 6 extent, 7 Transparenz, 8 id, 9 Anzeigen. Column 1 is never read,
            // and the query's column order must match these indices.
            if (nodeSQLHintergrundbild != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLHintergrundbild.InnerText);
                List<MapImage> backgroundImages = new List<MapImage>();
                while (reader.Read())
                {
                    // Each row starts from a fresh MapImage, so a null column leaves that property
                    // at its default. Transparenz in column 7 is read without a null check and
                    // must hold an integer.
                    MapImage mapImage = new MapImage();                   

                    //NAME
                    if (!reader.IsDBNull(0))
                    {
                        mapImage.Name = reader.GetString(0);
                    }

                    //SPEICHERORT
                    if (!reader.IsDBNull(2))
                    {
                        mapImage.Speicherort = reader.GetString(2);
                    }

                    //XKOORDINATE
                    if (!reader.IsDBNull(3))
                    {
                        mapImage.XKoordinate = reader.GetDouble(3);
                    }

                    //YKOORDINATE
                    if (!reader.IsDBNull(4))
                    {
                        mapImage.YKoordinate = reader.GetDouble(4);
                    }

                    //AUSDEHNUNGX
                    if (!reader.IsDBNull(5))
                    {
                        mapImage.AusdehnungX = reader.GetDouble(5);
                    }

                    //AUSDEHNUNGY
                    if (!reader.IsDBNull(6))
                    {
                        mapImage.AusdehnungY = reader.GetDouble(6);
                    }

                    //TRANSPARENZ
                    mapImage.Transparenz = reader.GetInt32(7);

                    //ID
                    if (!reader.IsDBNull(8))
                    {
                        mapImage.Id = reader.GetInt32(8);
                    }

                    //ANZEIGEN
                    if (!reader.IsDBNull(9))
                    {
                        mapImage.Anzeigen = reader.GetBoolean(9);
                    }

                    // Rows are only collected here. Files are loaded after the reader is closed,
                    // so the fallback query in ReadBitmap and the optional delete in
                    // WrongOrMissingFile run with no reader of this section open.
                    backgroundImages.Add(mapImage);
                }

                reader.Close();

                foreach (MapImage mapImage in backgroundImages)
                {
                    // ReadBitmap returns null when the path is empty, when the file is found
                    // neither beside the database nor beside the model database, or when it fails
                    // to load. The layer is still added in that case with a null bitmap, even if
                    // the user chose to delete the row in the dialog.
                    mapImage.BildObjToShow = ReadBitmap(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, mapImage.Speicherort);
                    manager.AddImageLayer(mapImage);
                }
            }

            // ==================== Regenraster ==================
            XmlNode nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Regenraster/SQL");
            // Regenraster rows carry the picture as a BLOB in column 2 instead of a file path. The
            // other columns follow the background image layout, with Transparenz in 7 and Anzeigen
            // in 8, both null-checked here. There is no id column.
            if (nodeSQLRegenraster != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
                List<MapImage> backgroundImages = new List<MapImage>();
                while (reader.Read())
                {
                    // The BLOB variable is reset per row, so a row with a null BLOB cannot reuse
                    // the previous row's picture.
                    byte[] pic = null;
                    MapImage mapImage = new MapImage();

                    //NAME
                    if (!reader.IsDBNull(0))
                    {
                        mapImage.Name = reader.GetString(0);
                    }

                    //REGENRASTER-BLOB
                    if (!reader.IsDBNull(2))
                    {
                        pic = (byte[]) reader.GetValue(2);
                    }

                    //XKOORDINATE
                    if (!reader.IsDBNull(3))
                    {
                        mapImage.XKoordinate = reader.GetDouble(3);
                    }

                    //YKOORDINATE
                    if (!reader.IsDBNull(4))
                    {
                        mapImage.YKoordinate = reader.GetDouble(4);
                    }

                    //AUSDEHNUNGX
                    if (!reader.IsDBNull(5))
                    {
                        mapImage.AusdehnungX = reader.GetDouble(5);
                    }

                    //AUSDEHNUNGY
                    if (!reader.IsDBNull(6))
                    {
                        mapImage.AusdehnungY = reader.GetDouble(6);
                    }

                    //TRANSPARENZ
                    if (!reader.IsDBNull(7))
                    {
                        mapImage.Transparenz = reader.GetInt32(7);
                    }

                    //ANZEIGEN
                    if (!reader.IsDBNull(8))
                    {
                        mapImage.Anzeigen = reader.GetBoolean(8);
                    }

                    // A row without a BLOB is dropped completely and produces no image layer.
                    if (pic != null)
                    {
                        // GetImageFromBlob yields null when the converter does not return a
                        // Bitmap. The layer is still added in that case, and no dialog appears for
                        // raster images.
                        mapImage.BildObjToShow = GetImageFromBlob(pic);

                        backgroundImages.Add(mapImage);
                    }
                }

                // Raster image layers are added in row order before the reader is closed.
                foreach (MapImage mapImage in backgroundImages)
                {
                    manager.AddImageLayer(mapImage);
                }

                reader.Close();
            }

            // ==================== Regenrastersumme ==================
            XmlNode nodeSQLRegenrastersumme = nodeViewdefListe.SelectSingleNode("Regenrastersumme/SQL");
            // Each Regenrastersumme row holds a layer name (0), two integer sizes (1, 2) and a
            // BLOB (3). The BLOB's bytes become a char array and then the text given to
            // EvdaniaRaster. Column 1 is stored as maxX and column 2 as maxY, and they are passed
            // to the constructor as (text, maxY, maxX). For example, a row (name, 40, 25, blob)
            // gives EvdaniaRaster(text, 25, 40).
            if (nodeSQLRegenrastersumme != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenrastersumme.InnerText);
                while (reader.Read())
                {
                    byte[] pic = null;
                    string layername = null;
                    int maxX = 0;
                    int maxY = 0;
                    if (!reader.IsDBNull(0))
                    {
                        layername = reader.GetString(0);
                    }

                    // Both size columns are read without null checks, so each must hold an
                    // integer.
                    maxX = reader.GetInt32(1);
                    maxY = reader.GetInt32(2);

                    if (!reader.IsDBNull(3))
                    {
                        pic = (byte[]) reader.GetValue(3);
                    }

                    // Rows without a BLOB add no layer. Every raster layer is added with the same
                    // fixed third argument 0.5f.
                    if (pic != null)
                    {
                        EvdaniaRaster raster = new EvdaniaRaster(new string(BLOBConverter.Blob2CharArray(pic)), maxY, maxX);
                        manager.AddRainRasterLayer(raster, layername, 0.5f);
                    }
                }
            }

            // ==================== BASEMAP ====================
            XmlNode nodeSQLBasemap = nodeViewdefListe.SelectSingleNode("Basemap/SQL");
            // The basemap section runs inside a try with an empty catch. Any exception while
            // querying, reading or adding stops this section silently, and the method continues
            // with the geo-image section.
            if (nodeSQLBasemap != null)
            {
                try
                {
                    // Basemap columns: 2 password, 3 user name, 4 EPSG code (required), 5 GetMap
                    // URI, 6 layer, 7 provider type (required), 8 style, 9 WMS version, 10 service
                    // name, 11 Active, 12 legend URI. Columns 0 and 1 are not read.
                    reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLBasemap.InnerText);
                    List<MapBasemap> basemaps = new List<MapBasemap>();
                    while (reader.Read())
                    {
                        MapBasemap mapBasemap = new MapBasemap();

                        if (!reader.IsDBNull(2))
                        {
                            mapBasemap.AuthPassword = reader.GetString(2);
                        }

                        if (!reader.IsDBNull(3))
                        {
                            mapBasemap.AuthUsername = reader.GetString(3);
                        }

                        mapBasemap.CrsEPSGId = reader.GetInt32(4);

                        if (!reader.IsDBNull(5))
                        {
                            mapBasemap.GetMapURI = reader.GetString(5);
                        }

                        if (!reader.IsDBNull(6))
                        {
                            mapBasemap.Layer = reader.GetString(6);
                        }

                        // The integer is cast to EEvdaniaBasemapType with no range check. A value
                        // that matches no enum member still converts without an exception.
                        mapBasemap.ProviderType = (EEvdaniaBasemapType) reader.GetInt32(7);

                        if (!reader.IsDBNull(8))
                        {
                            mapBasemap.Style = reader.GetString(8);
                        }

                        if (!reader.IsDBNull(9))
                        {
                            mapBasemap.WmsVersion = reader.GetString(9);
                        }

                        if (!reader.IsDBNull(10))
                        {
                            mapBasemap.ServiceName = reader.GetString(10);
                        }

                        if (!reader.IsDBNull(11))
                        {
                            mapBasemap.Active = reader.GetBoolean(11);
                        }

                        if (!reader.IsDBNull(12))
                        {
                            mapBasemap.GetLegendURI = reader.GetString(12);
                        }

                        basemaps.Add(mapBasemap);
                    }

                    reader.Close();

                    // Basemaps are added after the reader closes. An exception from one AddElement
                    // ends the loop through the outer catch, so the basemaps after it are not
                    // added.
                    foreach (MapBasemap basemap in basemaps)
                    {
                        manager.AddElement(basemap);
                    }
                }
                catch (Exception)
                {
                }
            }

            //============= GEO-IMAGE ================
            XmlNode nodeSQLGeoImage = nodeViewdefListe.SelectSingleNode("GeoImage/SQL");
            // Geo-image columns: 0 storage path, 1 visible, 2 Transparenz, 3 id. Columns 1 to 3
            // are read without null checks. The outer try covers the query and the reading, and
            // the inner try lets the other images be added when one AddElement fails.
            if (nodeSQLGeoImage != null)
            {
                try
                {
                    reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLGeoImage.InnerText);
                    List<MapGeoImage> geoImages = new List<MapGeoImage>();
                    while (reader.Read())
                    {
                        MapGeoImage mapGeoImage = new MapGeoImage();

                        //SPEICHERORT
                        if (!reader.IsDBNull(0))
                        {
                            mapGeoImage.Speicherort = reader.GetString(0);
                        }

                        //Relativen Pfad in absoluten wandeln
                        if (!Path.IsPathRooted(mapGeoImage.Speicherort))
                        {
                            mapGeoImage.Speicherort = HelperClass.GetAbsolutenDateipfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, mapGeoImage.Speicherort);
                        }

                        //ANZEIGEN
                        mapGeoImage.Visible = reader.GetBoolean(1);

                        //TRANSPARENZ
                        mapGeoImage.Transparenz = reader.GetInt32(2);

                        //ID
                        mapGeoImage.Id = reader.GetInt32(3);

                        geoImages.Add(mapGeoImage);
                    }

                    reader.Close();

                    foreach (MapGeoImage geoImage in geoImages)
                    {
                        try
                        {
                            manager.AddElement(geoImage);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            //============= Shapefile ================
            XmlNode nodeSQLShapefile = nodeViewdefListe.SelectSingleNode("Shapefile/SQL");
            // Shapefile columns: 2 relative path and 3 Active. The path is joined to the folder of
            // the database file name (Dateiname), not to DatabaseDirectory as in the image
            // sections. When column 2 is null, AbsPath stays unset.
            if (nodeSQLShapefile != null)
            {
                try
                {
                    reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLShapefile.InnerText);
                    List<MapShapefile> shapefiles = new List<MapShapefile>();
                    while (reader.Read())
                    {
                        MapShapefile mapShapefile = new MapShapefile();

                        //SPEICHERORT
                        if (!reader.IsDBNull(2))
                        {
                            string directory = Path.GetDirectoryName(ViewerManager.Manager.AktuelleDatenbank.Dateiname);
                            mapShapefile.AbsPath = Path.Combine(directory, reader.GetString(2));
                        }

                        //ANZEIGEN
                        if (!reader.IsDBNull(3))
                        {
                            mapShapefile.Active = reader.GetBoolean(3);
                        }

                        shapefiles.Add(mapShapefile);
                    }

                    reader.Close();

                    // Unlike geo images, a shapefile that cannot be added is reported to the user,
                    // and the loop then goes on with the next one.
                    foreach (MapShapefile shapefile in shapefiles)
                    {
                        try
                        {
                            manager.AddElement(shapefile);
                        }
                        catch (Exception)
                        {
                            // The message shows the file name and its folder as two separate
                            // format arguments of the resource text.
                            MessageBox.Show(string.Format(Resources.ShapefileCouldNotBeOpened, Path.GetFileName(shapefile.AbsPath), Path.GetDirectoryName(shapefile.AbsPath)));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // ==================== KNOTEN ==================
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Knoten/SQL");
            // The node query is not optional: Knoten/SQL is read without a null check, so the view
            // definition must contain it. The variable named for the rain raster node is reused
            // here and in several later sections.
            reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
            List<MapNode> nodes = new List<MapNode>();
            while (reader.Read())
            {
                // Column 0 is the numeric element type. MapNode.Create chooses the node class from
                // it, and rows for which it returns null are skipped without a menu.
                int type = reader.GetInt32(0);
                MapNode node = MapNode.Create(type);
                if (node != null)
                {
                    //NAME
                    if (!reader.IsDBNull(2))
                    {
                        node.Name = reader.GetString(2);
                    }

                    //OBJEKTART
                    node.Objektart = reader.GetString(1).Trim();
                    // The raw type number is kept on the node next to the trimmed Objektart text
                    // from column 1. Objektart is read without a null check.
                    node.ElementTypNummer = type;

                    //ID
                    if (!reader.IsDBNull(5))
                    {
                        // SetCoordinates reads x from column 3 and y from column 4. When it
                        // returns false, the node is discarded even though name, type and id are
                        // already set, and it gets neither a map entry nor a menu.
                        node.Id = reader.GetInt32(5);
                    }

                    //XKOORDINATE, YKOORDINATE
                    if (node.SetCoordinates(reader, 3, 4))
                    {
                        //PLANUNGSSTATUS
                        node.Planungsstatus = reader.GetInt32(6);

                        //KOMMENTAR
                        if (!reader.IsDBNull(7))
                        {
                            // Planungsstatus in column 6 is read without a null check, so it must
                            // hold an integer for every row whose coordinates are valid.
                            node.Kommentar = reader.GetString(7);
                        }

                        //ZUSATZTEXT1
                        if (!reader.IsDBNull(8))
                        {
                            node.Zusatztext1 = reader.GetString(8);
                        }

                        //ZUSATZTEXT2
                        if (!reader.IsDBNull(9))
                        {
                            node.Zusatztext2 = reader.GetString(9);
                        }

                        //Schacht: KANALART, [DRUCKDICHTERDECKEL]
                        if (node is MapSchacht)
                        {
                            (node as MapSchacht).Kanalart = reader.GetInt32(10);
                            (node as MapSchacht).DruckdichterDeckel = reader.GetInt32(11) != 0;
                        }

                        //Auslass
                        if (node is MapAuslass)
                        {
                            (node as MapAuslass).Typ = reader.GetInt32(10);
                        }

                        //Speicherschacht
                        if (node is MapSpeicherschacht)
                        {
                            (node as MapSpeicherschacht).Typ = reader.GetInt32(10);
                        }

                        //Versickerungselement
                        if (node is MapVersickerungselement)
                        {
                            (node as MapVersickerungselement).Typ = reader.GetInt32(10);
                        }

                        //KNOTEN ZUR MAP HINZUFÜGEN
                        manager.AddElement(node);
                        // Column 10 has been read with a meaning that depends on the class:
                        // Kanalart for MapSchacht, Typ for MapAuslass, MapSpeicherschacht and
                        // MapVersickerungselement. Column 11 is read only for shafts, and any
                        // nonzero value means DruckdichterDeckel is true.
                        nodes.Add(node);

                        //======================================================================
                        //MENU
                        MapMenuHandler.CreateMenu(node, listeKnotenDiagramme, listeKnotenInfos);

                        //======================================================================
                    }
                }
            }

            // All valid nodes are in the manager at this point. The link section relies on that,
            // because it passes node names to CreateLinkFromNodes.
            reader.Close();
            //=====================================================================

            // ==================== EINZELEINLEITER ==================
            XmlNode nodeSQLEinzeleinleiter = nodeViewdefListe.SelectSingleNode("Einzeleinleiter/SQL");
            // Einzeleinleiter columns: 0 Objektart, 1 name, 2 and 3 coordinates, 4 Abwasserart, 5
            // id, 6 comment, 7 Herkunft, 8 Planungsstatus. Abwasserart is read before the
            // coordinate check, so a null there throws even for rows that would be skipped.
            if (nodeSQLEinzeleinleiter != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLEinzeleinleiter.InnerText);
                while (reader.Read())
                {
                    MapEinzeleinleiter elEinl = new MapEinzeleinleiter();

                    //OBJEKTART
                    elEinl.Objektart = reader.GetString(0).Trim();

                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        elEinl.Name = reader.GetString(1);
                    }

                    //ABWASSERART
                    elEinl.Abwasserart = reader.GetInt32(4);

                    //XKOORDINATE, YKOORDINATE
                    if (elEinl.SetCoordinates(reader, 2, 3))
                    {
                        //ID
                        if (!reader.IsDBNull(5))
                        {
                            elEinl.Id = reader.GetInt32(5);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(6))
                        {
                            elEinl.Kommentar = reader.GetString(6);
                        }

                        //HERKUNFT
                        elEinl.Herkunft = reader.GetInt32(7);

                        //PLANUNGSSTATUS
                        elEinl.Planungsstatus = reader.GetInt32(8);

                        //EINZELEINLEITER ZUR MAP HINZUFÜGEN
                        manager.AddElement(elEinl);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(elEinl, null, listeEelInfos);
                    }
                }

                // Einzeleinleiter menus have no diagram list and take their entries from
                // listeEelInfos only.
                reader.Close();
            }

            // ==================== AUSSENGEBIET ==================
            XmlNode nodeSQLAussengebiet = nodeViewdefListe.SelectSingleNode("Aussengebiet/SQL");
            // Aussengebiet columns: 0 Objektart, 1 name, 2 and 3 coordinates, 5 id, 6 comment.
            // Column 4 is not read.
            if (nodeSQLAussengebiet != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLAussengebiet.InnerText);
                while (reader.Read())
                {
                    MapAussengebiet aussengebiet = new MapAussengebiet();

                    //OBJEKTART
                    aussengebiet.Objektart = reader.GetString(0).Trim();

                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        aussengebiet.Name = reader.GetString(1);
                    }

                    //XKOORDINATE, YKOORDINATE
                    if (aussengebiet.SetCoordinates(reader, 2, 3))
                    {
                        //ID
                        if (!reader.IsDBNull(5))
                        {
                            aussengebiet.Id = reader.GetInt32(5);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(6))
                        {
                            aussengebiet.Kommentar = reader.GetString(6);
                        }

                        //AUSSENGEBIET ZUR MAP HINZUFÜGEN
                        manager.AddElement(aussengebiet);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(aussengebiet, listeAgDiagramme, listeAgebInfos);
                    }
                }

                // Aussengebiet menus are the only ones here built from listeAgDiagramme, alongside
                // listeAgebInfos.
                reader.Close();
            }

            // ==================== REGENSCHREIBER ==================
            XmlNode nodeSQLRegenschreiber = nodeViewdefListe.SelectSingleNode("Regenschreiber/SQL");
            // Regenschreiber columns: 0 Objektart, 1 name, 2 and 3 coordinates, 4 id (required
            // here, unlike most sections), 5 comment.
            if (nodeSQLRegenschreiber != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenschreiber.InnerText);
                while (reader.Read())
                {
                    MapRegenschreiber mapRs = new MapRegenschreiber();

                    //OBJEKTART
                    mapRs.Objektart = reader.GetString(0).Trim();

                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        mapRs.Name = reader.GetString(1);
                    }

                    //XKOORDINATE, YKOORDINATE
                    if (mapRs.SetCoordinates(reader, 2, 3))
                    {
                        //ID
                        mapRs.Id = reader.GetInt32(4);

                        //KOMMENTAR
                        if (!reader.IsDBNull(5))
                        {
                            mapRs.Kommentar = reader.GetString(5);
                        }

                        //REGENSCHREIBER ZUR MAP HINZUFÜGEN
                        manager.AddElement(mapRs);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(mapRs, null, listeRegenschreiberInfos);
                    }
                }

                reader.Close();
            }

            //==================Regenwasserbehandlung======================
            XmlNode nodeSQLRwb = nodeViewdefListe.SelectSingleNode("Regenwasserbehandlung/SQL");
            // Regenwasserbehandlung columns: 0 Objektart, 1 name, 2 and 3 coordinates, 4 Typ
            // (required), 5 id, 6 comment, 7 Haltung. The single-area section later reads the
            // Haltung of these elements by name, so this section has to run before it.
            if (nodeSQLRwb != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRwb.InnerText);
                while (reader.Read())
                {
                    MapRegenwasserbehandlung mapRwb = new MapRegenwasserbehandlung();

                    //OBJEKTART
                    mapRwb.Objektart = reader.GetString(0).Trim();

                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        mapRwb.Name = reader.GetString(1);
                    }

                    //XKOORDINATE, YKOORDINATE
                    if (mapRwb.SetCoordinates(reader, 2, 3))
                    {
                        //TYP
                        mapRwb.Typ = reader.GetInt32(4);

                        //ID
                        if (!reader.IsDBNull(5))
                        {
                            mapRwb.Id = reader.GetInt32(5);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(6))
                        {
                            mapRwb.Kommentar = reader.GetString(6);
                        }

                        //HALTUNG
                        if (!reader.IsDBNull(7))
                        {
                            mapRwb.Haltung = reader.GetString(7);
                        }
                        
                        //REGENWASSERBEHANDLUNG ZUR MAP HINZUFÜGEN
                        manager.AddElement(mapRwb);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(mapRwb, listeRwbDiagramme, listeRwbInfos);
                    }
                }

                reader.Close();
            }

            //======Drosselbezogene Fließtiefenprofile einlesen=========
            Sonderprofile sonderprofile = new Sonderprofile();
            XmlNode nodeSQLSprofil = nodeViewdefListe.SelectSingleNode("Sonderprofil/SQL");
            if (nodeSQLSprofil != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLSprofil.InnerText);
                while (reader.Read())
                {
                    string name = string.Empty;
                    if (!reader.IsDBNull(0))
                    {
                        name = reader.GetString(0);
                    }

                    // Rows with a null or empty name are skipped, so they can never be matched to
                    // a link.
                    if (!string.IsNullOrEmpty(name))
                    {
                        Sonderprofil sonderprofil2 = new Sonderprofil();
                        sonderprofil2.Name = name;
                        if (!reader.IsDBNull(1))
                        {
                            sonderprofil2.Normiert = reader.GetBoolean(1);
                        }

                        if (!reader.IsDBNull(2))
                        {
                            sonderprofil2.Profilbreite = reader.GetDouble(2);
                        }

                        sonderprofile.Add(sonderprofil2);
                    }
                }

                reader.Close();
            }

            // ==================== KANTEN (Haltungen, Pumpen, Wehre) ==================
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Kanten/SQL");
            // The link query is required in the same way as the node query. Columns: 0 type, 1
            // Objektart, 2 name, 3 from-node name, 4 to-node name, 5 id, 6 Planungsstatus, 7
            // comment, 8 and 9 extra texts, 10 class-dependent value, 11 line geometry, 12 to 14
            // Haltung geometry and Profiltyp, 15 special profile name.
            reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
            List<MapLink> links = new List<MapLink>();
            while (reader.Read())
            {
                int type = reader.GetInt32(0);
                // Missing node names become empty strings, not null, before they are passed to
                // CreateLinkFromNodes.
                string nameVonKnoten = string.Empty;
                if (!reader.IsDBNull(3))
                {
                    nameVonKnoten = reader.GetString(3);
                }

                string nameNachKnoten = string.Empty;
                if (!reader.IsDBNull(4))
                {
                    nameNachKnoten = reader.GetString(4);
                }

                LineString geom = null;
                byte[] blob;
                // The BLOB is read in two calls. GetBytes with a null buffer returns the field
                // length, and the second call copies that many bytes. For a 56-byte geometry, the
                // first call returns 56, a 56-byte array is made, and the second call fills it.
                // When column 11 is null, geom stays null and the link is still requested.
                if (!reader.IsDBNull(11))
                {
                    blob = new byte[reader.GetBytes(11, 0, null, 0, 0)];
                    reader.GetBytes(11, 0, blob, 0, blob.Length);
                    geom = BLOBConverter.BLOB2LineString(blob);
                }

                // CreateLinkFromNodes receives the type and both node names. Rows for which it
                // returns null add nothing and get no menu.
                MapLink link = manager.CreateLinkFromNodes(type, nameVonKnoten, nameNachKnoten, geom);
                if (link != null)
                {
                    //NAME
                    if (!reader.IsDBNull(2))
                    {
                        link.Name = reader.GetString(2);
                    }

                    //OBJEKTART
                    link.Objektart = reader.GetString(1).Trim();

                    //ID
                    if (!reader.IsDBNull(5))
                    {
                        link.Id = reader.GetInt32(5);
                    }

                    //PLANUNGSSTATUS
                    link.Planungsstatus = reader.GetInt32(6);

                    //KOMMENTAR
                    if (!reader.IsDBNull(7))
                    {
                        link.Kommentar = reader.GetString(7);
                    }

                    //ZUSATZTEXT1
                    if (!reader.IsDBNull(8))
                    {
                        link.Zusatztext1 = reader.GetString(8);
                    }

                    //ZUSATZTEXT2
                    if (!reader.IsDBNull(9))
                    {
                        link.Zusatztext2 = reader.GetString(9);
                    }

                    //Haltung: KANALART
                    MapHaltung haltung = link as MapHaltung;
                    // Column 10 is read by class: Kanalart for MapHaltung, Typ for MapPumpe,
                    // MapWehr, MapGSAuslass and MapDrossel, and Profiltyp for MapSchieber. Links
                    // of other classes leave column 10 unread.
                    if (haltung != null)
                    {
                        haltung.Kanalart = reader.GetInt32(10);
                    }
                    //Pumpe: TYP

                    MapPumpe pumpe = link as MapPumpe;
                    if (pumpe != null)
                    {
                        pumpe.Typ = reader.GetInt32(10);
                    }
                    //Wehr: TYP
                    MapWehr wehr = link as MapWehr;
                    if (wehr != null)
                    {
                        wehr.Typ = reader.GetInt32(10);
                    }
                    //GSAuslass
                    MapGSAuslass gsauslass = link as MapGSAuslass;
                    if (gsauslass != null)
                    {
                        gsauslass.Typ = reader.GetInt32(10);
                    }
                    //Drossel
                    MapDrossel drossel = link as MapDrossel;
                    if (drossel != null)
                    {
                        drossel.Typ = reader.GetInt32(10);
                    }
                    //Schieber
                    MapSchieber schieber = link as MapSchieber;
                    if (schieber != null)
                    {
                        schieber.Profiltyp = reader.GetInt32(10);
                    }
                    //Haltung
                    MapHaltung mapHaltung = link as MapHaltung;
                    if (mapHaltung != null)
                    {
                        // Only Haltung links read columns 12 to 15. Geometrie1 and the Profiltyp
                        // in 14 must be non-null, while Geometrie2 is optional. The integer in 14
                        // is cast to EProfiltyp without a range check.
                        mapHaltung.Geometrie1 = reader.GetDouble(12);
                        if (!reader.IsDBNull(13))
                        {
                            mapHaltung.Geometrie2 = reader.GetDouble(13);
                        }

                        mapHaltung.Profiltyp = (EProfiltyp)reader.GetInt32(14);

                        //BEI HALTUNG NOCH SONDERPROFIL AUSLESEN

                        if (reader.GetValue(15) is string sprofilname && sonderprofile.Exists(sprofilname))
                        {
                            // A special profile is attached only when column 15 holds a string and
                            // a profile of that name was read earlier. A DBNull value fails the
                            // string pattern, and an unknown name leaves Sonderprofil unset.
                            mapHaltung.Sonderprofil = sonderprofile.Get(sprofilname);
                        }

                    }
                    //==============================================
                    //KANTE etc. ZUR MAP HINZUFÜGEN
                    manager.AddElement(link);
                    // The link goes to the map before its menu is built, which is the same order
                    // as in the other sections.
                    links.Add(link);

                    //==================================================
                    //JETZT NOCH MENU
                    MapMenuHandler.CreateMenu(link, listeKantenDiagramme, listeKantenInfos);

                    //==================================================
                }
            }

            // The reader is closed only after every link row has been processed.
            reader.Close();
            //=====================================================================

            // ==================== BAUWERK ==================
            XmlNode nodeSQLBauwerk = nodeViewdefListe.SelectSingleNode("Bauwerk/SQL");
            XmlNode nodeSQLBauwerkKante = nodeViewdefListe.SelectSingleNode("BauwerkKante/SQL");
            XmlNode nodeSQLBauwerkKnoten = nodeViewdefListe.SelectSingleNode("BauwerkKnoten/SQL");
            // Buildings are read only when all three SQL nodes exist. BauwerkKante and
            // BauwerkKnoten are checked for presence but not run here.
            if (nodeSQLBauwerk != null && nodeSQLBauwerkKante != null && nodeSQLBauwerkKnoten != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLBauwerk.InnerText);
                while (reader.Read())
                {
                    MapBauwerk bw = new MapBauwerk();
                    // Bauwerk columns: 0 Objektart, 1 name, 2 id (required), 3 comment, 4 and 5
                    // coordinates, 7 multipolygon BLOB. Column 6 is not read. The result of
                    // SetCoordinates is ignored, so a building is added even when its point could
                    // not be set.
                    bw.Objektart = reader.GetString(0).Trim();
                    bw.Id = reader.GetInt32(2);
                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        bw.Name = reader.GetString(1);
                    }

                    //KOMMENTAR
                    if (!reader.IsDBNull(3))
                    {
                        bw.Kommentar = reader.GetString(3);
                    }

                    //XKOORDINATE, YKOORDINATE
                    bw.SetCoordinates(reader, 4, 5);
                    // The polygon BLOB uses the same two-step GetBytes read as the link geometry
                    // and becomes Geometry2.
                    if (!reader.IsDBNull(7))
                    {
                        byte[] pic = new byte[reader.GetBytes(7, 0, null, 0, 0)];
                        reader.GetBytes(7, 0, pic, 0, pic.Length);
                        bw.Geometry2 = BLOBConverter.BLOB2MultiPolygon(pic);
                    }

                    //BAUWERK ZUR MAP HINZUFÜGEN
                    manager.AddElement(bw);

                    //JETZT NOCH MENU
                    MapMenuHandler.CreateMenu(bw, null, listeBwInfos);
                }

                // Building menus take entries from listeBwInfos only.
                reader.Close();
            }

            // ==================== PAUSCHALFLÄCHE ==================
            Dictionary<string, MapPauschalflaeche> dictMapPFL = new Dictionary<string, MapPauschalflaeche>();
            // Pauschalflaeche columns: 0 Objektart, 1 name, 2 comment, 3 multipolygon BLOB, 4
            // Regenschreiber, 5 id.
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Pauschalflaeche/SQL");
            if (nodeSQLRegenraster != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
                while (reader.Read())
                {
                    MapPauschalflaeche pflMap = new MapPauschalflaeche();
                    if (pflMap != null)
                    {
                        //OBJEKTART
                        pflMap.Objektart = reader.GetString(0).Trim();

                        //NAME
                        if (!reader.IsDBNull(1))
                        {
                            pflMap.Name = reader.GetString(1);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(2))
                        {
                            pflMap.Kommentar = reader.GetString(2);
                        }

                        //GEOMETRIE
                        if (!reader.IsDBNull(3))
                        {
                            byte[] polygon = new byte[reader.GetBytes(3, 0, null, 0, 0)];
                            reader.GetBytes(3, 0, polygon, 0, polygon.Length);
                            pflMap.Geometrie = BLOBConverter.BLOB2MultiPolygon(polygon);
                        }

                        //REGENSCHREIBER
                        if (!reader.IsDBNull(4))
                        {
                            pflMap.Regenschreiber = reader.GetString(4);
                        }

                        //ID
                        if (!reader.IsDBNull(5))
                        {
                            pflMap.Id = reader.GetInt32(5);
                        }

                        //o.g. Objekt zum Wörterbuch hinzufügen
                        //Prüfung ob der Dictionary schon enthalten ist
                        if (!dictMapPFL.ContainsKey(pflMap.Name))
                        {
                            // The first area with a name is keyed by that name. A later area with
                            // the same name is keyed as name plus "_Id" plus its id, and a third
                            // one with the same name and id is dropped. For example, rows A (id
                            // 3), A (id 7), A (id 7) give the keys "A" and "A_Id7", and the last
                            // row is lost.
                            dictMapPFL.Add(pflMap.Name, pflMap);
                        }
                        else
                        {
                            //Für OI3-Modelle - Flächennamen gibt es doppelt
                            string key = $"{pflMap.Name}_Id{pflMap.Id}";
                            if (!dictMapPFL.ContainsKey(key))
                            {
                                dictMapPFL.Add(key, pflMap);
                            }
                        }
                    }
                }

                reader.Close();

                // Areas are added only after all rows are read, so a dropped duplicate never
                // reaches the map. Order follows dictionary enumeration.
                foreach (MapPauschalflaeche node in dictMapPFL.Values)
                {
                    //Hinzufügen der Pauschalflächen im Dict zur Karte
                    manager.AddElement(node);
                    //Jetzt noch Menü
                    MapMenuHandler.CreateMenu(node, null, listeFlaechenInfos);
                }
            }

            // ==================== EINZELFLÄCHE ==================
            Dictionary<string, MapEinzelflaeche> dictMapEZF = new Dictionary<string, MapEinzelflaeche>();
            // Einzelflaeche columns: 0 Objektart, 1 name, 2 multipolygon, 3 Typ (required), 4
            // Haltung reference, 5 id, 6 comment, 7 Flaechentyp, 8 Regenschreiber, 9 RWB name, 10
            // referenced Einzelflaeche.
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Einzelflaeche/SQL");
            if (nodeSQLRegenraster != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
                while (reader.Read())
                {
                    MapEinzelflaeche mapEZF = new MapEinzelflaeche();
                    if (mapEZF != null)
                    {
                        //OBJEKTART
                        mapEZF.Objektart = reader.GetString(0).Trim();

                        //NAME
                        if (!reader.IsDBNull(1))
                        {
                            mapEZF.Name = reader.GetString(1);
                        }

                        //GEOMETRIE
                        if (!reader.IsDBNull(2))
                        {
                            byte[] polygon = new byte[reader.GetBytes(2, 0, null, 0, 0)];
                            reader.GetBytes(2, 0, polygon, 0, polygon.Length);
                            mapEZF.Geometrie = BLOBConverter.BLOB2MultiPolygon(polygon);
                        }

                        //TYP
                        mapEZF.Typ = reader.GetInt32(3);

                        //HALTUNG
                        if (!reader.IsDBNull(4))
                        {
                            string ohsref = reader.GetString(4);
                            // HaltungZugeordnet becomes true when column 4 holds any
                            // non-whitespace text. A null column leaves the default value.
                            mapEZF.HaltungZugeordnet = !string.IsNullOrWhiteSpace(ohsref);
                        }
                            

                        //ID
                        if (!reader.IsDBNull(5))
                        {
                            mapEZF.Id = reader.GetInt32(5);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(6))
                        {
                            mapEZF.Kommentar = reader.GetString(6);
                        }

                        //FLAECHENTYP
                        if (!reader.IsDBNull(7))
                        {
                            mapEZF.Flaechentyp = reader.GetInt32(7);
                        }

                        //REGENSCHREIBER
                        if (!reader.IsDBNull(8))
                        {
                            mapEZF.Regenschreiber = reader.GetString(8);
                        }

                        //"RWB"
                        string rwbname = string.Empty;
                        if (!reader.IsDBNull(9))
                        {
                            rwbname = reader.GetString(9);
                            // RWBZugeordnet is set from column 9 being non-whitespace, independent
                            // of whether that unit exists on the map.
                            mapEZF.RWBZugeordnet = !string.IsNullOrWhiteSpace(rwbname);
                            //und jetzt noch den Typ - falls angegeben -auslesen
                            if (manager.GetElementByName(rwbname, EObjekttyp.Regenwasserbehandlung) is MapRegenwasserbehandlung objRwb)
                            {
                                // When the named unit is already on the map as a
                                // Regenwasserbehandlung, HaltungZugeordnet is replaced by whether
                                // that unit has a Haltung. For example, an area with an empty
                                // column 4 whose RWB R1 has Haltung H5 ends up with true. An area
                                // whose unit has no Haltung ends up with false, even if column 4
                                // named one.
                                mapEZF.HaltungZugeordnet = !string.IsNullOrEmpty(objRwb.Haltung); 
                            }
                        }

                        //EINZELFÄCHE Zugeordnet an..
                        if (!reader.IsDBNull(10))
                        {
                            mapEZF.Einzelflaeche = reader.GetString(10);
                            // EinzelflaecheZugeordnet marks areas that point to another area.
                            // SetRwbOhneHaltung later walks these references by name.
                            mapEZF.EinzelflaecheZugeordnet = !string.IsNullOrWhiteSpace(mapEZF.Einzelflaeche);
                        }
                        
                        //o.g. Objekt zum Wörterbuch hinzufügen
                        //Prüfung ob der Dictionary schon enthalten ist
                        if (!dictMapEZF.ContainsKey(mapEZF.Name))
                        {
                            // Duplicate names are handled as in the Pauschalflaeche section: a
                            // second area with the same name is keyed with its id, and further
                            // copies with the same name and id are dropped.
                            dictMapEZF.Add(mapEZF.Name, mapEZF);
                        }
                        else
                        {
                            //Für OI3- Modelle - Flächennamen gibt es doppelt
                            string key = $"{mapEZF.Name}_Id{mapEZF.Id}";
                            if (!dictMapEZF.ContainsKey(key))
                            {
                                dictMapEZF.Add(key, mapEZF);
                            }
                        }
                    }
                }

                // After the reader is closed and before any area is added, SetRwbOhneHaltung
                // copies the RWB and Haltung flags along chains of referencing areas, so each area
                // reaches the map with its final flags.
                reader.Close();

                //Überprüfung und Korrektur der Zuordnung der Einzelflächen
                SetRwbOhneHaltung(dictMapEZF);

                // Areas are added in dictionary order, each with an info-only menu.
                foreach (MapEinzelflaeche node in dictMapEZF.Values)
                {
                    //Hinzufügen der Einzelflächen im Dict zur Karte
                    manager.AddElement(node);
                    //Jetzt noch Menü
                    MapMenuHandler.CreateMenu(node, null, listeEinzelflaechenInfos);
                }
            }

            // ==================== EINZUGSFLÄCHE ==================            
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Einzugsflaeche/SQL");
            // Einzugsflaeche columns: 0 Objektart, 1 name, 2 multipolygon, 3 to 5 three flags, 6
            // Layername, 7 id, 8 comment. There is no dictionary here, so areas with duplicate
            // names are all added.
            if (nodeSQLRegenraster != null)
            {
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
                while (reader.Read())
                {
                    MapEinzugsflaeche mapEZG = new MapEinzugsflaeche();
                    if (mapEZG != null)
                    {
                        //OBJEKTART
                        mapEZG.Objektart = reader.GetString(0).Trim();

                        //NAME
                        if (!reader.IsDBNull(1))
                        {
                            mapEZG.Name = reader.GetString(1);
                        }

                        //GEOMETRIE
                        if (!reader.IsDBNull(2))
                        {
                            byte[] polygon = new byte[reader.GetBytes(2, 0, null, 0, 0)];
                            reader.GetBytes(2, 0, polygon, 0, polygon.Length);
                            // The flags in columns 3 to 5 are read as 16-bit integers without null
                            // checks, and only the value 1 counts as true. A stored 2, for
                            // example, gives false.
                            mapEZG.Geometrie = BLOBConverter.BLOB2MultiPolygon(polygon);
                        }

                        //ISEINZUGSFLAECHE
                        mapEZG.IsEinzugsflaeche = (reader.GetInt16(3) == 1);

                        //ISHALTUNGSFLAECHE
                        mapEZG.IsHaltungsflaeche = (reader.GetInt16(4) == 1);

                        //TWEINZUGSFLAECHE
                        mapEZG.IsTWEinzugsflaeche = (reader.GetInt16(5) == 1);

                        //LAYERNAME
                        if (!reader.IsDBNull(6))
                        {
                            mapEZG.Layername = reader.GetString(6);
                        }

                        //ID
                        if (!reader.IsDBNull(7))
                        {
                            mapEZG.Id = reader.GetInt32(7);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(8))
                        {
                            mapEZG.Kommentar = reader.GetString(8);
                        }

                        //EINZUGSFLÄCHE ZUR ANZEIGE HINZUFÜGEN
                        manager.AddElement(mapEZG);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(mapEZG, null, listeEinzugsflaechenInfos);
                    }
                }

                reader.Close();
            }

            // ==================== FLURSTÜCK ==================            
            nodeSQLRegenraster = nodeViewdefListe.SelectSingleNode("Flurstueck/SQL");
            if (nodeSQLRegenraster != null)
            {
                // Flurstueck columns: 0 Objektart, 1 name, 2 multipolygon, 3 Typ as a 16-bit
                // integer, 4 id, 5 comment. Every parcel row is added, without a duplicate check.
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLRegenraster.InnerText);
                while (reader.Read())
                {
                    MapFlurstueck flMap = new MapFlurstueck();
                    if (flMap != null)
                    {
                        //OBJEKTART
                        flMap.Objektart = reader.GetString(0).Trim();

                        //NAME
                        if (!reader.IsDBNull(1))
                        {
                            flMap.Name = reader.GetString(1);
                        }

                        //GEOMETRIE
                        if (!reader.IsDBNull(2))
                        {
                            byte[] polygon = new byte[reader.GetBytes(2, 0, null, 0, 0)];
                            reader.GetBytes(2, 0, polygon, 0, polygon.Length);
                            flMap.Geometrie = BLOBConverter.BLOB2MultiPolygon(polygon);
                        }

                        //TYP
                        if (!reader.IsDBNull(3))
                        {
                            flMap.Typ = reader.GetInt16(3);
                        }

                        //ID
                        if (!reader.IsDBNull(4))
                        {
                            flMap.Id = reader.GetInt32(4);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(5))
                        {
                            flMap.Kommentar = reader.GetString(5);
                        }

                        //FLURSTÜCK ZUR ANZEIGE HINZUFÜGEN
                        manager.AddElement(flMap);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(flMap, null, listeFlurstueckInfos);
                    }
                }

                reader.Close();
            }

            // ==================== Strassenablauf ==================
            XmlNode nodeSQLStrassenablauf = nodeViewdefListe.SelectSingleNode("Strassenablauf/SQL");
            if (nodeSQLStrassenablauf != null)
            {
                // Strassenablauf columns: 0 Objektart, 1 name, 2 and 3 coordinates, 4 id, 5
                // comment, 6 Oberflaeche, 7 Schluckvermoegen, 8 Anschlussschacht. Rows whose
                // coordinates cannot be set are skipped.
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLStrassenablauf.InnerText);
                while (reader.Read())
                {
                    MapStrassenablauf mapSAbl = new MapStrassenablauf();

                    //OBJEKTART
                    mapSAbl.Objektart = reader.GetString(0).Trim();

                    //NAME
                    if (!reader.IsDBNull(1))
                    {
                        mapSAbl.Name = reader.GetString(1);
                    }

                    //XKOORDINATE, YKOORDINATE
                    if (mapSAbl.SetCoordinates(reader, 2, 3))
                    {
                        //ID
                        if (!reader.IsDBNull(4))
                        {
                            mapSAbl.Id = reader.GetInt32(4);
                        }

                        //KOMMENTAR
                        if (!reader.IsDBNull(5))
                        {
                            mapSAbl.Kommentar = reader.GetString(5);
                        }

                        //Oberflaeche
                        if (!reader.IsDBNull(6))
                        {
                            mapSAbl.Oberflaeche = reader.GetDouble(6);
                        }

                        //Schluckvermoegen
                        if (!reader.IsDBNull(7))
                        {
                            mapSAbl.Schluckvermoegen = reader.GetDouble(7);
                        }

                        //Anschlussschacht
                        if (!reader.IsDBNull(8))
                        {
                            mapSAbl.Anschlussschacht = reader.GetString(8);
                        }

                        //STRASSENABLAUF ZUR MAP HINZUFÜGEN
                        manager.AddElement(mapSAbl);

                        //JETZT NOCH MENU
                        MapMenuHandler.CreateMenu(mapSAbl, null, listeStrassenablaufInfos);
                    }
                }

                reader.Close();
            }

            // =======================NOTIZEN=============================
            XmlNode nodeSQLNotizen = nodeViewdefListe.SelectSingleNode("Notiz/SQL");
            if (nodeSQLNotizen != null)
            {
                // Notiz columns: 0 Objektart, 1 name, 2 and 3 coordinates, 4 id, 5 Elementtyp, 6
                // Element, 7 Typ, 8 Erledigt, 9 and 10 two comments.
                reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(nodeSQLNotizen.InnerText);
                while (reader.Read())
                {
                    string objektart = reader.GetString(0).Trim();
                    string name = string.Empty;
                    if (!reader.IsDBNull(1))
                    {
                        name = reader.GetString(1);
                    }

                    // The note's name defaults to an empty string instead of null when column 1 is
                    // null.
                    MapNotiz mapNotiz = new MapNotiz();
                    mapNotiz.Name = name;
                    mapNotiz.Objektart = objektart;

                    //XKOORDINATE, YKOORDINATE
                    mapNotiz.SetCoordinates(reader, 2, 3);

                    //ID
                    if (!reader.IsDBNull(4))
                    {
                        mapNotiz.Id = reader.GetInt32(4);
                    }

                    //ELEMENTTYP
                    if (!reader.IsDBNull(5))
                    {
                        mapNotiz.Elementtyp = reader.GetString(5);
                    }

                    //ELEMENT
                    if (!reader.IsDBNull(6))
                    {
                        mapNotiz.Element = reader.GetString(6);
                    }

                    //INTERNES FELD "TYP"
                    if (!reader.IsDBNull(7))
                    {
                        mapNotiz.Typ = reader.GetInt32(7);
                    }

                    //INTERNES FELD "ERLEDIGT"
                    if (!reader.IsDBNull(8))
                    {
                        mapNotiz.Erledigt = reader.GetBoolean(8);
                    }

                    //KOMMENTAR_1
                    if (!reader.IsDBNull(9))
                    {
                        mapNotiz.Kommentar_1 = reader.GetString(9);
                    }

                    //KOMMENTAR_2
                    if (!reader.IsDBNull(10))
                    {
                        mapNotiz.Kommentar_2 = reader.GetString(10);
                    }

                    // As with buildings, the result of SetCoordinates is ignored, so a note is
                    // added even when its point could not be set.
                    manager.AddElement(mapNotiz);

                    //JETZT NOCH MENU
                    MapMenuHandler.CreateMenu(mapNotiz, null, listeNotizInfos);
                }

                reader.Close();
            }

            // This closes the batch opened by PrepareAdd after every section has added its
            // elements.
            manager.FinishedAdd(false);

            manager.Refresh();

            // The tooltip provider is set only after FinishedAdd and Refresh, so it applies to the
            // complete set of layers. The layers keep the visibility their elements gave them (a layer
            // with elements is shown); a presentation profile applied afterwards sets its own.
            manager.SetTooltipProvider(ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip);

            // Without a saved view, the map zooms to fit its groups using the fixed flag
            // arguments. With a saved view, the stored position, scale and height are restored, so
            // the user returns to the last viewpoint.
            if(!darstellungEinstellungen.isViewSaved)
            {
                manager.ZoomFitMapGroups(true, true, true, true, false);
            }
            else
            {
                manager.SetViewpoint(darstellungEinstellungen.docPosX, darstellungEinstellungen.docPosY, darstellungEinstellungen.docScale, darstellungEinstellungen.docHeight);
            }
        }

        /// <summary>
        /// Copies the RWB and Haltung flags from each area that has a treatment unit to the areas
        /// whose Einzelflaeche field names it, and clears EinzelflaecheZugeordnet on them. For
        /// example, if A has an RWB, B names A and C names B: B gets A's flags, then C gets B's new
        /// flags, and the walk stops because no area names C.
        /// </summary>
        private static void SetRwbOhneHaltung(Dictionary<string, MapEinzelflaeche> dictMapEZF)
        {
            // Any exception ends the whole propagation silently, and flags already copied before
            // the failure stay set.
            try
            {
                // The Where is evaluated lazily during the foreach. An area that receives
                // RWBZugeordnet during the walk and comes later in dictionary order therefore
                // becomes a starting point as well.
                var einzelFlaechenMitRwb =
                    dictMapEZF.Values.Where(fl => fl.RWBZugeordnet);
                
                // The areas with a reference are copied into a list once. Each step of a walk then
                // scans it for areas whose Einzelflaeche equals the current area's name.
                List<MapEinzelflaeche> einzelflaechenMitEinzelfalecheBezug =
                    new List<MapEinzelflaeche>(dictMapEZF.Values.Where(flx => !string.IsNullOrEmpty(flx.Einzelflaeche)));
                foreach (var flUnterschicht in einzelFlaechenMitRwb)
                {
                    var currElement = flUnterschicht;
                    // Each starting area gets its own visited set, so an area already reached from
                    // one start can be reached again from another.
                    var besuchteFlaechen = new HashSet<MapEinzelflaeche>();
                    while (currElement != null && besuchteFlaechen.Add(currElement))
                    {
                        var flOberschicht = einzelflaechenMitEinzelfalecheBezug.Where(flx => flx.Einzelflaeche == currElement.Name);
                        if (!flOberschicht.Any())
                        {
                            currElement = null;
                        }
                        else
                        {
                            MapEinzelflaeche lastfl = null;
                            foreach (MapEinzelflaeche fl in flOberschicht)
                            {
                                // The source flags are looked up through the dictionary by the
                                // current area's name, not taken from the current element
                                // directly. The same lookup runs for every referencing area.
                                fl.RWBZugeordnet = dictMapEZF[currElement.Name].RWBZugeordnet;
                                fl.HaltungZugeordnet = dictMapEZF[currElement.Name].HaltungZugeordnet;
                                fl.EinzelflaecheZugeordnet = false;
                                lastfl = fl;
                            }

                            // Only the last matching area is followed further up the chain. When
                            // several areas refer to the same one, the areas above the others are
                            // not reached from this starting point. A reference cycle between
                            // areas ends the walk once an area is reached a second time.
                            currElement = lastfl;
                        }
                    }
                }
            }
            catch
            {
                //ignore
            }
        }

        /// <summary>
        /// Read a bitmap from a file
        /// The file is searched first in path stored in the database.
        /// If not found, the function searches the image in the directory of the model database
        /// </summary>
        /// <param name="directoryDB">Directory of the looking database</param>
        /// <param name="speicherort">Path of the reference file</param>
        /// <returns>Bitmap</returns>
        private static Bitmap ReadBitmap(string directoryDB, string speicherort)
        {
            // A missing or empty path returns null without any dialog.
            if (string.IsNullOrEmpty(speicherort))
            {
                return null;
            }

            Bitmap bmp = null;
            // The stored path is first resolved against the database directory.
            string absolutenDateipfad = HelperClass.GetAbsolutenDateipfad(directoryDB, speicherort);
            if (!File.Exists(absolutenDateipfad))
            {
                bool fileExists = false;
                try
                {
                    // Fallback: a stored model database path is read from a variables table, and
                    // the stored image path is joined to that model database's folder. Any
                    // exception in this lookup is ignored and counts as file not found.
                    string pdbName =
                        ViewerManager.Manager.AktuelleDatenbank.DB.ReadSingleValue(
                            "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'ModelDatabaseName'") as string;

                    if (!string.IsNullOrEmpty(pdbName))
                    {
                        absolutenDateipfad = Path.Combine(Path.GetDirectoryName(pdbName),
                            speicherort);

                        fileExists = File.Exists(absolutenDateipfad);
                    }
                }
                catch (Exception)
                {
                    //ignore
                }

                // When neither location has the file, the dialog names the last path tried and the
                // method returns null.
                if (!fileExists)
                {
                    WrongOrMissingFile(speicherort, absolutenDateipfad);
                    return null;
                }
            }

            try
            {
                // The Bitmap(Image) constructor makes a new bitmap with its own pixel data from
                // the one loaded from the file, and that copy is returned.
                bmp = new Bitmap(new Bitmap(absolutenDateipfad));
            }
            catch (Exception ex)
            {
                // A file that exists but cannot be loaded opens the same dialog, showing the
                // exception message instead of the not-found text.
                WrongOrMissingFile(speicherort, absolutenDateipfad, ex);
                bmp = null;
            }

            return bmp;
        }

        /// <summary>
        /// This method informs the user there is a problem with the image path in the database.
        /// The user can decide to delete the background image reference or to keep it.
        /// </summary>
        /// <param name="speicherort">The path stored in the database</param>
        /// <param name="path">The absolute path</param>
        /// <param name="ex">Optinal exception to be reported to the user</param>
        private static void WrongOrMissingFile(string speicherort, string path, Exception ex = null)
        {
            // The message consists of the problem header, a blank line, either the exception
            // message or the not-found text with the path, another blank line, and the question
            // whether to delete the reference.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Resources.ProblemMitHintergrundbild);
            sb.AppendLine();
            if (ex != null)
            {
                sb.AppendLine(ex.Message);
            }
            else
            {
                sb.AppendLine(string.Format(Resources.FileNotFoundName, path));
            }

            sb.AppendLine();
            sb.Append(Resources.HintergrundbildLoeschen);
            if (MessageBox.Show(sb.ToString(), Resources.Hintergrundbild, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // The delete matches the raw stored path, not the resolved one, so it hits the row
                // exactly as it is stored. Single quotes are doubled for the SQL literal, so a
                // path such as it's.png becomes 'it''s.png'.
                string statement =
                    $"DELETE FROM HINTERGRUNDBILD WHERE SPEICHERORT = '{speicherort.Replace("'", "''")}'";
                try
                {
                    // The delete is committed immediately. A failure is shown to the user and is
                    // not passed to the caller.
                    ViewerManager.Manager.AktuelleDatenbank.DB.ExecuteDirectNonQuery(statement);
                    ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
                }
                catch (Exception ex1)
                {
                    MessageBox.Show(ex1.Message, Resources.Hintergrundbild);
                }
            }
        }

        /// <summary>
        /// The as cast yields null when the converter returns null or an object that is not a
        /// Bitmap, so callers must accept a null image.
        /// </summary>
        private static Bitmap GetImageFromBlob(byte[] blob)
        {
            return BLOBConverter.BLOB2Bitmap(blob) as Bitmap;
        }
    }
}
