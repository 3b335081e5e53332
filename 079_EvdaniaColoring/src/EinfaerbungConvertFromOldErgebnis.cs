/*
 * Migrates colorings from the old tables into the Einfaerbung2 table, but only while that table is
 * still empty. For edges and nodes it walks the result XML nodes, decides each node's parameter
 * kind from its first child's text, and converts the last matching old record. For groups it
 * converts every old group record. Each conversion builds an Einfaerbung2, copies the old
 * conditions from EinfaerbeBedingung into it, and saves it only if at least one condition was
 * added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    internal class EinfaerbungConvertFromOldErgebnis : IEinfaerbungConvert
    {
        private EinfaerbungReadWriteErgebnis _einfaerbungReadWriteErgebnis;

        public EinfaerbungConvertFromOldErgebnis(EinfaerbungReadWriteErgebnis einfaerbungReadWriteErgebnis)
        {
            _einfaerbungReadWriteErgebnis = einfaerbungReadWriteErgebnis;
        }

        public void Convert()
        {
            // Any existing row in Einfaerbung2 skips the whole migration, so it never adds records
            // to a filled table.
            if (_einfaerbungReadWriteErgebnis.ResultDatabase.DataBase.GetTable("Einfaerbung2").Rows.Count > 0)
            {
                return; // nur im Fall einer leeren Datenbank
            }
            Convert(Objecttype.Kante);
            Convert(Objecttype.Knoten);
            Convert(Objecttype.Gruppe);
        }

        private void Convert(Objecttype objekttyp)
        {
            // For Gruppe the Knoten list is selected but not iterated; group records come straight
            // from the old table instead.
            List<XmlNode> li = (objekttyp == Objecttype.Kante ? _einfaerbungReadWriteErgebnis.ListeKanteErg : _einfaerbungReadWriteErgebnis.ListeKnotenErg);
            // The old records are read afresh on each of the three calls.
            var completeIdBfEinfaerbung = new IdbfEinfaerbungAbfrage(_einfaerbungReadWriteErgebnis.ResultDatabase.DataBase);
            var alteEinfaerbungen = new List<Einfaerbung>();
            completeIdBfEinfaerbung.ReadEinfaerbungen(alteEinfaerbungen);
            if (objekttyp == Objecttype.Gruppe)
            {
                alteEinfaerbungen.FindAll(ent => ent.Typ == Objecttype.Gruppe).ForEach(ent => { Convert(ent, SpecifiedParameter.Gruppe); });
            }
            else
            {
                foreach (XmlNode xmlNode in li)
                {
                    string internerName = _einfaerbungReadWriteErgebnis.GetNode(xmlNode, "InternerName");
                    string nameEinfaerbung = _einfaerbungReadWriteErgebnis.GetNode(xmlNode, "DisplayName");
                    if (string.IsNullOrWhiteSpace(internerName))
                    {
                        internerName = nameEinfaerbung;
                    }
                    SpecifiedParameter specParam;
                    // "@2" is checked before "@1", so text containing both counts as Intervall,
                    // and text with neither also falls back to Intervall. Auswahl nodes are then
                    // skipped below.
                    if (xmlNode.FirstChild.InnerText.Contains("@2"))
                    {
                        specParam = SpecifiedParameter.Intervall;
                    }
                    else if (xmlNode.FirstChild.InnerText.Contains("@1"))
                    {
                        specParam = SpecifiedParameter.Auswahl;
                    }
                    else
                    {
                        specParam = SpecifiedParameter.Intervall;
                    }
                    if (specParam != SpecifiedParameter.Auswahl)
                    {
                        if (!string.IsNullOrWhiteSpace(internerName))
                        {
                            // FindLast means that when several old records share a name and type,
                            // the one latest in the list is converted.
                            var alt = alteEinfaerbungen.FindLast(ent => ent.Internername == internerName && ent.Typ == objekttyp);
                            if (alt != null)
                            {
                                Convert(alt, specParam);
                            }
                        }
                    }
                }
            }
        }

        private void Convert(Einfaerbung old, SpecifiedParameter specParam)
        {
            var eNew = new Einfaerbung2();
            eNew.ReadFromOld(old, _einfaerbungReadWriteErgebnis.Modus);
            eNew.Modus = _einfaerbungReadWriteErgebnis.Modus;
            eNew.Program = EinfaerbungReadWriteErgebnis.Program;
            eNew.TypBedingung = TypBedingung.FromSpecifiedParameter(specParam);

            // Conditions are looked up by the name BuildName derives from the old record. Single
            // quotes in that name are doubled so it fits inside the SQL string literal.
            var dt = _einfaerbungReadWriteErgebnis.ResultDatabase.DataBase.GetTableBySQL("select * from EinfaerbeBedingung where EINFAERBUNG='" + EinfaerbungAbfrage.BuildName(old.Modus, old.Typ, old.Internername).Replace("'", "''") + "'");
            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    // AddNewBedingung appends the condition before its fields are set. An
                    // exception while reading a row is logged, the condition added for that row
                    // remains in the list, and the loop continues with the next row.
                    if (!(eNew.AddNewBedingung() is EinfaerbeBedingung2 e))
                    {
                        continue;
                    }
                    e.EvdaniaColor = new EvdaniaColor(Color.FromArgb(System.Convert.ToInt32(row["RED"]), System.Convert.ToInt32(row["GREEN"]), System.Convert.ToInt32(row["BLUE"])));
                    e.Von = (Double)row["VON"];
                    e.Bis = (Double)row["BIS"];
                    e.Enum = System.Convert.ToInt32(row["AUSWAHL"]);
                    e.String60 = row["GRUPPE"] == DBNull.Value ? "" : (string)row["GRUPPE"];
                }
                catch (Exception ex)
                {
                    IO.Logger.Log.Message("Fehler in ReadWriteErgebnis.Convert Bedingung");
                    IO.Logger.Log.Message(ex);
                }
            }
            // An old coloring without any condition rows is not saved.
            if (eNew.EinfaerbeBedingungen != null &&  eNew.EinfaerbeBedingungen.Count > 0)
            {
                _einfaerbungReadWriteErgebnis.Save(eNew);
            }
        }
    }
}
