/*
 * Applies a colouring definition to result elements by working out which element names fall under
 * each of its conditions. Einfaerben first validates the definition, then gives every condition a
 * named coloured layer, and only then branches on the condition type to the group, SQL-enum,
 * VB-enum or interval path. Each path fills name-to-layer maps per element kind, writes a hit
 * count into every condition, raises AnzahlAktualisiert and passes the maps to the abstract
 * EinfaerbenAusfuehren, which a subclass implements. Queries run on the shared _directDatabase,
 * and their SQL text comes from the XmlNode stored in the definition's Tag.
 */
namespace Evdania.Coloring
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    
    using Evdania.Extran.Database;
    using Evdania.Extran.Database.Coloring;
    using Evdania.Basestructures;
    using Evdania.Gui.Controls;
    using System.Data.Common;

    #endregion  // Using Directives
    
    public abstract class EinfaerbungenSetzenErgebnis: EinfaerbungenSetzen, IEinfaerbungenSetzen
    {
        /// <summary>
        /// Source of group memberships for the group paths and of commands and readers for the SQL
        /// paths; it is set once by the constructor.
        /// </summary>
        protected DirectDatabase _directDatabase;

        /// <summary>
        /// Read only when building EnumVB layer names, to turn enum numbers into display text;
        /// while it is null those names stay as the bare display name.
        /// </summary>
        public GridSetterErgebnis GridSetterErgebnis { get; set; }
        public abstract void Aufheben(IEinfaerbung einfaerbung);
        public abstract void Aufheben();
        /// <summary>
        /// Stores the database handle without checking it for null; every path below dereferences
        /// it.
        /// </summary>
        public EinfaerbungenSetzenErgebnis(DirectDatabase db)
        {
            _directDatabase = db;
        }
        /// zentrale Methode
        public void Einfaerben(IEinfaerbung einfaerbung)
        {
            // einfaerbung auf Vollstaendigkei pruefen
            if (CheckEinfaerbung(einfaerbung) != EFehlerEinfaerbung.Ok) return;
            // CheckEinfaerbung is virtual and may be overridden, so this repeats the null and
            // empty test that the loops below depend on.
            if (einfaerbung.EinfaerbeBedingungen == null || einfaerbung.EinfaerbeBedingungen.Count == 0) return;

            // Must run before the branch. Every path stores bedingung.NamedColoredLayer in its
            // maps, so without this step the maps would carry null or a layer left from an earlier
            // run.
            SetNamedColoredLayer(einfaerbung);
            // Types without a case here, such as Boolean, still receive layers above, but no path
            // runs and nothing is handed to EinfaerbenAusfuehren.
            switch (einfaerbung.TypBedingung)
            {
                case ETypBedingung.Enum:
                    // The internal name Gruppe picks the path that reads members from the group
                    // table instead of running the SQL stored in Tag.
                    if(einfaerbung.InternerName == "Gruppe")
                    {
                        EinfaerbenGruppe(einfaerbung);
                    }
                    else
                    {
                        EinfaerbenEnumSql(einfaerbung);
                    }
                    break;
                case ETypBedingung.EnumVB:
                    EinfaerbenEnum(einfaerbung);
                    break;
                case ETypBedingung.Wertebereich:
                    EinfaerbenIntervall(einfaerbung);
                    break;
            }
        }
        /// <summary>
        /// NamedColoredLayer für alle Bedingungen setzen
        /// </summary>
        /// <param name="einfaerbung"></param>
        private void SetNamedColoredLayer(IEinfaerbung einfaerbung)
        {
            einfaerbung.EinfaerbeBedingungen.ForEach(delegate (IEinfaerbeBedingung ent)
            {
                SetNamedColoredLayer(ent);
            });

        }
        /// <summary>
        /// NamedColoredLayer für diese Bedingung in Abhängigkeit vom Ausprägungstyp setzen
        /// </summary>
        /// <param name="bedingung"></param>
        private void SetNamedColoredLayer(IEinfaerbeBedingung bedingung)
        {
            // Cleared first so that if building the name throws, for example Convert.ToInt32 on a
            // DBNull cell below, the condition is left with no layer rather than a stale one.
            bedingung.NamedColoredLayer = null;
            string displayName = null;
            displayName = bedingung.Einfaerbung.DisplayName;
            // The layer name is the definition's display name plus a suffix chosen by type. With
            // display name Material and String60 PVC, an Enum condition becomes Material PVC. In
            // category StrAbl, the resource text for above or below is then appended according to
            // Bool.
            switch (bedingung.Einfaerbung.TypBedingung)
            {
                case ETypBedingung.Enum:
                    displayName = displayName + " " + bedingung.String60;
                    if (bedingung.Einfaerbung.Kategorie == EKategorie.StrAbl)
                    {
                        if (bedingung.Bool)
                            displayName = displayName + " " + Properties.Resources.Oberhalb;
                        else
                            displayName = displayName + " " + Properties.Resources.Unterhalb;
                    }
                    break;
                case ETypBedingung.Boolean:
                    displayName = displayName + " " + bedingung.Bool.ToString();
                    break;
                case ETypBedingung.Wertebereich:
                    displayName = NamedColoredLayer.SetVonBis(displayName, bedingung.Von.ToString(), bedingung.Bis.ToString());
                    break;
                case ETypBedingung.EnumVB:
                    {
                        // Column 1 of the returned table holds the enum number and column 0 its
                        // text. The first row whose number equals bedingung.Enum supplies the
                        // suffix, and no match leaves the bare display name.
                        DataTable dataTable = this.GridSetterErgebnis?.GetDisplayNames(bedingung.Einfaerbung);
                        // With a null table the lifted comparison null > i yields false, so the
                        // loop does not run at all.
                        for (int i = 0; dataTable?.Rows.Count > i; i++)
                        {
                            if (Convert.ToInt32(dataTable.Rows[i][1]) == bedingung.Enum)
                            {
                                displayName = displayName + " " + dataTable.Rows[i][0].ToString();
                                break;
                            }
                        }
                    }
                    break;
            }
            // The layer shares the condition's colour. EvdaniaColor may be null, and the paths
            // then leave the element out of their maps while still counting it.
            bedingung.NamedColoredLayer = new NamedColoredLayer()
            {
                Name = displayName,
                EvdaniaColor = bedingung.EvdaniaColor
            };

        }
        /// <summary>
        /// Gruppen einfärben
        /// </summary>
        private void EinfaerbenGruppe(IEinfaerbung einfaerbung)
        {
            Dictionary<string, NamedColoredLayer> zuordnungKnoten = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungKanten = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen = new Dictionary<string, NamedColoredLayer>();

            if (einfaerbung == null) return;
            if (einfaerbung.EinfaerbeBedingungen == null) return;
            if (einfaerbung.EinfaerbeBedingungen.Count == 0) return;

            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                // Each condition's count starts at zero, so a condition with a blank group name
                // reports zero rather than a count from an earlier run.
                bedingung.AnzahlObjekte = 0;
                if (String.IsNullOrWhiteSpace(bedingung.String60)) continue;

                // The first condition that claims an element keeps it. For element K1 in groups A
                // and B, with conditions A then B, K1 gets A's layer, A counts 1 and B counts 0.
                // If A has no colour, K1 is counted for A but not mapped, so B maps it and counts
                // it as well.
                foreach (Gruppenzuordnung gz in (List<Gruppenzuordnung>)_directDatabase.Gruppen.GetGruppe(bedingung.String60))
                {
                    // An element is sorted by the first of the four flags that is set; one with
                    // none of them set is neither mapped nor counted.
                    if (gz.IsKnoten)
                    {
                        if (!zuordnungKnoten.ContainsKey(gz.ElementName))
                        {
                            if (bedingung.EvdaniaColor != null)
                            {
                                zuordnungKnoten.Add(gz.ElementName, bedingung.NamedColoredLayer);
                            }
                            bedingung.AnzahlObjekte++;
                        }
                    }
                    else if (gz.IsKante)
                    {
                        if (!zuordnungKanten.ContainsKey(gz.ElementName))
                        {
                            if (bedingung.EvdaniaColor != null)
                            {
                                zuordnungKanten.Add(gz.ElementName, bedingung.NamedColoredLayer);
                            }
                            bedingung.AnzahlObjekte++;
                        }
                    }
                    else if (gz.IsEinzelflaeche)
                    {
                        if (!zuordnungEinzelflaechen.ContainsKey(gz.ElementName))
                        {
                            if (bedingung.EvdaniaColor != null)
                                zuordnungEinzelflaechen.Add(gz.ElementName, bedingung.NamedColoredLayer);
                            bedingung.AnzahlObjekte++;
                        }
                    }
                    else if (gz.IsEinzugsflaeche)
                    {
                        if (!zuordnungEinzugsflaechen.ContainsKey(gz.ElementName))
                        {
                            if (bedingung.EvdaniaColor != null)
                                zuordnungEinzugsflaechen.Add(gz.ElementName, bedingung.NamedColoredLayer);
                            bedingung.AnzahlObjekte++;
                        }
                    }
                }
            }
            AnzahlAktualisiert?.Invoke(einfaerbung);
            // Group members are sorted into four kinds only, so the Strassenablauf slot is passed
            // as null.
            EinfaerbenAusfuehren(zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, null);
        }

        /// <summary>
        /// Collects the group members again and passes all member names with a null layer, so
        /// the override can clear them.
        /// </summary>
        protected void ResetGruppe(IEinfaerbung einfaerbung)
        {
            Dictionary<string, NamedColoredLayer> zuordnungKnoten = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungKanten = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen = new Dictionary<string, NamedColoredLayer>();
            Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen = new Dictionary<string, NamedColoredLayer>();

            if (einfaerbung == null)  return;

            if (einfaerbung.EinfaerbeBedingungen == null)  return;

            if (einfaerbung.EinfaerbeBedingungen.Count == 0) return;

            // Unlike EinfaerbenGruppe, names go in regardless of colour, and neither AnzahlObjekte
            // nor the AnzahlAktualisiert event is touched.
            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                if (String.IsNullOrWhiteSpace(bedingung.String60))
                    continue;

                foreach (Gruppenzuordnung gz in (List<Gruppenzuordnung>)_directDatabase.Gruppen.GetGruppe(bedingung.String60))
                {
                    if (gz.IsKnoten)
                    {
                        if (!zuordnungKnoten.ContainsKey(gz.ElementName))
                        {
                            zuordnungKnoten.Add(gz.ElementName, null);
                        }
                    }
                    else if (gz.IsKante)
                    {
                        if (!zuordnungKanten.ContainsKey(gz.ElementName))
                        {
                            zuordnungKanten.Add(gz.ElementName, null);
                        }
                    }
                    else if (gz.IsEinzelflaeche)
                    {
                        if (!zuordnungEinzelflaechen.ContainsKey(gz.ElementName))
                        {
                            zuordnungEinzelflaechen.Add(gz.ElementName, null);
                        }
                    }
                    else if (gz.IsEinzugsflaeche)
                    {
                        if (!zuordnungEinzugsflaechen.ContainsKey(gz.ElementName))
                        {
                            zuordnungEinzugsflaechen.Add(gz.ElementName, null);
                        }
                    }

                }
            }
            EinfaerbenAusfuehren(zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, null);

        }
        /// <summary>
        /// Enum-Werte über VB-Enum einfaerben
        /// </summary>
        private void EinfaerbenEnum(IEinfaerbung einfaerbung)
        {
            // SubKategorie picks the single map slot the results go to; any other subcategory,
            // Teilgebiet included, lands in the edge slot.
            bool istKnoten = einfaerbung.SubKategorie == ESubKategorie.Knoten;
            bool istEinzelflaeche = einfaerbung.SubKategorie == ESubKategorie.Einzelfl;
            bool istEinzugsflaeche = einfaerbung.SubKategorie == ESubKategorie.EinzugsFl;
            bool istStrassenablauf = einfaerbung.SubKategorie == ESubKategorie.Strassenablauf;
            // The definition's Tag must hold an XmlNode; without one the method returns with no
            // counts updated and no event raised.
            XmlNode selectNode = einfaerbung.Tag as XmlNode;
            if (selectNode == null) return;

            // Abfragestring bilden
            string sqlString = string.Empty;
            // The query is the first child text node. If there is none, the command is created
            // with an empty string.
            foreach (XmlNode node in selectNode.ChildNodes)
            {
                if (node.Name == "#text")
                {
                    sqlString = node.InnerText;
                    break;
                }
            }

            DbCommand selectCommand = _directDatabase.NewCommand(sqlString);
            // A single Int32 parameter is created once and reused, with only its value changing
            // per condition. A query without @1 runs unchanged for every condition.
            if (sqlString.Contains("@1"))
            {
                DbParameter paramWert1 = selectCommand.CreateParameter();
                paramWert1.ParameterName = "@1";
                paramWert1.DbType = DbType.Int32;
                selectCommand.Parameters.Add(paramWert1);
            }
            Dictionary<string, NamedColoredLayer> zuordnung = new Dictionary<string, NamedColoredLayer>();
            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                if (sqlString.Contains("@1"))
                    selectCommand.Parameters[0].Value = bedingung.Enum;
                // If ReadSelect throws, a message is shown and the condition's AnzahlObjekte keeps
                // whatever value it had before.
                DbDataReader datenReader = null;
                try
                {
                    datenReader = _directDatabase.ReadSelect(selectCommand);
                }
                catch (Exception err)
                {
                    MessageBox.Show(string.Format(Evdania.Coloring.Properties.Resources.EinfarbenSetzenErgebnis_FehlerEinfaerben, bedingung.Von, bedingung.Bis, err.Message));
                }
                if (datenReader != null)
                {
                    int anzahlObjekte = 0;

                    // The first column is the element name. Add throws on a name already in the
                    // map, whether from this condition or an earlier one, and the empty catch then
                    // skips the count as well. If conditions 1 and 2 both return name K1, only
                    // condition 1 counts it. A condition without colour adds nothing and counts
                    // every row.
                    while (datenReader.Read())
                    {
                        try
                        {
                            if (bedingung.EvdaniaColor != null)
                            {
                                zuordnung.Add(datenReader.GetString(0), bedingung.NamedColoredLayer);
                            }
                            anzahlObjekte++;
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    bedingung.AnzahlObjekte = anzahlObjekte;
                    datenReader.Close();
                }
            }
            // Subscribers see the new counts before EinfaerbenAusfuehren runs.
            AnzahlAktualisiert?.Invoke(einfaerbung);
            if (istKnoten)
            {
                EinfaerbenAusfuehren(zuordnung, null, null, null, null);
            }
            else if (istEinzelflaeche)
            {
                EinfaerbenAusfuehren(null, null, zuordnung, null, null);
            }
            else if (istEinzugsflaeche)
            {
                EinfaerbenAusfuehren(null, null, null, zuordnung, null);
            }
            else if (istStrassenablauf)
            {
                EinfaerbenAusfuehren(null, null, null, null, zuordnung);
            }
            else
            {
                EinfaerbenAusfuehren(null, zuordnung, null, null, null);
            }
        }

        /// <summary>
        /// Enum-Werte über SQL einfaerben
        /// </summary>
        private void EinfaerbenEnumSql(IEinfaerbung einfaerbung)
        {
            bool istKnoten = einfaerbung.SubKategorie == ESubKategorie.Knoten;
            bool istEinzelflaeche = einfaerbung.SubKategorie == ESubKategorie.Einzelfl;
            bool istEinzugsflaeche = einfaerbung.SubKategorie == ESubKategorie.EinzugsFl;
            bool istStrassenablauf = einfaerbung.SubKategorie == ESubKategorie.Strassenablauf;
            XmlNode selectNode = einfaerbung.Tag as XmlNode;
            if (selectNode == null) return;

            // Abfragestring bilden
            string sqlString = string.Empty;
            foreach (XmlNode node in selectNode.ChildNodes)
            {
                if (node.Name == "#text")
                {
                    sqlString = node.InnerText;
                    break;
                }
            }

            // Same flow as EinfaerbenEnum, except that @1 is a String parameter fed from String60
            // instead of the Int32 Enum.
            DbCommand selectCommand = _directDatabase.NewCommand(sqlString);
            if (sqlString.Contains("@1"))
            {
                DbParameter paramWert1 = selectCommand.CreateParameter();
                paramWert1.ParameterName = "@1";
                paramWert1.DbType = DbType.String;
                selectCommand.Parameters.Add(paramWert1);
            }
            Dictionary<string, NamedColoredLayer> zuordnung = new Dictionary<string, NamedColoredLayer>();
            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                if (sqlString.Contains("@1"))
                    selectCommand.Parameters[0].Value = bedingung.String60;
                DbDataReader datenReader = null;
                try
                {
                    datenReader = _directDatabase.ReadSelect(selectCommand);
                }
                catch (Exception err)
                {
                    MessageBox.Show(string.Format(Evdania.Coloring.Properties.Resources.EinfarbenSetzenErgebnis_FehlerEinfaerben, bedingung.Von, bedingung.Bis, err.Message));
                }
                if (datenReader != null)
                {
                    int anzahlObjekte = 0;

                    while (datenReader.Read())
                    {
                        try
                        {
                            if (bedingung.EvdaniaColor != null)
                            {
                                // As in EinfaerbenEnum, a name already mapped makes Add throw, so
                                // that row is neither mapped nor counted for this condition.
                                zuordnung.Add(datenReader.GetString(0), bedingung.NamedColoredLayer);
                            }
                            anzahlObjekte++;
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    // A condition whose query failed above keeps its previous count, because this
                    // line is only reached with a reader.
                    bedingung.AnzahlObjekte = anzahlObjekte;
                    datenReader.Close();
                }
            }
            AnzahlAktualisiert?.Invoke(einfaerbung);
            if (istKnoten)
            {
                EinfaerbenAusfuehren(zuordnung, null, null, null, null);
            }
            else if (istEinzelflaeche)
            {
                EinfaerbenAusfuehren(null, null, zuordnung, null, null);
            }
            else if (istEinzugsflaeche)
            {
                EinfaerbenAusfuehren(null, null, null, zuordnung, null);
            }
            else if (istStrassenablauf)
            {
                EinfaerbenAusfuehren(null, null, null, null, zuordnung);
            }
            else
            {
                EinfaerbenAusfuehren(null, zuordnung, null, null, null);
            }
        }

        /// <summary>
        /// Intervall einfaerben
        /// </summary>
        private void EinfaerbenIntervall(IEinfaerbung einfaerbung)
        {
            // Unlike the enum paths, Teilgebiet also goes to the node map here; edges go to the
            // edge map in the else branch below.
            bool istKnoten = einfaerbung.SubKategorie == ESubKategorie.Knoten || einfaerbung.SubKategorie == ESubKategorie.Teilgebiet;
            bool istEinzelflaeche = einfaerbung.SubKategorie == ESubKategorie.Einzelfl;
            bool istEinzugsflaeche = einfaerbung.SubKategorie == ESubKategorie.EinzugsFl;
            bool istStrassenablauf = einfaerbung.SubKategorie == ESubKategorie.Strassenablauf;
            XmlNode selectNode = einfaerbung.Tag as XmlNode;
            if (selectNode == null) return;

            // Abfragestring bilden
            string sqlString = string.Empty;
            foreach (XmlNode node in selectNode.ChildNodes)
            {
                if (node.Name == "#text")
                {
                    sqlString = node.InnerText;
                    break;
                }
            }

            // The command is built once and rerun for every condition with new bound values.
            DbCommand selectCommand = _directDatabase.NewCommand(sqlString);
            if (sqlString.Contains("@1"))
            {
                DbParameter paramWert1 = selectCommand.CreateParameter();
                paramWert1.ParameterName = "@1";
                paramWert1.DbType = DbType.Double;
                selectCommand.Parameters.Add(paramWert1);
            }
            // Parameters are indexed by insertion order, so with both markers present @1 sits at
            // index 0 and @2 at index 1, as the assignments below expect.
            if (sqlString.Contains("@2"))
            {
                DbParameter paramWert2 = selectCommand.CreateParameter();
                paramWert2.ParameterName = "@2";
                paramWert2.DbType = DbType.Double;
                selectCommand.Parameters.Add(paramWert2);
            }

            Dictionary<string, NamedColoredLayer> zuordnung = new Dictionary<string, NamedColoredLayer>();
            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                // Each condition reruns the query with its own Von and Bis. For intervals 0 to 5
                // and then 5 to 10, whether an element at 5 matches both depends on the SQL. If it
                // does, only the first interval keeps and counts it, because the second Add
                // throws.
                if (sqlString.Contains("@1"))
                    selectCommand.Parameters[0].Value = bedingung.Von;
                if (sqlString.Contains("@2"))
                    selectCommand.Parameters[1].Value = bedingung.Bis;
                DbDataReader datenReader = null;
                try
                {
                    datenReader = _directDatabase.ReadSelect(selectCommand);
                }
                catch (Exception err)
                {
                    MessageBox.Show(string.Format(Evdania.Coloring.Properties.Resources.EinfarbenSetzenErgebnis_FehlerEinfaerben, bedingung.Von, bedingung.Bis, err.Message));
                }
                if (datenReader != null)
                {
                    int anzahlObjekte = 0;

                    while (datenReader.Read())
                    {
                        try
                        {
                            if (bedingung.EvdaniaColor != null)
                            {
                                zuordnung.Add(datenReader.GetString(0), bedingung.NamedColoredLayer);
                            }
                            anzahlObjekte++;
                        }
                        catch (Exception e1)
                        {
                        }
                    }
                    // The count includes rows of a colourless condition, which add nothing to the
                    // map.
                    bedingung.AnzahlObjekte = anzahlObjekte;
                    datenReader.Close();
                }
            }
            // Raised even when every query failed, so subscribers may see counts left from an
            // earlier run.
            AnzahlAktualisiert?.Invoke(einfaerbung);
            if (istKnoten)
            {
                EinfaerbenAusfuehren(zuordnung, null, null, null, null);
            }
            else if (istEinzelflaeche)
            {
                EinfaerbenAusfuehren(null, null, zuordnung, null, null);
            }
            else if (istEinzugsflaeche)
            {
                EinfaerbenAusfuehren(null, null, null, zuordnung, null);
            }
            else if (istStrassenablauf)
            {
                EinfaerbenAusfuehren(null, null, null, null, zuordnung);
            }
            else
            {
                EinfaerbenAusfuehren(null, zuordnung, null, null, null);
            }
        }

        /// <summary>
        /// Receives one name-to-layer map per element kind, with null for each kind not involved.
        /// The SQL paths fill exactly one slot and the group paths fill four. Called from
        /// ResetGruppe, every value is null, so an override must accept both null maps and null
        /// layers.
        /// </summary>
        protected abstract void EinfaerbenAusfuehren(Dictionary<string, NamedColoredLayer> zuordnungKnoten,
                                                     Dictionary<string, NamedColoredLayer> zuordnungKanten,
                                                     Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen,
                                                     Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, 
                                                     Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe);

        /// <summary>
        /// Raised with the definition after a colouring path has set every condition's
        /// AnzahlObjekte; ResetGruppe does not raise it.
        /// </summary>
        public event AnzahlAktualisiert AnzahlAktualisiert;

        /// <summary>
        /// The result colouring hands its maps to EinfaerbenAusfuehren and keeps no object
        /// assignment; only the network-tracing page reads one, and it runs with the editor's setter.
        /// </summary>
        object IEinfaerbungenSetzen.Zuordnung => null;
    }
}
