/*
 * Data object for a GelaendemodellRaster entry, which points at a folder through Path and AbsPath
 * and carries an Active flag. It is persisted through a result-table writer or a master-data
 * writer, chosen by the attribute type argument. Its one class rule combines two error conditions
 * in the "Gelaendemodell" category. CheckPath fails when the folder does not exist; CheckData
 * fails when an existing folder holds a subfolder, holds a file without a TIFF extension, or holds
 * no files at all. Validate and ValidateClass both run this rule after the base checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// GelaendemodellRasterDO
    /// </summary>
    [Serializable]
    [ResultOutput("GelaendemodellRaster", true)]
    [DBModel("GelaendemodellRaster", true)]
    [System.ComponentModel.Description("")]
    public class GelaendemodellRasterDO : AuxiliaryFileDO
    {
        public override int GetHelpId()
        {
            return 0;
        }

        #region DBMethodes
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "GelaendemodellRaster";
            }
        }
        /// <summary>
        /// Writes Active, Path and the inherited columns, then executes the command. Unlike the
        /// master-data writer, it sends no Color parameters.
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);


            // Set only when the command declares @Original_Id, so commands without that parameter
            // are handled too.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);


            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Copies the editable fields for CopyFromOld; Kommentar is kept through sq.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ActiveOld = m_Active;
            m_PathOld = m_Path;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }
        /// <summary>
        /// Restores through the setters, so their change handling runs again.
        /// </summary>
        protected override void CopyFromOld()
        {
            Active = m_ActiveOld;
            Path = m_PathOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        /// <summary>
        /// ResultOutputAttribute selects the result writer; any other type argument selects the
        /// master-data writer.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
        #endregion

        #region Validierung
        /// <summary>
        /// Both conditions are checked with entity.Name as the validated value. Each has its own
        /// resource-string message, so a missing folder and bad folder contents produce separate
        /// errors.
        /// </summary>
        public static ValidationRule<GelaendemodellRasterDO> ruleGelaendemodellRaster = new ValidationRule<GelaendemodellRasterDO>(
            entity => ruleGelaendemodellRaster.Validate(entity, entity.Name),
            new CheckCondition<GelaendemodellRasterDO>() { 
                Condition = Me => Me.CheckData(), 
                Message = GetResourceString("GelaendemodellRasterDO_CV_ConditionClassValidator1"),
                Typ = ValidationType.Error, Category = "Gelaendemodell" },
            new CheckCondition<GelaendemodellRasterDO>()
            {
                Condition = Me => Me.CheckPath(),
                Message = GetResourceString("GelaendemodellRasterDO_CV_ConditionClassValidator2"),
                Typ = ValidationType.Error,
                Category = "Gelaendemodell"
            },
            "ruleGelaendemodellRaster".GetHashCode(), "");

        /// <summary>
        /// Validiert die aktuelle Instanz des Objektes
        /// </summary>
        /// <returns>true, wenn alle Eigenschaften gültig sind</returns>
        public override bool Validate()
        {
            // &= on bool does not short-circuit, so the rule runs even when base.Validate()
            // already returned false.
            bool valid = base.Validate();
            valid &= ruleGelaendemodellRaster.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Validiert die Klasse des Datenobjektes. 
        /// 
        /// </summary>
        /// <returns>true wenn objekt gültig ist</returns>
        public override bool ValidateClass()
        {
            // As in Validate, the rule is evaluated regardless of the base result.
            bool valid = base.ValidateClass();
            valid &= ruleGelaendemodellRaster.IsValid(this);
            return valid;
        }
        /// <summary>
        /// Prüft, ob der Pfad existiert
        /// </summary>
        /// <returns></returns>
        private bool CheckPath()
        {

            // Directory.Exists is false both for a missing path and for a path naming a file, so
            // either case fails here.
            if (!Directory.Exists(AbsPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// prüft die Daten
        /// </summary>
        /// <returns>true, wenn daten gültig</returns>
        private bool CheckData()
        {            
            // A missing folder passes this check, so that case fails only through CheckPath and
            // not a second time as bad data.
            if (!Directory.Exists(AbsPath))
            {
                return true;
            }

            try
            {
                //unterordner im Ordner?
                using (var dirs = Directory.EnumerateDirectories(AbsPath).GetEnumerator())
                {
                    // One subfolder is enough to reject. MoveNext is called once, so the
                    // enumeration stops at the first entry instead of listing the whole folder.
                    if (dirs.MoveNext())
                    {
                        return false;
                    }
                }

                //unzulässige Dateien im hauptordner?
                HashSet<string> validExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                {
                    ".tif", ".tiff", ".geotiff"
                };
                // Extensions are compared case-insensitively. For example, a.tif with b.TIFF gives
                // true; a.tif with readme.txt gives false at readme.txt; an empty folder gives
                // false because hasAny stays false.
                var hasAny = false;

                foreach (var path in Directory.EnumerateFiles(AbsPath))
                {
                    hasAny = true;

                    // GetExtension returns only the last extension, so "x.tif.bak" yields ".bak"
                    // and a name without an extension yields "". Both are rejected, and ?? turns a
                    // null result into "".
                    var ext = System.IO.Path.GetExtension(path) ?? string.Empty;

                    if (!validExtensions.Contains(ext))
                    {
                        return false;
                    }
                }

                return hasAny; // at least one valid file
            }
            catch
            {//falls etwas unerwartetes auftritt, lehne lieber ab
                // Any exception during enumeration, for example denied access, counts as invalid
                // data instead of escaping from validation.
                return false;
            }
        }
        #endregion
    }
}
