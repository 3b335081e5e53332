/*
 * Extends the BildDO image object with a stored Bitmap, BitmapObj, which is also the bitmap
 * returned for display by CalcBildObjToShow. Its setter follows the change-tracked pattern of
 * modified flag plus started, changed and finished notifications. Only result output is enabled:
 * it writes both bitmaps as BLOBs through BLOBConverter, together with the inherited position,
 * size, visibility and transparency values, and runs the command. ExecuteDbCommand chooses by its
 * type argument between that routine and an empty model routine.
 */
using System.Drawing;
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  DataObject class for object RegenrasterBild
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("RegenrasterBild", true )]
    public class RegenrasterBildDO : BildDO
    {
        #region members

        protected Bitmap m_BitmapObj;
        protected Bitmap m_BitmapObjOld;

        #endregion members

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }


        #endregion Methods

        #region Properties

        [DBModel("Bitmap")]
        [ResultOutput("Bitmap")]
        [Description("In der Datenbank gespeichertes Bild")]
        [EvdaniaMetaData("RegenrasterBildDO_BitmapObj", -1, false, true, false, false, false, -1, false)]
        public Bitmap BitmapObj
        {
            get
            {
                return m_BitmapObj;
            }
            set
            {
                bool raiseEvent = false;
                // Bitmap does not overload !=, so this compares references. Assigning a different
                // Bitmap object with identical pixels still marks the object modified and
                // notifies, while re-assigning the same object does nothing.
                if (value != m_BitmapObj)
                {
                    SetModified();
                    m_BitmapObj = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("BitmapObj");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("BitmapObj");
                    NotifyPropertyChangedFinished("BitmapObj");
                }
            }
        }
        #endregion Properties
        #region TableOutput

        // result output to database table propoerteis
        protected override bool ResultOutput
        {
            // Returning true enables result output into the RegenrasterBild table.
            get { return true; }
        }

        // database table of object
        protected override string ResultTable
        {
            get { return "RegenrasterBild"; }
        }



        // fill dbcommand parameters for result table output
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Bitmaps are not written directly. Both BitmapObj and the inherited BildObj are
            // turned into BLOB values through BLOBConverter.ToBLOB.
            command.Parameters["@BitmapObj"].Value = BLOBConverter.ToBLOB(BitmapObj);
            command.Parameters["@Anzeigen"].Value = Anzeigen;
            command.Parameters["@AusdehnungX"].Value = AusdehnungX;
            command.Parameters["@AusdehnungY"].Value = AusdehnungY;
            command.Parameters["@Transparenz"].Value = Transparenz;
            command.Parameters["@XKoordinate"].Value = XKoordinate;
            command.Parameters["@YKoordinate"].Value = YKoordinate;
            command.Parameters["@BildObj"].Value = BLOBConverter.ToBLOB(BildObj);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified goes through EvdaniaDateTimeConverter.ToDbObject together with the
            // command.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Commands without @Original_Id skip this assignment, because IndexOf returns -1 for
            // them.
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();

        }

        #endregion TableOutput
        #region ModelOutput

        protected override bool ModelOutput
        {
            // Model output is switched off for this type, and the model routine below writes
            // nothing.
            get { return false; }
        }

        // fill dbcommand parameters for model table output
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
        }
        #endregion ModelOutput

        #region AbstractObjekt
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // ResultOutputAttribute routes to the filled result routine. Any other type argument
            // reaches the empty model routine, so nothing is set or executed on that path.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }
        #endregion AbstractObjekt
        #region BildDO
        public override System.Drawing.Bitmap CalcBildObjToShow()
        {
            // Returns the stored bitmap object itself, with no conversion. A null BitmapObj is
            // returned as null.
            return BitmapObj;
        }
        #endregion BildDO
    }
}
