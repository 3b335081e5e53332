using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Datenobjekt für IsyGeometrieManager.
    /// </summary>
    [Serializable]
    [Description("Verwaltung der Geometriedaten der IsyLtg-Objekte")]
    [DBModel("IsyGeometrieManager", true)]
    public class IsyGeometrieManagerDO : EvdaniaObjektDO
    {
        #region DatabaseEntity Overrides

        /// <summary>
        /// Hilfe-Id
        /// </summary>
        /// <returns></returns>
        public override Int32 GetHelpId()
		{
			return 0;
		}

        /// <summary>
        /// Erlaubte Ausgabe in Ergebnisdatenbank?
        /// </summary>
        protected override Boolean ResultOutput
        {
            get { return false; }
        }

        /// <summary>
        /// Abspeichern eines Datensatzes in die Ergebnisdatenbank.
        /// </summary>
        /// <param name="command">Zu ergänzendes Command</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        /// <summary>
        /// Erlaubte Ausgabe in Modelldatenbank?
        /// </summary>
        protected override Boolean ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Ergebnisdatenbanktabellenname.
        /// </summary>
        protected override string ResultTable
        {
            get { return "IsyGeometrieManager"; }
        }

        /// <summary>
        /// Abspeichern eines Datensatzes in die Modelldatenbank.
        /// </summary>
        /// <param name="command">Zu ergänzendes Command</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // The parameter names must match the command prepared for the IsyGeometrieManager
            // table. A missing parameter makes the indexer fail before the command runs.
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = base.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified goes through the converter, which receives the command, rather than
            // being assigned directly.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id exists only on some commands, so it is set only when present. It takes
            // the same Id as @Id.
            if (command.Parameters.IndexOf(@"@Original_Id") >= 0)
            {
                command.Parameters[@"@Original_Id"].Value = base.Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Kopiert die vorhandenen Werte
        /// </summary>
        protected override void Copy2Old()
        {
            // Only Name and comment are saved. LastModified and Id are not restored by
            // CopyFromOld.
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Kopiert die alten Werte
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restoring goes through the property setters, so these fields are assigned again on
            // every undo.
            Name     = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Daten schreiben
        /// </summary>
        /// <typeparam name="DBAttributeTyp">DBAttribut</typeparam>
        /// <param name="command">zu ergänzendes Command</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Ergebnisausgabe in Datenbank
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                // No result output is written, since ExecuteDbCommandResult is empty and
                // ResultOutput is false. Any other attribute type writes the model record.
                ExecuteDbCommandResult(command);
            }
            else // Modelldatenbank stamm
            {
                ExecuteDbCommandStamm(command);
            }
        }

        #endregion
    }
}
