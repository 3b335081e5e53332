/*
 * Converts colouring conditions to and from DataRows with the columns Version, Id,
 * Einfaerbung2Ref, TypBedingung, Von, Bis, Enum, String60, Bool, Indexfarbe and ColorArgb, and
 * copies conditions from one to another. Both row methods catch every exception, log it and return
 * false instead of throwing.
 */
using System;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;
using System.Data;
using Evdania.Basestructures;

namespace Evdania.Coloring
{
    public class EinfaerbeBedingung2Row
    {
        /// <summary>
        /// Update einfaerbBedingung aus row
        /// </summary>
        /// <param name="bedingung"></param>
        /// <param name="row"></param>
        public static bool ReadFromRow(IEinfaerbeBedingung bedingung, DataRow row)
        {
            try
            {
                // Fields are assigned one after another. If a later conversion throws, the fields
                // assigned before it keep their new values while the method returns false.
                bedingung.Version = Convert.ToInt32(row["Version"]);
                bedingung.Id = Convert.ToInt32(row["Id"]);
                bedingung.EinfaerbungId = Convert.ToInt32(row["Einfaerbung2Ref"]);
                bedingung.TypBedingung = (ETypBedingung)Convert.ToInt32(row["TypBedingung"]);
                // Von and Bis are unboxed directly, so the column value must be a boxed double.
                // DBNull or any other type throws InvalidCastException and leads to the false
                // result.
                bedingung.Von = (Double)row["Von"];
                bedingung.Bis = (Double)row["Bis"];
                bedingung.Enum = Convert.ToInt32(row["Enum"]);
                // DBNull or any value that is not a string becomes null. For Bool, DBNull or a
                // non-bool value becomes false.
                bedingung.String60 = (row["String60"] is string) ? (string)row["String60"] : null;
                bedingung.Bool = (row["Bool"] is bool) ? (bool)row["Bool"] : false;
                // The index colour is accepted only when stored as a short. An int or DBNull value
                // gives null.
                short? col = (row["Indexfarbe"] is short) ? Convert.ToInt16(row["Indexfarbe"]) : null;

                int? color = row["ColorArgb"] as int?;
                // Accepts int or long ARGB values. A long outside the int range makes
                // Convert.ToInt32 throw OverflowException, so the method returns false. Any other
                // type leaves the colour null.
                if (row["ColorArgb"] is int)
                    color = Convert.ToInt32(row["ColorArgb"]);
                else if (row["ColorArgb"] is long)
                    color = Convert.ToInt32(row["ColorArgb"] as long?);

                bedingung.EvdaniaColor = new EvdaniaColor(col, color);
                // -1 resets the object count for a condition that was freshly read.
                bedingung.AnzahlObjekte = -1;
                // Keeps a reference to the source row in Tag.
                bedingung.Tag = row;
            }
            catch (Exception exc)
            {
                Log.Message("EinfaerbeBedingung2:ReadFromRow folgende Exception:");
                Log.Message(exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// einfaerbBedingung nach row schreiben
        /// </summary>
        public static bool SetRow(IEinfaerbeBedingung bedingung, DataRow row)
        {
            try
            {
                // The columns are written in order. If the EvdaniaColor is null, the colour
                // columns throw NullReferenceException after the plain columns have already been
                // written, and the method returns false.
                row["Version"] = bedingung.Version;
                row["Id"] = bedingung.Id;
                row["Einfaerbung2Ref"] = bedingung.EinfaerbungId;
                row["TypBedingung"] = (int)bedingung.TypBedingung;
                row["Von"] = bedingung.Von;
                row["Bis"] = bedingung.Bis;
                row["Enum"] = bedingung.Enum;
                row["String60"] = bedingung.String60;
                row["Bool"] = bedingung.Bool;
                // A missing colour part is stored as DBNull so the column stays empty rather than
                // keeping an old value.
                if (bedingung.EvdaniaColor.ColorIndex != null)
                    row["Indexfarbe"] = bedingung.EvdaniaColor.ColorIndex.Value;
                else
                    row["Indexfarbe"] = DBNull.Value;

                if (bedingung.EvdaniaColor.Color != null)
                    row["ColorArgb"] = bedingung.EvdaniaColor.Color.Value.ToArgb();
                else
                    row["ColorArgb"] = DBNull.Value;
            }
            catch (Exception exc)
            {
                Log.Message("EinfaerbeBedingung2:SetRow folgende Exception:");
                Log.Message(exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Alle Parameter von Quelle nach Ziel kopieren
        /// </summary>
        /// <param name="quelle"></param>
        /// <param name="ziel"></param>
        public static void Copy(IEinfaerbeBedingung quelle, IEinfaerbeBedingung ziel)
        {
            // Copies Version and EinfaerbungId on top of CopyRaw. Id, Einfaerbung, DataRow, Tag
            // and AnzahlObjekte are not copied.
            ziel.Version = quelle.Version;
            try
            {
                // Any exception from the target's EinfaerbungId setter is swallowed, so CopyRaw
                // still runs.
                ziel.EinfaerbungId = quelle.EinfaerbungId;
            }
            catch (Exception )
            {
            }

            CopyRaw(quelle, ziel);
        }
        /// <summary>
        /// Alle Attribute von Quelle nach Ziel
        /// </summary>
        /// <param name="quelle"></param>
        /// <param name="ziel"></param>
        public static void CopyRaw(IEinfaerbeBedingung quelle, IEinfaerbeBedingung ziel)
        {
            ziel.TypBedingung = quelle.TypBedingung;
            ziel.Von = quelle.Von;
            ziel.Bis = quelle.Bis;
            ziel.Enum = quelle.Enum;
            ziel.String60 = quelle.String60;
            ziel.Bool = quelle.Bool;
            // EvdaniaColor is a reference type, so source and target share the same colour
            // instance afterwards.
            ziel.EvdaniaColor = quelle.EvdaniaColor;
        }
    }
}
