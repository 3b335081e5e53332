/*
 * Holds a control element: its Typ, the Steuerelement name with a resolved SteuerelementRef, a
 * SollwertIgnorieren flag, an Aenderungsmass and a Zustandswert. The name and the reference are
 * kept in step, since setting either updates the other, and both setters then run the static
 * validation rule built in the static constructor. ExecuteDbCommand picks the result or the
 * master-data writer by the attribute type it is called with, and both writers bind the same four
 * values. Copy2Old and CopyFromOld save and restore the name and the comment.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	[ResultOutput("ControlSteuerelement", true)]
	[DBModel("ControlSteuerelement", true)]
	public class ControlSteuerelementDO : EvdaniaObjektDO
	{
		#region Enumerations

		/// <summary>
		/// Values 0 to 12 are each used once; Allgemein is the zero value, so m_Typ starts there in
		/// a new object.
		/// </summary>
		public enum ETypControlSteuerelement
		{
			#region Enumeration values

			Allgemein = 0,

            Pumpe = 1,

            Schieber = 2,

            SchieberDurchfluss = 3,

            SchieberWasserstand = 4,

            Wehr = 5,

            WehrDurchfluss = 6,

            WehrWasserstand = 7,

            Zustand = 8,

            EinzeleinleiterZufluss = 9,

            // Further types, as the control link (072) reads them.
            FesteWehrhoehe = 10,
            AlphaBarCheWehr = 11,
            WehrTriton = 12,

            #endregion
		}
		#endregion

		#region Fields

		protected bool m_SollwertIgnorieren;
        /// <summary>
        /// Plain auto-property: setting it raises none of the change notifications the other
        /// properties raise.
        /// </summary>
        public double Zustandswert { get; set; }
        protected double m_Aenderungsmass;
        protected ETypControlSteuerelement m_Typ;
		protected string m_Steuerelement;
        /// <summary>
        /// Resolved object for m_Steuerelement; only the Steuerelement and SteuerelementRef setters
        /// and CheckReferences write it.
        /// </summary>
        private EvdaniaObjektDO m_SteuerelementRef;
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor; the two
        /// reference-related setters and CheckReferences call its IsValid with the current object.
        /// </summary>
        public static ValidationRule<ControlSteuerelementDO> ruleControlSteuerelementSteuerelementRef;
		#endregion

		#region Methods


		public override int GetHelpId()
		{
			return 0;
        }
		#endregion

		#region Properties


		[Description("")]
		[EvdaniaMetaData("ControlSteuerelementDO_SollwertIgnorieren", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public bool SollwertIgnorieren
		{
			get
			{
				return m_SollwertIgnorieren;
			}
			set
			{
				bool raise = false;
			    if (value != m_SollwertIgnorieren)
				{
					m_SollwertIgnorieren = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("SollwertIgnorieren");

				if (raise) { NotifyPropertyChanged("SollwertIgnorieren"); NotifyPropertyChangedFinished("SollwertIgnorieren"); }
			}
		}
		
		[Description("")]
		[EvdaniaMetaData("ControlSteuerelementDO_Aenderungsmass", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public double Aenderungsmass
		{
			get
			{
				return m_Aenderungsmass;
			}
			set
			{
				bool raise = false;
			    if (value != m_Aenderungsmass)
				{
					m_Aenderungsmass = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Aenderungsmass");

				if (raise) { NotifyPropertyChanged("Aenderungsmass"); NotifyPropertyChangedFinished("Aenderungsmass"); }
			}
		}
		
		[Description("")]
		[EvdaniaMetaData("ControlSteuerelementDO_Typ", dataType:-1, isMaximized:false, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:false, maxLength:-1, recursionTest:true)]
		public ETypControlSteuerelement Typ
		{
			get
			{
				return m_Typ;
			}
			set
			{
				bool raise = false;
			    if (value != m_Typ)
				{
					m_Typ = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Typ");

				if (raise) { NotifyPropertyChanged("Typ"); NotifyPropertyChangedFinished("Typ"); }
			}
		}
		
		[Description("")]
		[EvdaniaMetaData("ControlSteuerelementDO_Steuerelement", dataType:-1, isMaximized:true, isBrowsable:true, isReadOnly:false, isPassword:false, isRequired:true, maxLength:30, recursionTest:true)]
		public string Steuerelement
		{
			get
			{
				return m_Steuerelement;
			}
			set
			{
				bool raise = false;
                // With the system's TrimEnd option on, trailing blanks are cut before the
                // comparison, so "P1  " over a stored "P1" counts as no change. A null value or a
                // missing evdaniaSystem skips the trim.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd();
				if (value != m_Steuerelement)
				{
					m_Steuerelement = value;
					raise = true;
				}
				if (raise) NotifyPropertyChangedStarted("Steuerelement");

				// Runs even when the name did not change, so every assignment re-resolves the
				// reference and re-checks the rule; only the notifications depend on raise.
				SetReferenceName(ref m_SteuerelementRef, m_Steuerelement);
                ruleControlSteuerelementSteuerelementRef.IsValid(this);
				if (raise) 
				{
					NotifyPropertyChanged("Steuerelement"); 
					// SteuerelementRef is announced as well, because SetReferenceName may have
					// replaced the referenced object.
					NotifyPropertyChanged("SteuerelementRef"); 
					NotifyPropertyChangedFinished("Steuerelement"); 
				}
			}
		}
		

		[Description("Referenz")]
		public EvdaniaObjektDO SteuerelementRef
		{
			get
			{
				return m_SteuerelementRef;
			}
			set
			{
				// Compares object references, not names: assigning the object already held raises
				// nothing, though SetReference and the rule still run.
				bool rasieRef = m_SteuerelementRef != value;
				if (rasieRef) NotifyPropertyChangedStarted("SteuerelementRef");
				// SetReference may rewrite m_Steuerelement from the new object. Keeping the old
				// name lets the Steuerelement notification fire only when the name really changed,
				// for example from P0 to P1.
				string oldName = m_Steuerelement;
				SetReference(ref m_SteuerelementRef, ref m_Steuerelement, value);
                ruleControlSteuerelementSteuerelementRef.IsValid(this);
				if (rasieRef) 
				{ 
					NotifyPropertyChanged("SteuerelementRef");	
					NotifyPropertyChangedFinished("SteuerelementRef");
					if (oldName != m_Steuerelement) NotifyPropertyChanged("Steuerelement"); 
				}
			}
		}
		#endregion

        protected override bool ResultOutput
        {
            get { return true; }
        }
        protected override string ResultTable
        {
            get { return "ControlSteuerelement"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value =EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Only commands that declare @Original_Id get it, set to the current Id, so the same
            // writer serves commands with and without that parameter.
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
        
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value =EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }
        protected override void Copy2Old()
        {
            m_NameOld = m_Name;
            sq = sp;
        }
        /// <summary>
        /// Restores through the Name and Kommentar setters, so their change checks and
        /// notifications run as they would for a user edit.
        /// </summary>
        protected override void CopyFromOld()
        {
            Name = m_NameOld;
            Kommentar = sq;
        }
        /// <summary>
        /// The generic argument only selects the writer: ResultOutputAttribute goes to
        /// ExecuteDbCommandResult, and any other type goes to ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);

            }
        }
        /// <summary>
        /// Verbindungen auf Vollständigkeit prüfen
        /// </summary>
        public override void CheckReferences()
        {
            // After the base checks, the reference is resolved again from the stored name and the
            // rule is re-run, the same steps the Steuerelement setter takes.
            base.CheckReferences();
            SetReferenceName(ref m_SteuerelementRef, m_Steuerelement);
                        ruleControlSteuerelementSteuerelementRef.IsValid(this);
        }
        static ControlSteuerelementDO()
        {
            // The delegate reads the static field when it is called, not when it is built, so it
            // can use the rule it is passed into. The static constructor finishes before any
            // instance is used, so the field is set by then.
            Func<ControlSteuerelementDO, ValidateResult> validateDelegateControlSteuerelementSteuerelementRef = 
															(entity) => 
															{ 
																return ruleControlSteuerelementSteuerelementRef.Validate(entity, entity.m_SteuerelementRef); 
															};
            ruleControlSteuerelementSteuerelementRef = new ValidationRule<ControlSteuerelementDO>(validateDelegateControlSteuerelementSteuerelementRef, new CheckElement[] { new CheckReference
            {
                // The rule's number is the hash code of its own name string, so it comes from the
                // runtime's string hashing rather than from a fixed constant.
                Reference = "Steuerelement",
                Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                Optional = true, 
                Category = "",
                ErrorNumber = "",
            } }, "ruleControlSteuerelementSteuerelementRef".GetHashCode(), "Steuerelement");
        }
    }
}
