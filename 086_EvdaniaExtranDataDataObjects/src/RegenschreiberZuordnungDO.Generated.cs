using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;


namespace Evdania.Extran.Data.DataObjects
{
    [ResultOutput("RegenschreiberZuordnung", true)]
    [DBModel("RegenschreiberZuordnung", true)]
    [System.ComponentModel.Description("")]
    [Serializable]
    public partial class RegenschreiberZuordnungDO : EvdaniaObjektDO
    {
    	/// <summary>
    	/// Always returns 0, so this record type supplies no help id of its own.
    	/// </summary>
    	public override int GetHelpId()
        {
            return 0;
        }
        
        #region ATTRIBUTES DEFINITIONS

        //--fields------------------------------
        //
        protected string m_Dateiname;
        /// <summary>
        /// The *Old fields hold the snapshot taken by Copy2Old, and CopyFromOld writes them back
        /// through the property setters to undo edits.
        /// </summary>
        protected string m_DateinameOld;
        /// <summary>
        /// Nummer has no Old field and is not written by either ExecuteDbCommand method, so undo
        /// and saving leave it untouched.
        /// </summary>
        protected short m_Nummer;
        protected System.DateTime m_RegenBeginn;
        protected System.DateTime m_RegenBeginnOld;
        protected System.DateTime m_RegenEnde;
        protected System.DateTime m_RegenEndeOld;
        protected int m_Intervallbreite;
        protected int m_IntervallbreiteOld;
        protected double m_Regensumme;
        protected double m_RegensummeOld;
        protected string m_HystemParametersatz;
        protected string m_HystemParametersatzOld;
        private HystemParametersatzDO m_HystemParametersatzRef;
        protected string m_Regenschreiber;
        protected string m_RegenschreiberOld;
        private RegenschreiberDO m_RegenschreiberRef;
        protected string m_Regenreihe;
        protected string m_RegenreiheOld;
        private RegenreiheDO m_RegenreiheRef;
        /// <summary>
        /// A new record starts with 25 as antecedent rain, not 0.
        /// </summary>
        protected double m_Vorregen = 25;
        protected double m_VorregenOld;

        //--validation rules--------------------
        //
        public static ValidationRule<RegenschreiberZuordnungDO> ruleRegenschreiberZuordnungDateiname;
        /// <summary>
        /// These three rules check the resolved reference objects rather than the name strings.
        /// Only the Regenreihe rule is optional, which makes the rain series the only link that may
        /// be left unset.
        /// </summary>
        public static ValidationRule<RegenschreiberZuordnungDO> ruleRegenschreiberZuordnungHystemParametersatzRef;
        public static ValidationRule<RegenschreiberZuordnungDO> ruleRegenschreiberZuordnungRegenschreiberRef;
        public static ValidationRule<RegenschreiberZuordnungDO> ruleRegenschreiberZuordnungRegenreiheRef;
        #endregion

        #region ATTRIBUTES

        //--Dateiname----------------------------
        [System.ComponentModel.Description("")]
        [ResultOutput(255)]
        [DBModel(255)]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Dateiname", -1, true, true, false, false, false, 255, true)]
        public string Dateiname
        {
            get { return m_Dateiname; }
            set 
            { 
                bool dataChanged = false;

                // The setter does nothing if the value is equal, so assigning the same name
                // neither marks the record modified nor raises notifications. The length rule
                // still runs every time.
                if (value != m_Dateiname)
                {
                    SetModified();
                    m_Dateiname = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Dateiname");
                }
                // Validation runs between the Started and Changed notifications, so listeners on
                // Changed already see the updated validation state.
                ruleRegenschreiberZuordnungDateiname.IsValid(this);
                if (dataChanged)
                {
                    NotifyPropertyChanged("Dateiname");
                    NotifyPropertyChangedFinished("Dateiname");
                }
            }
        }

