/*
 * Holds the Kreis, Ei and Maul height lists of the fixed DIN profile record. It fills them from
 * built-in values, derives profile widths from heights and writes the record to database commands.
 * CreateDINListe fills a new instance with the standard heights, and CreateBindingList turns each
 * height into a ProfilDIN whose constructor calls CalcBreite for its width. The three list
 * properties raise SetModified and change notifications only when a different list instance is
 * assigned. Copy2Old and CopyFromOld save and restore the current state. ExecuteDbCommand picks
 * one of two parameter-filling paths by attribute type, storing each list as a BLOB.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Data-Object, das die DIN-Profil-Listen repräsentiert.
    /// Konstanter Datensatz, PrimaryKey = 1-1
    /// </summary>
    // Object-Model
    [Serializable]
    [Description("")]
    // Result-Model
    [ResultOutput("ProfilListe", true)]
    [DBModel("ProfilListe", true)]
    public class ProfilListeDO : EvdaniaObjektDO
    {
        #region Fields

        /// <summary>
        /// The m_ durchmesser ei
        /// </summary>
        protected List<Int32> m_DurchmesserEi;

        /// <summary>
        /// The m_ durchmesser ei old
        /// </summary>
        protected List<Int32> m_DurchmesserEiOld;

        /// <summary>
        /// The m_ durchmesser kreis
        /// </summary>
        protected List<Int32> m_DurchmesserKreis;

        /// <summary>
        /// The m_ durchmesser kreis old
        /// </summary>
        protected List<Int32> m_DurchmesserKreisOld;

        /// <summary>
        /// The m_ durchmesser maul
        /// </summary>
        protected List<Int32> m_DurchmesserMaul;

        /// <summary>
        /// The m_ durchmesser maul old
        /// </summary>
        protected List<Int32> m_DurchmesserMaulOld;

        /// <summary>
        /// Profils the name of the art.
        /// </summary>
        /// <param name="typ">The typ.</param>
        /// <returns>System.String.</returns>
        public static string ProfilArtNameZeb(EProfiltyp typ)
        {
            // Maps a profile type to its resource display name; ProfilDIN.GetProfilTypByName maps
            // the same resource strings back to the type.
            switch (typ)
            {
                case EProfiltyp.Ei:
                    {
                        return Properties.Resources.EZebevProfilEi;
                    }
                case EProfiltyp.Maul:
                    {
                        return Properties.Resources.EZebevProfilMaul;
                    }
                case EProfiltyp.Kreis:
                    {
                        return Properties.Resources.EZebevProfilKreis;
                    }
            }
            // Any enum value other than the three handled cases falls through to an empty name.
            return string.Empty;
        }

        /// <summary>
        /// Calculates the breite.
        /// </summary>
        /// <param name="EPTyp">The EP typ.</param>
        /// <param name="Hoehe">The hoehe.</param>
        /// <returns>Int32.</returns>
        public static int CalcBreite(EProfiltyp EPTyp, int Hoehe)
        {
            // Width follows from height by a fixed ratio per type: Kreis width equals height, Ei
            // is two thirds of it and Maul four thirds.
            if (EPTyp == EProfiltyp.Kreis)
            {
                return Hoehe;
            }
            else if (EPTyp == EProfiltyp.Ei)
            {
                // The double result is cast to int, which truncates toward zero: height 100 gives
                // 66.67 and returns 66, while height 750 gives exactly 500.
                return (int)(Hoehe / 3d * 2d);
            }
            else if (EPTyp == EProfiltyp.Maul)
            {
                // Height 1200 gives 1200 / 3 * 4 = 1600, and height 3000 gives 4000.
                return (int)(Hoehe / 3d * 4d);
            }
            // Any type other than Kreis, Ei or Maul yields width 0.
            return 0;
        }
        private string kreis = "kreis";
        private string ei = "ei";
        private string maul = "maul";
        #endregion

        #region Constructors
        /// <summary>
        /// The lists are assigned through the property setters, and the backing fields start as
        /// null, so construction already calls SetModified and raises the change notifications once
        /// per list.
        /// </summary>
        public ProfilListeDO()
        {
            DurchmesserEi = new List<int>();

            DurchmesserKreis = new List<int>();

            DurchmesserMaul = new List<int>();
        }
        #endregion

        #region Methodes

        /// <summary>
        /// Creates the din liste.
        /// </summary>
        /// <returns>BindingList&lt;ProfilDIN&gt;.</returns>
        public static BindingList<ProfilDIN> CreateBindingList()
        {
            // Builds one ProfilDIN per standard height: 34 Kreis, then 8 Ei, then 8 Maul entries,
            // 50 in all, in that order.
            BindingList<ProfilDIN> allProfile = new BindingList<ProfilDIN>();
            ProfilListeDO profileListe = CreateDINListe();
            foreach (int itemKreis in profileListe.DurchmesserKreis)
            {
                // The resource name is passed rather than the enum, and the ProfilDIN string
                // constructor maps it back by comparing with the same resources; any name it does
                // not match becomes Kreis.
                allProfile.Add(new ProfilDIN(Properties.Resources.EZebevProfilKreis, itemKreis));
            }

            foreach (int itemEi in profileListe.DurchmesserEi)
            {
                allProfile.Add(new ProfilDIN(Properties.Resources.EZebevProfilEi, itemEi));
            }

            foreach (int itemMaul in profileListe.DurchmesserMaul)
            {
                allProfile.Add(new ProfilDIN(Properties.Resources.EZebevProfilMaul, itemMaul));
            }
            return allProfile;
        }

        /// <summary>
        /// Creates the din liste.
        /// </summary>
        /// <returns>ProfilListeDO.</returns>
        public static ProfilListeDO CreateDINListe()
        {
            // A fresh instance starts with three empty lists, so each Count check below passes and
            // the fixed heights are added in ascending order.
            ProfilListeDO newDIN = new ProfilListeDO();
            if (newDIN.DurchmesserKreis.Count == 0)
            {
                newDIN.DurchmesserKreis.Add(100);
                newDIN.DurchmesserKreis.Add(125);
                newDIN.DurchmesserKreis.Add(150);
                newDIN.DurchmesserKreis.Add(200);
                newDIN.DurchmesserKreis.Add(250);
                newDIN.DurchmesserKreis.Add(300);
                newDIN.DurchmesserKreis.Add(350);
                newDIN.DurchmesserKreis.Add(400);
                newDIN.DurchmesserKreis.Add(500);
                newDIN.DurchmesserKreis.Add(600);
                newDIN.DurchmesserKreis.Add(700);
                newDIN.DurchmesserKreis.Add(800);
                newDIN.DurchmesserKreis.Add(900);
                newDIN.DurchmesserKreis.Add(1000);
                newDIN.DurchmesserKreis.Add(1200);
                newDIN.DurchmesserKreis.Add(1400);
                newDIN.DurchmesserKreis.Add(1600);
                newDIN.DurchmesserKreis.Add(1800);
                newDIN.DurchmesserKreis.Add(2000);
                newDIN.DurchmesserKreis.Add(2200);
                newDIN.DurchmesserKreis.Add(2400);
                newDIN.DurchmesserKreis.Add(2600);
                newDIN.DurchmesserKreis.Add(2800);
                newDIN.DurchmesserKreis.Add(3000);
                newDIN.DurchmesserKreis.Add(3200);
                newDIN.DurchmesserKreis.Add(3400);
                newDIN.DurchmesserKreis.Add(3600);
                newDIN.DurchmesserKreis.Add(3800);
                newDIN.DurchmesserKreis.Add(4000);
                newDIN.DurchmesserKreis.Add(4200);
                newDIN.DurchmesserKreis.Add(4400);
                newDIN.DurchmesserKreis.Add(4600);
                newDIN.DurchmesserKreis.Add(4800);
                newDIN.DurchmesserKreis.Add(5000);
            }
            // Ei heights run from 750 to 2100; through CalcBreite each gets two thirds of its
            // height as width.
            if (newDIN.DurchmesserEi.Count == 0)
            {
                newDIN.DurchmesserEi.Add(750);
                newDIN.DurchmesserEi.Add(900);
                newDIN.DurchmesserEi.Add(1050);
                newDIN.DurchmesserEi.Add(1200);
                newDIN.DurchmesserEi.Add(1350);
                newDIN.DurchmesserEi.Add(1500);
                newDIN.DurchmesserEi.Add(1800);
                newDIN.DurchmesserEi.Add(2100);
            }
            // Maul heights run from 1200 to 3000; through CalcBreite 1200 maps to width 1600 and
            // 3000 to 4000.
            if (newDIN.DurchmesserMaul.Count == 0)
            {
                newDIN.DurchmesserMaul.Add(1200);
                newDIN.DurchmesserMaul.Add(1350);
                newDIN.DurchmesserMaul.Add(1500);
                newDIN.DurchmesserMaul.Add(1800);
                newDIN.DurchmesserMaul.Add(2100);
                newDIN.DurchmesserMaul.Add(2400);
                newDIN.DurchmesserMaul.Add(2700);
                newDIN.DurchmesserMaul.Add(3000);
            }
            return newDIN;
        }

        public void Sort()
        {
            // Sorts each list ascending in place; because the list instances stay the same, no
            // setter runs and no change notification is raised.
            DurchmesserKreis.Sort();
            DurchmesserMaul.Sort();
            DurchmesserEi.Sort();
        }
        /// <summary>
        /// Gets the help id.
        /// </summary>
        /// <returns>Int32.</returns>
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Eiprofildurchmesser
        /// </summary>
        /// <value>The durchmesser ei.</value>
        [ResultOutput("List<int>"), DBModel("List<int>"), Description("")]
        [Evdania.Business.Framework.EvdaniaMetaDataAttribute("ProfilListeDO_DurchmesserEi", -1, false, true, false, false, false, -1, true)]
        public List<Int32> DurchmesserEi
        {
            get
            {
                return this.m_DurchmesserEi;
            }
            set
            {
                bool __SetModified = false;
                // The test compares list references, not contents: assigning the same instance
                // does nothing, and edits made through the getter, such as Add or Sort, never mark
                // the object modified or notify.
                if (value != this.m_DurchmesserEi)
                {
                    // SetModified runs before the field changes; the Started, Changed and Finished
                    // notifications follow in that order afterwards.
                    this.SetModified();
                    this.m_DurchmesserEi = value;
                    __SetModified = true;
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChangedStarted("DurchmesserEi");
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChanged("DurchmesserEi");
                    this.NotifyPropertyChangedFinished("DurchmesserEi");
                }
            }
        }

        /// <summary>
        /// Kreisprofildurchmesser
        /// </summary>
        /// <value>The durchmesser kreis.</value>
        [ResultOutput("List<int>"), DBModel("List<int>"), Description("")]
        [Evdania.Business.Framework.EvdaniaMetaDataAttribute("ProfilListeDO_DurchmesserKreis", -1, false, true, false, false, false, -1, true)]
        public List<Int32> DurchmesserKreis
        {
            get
            {
                return this.m_DurchmesserKreis;
            }
            set
            {
                bool __SetModified = false;
                // Same reference test and notification order as the DurchmesserEi setter.
                if (value != this.m_DurchmesserKreis)
                {
                    this.SetModified();
                    this.m_DurchmesserKreis = value;
                    __SetModified = true;
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChangedStarted("DurchmesserKreis");
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChanged("DurchmesserKreis");
                    this.NotifyPropertyChangedFinished("DurchmesserKreis");
                }
            }
        }

        /// <summary>
        /// Maulprofildurchmesser
        /// </summary>
        /// <value>The durchmesser maul.</value>
        [ResultOutput("List<int>"), DBModel("List<int>"), Description("")]
        [Evdania.Business.Framework.EvdaniaMetaDataAttribute("ProfilListeDO_DurchmesserMaul", -1, false, true, false, false, false, -1, true)]
        public List<Int32> DurchmesserMaul
        {
            get
            {
                return this.m_DurchmesserMaul;
            }
            set
            {
                bool __SetModified = false;
                // Same reference test and notification order as the DurchmesserEi setter.
                if (value != this.m_DurchmesserMaul)
                {
                    this.SetModified();
                    this.m_DurchmesserMaul = value;
                    __SetModified = true;
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChangedStarted("DurchmesserMaul");
                }
                if (__SetModified)
                {
                    this.NotifyPropertyChanged("DurchmesserMaul");
                    this.NotifyPropertyChangedFinished("DurchmesserMaul");
                }
            }
        }

        // Result-Model
        /// <summary>
        /// Gets a value indicating whether [result output].
        /// </summary>
        /// <value><c>true</c> if [result output]; otherwise, <c>false</c>.</value>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the name of the result table.
        /// </summary>
        /// <value>The name of the result table.</value>
        protected override string ResultTable
        {
            get
            {
                // This table name matches the name given in the ResultOutput and DBModel
                // attributes on the class.
                return "ProfilListe";
            }
        }

        /// <summary>
        /// Executes the db command result.
        /// </summary>
        /// <param name="command">The command.</param>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Each list is serialized into one parameter value with BLOBConverter.ToBLOB. The
            // command is expected to carry all of these named parameters, unlike @Original_Id,
            // which is checked first.
            command.Parameters["@DurchmesserEi"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserEi);
            command.Parameters["@DurchmesserKreis"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserKreis);
            command.Parameters["@DurchmesserMaul"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserMaul);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified goes through EvdaniaDateTimeConverter together with the command instead
            // of being assigned directly.
            command.Parameters["@LastModified"].Value =
                 Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional: it is filled with the current Id only when the command
            // defines it, so commands with and without it both work here.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // The command runs at once, and its affected row count is not checked.
            command.ExecuteNonQuery();
        }

        // Model
        /// <summary>
        /// Gets a value indicating whether [model output].
        /// </summary>
        /// <value><c>true</c> if [model output]; otherwise, <c>false</c>.</value>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Executes the db command stamm.
        /// </summary>
        /// <param name="command">The command.</param>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // Fills exactly the same parameters as ExecuteDbCommandResult; the two paths differ
            // only in which attribute type ExecuteDbCommand was called with.
            command.Parameters["@DurchmesserEi"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserEi);
            command.Parameters["@DurchmesserKreis"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserKreis);
            command.Parameters["@DurchmesserMaul"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(DurchmesserMaul);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value =
                 Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Copies the2 old.
        /// </summary>
        protected override void Copy2Old()
        {
            // Assigns list references, so afterwards the Old fields and the current fields refer
            // to the same list instances.
            m_DurchmesserEiOld = m_DurchmesserEi;
            m_DurchmesserKreisOld = m_DurchmesserKreis;
            m_DurchmesserMaulOld = m_DurchmesserMaul;
            m_NameOld = m_Name;
            sq = sp;
            return;
        }

        /// <summary>
        /// Copies from old.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the property setters. Restoring a different instance marks the
            // object modified and raises notifications, while restoring the same instance raises
            // none.
            DurchmesserEi = m_DurchmesserEiOld;
            DurchmesserKreis = m_DurchmesserKreisOld;
            DurchmesserMaul = m_DurchmesserMaulOld;
            Name = m_NameOld;
            Kommentar = sq;
            return;
        }

        /// <summary>
        /// Executes the db command.
        /// </summary>
        /// <typeparam name="DBAttributeTyp">The type of the DB attribute typ.</typeparam>
        /// <param name="command">The command.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // ResultOutputAttribute selects the result path; any other type argument goes to
            // ExecuteDbCommandStamm.
            if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }

            ExecuteDbCommandStamm(command);
            return;
        }

        #endregion
    }
}
