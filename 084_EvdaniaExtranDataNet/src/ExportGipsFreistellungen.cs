/*
 * Writes each Gips Freistellung of each object that has any to a CSV file, one row per
 * Freistellung, under a header row. WriteFile sets the order: UseDirectoryHint, then Open creates
 * the CSVWriter kept in the writer field, WriteHeader and WriteFreistellungen both append through
 * that field, and Close releases it. GipsFreistellungsHeader holds the column names of four
 * layouts. Export always writes the twelve-column 86 layout, while the import matches a file's
 * header against all four.
 */
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Extran.Data.Net
{
    public class ExportGipsFreistellungen : FormatBasis
    {
        /// <summary>
        /// Created by Open and set back to null by Close. WriteHeader and WriteFreistellungen
        /// dereference it, so they only work between those two calls.
        /// </summary>
        private CSVWriter writer;

        public ExportGipsFreistellungen(string datei, Business.Framework.EvdaniaSystem system)
            : base(datei, system)
        {
        }

        /// <summary>
        /// The header has to come before the rows so the import recognises the 86 layout from the
        /// first line. Close must come last because it discards the writer.
        /// </summary>
        public void WriteFile()
        {
            UseDirectoryHint();
            Open();
            WriteHeader();
            WriteFreistellungen();
            Close();
        }

        /// <summary>
        /// The null check and the reset of the field make a second Close, or a Close before Open,
        /// do nothing.
        /// </summary>
        public override void Close()
        {
            if (writer != null)
            {
                writer.Close();
                writer.Dispose();
                writer = null;
            }
        }

        private void Open()
        {
            writer = new CSVWriter(Dateiname);
        }

        private void WriteFreistellungen()
        {
            // Only objects whose HasFreistellungen returns true are visited, and each of their
            // Freistellungen becomes one row.
            var entities = extranSystem.GetList<EvdaniaObjektDO>(obj => obj.HasFreistellungen());
            foreach (var entity in entities)
            {
                foreach (var freistellung in entity.GetFreistellungen())
                {
                    // The twelve fields follow the order of GetColumnHeaders86. The key of each
                    // pair fills the LabelNr column, which the import reads back into ZusatzNr.
                    writer.WriteInt32(entity.Id);
                    writer.WriteString(entity.Name);
                    writer.WriteInt16(entity.GipsNo);
                    writer.WriteInt16(freistellung.Key);
                    writer.WriteInt16(freistellung.Value.BeschriftungsNr);
                    writer.WriteDouble(freistellung.Value.XPosition);
                    writer.WriteDouble(freistellung.Value.YPosition);
                    writer.WriteBoolean(freistellung.Value.Relativ);
                    writer.WriteBoolean(freistellung.Value.NichtZeichnen);
                    writer.Write(freistellung.Value.Rotation);
                    writer.WriteBoolean(freistellung.Value.UpdatePositionRelativ);
                    // The enum is written as its number. The import keeps it only if it is a
                    // defined EGipsMTextAttachment value and otherwise falls back to ObenLinks.
                    writer.WriteInt16((short)freistellung.Value.MTextAttachment);
                    writer.NextLine();
                }
            }
        }

        private void WriteHeader()
        {
            var list = GipsFreistellungsHeader.GetColumnHeaders86();
            foreach (var line in list)
            {
                writer.WriteString(line);
            }
            writer.NextLine();
        }
    }

    /// <summary>
    /// Column names for the layouts 71, 72, 75 and 86, with 9, 10, 11 and 12 names. Each list is
    /// the one before it plus one column at the end, so a file's layout is recognised by its exact
    /// count and names.
    /// </summary>
    internal class GipsFreistellungsHeader
    {
        public static List<string> GetColumnHeaders86()
        {
            var list = new string[]
            {
                "Id",
                "Name",
                "GipsNr",
                "LabelNr",
                "BeschriftungsNr",
                "XPosition",
                "YPosition",
                "Relativ",
                "NichtZeichnen",
                "Rotation",
                "UpdatePositionRelativ",
                "MTextAttachment"
            };

            // Each call returns a new list, so a caller may change it without affecting other
            // callers.
            return list.ToList();
        }

        public static List<string> GetColumnHeaders75()
        {
            var list = new string[]
            {
                "Id",
                "Name",
                "GipsNr",
                "LabelNr",
                "BeschriftungsNr",
                "XPosition",
                "YPosition",
                "Relativ",
                "NichtZeichnen",
                "Rotation",
                "UpdatePositionRelativ"
            };

            return list.ToList();
        }

        public static List<string> GetColumnHeaders72()
        {
            var list = new string[]
            {
                "Id",
                "Name",
                "GipsNr",
                "LabelNr",
                "BeschriftungsNr",
                "XPosition",
                "YPosition",
                "Relativ",
                "NichtZeichnen",
                "Rotation"
            };

            return list.ToList();
        }

        public static List<string> GetColumnHeaders71()
        {
            var list = new string[]
            {
                "Id",
                "Name",
                "GipsNr",
                "LabelNr",
                "BeschriftungsNr",
                "XPosition",
                "YPosition",
                "Relativ",
                "NichtZeichnen"
            };

            return list.ToList();
        }
    }

}
