/*
 * Static helpers that apply and remove colors on network elements of the current database. Colors
 * come from view-config defaults, group tables or caller-supplied maps. For defaults,
 * StandardEinfaerbung fills a value-range table through CreateTable and AddEinfaerbung, then
 * Einfaerben runs the configured SQL once per row. Every apply path ends in the seven-argument
 * EinfaerbenAusfuehren. It sends the maps to the view manager, mirrors them to the network view in
 * the Kosim viewer, and records the colors in the database manager's per-element dictionaries. The
 * Reset methods clear the network view and those dictionaries, either entirely or by sub-category.
 */
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core.Coloring
{
    public class NetzEinfaerben
    {
        /// <summary>
        /// Applies the default edge coloring, then the default node coloring, named by the
        /// StandardEinfaerbung attributes of the config's Kanten and Knoten sections. It returns
        /// without action when the manager, current database, mode or config is missing. An empty
        /// or absent attribute skips that element kind.
        /// </summary>
        public static void StandardEinfaerbung()
        {
            if (ViewerManager.Manager == null
                || ViewerManager.Manager.AktuelleDatenbank == null 
                || ViewerManager.Manager.AktuelleDatenbank.CurrentMode == null
                || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
            {
                return;
            }

            List<string> invisibleClassList = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen;

            XmlNode node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                // Each edge definition whose InternerNameEinfaerben equals the default name is
                // applied in turn, each with its own fresh table.
                foreach (XmlNode nodeEinfaerben in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Einfaerbung[@Objekttyp=\"Kante\"]"))
                {
                    // Definitions tied to a class that the current mode hides are skipped.
                    if (nodeEinfaerben.SelectSingleNode("@InvisibleKlasse") != null && invisibleClassList.Contains(nodeEinfaerben.SelectSingleNode("@InvisibleKlasse").Value))
                    {
                        continue;
                    }

                    // Each definition reaching this point must carry InternerNameEinfaerben and
                    // InternerName, because their Value is read directly.
                    if (nodeEinfaerben.SelectSingleNode("@InternerNameEinfaerben").Value == node.Value)
                    {
                        // The SQL method is the Kanten/Einfaerben element whose InternerName
                        // matches the definition's. Einfaerben takes its query from that element's
                        // first child.
                        XmlNode nodeMethode = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Netzansicht/Kanten/Einfaerben[@InternerName=\"{0}\"]", nodeEinfaerben.SelectSingleNode("@InternerName").Value));

                        // The range table gets one row per Bedingung of the definition. istKnoten
                        // false sends the result to the edge map.
                        DataTable table = CreateTable(false);
                        AddEinfaerbung(nodeEinfaerben, table);
                        Einfaerben(nodeMethode, table, false);
                    }
                }
            }

            // The node default is handled the same way through the Knoten section, with istKnoten
            // true.
            node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                foreach (XmlNode nodeEinfaerben in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Einfaerbung[@Objekttyp=\"Knoten\"]"))
                {
                    if (nodeEinfaerben.SelectSingleNode("@InvisibleKlasse") != null && invisibleClassList.Contains(nodeEinfaerben.SelectSingleNode("@InvisibleKlasse").Value))
                    {
                        continue;
                    }

                    if (nodeEinfaerben.SelectSingleNode("@InternerNameEinfaerben").Value == node.Value)
                    {
                        XmlNode nodeMethode = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(string.Format("/Viewdefinition/Netzansicht/Knoten/Einfaerben[@InternerName=\"{0}\"]", nodeEinfaerben.SelectSingleNode("@InternerName").Value));

                        DataTable table = CreateTable(false);
                        AddEinfaerbung(nodeEinfaerben, table);
                        Einfaerben(nodeMethode, table, true);
                    }
                }
            }

            // This runs after the Einfaerben calls above, whose last step toggles the display with
            // true as the first argument. Here it is called with false.
            if (ViewerManager.Manager.IsHeViewerStarted)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
            }
        }

        #region Methodenimplementierung

        /// <summary>
        /// Colors group members from a table built by CreateTable(true): column 0 is the color,
        /// column 1 the group name, column 2 the count. Members are sorted into node, edge,
        /// single-area or catchment-area maps by their flags. Each row's count is written back to
        /// column 2.
        /// </summary>
        internal static void GruppeEinfaerben(DataTable table)
        {
            var dictEinfaerbungKnoten = new Dictionary<string, NamedColoredLayer>();
            var dictEinfaerbungKanten = new Dictionary<string, NamedColoredLayer>();
            var dictEinfaerbungEinzelflaeche = new Dictionary<string, NamedColoredLayer>();
            var dictEinfaerbungEinzugsflaeche = new Dictionary<string, NamedColoredLayer>();

            foreach (DataRow row in table.Rows)
            {
                int total = 0;
                var list = (List<Gruppenzuordnung>)ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetGruppe(row[1].ToString());
                foreach (Gruppenzuordnung item in list)
                {
                    if (item.IsKnoten)
                    {
                        // An element already added by an earlier row keeps that color and is not
                        // counted again. Example: with rows red for group A and blue for group B,
                        // a node K1 in both stays red and is counted only for A. The other three
                        // maps below follow the same rule.
                        if (!dictEinfaerbungKnoten.ContainsKey(item.ElementName))
                        {
                            dictEinfaerbungKnoten.Add(item.ElementName, new NamedColoredLayer { EvdaniaColor = new EvdaniaColor((Color)row[0]) });
                            total++;
                        }
                    }
                    else if (item.IsKante)
                    {
                        if (!dictEinfaerbungKanten.ContainsKey(item.ElementName))
                        {
                            dictEinfaerbungKanten.Add(item.ElementName, new NamedColoredLayer { EvdaniaColor = new EvdaniaColor((Color)row[0]) });
                            total++;
                        }
                    }
                    else if (item.IsEinzelflaeche)
                    {
                        if (!dictEinfaerbungEinzelflaeche.ContainsKey(item.ElementName))
                        {
                            dictEinfaerbungEinzelflaeche.Add(item.ElementName, new NamedColoredLayer { EvdaniaColor = new EvdaniaColor((Color)row[0]) });
                            total++;
                        }
                    }
                    else if (item.IsEinzugsflaeche)
                    {
                        if (!dictEinfaerbungEinzugsflaeche.ContainsKey(item.ElementName))
                        {
                            dictEinfaerbungEinzugsflaeche.Add(item.ElementName, new NamedColoredLayer { EvdaniaColor = new EvdaniaColor((Color)row[0]) });
                            total++;
                        }
                    }
                }

                row[2] = total;
            }

            // No street-inlet map is passed, so the street-inlet color dictionary is left
            // unchanged.
            EinfaerbenAusfuehren(ViewerManager.Manager.AktuelleDatenbank, dictEinfaerbungKnoten, dictEinfaerbungKanten, dictEinfaerbungEinzelflaeche, dictEinfaerbungEinzugsflaeche, null, false);

            if (ViewerManager.Manager.IsHeViewerStarted)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);
            }
        }

        /// <summary>
        /// Färbt das Netz abhängig von den Bedingungselementen, den Knoten oder Kanten ein.
        /// </summary>
        internal static void Einfaerben(XmlNode nodeEinfaerben, DataTable table, bool istKnoten)
        {
            // The query is the method node's first child. The @1 and @2 placeholders receive each
            // row's from and to values.
            string strCheck = nodeEinfaerben.FirstChild.InnerText;

            DbCommand cmd = ViewerManager.Manager.AktuelleDatenbank.DB.NewCommand(strCheck);

            DbParameter param;
            // Parameters are added in order @1 then @2, and the loop below sets @1 at position 0
            // and @2 at the last position.
            if (strCheck.Contains("@1")) // compatibility
            {
                param = cmd.CreateParameter();
                param.ParameterName = "@1";
                param.DbType = DbType.Double;
                cmd.Parameters.Add(param);
            }
            if (strCheck.Contains("@2")) // compatibility
            {
                param = cmd.CreateParameter();
                param.ParameterName = "@2";
                param.DbType = DbType.Double;
                cmd.Parameters.Add(param);
            }

            var dictEinfaerbung = new Dictionary<string, EvdaniaColor>();

            foreach (DataRow row in table.Rows)
            {
                if (strCheck.Contains("@1")) // compatibility
                {
                    cmd.Parameters[0].Value = row[1];
                }

                if (strCheck.Contains("@2")) // compatibility
                {
                    // With only @2 present there is one parameter, so Count - 1 is 0 and still
                    // addresses @2. With both present it is 1.
                    cmd.Parameters[cmd.Parameters.Count - 1].Value = row[2];
                }

                DbDataReader reader = null;
                try
                {
                    reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(cmd);
                }
                catch (Exception ex)
                {
                    // A failed query shows the row's range and the error. The row is then skipped
                    // and its count column keeps its old value.
                    MessageBox.Show(string.Format(Resources.FehlerEinfaerben, row[1], row[2], ex.Message));
                }

                if (reader != null)
                {
                    int total = 0;
                    while (reader.Read())
                    {
                        try
                        {
                            // Column 0 of each result record is taken as the element name. An
                            // error while reading a record is ignored and leaves that record
                            // uncolored.
                            string val = reader.GetValue(0).ToString();
                            // Elements returned for an earlier row keep that row's color and are
                            // not counted again. Example: with 0–5 red and 5–10 blue, an element
                            // returned by both queries stays red.
                            if (dictEinfaerbung.ContainsKey(val))
                            {
                                continue;
                            }

                            dictEinfaerbung.Add(val, new EvdaniaColor((Color)row[0]));
                            total++;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Column 3 is the found-count column of the range table from
                    // CreateTable(false).
                    row[3] = total;
                    reader.Close();
                }
            }

            // All rows together build one map, which goes to nodes or edges. The other maps are
            // null and become empty maps in the overload called.
            if (istKnoten)
            {
                EinfaerbenAusfuehren(dictEinfaerbung, null, null, null, false);
            }
            else
            {
                EinfaerbenAusfuehren(null, dictEinfaerbung, null, null, false);
            }
        }

        /// <summary>
        /// Wraps each color in a NamedColoredLayer. A null input yields an empty map, so the
        /// EvdaniaColor overload never passes null maps onward.
        /// </summary>
        private static Dictionary<string, NamedColoredLayer> ToNamedColordLayerDict(Dictionary<string, EvdaniaColor> dict)
        {
            Dictionary<string, NamedColoredLayer> rDict = new Dictionary<string, NamedColoredLayer>();

            if (dict == null)
            {
                return rDict;
            }

            foreach (var item in dict)
            {
                rDict.Add(item.Key, new NamedColoredLayer { EvdaniaColor = item.Value });
            }

            return rDict;
        }

        /// <summary>
        /// Overload for plain color maps. It converts each map and uses the current database
        /// without a street-inlet map.
        /// </summary>
        internal static void EinfaerbenAusfuehren(Dictionary<string, EvdaniaColor> zuordnungKnoten, Dictionary<string, EvdaniaColor> zuordnungKanten, Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen,
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen,  bool reset)
        {
            EinfaerbenAusfuehren(ViewerManager.Manager.AktuelleDatenbank, ToNamedColordLayerDict(zuordnungKnoten), ToNamedColordLayerDict(zuordnungKanten), ToNamedColordLayerDict(zuordnungEinzelflaechen), 
                ToNamedColordLayerDict(zuordnungEinzugsflaechen), null,  reset);
        }

        /// <summary>
        /// Overload for layer maps on the current database without street inlets. Null maps are
        /// passed on unchanged.
        /// </summary>
        internal static void EinfaerbenAusfuehren(Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten, Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen,
            Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, bool reset)
        {
            EinfaerbenAusfuehren(ViewerManager.Manager.AktuelleDatenbank, zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, null, reset);
        }

        /// <summary>
        /// Aborts with an information message if dbMan's file name differs from the active
        /// database's, and nothing is colored then. Otherwise it switches the coloring display on
        /// if it is off and sends the maps to the view manager. It then mirrors node and edge
        /// colors to the network view in the Kosim viewer and merges all given maps into dbMan's
        /// color dictionaries.
        /// </summary>
        internal static void EinfaerbenAusfuehren(DatenbankManager dbMan, Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten,
            Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen, Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe,  bool reset)
        {
            if (!dbMan.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(string.Format(Resources.Abbruch + "\n" + Resources.DbIstNichtAktiv, dbMan.Basename), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!ViewerManager.Manager.MainForm.IsShowEinfaerbungenOn)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);
            }

            ViewerManager.Manager.ViewManager.Einfaerben(zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, zuordnungStrassenablaeufe,  reset);

            if (ViewerManager.Manager.IsKosimViewer)
            {
                var zuordnungKnotenKosim = new Dictionary<string, EvdaniaColor>();
                var zuordnungKantenKosim = new Dictionary<string, EvdaniaColor>();
                // The Kosim branch iterates the node and edge maps directly, so they must not be
                // null when IsKosimViewer is set.
                foreach (var item in zuordnungKnoten)
                {
                    zuordnungKnotenKosim.Add(item.Key, item.Value.EvdaniaColor);
                }

                foreach (var item in zuordnungKanten)
                {
                    zuordnungKantenKosim.Add(item.Key, item.Value.EvdaniaColor);
                }

                ViewerManager.Manager.Netzansicht.EinfaerbenKnoten(zuordnungKnotenKosim, reset);
                ViewerManager.Manager.Netzansicht.EinfaerbenKanten(zuordnungKantenKosim, reset);
            }

            ViewerManager.Manager.ViewManager.Einfaerben();

            // SetDictFarbe tolerates null maps itself. The remaining three calls are guarded here
            // as well.
            SetDictFarbe(zuordnungKanten, dbMan.DictKantenFarbe);
            SetDictFarbe(zuordnungKnoten, dbMan.DictKnotenFarbe);

            if (zuordnungEinzelflaechen != null)
            {
                SetDictFarbe(zuordnungEinzelflaechen, dbMan.DictEinzelflaechenFarbe);
            }

            if (zuordnungEinzugsflaechen != null)
            {
                SetDictFarbe(zuordnungEinzugsflaechen, dbMan.DictEinzugsflaechenFarbe);
            }

            if (zuordnungStrassenablaeufe != null)
            {
                SetDictFarbe(zuordnungStrassenablaeufe, dbMan.DictStrassenablaeufeFarbe);
            }

            if (ViewerManager.Manager.IsHeViewerStarted)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(true, false);
            }
        }

        /// <summary>
        /// Merges a coloring into a stored dictionary. Entries without a layer or without a color
        /// value are skipped, existing keys are overwritten and new keys are added. Keys absent
        /// from zuordnung stay as they were. Example: stored {K1: red} plus incoming {K1: blue, K2:
        /// no color} gives {K1: blue}.
        /// </summary>
        internal static void SetDictFarbe(Dictionary<string, NamedColoredLayer> zuordnung, Dictionary<string, NamedColoredLayer> dictFarbe)
        {
            if (zuordnung != null)
            {
                foreach (var item in zuordnung)
                {
                    if (item.Value != null && item.Value.EvdaniaColor.Color.HasValue)
                    {
                        if (dictFarbe.ContainsKey(item.Key))
                            dictFarbe[item.Key] = item.Value;
                        else
                            dictFarbe.Add(item.Key, item.Value);
                    }
                }
            }
        }

        /// <param name="isGruppe">Falls true -> Gruppe soll angelegt werden, sonst Bedingungselementeinfärbung</param>
        internal static DataTable CreateTable(bool isGruppe)
        {
            // Group layout is color, group, count (indices 0–2). Range layout is color, from, to,
            // count (indices 0–3). GruppeEinfaerben and Einfaerben address columns by position, so
            // this order must not change.
            var tableEinfaerbung = new DataTable();
            tableEinfaerbung.Columns.Add(Resources.Farbe, typeof(Color));
            if (isGruppe)
            {
                tableEinfaerbung.Columns.Add(Resources.Gruppe, typeof(string));
                tableEinfaerbung.Columns[1].AllowDBNull = false;
            }
            else
            {
                tableEinfaerbung.Columns.Add(Resources.EinfaerbenVon, typeof(double));
                tableEinfaerbung.Columns.Add(Resources.EinfaerbenBis, typeof(double));
                tableEinfaerbung.Columns[1].AllowDBNull = false;
                tableEinfaerbung.Columns[2].AllowDBNull = false;
            }
            tableEinfaerbung.Columns.Add(Resources.AnzahlGefunden, typeof(int));

            return tableEinfaerbung;
        }

        /// <summary>
        /// Replaces all rows with one per Bedingung child. Each row holds an opaque color from R, G
        /// and B, plus Von and Bis parsed with invariant culture, so Von="2.5" is 2.5 in any
        /// locale. Color.FromArgb throws for a channel outside 0–255. The count column stays empty
        /// until Einfaerben fills it.
        /// </summary>
        internal static void AddEinfaerbung(XmlNode xmlEinfaerbung, DataTable table)
        {
            table.Rows.Clear();

            NumberFormatInfo formatInfo = CultureInfo.InvariantCulture.NumberFormat;

            foreach (XmlNode element in xmlEinfaerbung.SelectNodes("Bedingung"))
            {
                DataRow row = table.NewRow();

                short r = short.Parse(element.SelectSingleNode("@R").Value);
                short g = short.Parse(element.SelectSingleNode("@G").Value);
                short b = short.Parse(element.SelectSingleNode("@B").Value);

                double valVon = double.Parse(element.SelectSingleNode("@Von").Value, formatInfo);
                double valBis = double.Parse(element.SelectSingleNode("@Bis").Value, formatInfo);

                row[0] = Color.FromArgb(255, r, g, b);
                row[1] = valVon;
                row[2] = valBis;
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// Holt die aus dem view.config die Knoteneinfärbedefinition - je Einfärbung ein XMLNode.
        /// </summary>
        internal static List<XmlNode> GetListeKnotendefinition()
        {
            var nodelist = new List<XmlNode>();
            foreach (XmlNode nodeEinfaerben in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Knoten/Einfaerben"))
            {
                // Same hidden-class filter as in StandardEinfaerbung.
                if (nodeEinfaerben.SelectSingleNode("@InvisibleKlasse") != null && ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains(nodeEinfaerben.SelectSingleNode("@InvisibleKlasse").Value))
                {
                    continue;
                }

                nodelist.Add(nodeEinfaerben);
            }

            return nodelist;
        }

        /// <summary>
        /// Holt die aus dem view.config die Kanteneinfärbedefinition - je Einfärbung ein XMLNode.
        /// </summary>
        internal static List<XmlNode> GetListeKantendefinition()
        {
            var nodelist = new List<XmlNode>();
            foreach (XmlNode nodeEinfaerben in ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Netzansicht/Kanten/Einfaerben"))
            {
                if (nodeEinfaerben.SelectSingleNode("@InvisibleKlasse") != null && ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains(nodeEinfaerben.SelectSingleNode("@InvisibleKlasse").Value))
                {
                    continue;
                }

                nodelist.Add(nodeEinfaerben);
            }

            return nodelist;
        }

        /// <summary>
        /// True only when the Knoten section names a non-empty StandardEinfaerbung, which is the
        /// same check StandardEinfaerbung makes before applying node defaults.
        /// </summary>
        internal static bool KnotenHatStandardeinfaerbung()
        {
            XmlNode node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Edge counterpart of KnotenHatStandardeinfaerbung, reading the Kanten section.
        /// </summary>
        internal static bool KanteHatStandardeinfaerbung()
        {
            XmlNode node = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
            if (node != null && !string.IsNullOrEmpty(node.Value))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region EinfaerbenLoeschen

        /// <summary>
        /// After the same active-database check as EinfaerbenAusfuehren, clears all colors in the
        /// network view and the node and edge dictionaries. The single-area, catchment-area and
        /// street-inlet dictionaries are not touched.
        /// </summary>
        public static void Reset(DatenbankManager dbManager)
        {
            if (!dbManager.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(string.Format(Resources.Abbruch + "\n" + Resources.DbIstNichtAktiv, dbManager.Basename), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ViewerManager.Manager.Netzansicht.ResetColor();
            dbManager.DictKnotenFarbe.Clear();
            dbManager.DictKantenFarbe.Clear();

            if (ViewerManager.Manager.IsHeViewerStarted)
            {
                ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
            }
        }

        /// <summary>
        /// Link resets links and the edge dictionary. Knoten, Strassenablauf and EinsatzKnoten
        /// reset nodes and the node dictionary. Any other value resets every IResetColor object and
        /// both dictionaries. Only that last branch toggles the display off in the HE viewer.
        /// </summary>
        static internal void Reset(DatenbankManager dbManager, Evdania.Extran.Database.Coloring.ESubKategorie subKategorie)
        {
            if (!dbManager.Dateiname.Equals(ViewerManager.Manager.AktuelleDatenbank.Dateiname))
            {
                MessageBox.Show(string.Format(Resources.Abbruch + "\n" + Resources.DbIstNichtAktiv, dbManager.Basename), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            switch (subKategorie)
            {
                case Evdania.Extran.Database.Coloring.ESubKategorie.Link:
                    ResetLink();
                    dbManager.DictKantenFarbe.Clear();
                    break;

                case Evdania.Extran.Database.Coloring.ESubKategorie.Knoten:
                case Evdania.Extran.Database.Coloring.ESubKategorie.Strassenablauf:
                case Evdania.Extran.Database.Coloring.ESubKategorie.EinsatzKnoten:                
                    ResetNode();
                    dbManager.DictKnotenFarbe.Clear();
                    break;

                default:
                    Reset<IResetColor>();
                    dbManager.DictKantenFarbe.Clear();
                    dbManager.DictKnotenFarbe.Clear();

                    if (ViewerManager.Manager.IsHeViewerStarted)
                    {
                        ViewerManager.Manager.MainForm.ToggleShowEinfaerbungen(false, false);
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets the color of each network view object of type T.
        /// </summary>
        static private void Reset<T>() where T : IResetColor
        {
            foreach (T t in ViewerManager.Manager.Netzansicht.GetNetzansichtObjects<T>())
            {
                t.ResetColor();
            }
        }

        /// <summary>
        /// Resets only link objects, leaving node colors in place.
        /// </summary>
        static private void ResetLink()
        {
            foreach (IResetColor t in ViewerManager.Manager.Netzansicht.GetNetzansichtLinks<IResetColor>())
            {
                t.ResetColor();
            }
        }

        /// <summary>
        /// Resets only node objects, leaving link colors in place.
        /// </summary>
        static private void ResetNode()
        {
            foreach (IResetColor t in ViewerManager.Manager.Netzansicht.GetNetzansichtNodes<IResetColor>())
            {
                t.ResetColor();
            }
        }

        #endregion
    }
}
