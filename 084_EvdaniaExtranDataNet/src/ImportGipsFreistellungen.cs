/*
 * Imports Gips Freistellungen from a CSV file into objects already in the system. ReadFile opens
 * the reader, ReadHeader matches the header row against the four layouts from
 * GipsFreistellungsHeader and sets format, and a switch hands the rows to the matching loop. Each
 * loop parses one row per call into a GipsFreistellungDO and collects consecutive rows with the
 * same object id into one GipsFreistellungen set. Each finished set goes to that object's
 * UpdateFreistellungenBeschriftungsNr. Row problems go through AddError to the system validator as
 * errors or warnings, and progress goes out through FireImportEvent.
 */
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evdania.Extran.Data.Net
{
    public class ImportGipsFreistellungen : ImportBasis
    {
        private CSVReaderMitException reader;
        /// <summary>
        /// Integer values of every defined EGipsMTextAttachment, filled once by the constructor.
        /// ReadFreistellung86 uses them to reject undefined numbers.
        /// </summary>
        private readonly List<int> mTextAttachments;
        /// <summary>
        /// laenge holds the file length in bytes for progress reports, and z counts rows since the
        /// last progress event.
        /// </summary>
        private long laenge, z;
        /// <summary>
        /// ReadHeader replaces the initial 8.6 on each run, with unbekannt when no layout matches.
        /// </summary>
        private string format = "8.6";

        public ImportGipsFreistellungen(string datei, Business.Framework.EvdaniaSystem system)
            : base(datei, system)
        {
            mTextAttachments = new List<int>();
            foreach (var textAttachment in Enum.GetValues(typeof(Gips.Interface.EGipsMTextAttachment)))
            {
                mTextAttachments.Add((int)textAttachment);
            }
        }

        protected override void ReadFile()
        {
            // The check runs before the reader is created and reports the given resource message
            // when it fails.
            CheckFile(Resources.CSVDateiExisiertNicht);

            reader = new CSVReaderMitException(Dateiname, Encoding.Default);

            try
            {
                // When ReadHeader returns false, format is unbekannt and no data row is read.
                if (ReadHeader())
                {
                    switch (format)
                    {
                        case "7.1":
                            ReadFreistellungen71();
                            break;
                        case "7.2":
                            ReadFreistellungen72();
                            break;
                        case "7.5":
                            ReadFreistellungen75();
                            break;
                        case "8.6":
                            ReadFreistellungen86();
                            break;
                    }
                }
            }
            finally
            {
                // Disposes the underlying stream even when a row loop throws.
                reader.BaseStream.Dispose();
            }
        }

        /// <summary>
        /// True only when the counts are equal and the strings at each index are equal, compared
        /// case-sensitively. Example: a file with the 11 names of the 75 list fails against 86,
        /// which has 12, and matches 75.
        /// </summary>
        private bool CompareHeaderLists(List<string> layoutHeaders, List<string> fileHeaders)
        {
            bool b = false;
            if (layoutHeaders.Count == fileHeaders.Count)
            {
                b = true;
                for (int i = 0; i < layoutHeaders.Count && b; i++)
                {
                    b = layoutHeaders[i] == fileHeaders[i];
                }
            }
            return b;
        }

        private bool ReadHeader()
        {
            bool ok = true;
            var headers86 = GipsFreistellungsHeader.GetColumnHeaders86();
            var headers75 = GipsFreistellungsHeader.GetColumnHeaders75();
            var headers72 = GipsFreistellungsHeader.GetColumnHeaders72();
            var headers71 = GipsFreistellungsHeader.GetColumnHeaders71();

            // Holds the file's names up to the first empty one, so an empty cell inside the header
            // makes every comparison fail.
            var headerFile = ReadHeaderLine();
            if (CompareHeaderLists(headers86, headerFile))
            {
                format = "8.6";
            }
            else if (CompareHeaderLists(headers75, headerFile))
            {
                format = "7.5";
            }
            else if (CompareHeaderLists(headers72, headerFile))
            {
                format = "7.2";
            }
            else if (CompareHeaderLists(headers71, headerFile))
            {
                format = "7.1";
            }
            else
            {
                format = "unbekannt";
                // Logged as an error for row 1, and the caller then skips all rows.
                AddError(1, true, Resources.GipsFreistellungImportHeaderUnbekannt);
                return false;
            }

            if (ok)
            {
                // Moves past the header row so the loops start at the first data row.
                reader.NextLine();
            }

            return ok;
        }

        private void ReadFreistellungen72()
        {
            ReadFreistellungen(ReadFreistellung72, true);
        }

        private void ReadFreistellungen75()
        {
            ReadFreistellungen(ReadFreistellung75, false);
        }

        private void ReadFreistellungen86()
        {
            ReadFreistellungen(ReadFreistellung86, false);
        }

        /// <summary>
        /// Shared loop for the 72, 75 and 86 layouts. Groups are formed from consecutive ids: a row
        /// whose id differs from the last parsed row closes the current group. An id that returns
        /// after another id therefore starts a fresh group for the same object. Example: ids 5, 5,
        /// 9, 5 give the groups {5,5}, {9} and {5}.
        /// </summary>
        private void ReadFreistellungen(ReadFreistellung readFreistellung72oder75, bool setFlagUpdateRelativPosition)
        {
            int lastId = -1;
            bool first = true;
            EvdaniaObjektDO entity = null;

            StartImportProgress();
            GipsFreistellungen freistellungen = new GipsFreistellungen();
            while (!reader.EOF)
            {
                int id = 0;
                short zusatzNo = 0;
                long colsRead = 0;
                // Captured before parsing, because the row reader moves on to the next line.
                long currentRow = reader.CurrentRow;
                short gipsNo = -1;
                string name = "";

                GipsFreistellungDO freistellung = new GipsFreistellungDO();
                // The row reader consumes its row whether or not it succeeds, so a failed row is
                // reported and the loop continues.
                if (readFreistellung72oder75(ref id, ref zusatzNo, ref colsRead, freistellung, out gipsNo, out name))
                {
                    // Each parsed row draws a new id from the system, even when its object is not
                    // found later.
                    freistellung.Id = extranSystem.GetNextId();

                    // first forces the object lookup for the first parsed row, even if its id
                    // equals the starting lastId of -1.
                    if (first || id != lastId)
                    {
                        if (entity != null)
                        {
                            // Hands the finished group to the previous object before entity is
                            // replaced.
                            entity.UpdateFreistellungenBeschriftungsNr(freistellungen);
                            if (setFlagUpdateRelativPosition)
                            {
                                IGipsObjectExt geometriePolygonGruppe = entity as IGipsObjectExt;
                                if (geometriePolygonGruppe != null && geometriePolygonGruppe.GipsObjectExt_ConfigurationObj != null)
                                {
                                    freistellungen.SetFlagUpdateRelativPosition(geometriePolygonGruppe.GipsObjectExt_ConfigurationObj);
                                }
                            }
                        }

                        // When the lookup fails, entity stays null for the whole group. Its rows
                        // are then neither added nor reported again.
                        entity = GetEntity(gipsNo, name, id);
                        if (entity == null)
                        {
                            AddError(currentRow, true, string.Format(Resources.ImportFreistellungUnbekannteID, id));
                        }
                        else
                        {
                            freistellung.ObjectId = entity.Id;
                        }

                        // The first group keeps the set created before the loop. Later groups get
                        // a fresh one, because the old one was just handed to the previous object.
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            freistellungen = new GipsFreistellungen();
                        }
                        lastId = id;
                    }
                    
                    if (entity != null)
                    {
                        freistellung.ObjectId = entity.Id;
                        // A false return is logged as a warning with the id and ZusatzNr, and the
                        // row is not added.
                        if (!freistellungen.AddBeschriftungsNr(freistellung))
                        {
                            AddError(currentRow, false, string.Format(Resources.ImportFreistellungDoppelteZusatzNr, id, zusatzNo));
                        }
                    }
                }
                else
                {
                    // Logged as an error with colsRead, the 1-based number of the column that
                    // failed.
                    AddError(currentRow, true, string.Format(Resources.ImportFreistellungFehlerhaftesFormat, colsRead));
                }
                FireImportProgressEvent();
            }

            // Hands over the last group, which no change of id closes.
            if (entity != null)
            {
                entity.UpdateFreistellungenBeschriftungsNr(freistellungen);
                // Only 7.2 sets this. That layout has no UpdatePositionRelativ column, so the flag
                // is derived from the object's configuration. The last object's group gets it
                // here; earlier groups get it when they are flushed.
                if (setFlagUpdateRelativPosition)
                {
                    IGipsObjectExt geometriePolygon = entity as IGipsObjectExt;
                    if (geometriePolygon != null && geometriePolygon.GipsObjectExt_ConfigurationObj != null)
                    {
                        freistellungen.SetFlagUpdateRelativPosition(geometriePolygon.GipsObjectExt_ConfigurationObj);
                    }
                }
            }
        }


        /// <summary>
        /// The object found by id is kept only if its name is not blank and both its name
        /// (case-sensitive) and its GipsNo equal the row's values. Otherwise the first
        /// EvdaniaObjektDO from GetByName(name) with the same GipsNo is taken. Example: for a row
        /// with id 17 and GipsNo 3, object 17 with GipsNo 4 is rejected; a name match with GipsNo 3
        /// is used if one exists, else null.
        /// </summary>
        private EvdaniaObjektDO GetEntity(short gipsNo, string name, int id)
        {
            EvdaniaObjektDO entity = null;
            entity = ExtranSystem.GetById<EvdaniaObjektDO>(id);
            if (entity != null)
            {
                if (string.IsNullOrWhiteSpace(entity.Name) || entity.GipsNo != gipsNo || !entity.Name.Equals(name))
                {
                    entity = null;
                }
            }

            if (entity == null)
            {
                var items = ExtranSystem.GetByName(name);
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        if (item is EvdaniaObjektDO && ((EvdaniaObjektDO)item).GipsNo == gipsNo)
                        {
                            entity = (EvdaniaObjektDO)item;
                            break;
                        }
                    }
                }
            }
            return entity;
        }

        /// <summary>
        /// Loop for the 71 layout. It looks objects up by id alone, adds rows by ZusatzNr through
        /// AddZusatzNr, and runs ConvertTo72 on each group before passing it to
        /// UpdateFreistellungenBeschriftungsNr.
        /// </summary>
        private void ReadFreistellungen71()
        {
            int lastId = -1;
            bool first = true;
            EvdaniaObjektDO entity = null;

            StartImportProgress();
            GipsFreistellungen freistellungen = new GipsFreistellungen();
            while (!reader.EOF)
            {
                int id = 0;
                short zusatzNo = 0;
                long colsRead = 0;
                long currentRow = reader.CurrentRow;

                GipsFreistellungDO freistellung = new GipsFreistellungDO();
                if (ReadFreistellung71(ref id, ref zusatzNo, ref colsRead, freistellung))
                {
                    freistellung.Id = extranSystem.GetNextId();

                    if (first || id != lastId)
                    {
                        if (entity != null)
                        {
                            freistellungen.ConvertTo72();
                            entity.UpdateFreistellungenBeschriftungsNr(freistellungen);
                        }

                        entity = ExtranSystem.GetById<EvdaniaObjektDO>(id);
                        if (entity == null)
                        {
                            AddError(currentRow, true, string.Format(Resources.ImportFreistellungUnbekannteID, id));
                        }
                        else
                        {
                            freistellung.ObjectId = entity.Id;
                        }

                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            freistellungen = new GipsFreistellungen();
                        }
                        lastId = id;
                    }
                    
                    if (entity != null)
                    {
                        if (!freistellungen.AddZusatzNr(freistellung))
                        {
                            AddError(currentRow, false, string.Format(Resources.ImportFreistellungDoppelteZusatzNr, id, zusatzNo));
                        }
                    }
                }
                else
                {
                    AddError(currentRow, true, string.Format(Resources.ImportFreistellungFehlerhaftesFormat, colsRead));
                }
                FireImportProgressEvent();
            }

            if (entity != null)
            {
                // The last group is converted and handed over. Then the relative-position flag is
                // set from the object's configuration when the object provides one.
                freistellungen.ConvertTo72();
                entity.UpdateFreistellungenBeschriftungsNr(freistellungen);
                IGipsObjectExt geometriePolygon = entity as IGipsObjectExt;
                if (geometriePolygon != null && geometriePolygon.GipsObjectExt_ConfigurationObj != null)
                {
                    freistellungen.SetFlagUpdateRelativPosition(geometriePolygon.GipsObjectExt_ConfigurationObj);
                }
            }
        }

        /// <summary>
        /// Parses one 72-layout row. colsRead is set to 1 before the first read and raised after
        /// each successful read, so on an exception it holds the 1-based number of the failing
        /// column. Example: if XPosition cannot be parsed, Id, Name, GipsNr, LabelNr and
        /// BeschriftungsNr have raised it to 6, the XPosition column.
        /// </summary>
        private bool ReadFreistellung72(ref int id, ref short zusatzNo, ref long colsRead, GipsFreistellungDO freistellung, out short gipsNo, out string name)
        {
            bool ok = false;
            try
            {
                colsRead = 1;
                freistellung.ObjectId = id = reader.ReadInt();
                colsRead++;
                name = reader.ReadString();
                colsRead++;
                // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767,
                // which fails the row like any parse error.
                gipsNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.ZusatzNr = zusatzNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.BeschriftungsNr = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.XPosition = reader.ReadDouble();
                colsRead++;
                freistellung.YPosition = reader.ReadDouble();
                colsRead++;
                // The file's Relativ value is read only to keep the column position, then
                // discarded, and Relativ is set to false.
                reader.ReadBoolean();
                freistellung.Relativ = false;
                colsRead++;
                freistellung.NichtZeichnen = reader.ReadBoolean();
                colsRead++;
                freistellung.Rotation = reader.ReadDoubleNull();
                colsRead++;
                ok = true;
            }
            catch (Exception)
            {
                // The out parameters must be assigned on every path. The caller gets -2 and an
                // empty name for a failed row but does not use them, because it checks the return
                // value first.
                gipsNo = -2;
                name = "";
            }
            finally
            {
                // Advancing here, even after a failure, makes each call consume exactly one row.
                reader.NextLine();
            }

            return ok;
        }

        /// <summary>
        /// Works like the 72 reader, but takes Relativ from the file and also reads the eleventh
        /// column, UpdatePositionRelativ.
        /// </summary>
        private bool ReadFreistellung75(ref int id, ref short zusatzNo, ref long colsRead, GipsFreistellungDO freistellung, out short gipsNo, out string name)
        {
            bool ok = false;
            try
            {
                colsRead = 1;
                freistellung.ObjectId = id = reader.ReadInt();
                colsRead++;
                name = reader.ReadString();
                colsRead++;
                gipsNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.ZusatzNr = zusatzNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.BeschriftungsNr = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.XPosition = reader.ReadDouble();
                colsRead++;
                freistellung.YPosition = reader.ReadDouble();
                colsRead++;
                freistellung.Relativ = reader.ReadBoolean();
                colsRead++;
                freistellung.NichtZeichnen = reader.ReadBoolean();
                colsRead++;
                freistellung.Rotation = reader.ReadDoubleNull();
                colsRead++;
                freistellung.UpdatePositionRelativ = reader.ReadBoolean();
                colsRead++;
                ok = true;
            }
            catch (Exception)
            {
                gipsNo = -2;
                name = "";
            }
            finally
            {
                reader.NextLine();
            }

            return ok;
        }

        /// <summary>
        /// Works like the 75 reader plus the twelfth column. colsRead is not raised after that
        /// column, so a failure there reports 12.
        /// </summary>
        private bool ReadFreistellung86(ref int id, ref short zusatzNo, ref long colsRead, GipsFreistellungDO freistellung, out short gipsNo, out string name)
        {
            bool ok = false;
            try
            {
                colsRead = 1;
                freistellung.ObjectId = id = reader.ReadInt();
                colsRead++;
                name = reader.ReadString();
                colsRead++;
                gipsNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.ZusatzNr = zusatzNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.BeschriftungsNr = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.XPosition = reader.ReadDouble();
                colsRead++;
                freistellung.YPosition = reader.ReadDouble();
                colsRead++;
                freistellung.Relativ = reader.ReadBoolean();
                colsRead++;
                freistellung.NichtZeichnen = reader.ReadBoolean();
                colsRead++;
                freistellung.Rotation = reader.ReadDoubleNull();
                colsRead++;
                freistellung.UpdatePositionRelativ = reader.ReadBoolean();
                colsRead++;
                int attachment = reader.ReadInt();
                // A number that is not a defined EGipsMTextAttachment value falls back to
                // ObenLinks instead of failing the row. A value that is not a number still throws
                // and fails the row.
                if (mTextAttachments.Contains(attachment))
                {
                    freistellung.MTextAttachment = (Gips.Interface.EGipsMTextAttachment)attachment;
                }
                else
                {
                    freistellung.MTextAttachment = Gips.Interface.EGipsMTextAttachment.ObenLinks;
                }
                ok = true;
            }
            catch (Exception)
            {
                gipsNo = -2;
                name = "";
            }
            finally
            {
                reader.NextLine();
            }

            return ok;
        }

        /// <summary>
        /// Parses a 71-layout row. Name and GipsNr are read only to move past them, and Relativ is
        /// discarded and set to false, as in the 72 reader.
        /// </summary>
        private bool ReadFreistellung71(ref int id, ref short zusatzNo, ref long colsRead, GipsFreistellungDO freistellung)
        {
            bool ok = false;
            try
            {
                colsRead = 1;
                freistellung.ObjectId = id = reader.ReadInt();
                colsRead++;
                reader.ReadString();
                colsRead++;
                Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.ZusatzNr = zusatzNo = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.BeschriftungsNr = Convert.ToInt16(reader.ReadInt());
                colsRead++;
                freistellung.XPosition = reader.ReadDouble();
                colsRead++;
                freistellung.YPosition = reader.ReadDouble();
                colsRead++;
                reader.ReadBoolean();
                freistellung.Relativ = false;
                colsRead++;
                freistellung.NichtZeichnen = reader.ReadBoolean();
                colsRead++;
                ok = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                reader.NextLine();
            }

            return ok;
        }

        private void AddError(long zeile, bool error, string message)
        {
            // error true logs a validation error and false a warning. The row number and the
            // message are placed into the text through the resource format.
            string errorZeile = string.Format(Resources.ImportFreistellungFehler, zeile, message);
            ExtranSystem.Validator.AddErrorMessage(error ? ValidationType.Error : ValidationType.Warning, Dateiname, Resources.ImportFreistellung, errorZeile, "", "Import");
        }

        /// <summary>
        /// Signature shared by the 72, 75 and 86 row readers, so ReadFreistellungen can take any of
        /// them.
        /// </summary>
        private delegate bool ReadFreistellung(ref int id, ref short zusatzNo, ref long colsRead, GipsFreistellungDO freistellung, out short gipsNo, out string name);

        /// <summary>
        /// Reads one value and compares it exactly; any exception from the reader yields false.
        /// </summary>
        private bool MatchString(string expectedContent)
        {
            bool returnValue = false;
            try
            {
                string value = reader.ReadString();

                returnValue = value == expectedContent;
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Collects values until the first null or empty one, or until the reader throws. The
        /// values read up to that point are returned.
        /// </summary>
        private List<string> ReadHeaderLine()
        {
            List<string> returnValue = new List<string>();
            try
            {
                string value;
                do
                {
                    value = reader.ReadString();
                    if (!string.IsNullOrEmpty(value))
                    {
                        returnValue.Add(value);
                    }
                } while (!string.IsNullOrEmpty(value));
            }
            catch (Exception)
            {
            }
            return returnValue;
        }

        private void StartImportProgress()
        {
            z = 0;
            laenge = GetDateiLaenge(Dateiname);
            FireImportEvent(z, laenge);
        }

        /// <summary>
        /// Throttles progress: z counts rows, and on the 101st row an event reports the stream's
        /// byte position against laenge, then z starts again at 0.
        /// </summary>
        private void FireImportProgressEvent()
        {
            z++;
            if (z > 100)
            {
                FireImportEvent(reader.BaseStream.Position, laenge);
                z = 0;
            }
        }

        /// <summary>
        /// Reports completion as laenge of laenge and resets both counters.
        /// </summary>
        private void StopImportProgress()
        {
            FireImportEvent(laenge, laenge);
            z = 0;
            laenge = 0;
        }

        /// <summary>
        /// Returns 0 when reading the length throws, for example for a missing file, so progress is
        /// then reported against 0.
        /// </summary>
        private static long GetDateiLaenge(string filename)
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
            long result = 0;
            try
            {
                result = fileInfo.Length;
            }
            catch (Exception)
            {
            }
            return result;
        }

    }
}