        //--Nummer----------------------------
        /// <summary>
        /// Nummer des Regenschreibers, zu dem die Datei gehört
        /// </summary>
        [System.ComponentModel.Description("Nummer des Regenschreibers, zu dem die Datei gehört")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Nummer", -1, false, true, false, false, false, -1, true)]
        public short Nummer
        {
            get { return m_Nummer; }
            set 
            { 
                bool dataChanged = false;

                // Unlike the other setters this one never calls SetModified, so changing Nummer
                // alone does not flag the record for saving.
                if (value != m_Nummer)
                {
                    m_Nummer = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Nummer");
                    NotifyPropertyChanged("Nummer");
                    NotifyPropertyChangedFinished("Nummer");
                }
            }
        }

        //--RegenBeginn----------------------------
        /// <summary>
        /// Beginn des Regens
        /// </summary>
        [System.ComponentModel.Description("Beginn des Regens")]
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_RegenBeginn", -1, false, true, true, false, false, -1, true)]
        public System.DateTime RegenBeginn
        {
            get { return m_RegenBeginn; }
            set 
            { 
                bool dataChanged = false;

                if (value != m_RegenBeginn)
                {
                    SetModified();
                    m_RegenBeginn = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("RegenBeginn");
                    NotifyPropertyChanged("RegenBeginn");
                    NotifyPropertyChangedFinished("RegenBeginn");
                }
            }
        }

        //--RegenEnde----------------------------
        /// <summary>
        /// Ende des Regens
        /// </summary>
        [System.ComponentModel.Description("Ende des Regens")]
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_RegenEnde", -1, false, true, true, false, false, -1, true)]
        public System.DateTime RegenEnde
        {
            get { return m_RegenEnde; }
            set 
            { 
                bool dataChanged = false;

                if (value != m_RegenEnde)
                {
                    SetModified();
                    m_RegenEnde = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("RegenEnde");
                    NotifyPropertyChanged("RegenEnde");
                    NotifyPropertyChangedFinished("RegenEnde");
                }
            }
        }

        //--Intervallbreite----------------------------
        [System.ComponentModel.Description("")]
        [ResultOutput("int")]
        [DBModel("int")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Intervallbreite", -1, false, true, true, false, false, -1, true)]
        public int Intervallbreite
        {
            get { return m_Intervallbreite; }
            set 
            { 
                bool dataChanged = false;

                if (value != m_Intervallbreite)
                {
                    SetModified();
                    m_Intervallbreite = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Intervallbreite");
                    NotifyPropertyChanged("Intervallbreite");
                    NotifyPropertyChangedFinished("Intervallbreite");
                }
            }
        }

        //--Regensumme----------------------------
        [System.ComponentModel.Description("")]
        [Unit ("mm", "mm", @"Millimeter")]
        [ResultOutput("double")]
        [DBModel("double")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Regensumme", -1, false, true, true, false, false, -1, true)]
        public double Regensumme
        {
            get { return m_Regensumme; }
            set 
            { 
                bool dataChanged = false;

                if (value != m_Regensumme)
                {
                    SetModified();
                    m_Regensumme = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Regensumme");
                    NotifyPropertyChanged("Regensumme");
                    NotifyPropertyChangedFinished("Regensumme");
                }
            }
        }

        //--HystemParametersatz----------------------------
        [System.ComponentModel.Description("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_HystemParametersatz", -1, false, true, false, false, true, 30, true)]
        public string HystemParametersatz
        {
            get { return m_HystemParametersatz; }
            set 
            { 
                bool dataChanged = false;

                // Trailing blanks are stripped only when the system has TrimEnd enabled and is
                // attached. Otherwise "A " and "A" count as different names.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null)
                    {
                        value = value.TrimEnd();
                    }
                }
                if (value != m_HystemParametersatz)
                {
                    SetModified();
                    m_HystemParametersatz = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("HystemParametersatz");
                }
                // Runs even when the name is unchanged, so the reference is re-resolved from the
                // name on every assignment. It can pick up a target created after the name was
                // first set.
                SetReferenceName<HystemParametersatzDO>(ref m_HystemParametersatzRef, m_HystemParametersatz);
                ruleRegenschreiberZuordnungHystemParametersatzRef.IsValid(this);
                if (dataChanged)
                {
                    NotifyPropertyChanged("HystemParametersatz");
                    NotifyPropertyChanged("HystemParametersatzRef");
                    NotifyPropertyChangedFinished("HystemParametersatz");
                }
            }
        }

        //--HystemParametersatzRef----------------------------
        /// <summary>
        /// Referenz
        /// </summary>
        [System.ComponentModel.Description("Referenz")]
        [ResultOutput("int?")]
        [DBModel("int?")]
        public HystemParametersatzDO HystemParametersatzRef
        {
            get { return m_HystemParametersatzRef; }
            set 
            { 
                // Compares object references, not names: a different instance carrying the same
                // name still counts as a change.
                bool dataChanged = (value != m_HystemParametersatzRef);

                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("HystemParametersatzRef");
                }
                // The name is captured before SetReference overwrites m_HystemParametersatz, so
                // HystemParametersatz is raised only if the linked name really changed.
                var oldReferenceName = this.m_HystemParametersatz;
                SetReference<HystemParametersatzDO>(ref m_HystemParametersatzRef, ref m_HystemParametersatz, value);
                ruleRegenschreiberZuordnungHystemParametersatzRef.IsValid(this);
                if (dataChanged)
                {
                    // SetModified runs after SetReference here, whereas the name setter calls it
                    // before the field changes.
                    SetModified();
                    NotifyPropertyChanged("HystemParametersatzRef");
                    NotifyPropertyChangedFinished("HystemParametersatzRef");
                    if (oldReferenceName != m_HystemParametersatz)
                    {
                        NotifyPropertyChanged("HystemParametersatz");
                    }
                }
            }
        }

        //--Regenschreiber----------------------------
        [System.ComponentModel.Description("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Regenschreiber", -1, false, true, false, false, true, 30, true)]
        public string Regenschreiber
        {
            get { return m_Regenschreiber; }
            set 
            { 
                bool dataChanged = false;

                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null)
                    {
                        value = value.TrimEnd();
                    }
                }
                if (value != m_Regenschreiber)
                {
                    SetModified();
                    m_Regenschreiber = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Regenschreiber");
                }
                SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
                ruleRegenschreiberZuordnungRegenschreiberRef.IsValid(this);
                if (dataChanged)
                {
                    NotifyPropertyChanged("Regenschreiber");
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
        }

        //--RegenschreiberRef----------------------------
        /// <summary>
        /// Referenz
        /// </summary>
        [System.ComponentModel.Description("Referenz")]
        [ResultOutput("int?")]
        [DBModel("int?")]
        public RegenschreiberDO RegenschreiberRef
        {
            get { return m_RegenschreiberRef; }
            set 
            { 
                bool dataChanged = (value != m_RegenschreiberRef);

                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("RegenschreiberRef");
                }
                // Same pattern as HystemParametersatzRef: the old name is kept so the name
                // property is notified only when SetReference changed it.
                var oldReferenceName = this.m_Regenschreiber;
                SetReference<RegenschreiberDO>(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
                ruleRegenschreiberZuordnungRegenschreiberRef.IsValid(this);
                if (dataChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("RegenschreiberRef");
                    if (oldReferenceName != m_Regenschreiber)
                    {
                        NotifyPropertyChanged("Regenschreiber");
                    }
                }
            }
        }

        //--Regenreihe----------------------------
        [System.ComponentModel.Description("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Regenreihe", -1, true, true, false, false, true, 30, true)]
        public string Regenreihe
        {
            get { return m_Regenreihe; }
            set 
            { 
                bool dataChanged = false;

                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null)
                    {
                        value = value.TrimEnd();
                    }
                }
                if (value != m_Regenreihe)
                {
                    SetModified();
                    m_Regenreihe = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Regenreihe");
                }
                SetReferenceName<RegenreiheDO>(ref m_RegenreiheRef, m_Regenreihe);
                ruleRegenschreiberZuordnungRegenreiheRef.IsValid(this);
                if (dataChanged)
                {
                    NotifyPropertyChanged("Regenreihe");
                    NotifyPropertyChanged("RegenreiheRef");
                    NotifyPropertyChangedFinished("Regenreihe");
                }
            }
        }

