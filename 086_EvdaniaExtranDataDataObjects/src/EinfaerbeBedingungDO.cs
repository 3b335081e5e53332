/*
 * Holds one row of the EinfaerbeBedingung table as a change-tracked data object: Einfaerbung, Red,
 * Blue, Green, Von, Bis, Farbindex, Auswahl and Gruppe, alongside the inherited Name, Id,
 * Kommentar and LastModified. Each property setter calls SetModified and raises a started, changed
 * and finished notification only when the new value differs from the stored one. Copy2Old
 * snapshots the fields into their Old twins, and CopyFromOld writes them back through the setters.
 * ExecuteDbCommand, called with an attribute type as its type argument, picks one of two routines
 * that fill the named parameters of a prepared DbCommand and execute it.
 */
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  DataObject class for object EinfaerbeBedingung
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("EinfaerbeBedingung", true )]
    [DBModel("EinfaerbeBedingung", true)]
    public class EinfaerbeBedingungDO : EvdaniaObjektDO
    {
        #region members

        /// <summary>
        /// Current values. Each field has an Old twin that Copy2Old fills and CopyFromOld reads
        /// back, so a field added here needs its twin and a line in both methods to take part in
        /// snapshots.
        /// </summary>
        protected string m_Einfaerbung;
        protected string m_EinfaerbungOld;
        protected int  m_Red;
        protected int m_RedOld;
        protected int  m_Blue;
        protected int m_BlueOld;
        protected int  m_Green;
        protected int m_GreenOld;
        protected double m_Von;
        protected double m_VonOld;
        protected double m_Bis;
        protected double m_BisOld;
        protected int m_Farbindex;
        protected int m_FarbindexOld;
        protected int m_Auswahl;
        protected int m_AuswahlOld;
        protected string m_Gruppe;
        protected string m_GruppeOld;

        #endregion members

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }
        #endregion Methods

        #region Properties

        [DBModel(50)]
        [ResultOutput(50)]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Einfaerbung", -1, false, true, false, false, false, 50, true)]
        public string Einfaerbung
        {
            get
            {
                return m_Einfaerbung;
            }
            set
            {
                bool raiseEvent = false;
                // The new value is compared with the stored one using the string != operator,
                // which compares contents. An equal string held in a different object therefore
                // changes nothing, while null and the empty string count as different values.
                if (value != m_Einfaerbung)
                {
                    // SetModified is reached only on a real change, so assigning the current value
                    // again leaves the object's modified state untouched.
                    SetModified();
                    m_Einfaerbung = value;
                    raiseEvent = true;
                }

                // The notifications fire in the order started, changed, finished. They fire only
                // after the field already holds the new value, so a handler that reads Einfaerbung
                // gets the updated text.
                if (raiseEvent)
                    NotifyPropertyChangedStarted("Einfaerbung");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Einfaerbung");
                    NotifyPropertyChangedFinished("Einfaerbung");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Red", -1, false, true, false, false, false, -1, true)]
        public int Red
        {
            get
            {
                return m_Red;
            }
            set
            {
                bool raiseEvent = false;
                // Plain integer comparison. Setting Red from 0 to 255 marks the object modified
                // and raises the three notifications for "Red". Setting 255 a second time does
                // nothing.
                if (value != m_Red)
                {
                    SetModified();
                    m_Red = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Red");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Red");
                    NotifyPropertyChangedFinished("Red");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Blue", -1, false, true, false, false, false, -1, true)]
        public int Blue
        {
            get
            {
                return m_Blue;
            }
            set
            {
                bool raiseEvent = false;
                // Same change check as Red. A repeated value neither marks the object modified nor
                // notifies.
                if (value != m_Blue)
                {
                    SetModified();
                    m_Blue = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Blue");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Blue");
                    NotifyPropertyChangedFinished("Blue");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Green", -1, false, true, false, false, false, -1, true)]
        public int Green
        {
            get
            {
                return m_Green;
            }
            set
            {
                bool raiseEvent = false;
                // Same change check as Red and Blue. The three channels are independent, so
                // changing all three raises three separate notification sequences.
                if (value != m_Green)
                {
                    SetModified();
                    m_Green = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Green");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Green");
                    NotifyPropertyChangedFinished("Green");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Von", -1, false, true, false, false, false, -1, true)]
        public double Von
        {
            get
            {
                return m_Von;
            }
            set
            {
                bool raiseEvent = false;
                // Doubles are compared exactly, so 1.0 and 1.0000000001 count as a change. NaN
                // never equals itself, so assigning NaN raises the notifications every time, even
                // when Von already holds NaN.
                if (value != m_Von)
                {
                    SetModified();
                    m_Von = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Von");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Von");
                    NotifyPropertyChangedFinished("Von");
                }
            }
        }

        [DBModel("double")]
        [ResultOutput("double")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Bis", -1, false, true, false, false, false, -1, true)]
        public double Bis
        {
            get
            {
                return m_Bis;
            }
            set
            {
                bool raiseEvent = false;
                // No check ties Bis to Von here. A Bis smaller than Von is stored as given.
                if (value != m_Bis)
                {
                    SetModified();
                    m_Bis = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Bis");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Bis");
                    NotifyPropertyChangedFinished("Bis");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Farbindex", -1, false, true, false, false, false, -1, true)]
        public int Farbindex
        {
            get
            {
                return m_Farbindex;
            }
            set
            {
                bool raiseEvent = false;
                // Integer comparison as for Red. Any int, including negative values, is accepted
                // unchanged.
                if (value != m_Farbindex)
                {
                    SetModified();
                    m_Farbindex = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Farbindex");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Farbindex");
                    NotifyPropertyChangedFinished("Farbindex");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Auswahl", -1, false, true, false, false, false, -1, true)]
        public int Auswahl
        {
            get
            {
                return m_Auswahl;
            }
            set
            {
                bool raiseEvent = false;
                // Same integer change check. The value is stored without any range test.
                if (value != m_Auswahl)
                {
                    SetModified();
                    m_Auswahl = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Auswahl");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Auswahl");
                    NotifyPropertyChangedFinished("Auswahl");
                }
            }
        }

        [DBModel("string")]
        [ResultOutput("string")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbeBedingungDO_Gruppe", -1, true, true, false, false, false, -1, true)]
        public string Gruppe
        {
            get
            {
                return m_Gruppe;
            }
            set
            {
                bool raiseEvent = false;
                // String comparison by content, as for Einfaerbung. Setting Gruppe from null to ""
                // counts as a change.
                if (value != m_Gruppe)
                {
                    SetModified();
                    m_Gruppe = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Gruppe");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Gruppe");
                    NotifyPropertyChangedFinished("Gruppe");
                }
            }
        }
        #endregion Properties
        #region TableOutput

        // result output to database table propoerteis
        protected override bool ResultOutput
        {
            // Returning true enables output of this object to its result table.
            get { return true; }
        }

        // database table of object
        protected override string ResultTable
        {
            // Table name used for result output of this object.
            get { return "EinfaerbeBedingung"; }
        }



        // fill dbcommand parameters for result table output
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Each lookup by name requires the command to already contain a parameter with exactly
            // that name. The values written are the current property values, not the Old
            // snapshots.
            command.Parameters["@Einfaerbung"].Value = Einfaerbung;
            command.Parameters["@Red"].Value = Red;
            command.Parameters["@Blue"].Value = Blue;
            command.Parameters["@Green"].Value = Green;
            command.Parameters["@Von"].Value = Von;
            command.Parameters["@Bis"].Value = Bis;
            command.Parameters["@Farbindex"].Value = Farbindex;
            command.Parameters["@Auswahl"].Value = Auswahl;
            command.Parameters["@Gruppe"].Value = Gruppe;
            // Name, Id, Kommentar and LastModified belong to the base class but are written to the
            // same command as the fields declared here.
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is not assigned raw. It goes through
            // EvdaniaDateTimeConverter.ToDbObject, which receives the command along with the
            // value.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional. IndexOf returns -1 when the command lacks it, so such
            // commands skip this step, while commands that have it receive the current Id there as
            // well.
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            // The method both fills and runs the command. The row count returned by
            // ExecuteNonQuery is discarded.
            command.ExecuteNonQuery();

        }

        #endregion TableOutput

        #region ModelOutput

        protected override bool ModelOutput
        {
            // Returning true enables model output, which ExecuteDbCommand routes to
            // ExecuteDbCommandStamm.
            get { return true; }
        }

        // fill dbcommand parameters for model table output
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // Writes the same parameter set, in the same way, as ExecuteDbCommandResult. The two
            // routines differ only in which one ExecuteDbCommand selects.
            command.Parameters["@Einfaerbung"].Value = Einfaerbung;
            command.Parameters["@Red"].Value = Red;
            command.Parameters["@Blue"].Value = Blue;
            command.Parameters["@Green"].Value = Green;
            command.Parameters["@Von"].Value = Von;
            command.Parameters["@Bis"].Value = Bis;
            command.Parameters["@Farbindex"].Value = Farbindex;
            command.Parameters["@Auswahl"].Value = Auswahl;
            command.Parameters["@Gruppe"].Value = Gruppe;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();

        }
        #endregion ModelOutput

        #region AbstractObjekt
        protected override void Copy2Old()
        {
            // Writes straight into the fields and bypasses the setters, so taking a snapshot
            // neither calls SetModified nor raises notifications.
            this.m_EinfaerbungOld = m_Einfaerbung;
            this.m_RedOld = m_Red;
            this.m_BlueOld = m_Blue;
            this.m_GreenOld = m_Green;
            this.m_VonOld = m_Von;
            this.m_BisOld = m_Bis;
            this.m_FarbindexOld = m_Farbindex;
            this.m_AuswahlOld = m_Auswahl;
            this.m_GruppeOld = m_Gruppe;
            // Besides the fields declared here, the inherited m_NameOld is filled from m_Name, and
            // sq from sp.
            this.m_NameOld = m_Name;
            this.sq = sp;

        }

        protected override void CopyFromOld()
        {
            // Restores through the property setters. Each field whose snapshot differs from its
            // current value calls SetModified and raises its own notifications, in the order
            // listed. For example, if only Red moved from 10 to 20 since Copy2Old, only the Red
            // notifications fire.
            this.Einfaerbung = this.m_EinfaerbungOld;
            this.Red = this.m_RedOld;
            this.Blue = this.m_BlueOld;
            this.Green = this.m_GreenOld;
            this.Von = this.m_VonOld;
            this.Bis = this.m_BisOld;
            this.Farbindex = this.m_FarbindexOld;
            this.Auswahl = this.m_AuswahlOld;
            this.Gruppe = this.m_GruppeOld;
            this.Name = this.m_NameOld;
            // Kommentar is restored from sq, the field Copy2Old fills from sp.
            this.Kommentar = this.sq;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Dispatch on the type argument alone. ResultOutputAttribute selects
            // ExecuteDbCommandResult, and every other type argument falls through to
            // ExecuteDbCommandStamm.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }
        #endregion AbstractObjekt
    }
}
