/*
 * Holds a summed rain raster block as a result-only object: a character array of content plus the
 * row and column offsets of its first cell. Each value sits behind a setter that marks the object
 * modified and raises started, changed and finished notifications. Only the result path writes
 * anything: ExecuteDbCommand sends ResultOutputAttribute commands to a writer that stores the
 * content as a BLOB with the offsets, name, id, comment and timestamp. Any other attribute type
 * reaches an empty method and executes nothing, which matches ModelOutput returning false.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// DataObject für RegenrasterSumme.
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("RegenrasterSumme", true)]
    public class RegenrasterSummeDO : EvdaniaObjektDO
    {
        /// <summary>
        /// Liefert die Hilfe-ID zu diesem Objekt.
        /// </summary>
        /// <returns>Die zugehörige Hilfe-ID</returns>
        public override int GetHelpId()
        {
            // The help id is fixed at 0 for every instance.
            return 0;
        }

        /// <summary>
        /// The content may be null and is passed to BLOBConverter.ToBLOB as it is. MinRow and
        /// MinCol are plain integers written unchanged to the result row.
        /// </summary>
        protected char[] m_Inhalt;
        protected char[] m_InhaltOld;
        protected int m_MinRow;
        protected int m_MinRowOld;
        protected int m_MinCol;
        protected int m_MinColOld;

        /// <summary>
        /// Liefert/setzt die inhalt.
        /// </summary>
        [ResultOutput("char[]")]
        [DBModel("char[]")]
        [Description("")]
        [EvdaniaMetaData("RegenrasterSummeDO_Inhalt", -1, false, true, false, false, false, -1, true)]
        public char[] Inhalt
        {
            get 
            {
                return m_Inhalt; 
            }
            set
            {
                bool notify = false;
                // `!=` on arrays compares references, so editing elements of the current array in
                // place neither marks the object modified nor raises notifications. Only assigning
                // a different array counts as a change.
                if (value != m_Inhalt)
                {
                    SetModified();
                    m_Inhalt = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("Inhalt");
                }

                if (notify)
                {
                    NotifyPropertyChanged("Inhalt");
                    NotifyPropertyChangedFinished("Inhalt");
                }
            }
        }

        /// <summary>
        /// Liefert/setzt die minRow.
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Index der Zeile 0 im Originalraster")]
        [EvdaniaMetaData("RegenrasterSummeDO_MinRow", -1, false, true, false, false, false, -1, true)]
        public int MinRow
        {
            get 
            {
                return m_MinRow; 
            }
            set
            {
                bool notify = false;
                // Uses the same change test and event order as Inhalt, with an integer comparison;
                // MinCol below follows the same pattern.
                if (value != m_MinRow)
                {
                    SetModified();
                    m_MinRow = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("MinRow");
                }

                if (notify)
                {
                    NotifyPropertyChanged("MinRow");
                    NotifyPropertyChangedFinished("MinRow");
                }
            }
        }

        /// <summary>
        /// Liefert/setzt die minCol.
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Index der Spalte 0 im Originalraster")]
        [EvdaniaMetaData("RegenrasterSummeDO_MinCol", -1, false, true, false, false, false, -1, true)]
        public int MinCol
        {
            get 
            {
                return m_MinCol; 
            }
            set
            {
                bool notify = false;
                if (value != m_MinCol)
                {
                    SetModified();
                    m_MinCol = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("MinCol");
                }

                if (notify)
                {
                    NotifyPropertyChanged("MinCol");
                    NotifyPropertyChangedFinished("MinCol");
                }
            }
        }

        /// <summary>
        /// Result output is on and model output is off, and ResultTable names the RegenrasterSumme
        /// table.
        /// </summary>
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
                return "RegenrasterSumme";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Inhalt"].Value = BLOBConverter.ToBLOB(Inhalt);            
            command.Parameters["@MinRow"].Value = MinRow;            
            command.Parameters["@MinCol"].Value = MinCol;               
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Empty, so a model-writing request sets no parameters and executes no command.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {        
        }

        /// <summary>
        /// Dispatches on the attribute type argument; only ResultOutputAttribute leads to a
        /// database write.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

    }
}