        //--RegenreiheRef----------------------------
        /// <summary>
        /// Referenz
        /// </summary>
        [System.ComponentModel.Description("Referenz")]
        [ResultOutput("int?")]
        [DBModel("int?")]
        public RegenreiheDO RegenreiheRef
        {
            get { return m_RegenreiheRef; }
            set 
            { 
                bool dataChanged = (value != m_RegenreiheRef);

                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("RegenreiheRef");
                }
                // Same pattern as HystemParametersatzRef: the old name is kept so the name
                // property is notified only when SetReference changed it.
                var oldReferenceName = this.m_Regenreihe;
                SetReference<RegenreiheDO>(ref m_RegenreiheRef, ref m_Regenreihe, value);
                ruleRegenschreiberZuordnungRegenreiheRef.IsValid(this);
                if (dataChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("RegenreiheRef");
                    NotifyPropertyChangedFinished("RegenreiheRef");
                    if (oldReferenceName != m_Regenreihe)
                    {
                        NotifyPropertyChanged("Regenreihe");
                    }
                }
            }
        }

        //--Vorregen----------------------------
        /// <summary>
        /// Vorregen für Außengebiete
        /// </summary>
        [System.ComponentModel.Description("Vorregen für Außengebiete")]
        [ResultOutput("double")]
        [DBModel("double")]
        [EvdaniaMetaData("RegenschreiberZuordnungDO_Vorregen", -1, false, true, false, false, false, -1, true)]
        public double Vorregen
        {
            get { return m_Vorregen; }
            set 
            { 
                bool dataChanged = false;

                if (value != m_Vorregen)
                {
                    SetModified();
                    m_Vorregen = value;
                    dataChanged = true;
                }
                if (dataChanged)
                {
                    NotifyPropertyChangedStarted("Vorregen");
                    NotifyPropertyChanged("Vorregen");
                    NotifyPropertyChangedFinished("Vorregen");
                }
            }
        }
        #endregion ATTRIBUTES

        #region METHODES

        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "RegenschreiberZuordnung"; }
        }

        /// <summary>
        /// Fills the result-table command. Every parameter named here must exist in the command, or
        /// the indexer lookup fails before the statement runs.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Dateiname"].Value = Dateiname;
            // Dates go through EvdaniaDateTimeConverter so the value matches what this command's
            // provider expects.
            command.Parameters["@RegenBeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenBeginn);
            command.Parameters["@RegenEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenEnde);
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@HystemParametersatz"].Value = HystemParametersatz;
            // An unresolved reference is written as DBNull, while the name column above still
            // keeps the stored name.
            if (HystemParametersatzRef != null)
            {
                command.Parameters["@HystemParametersatzRef"].Value = HystemParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@HystemParametersatzRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Regenschreiber"].Value = Regenschreiber;
            if (RegenschreiberRef != null)
            {
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
            }
            else
            {
                command.Parameters["@RegenschreiberRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            if (RegenreiheRef != null)
            {
                command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
            }
            else
            {
                command.Parameters["@RegenreiheRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Vorregen"].Value = Vorregen;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id appears only in some commands, so it is set only when the command
            // declares it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Parameter-for-parameter identical to ExecuteDbCommandResult. The two stay separate
        /// because ExecuteDbCommand chooses between them by attribute type.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Dateiname"].Value = Dateiname;
            command.Parameters["@RegenBeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenBeginn);
            command.Parameters["@RegenEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenEnde);
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@HystemParametersatz"].Value = HystemParametersatz;
            if (HystemParametersatzRef != null)
            {
                command.Parameters["@HystemParametersatzRef"].Value = HystemParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@HystemParametersatzRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Regenschreiber"].Value = Regenschreiber;
            if (RegenschreiberRef != null)
            {
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
            }
            else
            {
                command.Parameters["@RegenschreiberRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            if (RegenreiheRef != null)
            {
                command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
            }
            else
            {
                command.Parameters["@RegenreiheRef"].Value = System.DBNull.Value;
            }
            command.Parameters["@Vorregen"].Value = Vorregen;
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

        /// <summary>
        /// Nummer, Id and the reference objects are not snapshotted. Undo restores the references
        /// only indirectly, by setting the names back, which re-resolves them.
        /// </summary>
        protected override void Copy2Old()
        {
            this.m_DateinameOld = this.m_Dateiname;
            this.m_RegenBeginnOld = this.m_RegenBeginn;
            this.m_RegenEndeOld = this.m_RegenEnde;
            this.m_IntervallbreiteOld = this.m_Intervallbreite;
            this.m_RegensummeOld = this.m_Regensumme;
            this.m_HystemParametersatzOld = this.m_HystemParametersatz;
            this.m_RegenschreiberOld = this.m_Regenschreiber;
            this.m_RegenreiheOld = this.m_Regenreihe;
            this.m_VorregenOld = this.m_Vorregen;
            this.m_NameOld = this.m_Name;
            this.m_KommentarOld = this.m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields, so undo marks the record
        /// modified, re-runs validation and raises change notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            this.Dateiname = m_DateinameOld;
            this.RegenBeginn = m_RegenBeginnOld;
            this.RegenEnde = m_RegenEndeOld;
            this.Intervallbreite = m_IntervallbreiteOld;
            this.Regensumme = m_RegensummeOld;
            // Setting the name re-resolves HystemParametersatzRef through SetReferenceName, so the
            // reference object follows the restored name.
            this.HystemParametersatz = m_HystemParametersatzOld;
            this.Regenschreiber = m_RegenschreiberOld;
            this.Regenreihe = m_RegenreiheOld;
            this.Vorregen = m_VorregenOld;
            this.Name = m_NameOld;
            this.Kommentar = m_KommentarOld;
        }

       /// <summary>
       /// ResultOutputAttribute selects the result-table command. Any other attribute type,
       /// including the DB model, falls back to the master-data command.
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

        #endregion METHODES
        
        #region CONSTRUCTOR

        public RegenschreiberZuordnungDO()
        {
        }

        #endregion CONSTRUCTOR

        #region OTHER

        #region Validation

        /// <summary>
        /// Only the Dateiname rule is added here. The reference rules run when names, references or
        /// CheckReferences change.
        /// </summary>
        public override bool Validate()
        {
           var result = base.Validate();
            result &= ruleRegenschreiberZuordnungDateiname.IsValid(this);
           return result;
        }

        static RegenschreiberZuordnungDO()
        {
            // Each rule's lambda reads the static field it is assigned to. This works because the
            // lambda runs only later, when IsValid is called, after the field is set.
            ruleRegenschreiberZuordnungDateiname = new ValidationRule<RegenschreiberZuordnungDO>(
                (RegenschreiberZuordnungDO entity) => ruleRegenschreiberZuordnungDateiname.Validate(entity, entity.Dateiname),
                new CheckElement[]
                    {
                        new CheckLength { Laenge = 255, Typ = ValidationType.Warning },
                    },
                "ruleRegenschreiberZuordnungDateiname".GetHashCode(),
                "Dateiname");

            // A missing HystemParametersatz reference is an error, not a warning, because Optional
            // is false.
            ruleRegenschreiberZuordnungHystemParametersatzRef = new ValidationRule<RegenschreiberZuordnungDO>(
                (RegenschreiberZuordnungDO entity) => ruleRegenschreiberZuordnungHystemParametersatzRef.Validate(entity, entity.m_HystemParametersatzRef),
                new CheckElement[]
                    {
                        new CheckReference { Reference = "HystemParametersatz", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
                    },
                "ruleRegenschreiberZuordnungHystemParametersatzRef".GetHashCode(),
                "HystemParametersatz");

            ruleRegenschreiberZuordnungRegenschreiberRef = new ValidationRule<RegenschreiberZuordnungDO>(
                (RegenschreiberZuordnungDO entity) => ruleRegenschreiberZuordnungRegenschreiberRef.Validate(entity, entity.m_RegenschreiberRef),
                new CheckElement[]
                    {
                        new CheckReference { Reference = "Regenschreiber", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
                    },
                "ruleRegenschreiberZuordnungRegenschreiberRef".GetHashCode(),
                "Regenschreiber");

            ruleRegenschreiberZuordnungRegenreiheRef = new ValidationRule<RegenschreiberZuordnungDO>(
                (RegenschreiberZuordnungDO entity) => ruleRegenschreiberZuordnungRegenreiheRef.Validate(entity, entity.m_RegenreiheRef),
                new CheckElement[]
                    {
                        new CheckReference { Reference = "Regenreihe", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" }
                    },
                "ruleRegenschreiberZuordnungRegenreiheRef".GetHashCode(),
                "Regenreihe");

        }


       /// <summary>
        /// Aktualisiert die Referenz-Verknuepfungen auf den Namen nach dem Session-Load
        /// Verknuepfungen zu neuen Referenzen wurden bereits neu gesetzt und werden nicht veraendert
        /// es werden nur die m_*Ref -Felder aktualisiert
        /// </summary>
        public override void CheckReferences()
        {
            // Only the m_*Ref fields are re-resolved here, with no SetModified and no
            // notifications, so loading a session does not make the record dirty.
            base.CheckReferences();
            SetReferenceName<HystemParametersatzDO>(ref m_HystemParametersatzRef, m_HystemParametersatz);
            ruleRegenschreiberZuordnungHystemParametersatzRef.IsValid(this);
            SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
            ruleRegenschreiberZuordnungRegenschreiberRef.IsValid(this);
            SetReferenceName<RegenreiheDO>(ref m_RegenreiheRef, m_Regenreihe);
            ruleRegenschreiberZuordnungRegenreiheRef.IsValid(this);
        }
       #endregion Validation

        #endregion OTHER    
    }
}
