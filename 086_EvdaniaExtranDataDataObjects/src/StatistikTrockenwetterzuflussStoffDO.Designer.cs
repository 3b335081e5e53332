namespace Evdania.Extran.Data.DataObjects
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using Evdania.Basestructures;
	using Evdania.Basestructures.Enums;
	using Evdania.Business.Framework;
	using Evdania.Extran.Database;


	/// <summary>
	/// Statistik Trockenwetterzuflüsse je Bauwerk und Stoff
	/// </summary>
	[Serializable()]
	[Description("Statistik Trockenwetterzuflüsse je Bauwerk und Stoff")]
	[ResultOutput(@"StatistikTrockenwetterzuflussStoff", true)]
	[DBModel(@"StatistikTrockenwetterzuflussStoff", true)]
	public class StatistikTrockenwetterzuflussStoffDO : EvdaniaObjektDO
	{
		#region StatistikTrockenwetterzuflussStoff

		/// <summary>
		/// Erzeugt eine Instanz von StatistikTrockenwetterzuflussStoff in der DB.<br/>
		/// Die Vererbung der Attribute aus EvdaniaObjekt, BaseEntity wird ebenso berücksichtigt.
		///	<param name="resultDatabase">Ziel-Datenbank</param>
		/// </summary>
		public override void ExportToResultDB(DirectDatabase resultDatabase)
		{
			try
			{
				var system = evdaniaSystem as ExtranSystem;
				var parametersatz = system?.GetEnum<ExtranParametersatzDO>().FirstOrDefault();
				if (parametersatz == null) {
					return;
				}

				if(parametersatz.TrockenwetterzuflussJa) {
					base.ExportToResultDB(resultDatabase);
				}
			}
			catch(Exception) {
				//Daten liegen evt. noch nicht vor
				return;
			}
		}
		#endregion StatistikTrockenwetterzuflussStoff

		#region Member variables of properties

		protected string m_Bauwerk; 
		protected string m_BauwerkOld; //Older value
		/// <summary>
		/// Referenz
		/// </summary>
		private BauwerkDO m_BauwerkRef;
		public static ValidationRule<StatistikTrockenwetterzuflussStoffDO> ruleStatistikTrockenwetterzuflussStoffBauwerkRef = 
			   new ValidationRule<StatistikTrockenwetterzuflussStoffDO>(
		(StatistikTrockenwetterzuflussStoffDO entity) => { return ruleStatistikTrockenwetterzuflussStoffBauwerkRef.Validate(entity, entity.m_BauwerkRef); }, 
		new  CheckElement[]{ 
			new CheckReference { Reference = "Bauwerk", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = ""  }}, "ruleStatistikTrockenwetterzuflussStoffBauwerkRef".GetHashCode(), "Bauwerk");
		protected string m_Stoff; 
		protected string m_StoffOld; //Older value
		protected double m_KonzentrationHaeuslich; 
		protected double m_KonzentrationHaeuslichOld; //Older value
		protected double m_FrachtrateHaeuslich; 
		protected double m_FrachtrateHaeuslichOld; //Older value
		protected double m_KonzentrationRegenwasser; 
		protected double m_KonzentrationRegenwasserOld; //Older value
		protected double m_FrachtrateRegenwasser; 
		protected double m_FrachtrateRegenwasserOld; //Older value
		protected double m_KonzentrationIndustriell; 
		protected double m_KonzentrationIndustriellOld; //Older value
		protected double m_FrachtrateIndustriell; 
		protected double m_FrachtrateIndustriellOld; //Older value
		protected double m_KonzentrationGewerblich; 
		protected double m_KonzentrationGewerblichOld; //Older value
		protected double m_FrachtrateGewerblich; 
		protected double m_FrachtrateGewerblichOld; //Older value
		#endregion Member variables of properties

		/// <summary>
		/// Returns the help id of this object.
		/// </summary>
		/// <returns>The help id.</returns>
		public override int GetHelpId()
		{
			return 0;
		}

		/// <summary>
		/// Attribut Bauwerk
		/// </summary>
		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_Bauwerk", -1, false, true, true, false, true, 30, false)]
		public string Bauwerk
		{
			get
			{
				return m_Bauwerk;
			} 
			set
			{
				bool changes = false;
				// change values automatically when database is used: trim if neccessary
				if (evdaniaSystem is { TrimEnd: true } && value != null) {
					value = value.TrimEnd();
				}
				if(value != m_Bauwerk) 
				{
					SetModified();
					m_Bauwerk = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("Bauwerk");
				}
				SetReferenceName(ref m_BauwerkRef, m_Bauwerk);	// invokes NotifyPropertyChanged
				ruleStatistikTrockenwetterzuflussStoffBauwerkRef.IsValid(this);
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("Bauwerk");
					NotifyPropertyChanged("BauwerkRef");
					NotifyPropertyChangedFinished("Bauwerk");
				}
			}
		}
		/// <summary>
		/// Attribut BauwerkRef
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public BauwerkDO BauwerkRef
		{
			get
			{
				return m_BauwerkRef;
			} 
			set
			{
				bool changes = !ReferenceEquals(value, m_BauwerkRef);
				if (changes)
				{
					NotifyPropertyChangedStarted("BauwerkRef");
				}
				// To remove possibly dependent parent instance
				string oldName = m_Bauwerk;
				SetReference(ref m_BauwerkRef, ref m_Bauwerk, value);	// NotifyPropertyChanged is done within SetReference
				ruleStatistikTrockenwetterzuflussStoffBauwerkRef.IsValid(this);
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					SetModified();
					NotifyPropertyChanged("BauwerkRef");
					NotifyPropertyChangedFinished("BauwerkRef");
					if (oldName != m_Bauwerk)
					{
						NotifyPropertyChanged("Bauwerk");
					}
				}
			}
		}
		/// <summary>
		/// Attribut Stoff
		/// </summary>
		[ResultOutput("string")]
		[DBModel("string")]
		[Description("")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_Stoff", -1, false, true, true, false, false, -1, false)]
		public string Stoff
		{
			get
			{
				return m_Stoff;
			} 
			set
			{
				bool changes = false;
				if(value != m_Stoff) 
				{
					SetModified();
					m_Stoff = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("Stoff");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("Stoff");
					NotifyPropertyChangedFinished("Stoff");
				}
			}
		}
		/// <summary>
		/// Attribut KonzentrationHaeuslich
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_KonzentrationHaeuslich", -1, false, true, true, false, false, -1, false)]
		public double KonzentrationHaeuslich
		{
			get
			{
				return m_KonzentrationHaeuslich;
			} 
			set
			{
				bool changes = false;
				if(value != m_KonzentrationHaeuslich) 
				{
					SetModified();
					m_KonzentrationHaeuslich = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("KonzentrationHaeuslich");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("KonzentrationHaeuslich");
					NotifyPropertyChangedFinished("KonzentrationHaeuslich");
				}
			}
		}
		/// <summary>
		/// Attribut FrachtrateHaeuslich
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("kg", "kg", "Kilogramm ")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_FrachtrateHaeuslich", -1, false, true, true, false, false, -1, false)]
		public double FrachtrateHaeuslich
		{
			get
			{
				return m_FrachtrateHaeuslich;
			} 
			set
			{
				bool changes = false;
				if(value != m_FrachtrateHaeuslich) 
				{
					SetModified();
					m_FrachtrateHaeuslich = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("FrachtrateHaeuslich");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("FrachtrateHaeuslich");
					NotifyPropertyChangedFinished("FrachtrateHaeuslich");
				}
			}
		}
		/// <summary>
		/// Attribut KonzentrationRegenwasser
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_KonzentrationRegenwasser", -1, false, true, true, false, false, -1, false)]
		public double KonzentrationRegenwasser
		{
			get
			{
				return m_KonzentrationRegenwasser;
			} 
			set
			{
				bool changes = false;
				if(value != m_KonzentrationRegenwasser) 
				{
					SetModified();
					m_KonzentrationRegenwasser = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("KonzentrationRegenwasser");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("KonzentrationRegenwasser");
					NotifyPropertyChangedFinished("KonzentrationRegenwasser");
				}
			}
		}
		/// <summary>
		/// Attribut FrachtrateRegenwasser
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("kg", "kg", "Kilogramm ")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_FrachtrateRegenwasser", -1, false, true, true, false, false, -1, false)]
		public double FrachtrateRegenwasser
		{
			get
			{
				return m_FrachtrateRegenwasser;
			} 
			set
			{
				bool changes = false;
				if(value != m_FrachtrateRegenwasser) 
				{
					SetModified();
					m_FrachtrateRegenwasser = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("FrachtrateRegenwasser");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("FrachtrateRegenwasser");
					NotifyPropertyChangedFinished("FrachtrateRegenwasser");
				}
			}
		}
		/// <summary>
		/// Attribut KonzentrationIndustriell
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_KonzentrationIndustriell", -1, false, true, true, false, false, -1, false)]
		public double KonzentrationIndustriell
		{
			get
			{
				return m_KonzentrationIndustriell;
			} 
			set
			{
				bool changes = false;
				if(value != m_KonzentrationIndustriell) 
				{
					SetModified();
					m_KonzentrationIndustriell = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("KonzentrationIndustriell");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("KonzentrationIndustriell");
					NotifyPropertyChangedFinished("KonzentrationIndustriell");
				}
			}
		}
		/// <summary>
		/// Attribut FrachtrateIndustriell
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("kg", "kg", "Kilogramm ")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_FrachtrateIndustriell", -1, false, true, true, false, false, -1, false)]
		public double FrachtrateIndustriell
		{
			get
			{
				return m_FrachtrateIndustriell;
			} 
			set
			{
				bool changes = false;
				if(value != m_FrachtrateIndustriell) 
				{
					SetModified();
					m_FrachtrateIndustriell = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("FrachtrateIndustriell");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("FrachtrateIndustriell");
					NotifyPropertyChangedFinished("FrachtrateIndustriell");
				}
			}
		}
		/// <summary>
		/// Attribut KonzentrationGewerblich
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_KonzentrationGewerblich", -1, false, true, true, false, false, -1, false)]
		public double KonzentrationGewerblich
		{
			get
			{
				return m_KonzentrationGewerblich;
			} 
			set
			{
				bool changes = false;
				if(value != m_KonzentrationGewerblich) 
				{
					SetModified();
					m_KonzentrationGewerblich = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("KonzentrationGewerblich");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("KonzentrationGewerblich");
					NotifyPropertyChangedFinished("KonzentrationGewerblich");
				}
			}
		}
		/// <summary>
		/// Attribut FrachtrateGewerblich
		/// </summary>
		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("kg", "kg", "Kilogramm ")]
		[EvdaniaMetaData("StatistikTrockenwetterzuflussStoffDO_FrachtrateGewerblich", -1, false, true, true, false, false, -1, false)]
		public double FrachtrateGewerblich
		{
			get
			{
				return m_FrachtrateGewerblich;
			} 
			set
			{
				bool changes = false;
				if(value != m_FrachtrateGewerblich) 
				{
					SetModified();
					m_FrachtrateGewerblich = value;
					changes = true;
				}
				if(changes) 
				{
					NotifyPropertyChangedStarted("FrachtrateGewerblich");
				}
				// Every dependent instance should know the changes in this property
				if (changes)
				{
					NotifyPropertyChanged("FrachtrateGewerblich");
					NotifyPropertyChangedFinished("FrachtrateGewerblich");
				}
			}
		}
		/// <summary>
		/// Abstrakte Methode zum kennzeichnen der DO als ResultOutput fähig.
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Name der Tabelle in der Ergebnisausgabe.
		/// </summary>
		protected override string ResultTable
		{
			get
			{
				return "StatistikTrockenwetterzuflussStoff";
			}
		}

		/// <summary>
		/// Methode zum pflegen von Attributen, welche 
		/// pflegbar nur in der Ergebnisausgabe sind.
		/// </summary>
		/// <param name="command">Command holder for dynamic parameter settings</param>
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters[@"@Bauwerk"].Value = Bauwerk;
			if (BauwerkRef != null) {
				command.Parameters[@"@BauwerkRef"].Value = BauwerkRef.Id;
			}
			else {
				command.Parameters[@"@BauwerkRef"].Value = System.DBNull.Value;
			}
			command.Parameters[@"@Stoff"].Value = Stoff;
			command.Parameters[@"@KonzentrationHaeuslich"].Value = KonzentrationHaeuslich;
			command.Parameters[@"@FrachtrateHaeuslich"].Value = FrachtrateHaeuslich;
			command.Parameters[@"@KonzentrationRegenwasser"].Value = KonzentrationRegenwasser;
			command.Parameters[@"@FrachtrateRegenwasser"].Value = FrachtrateRegenwasser;
			command.Parameters[@"@KonzentrationIndustriell"].Value = KonzentrationIndustriell;
			command.Parameters[@"@FrachtrateIndustriell"].Value = FrachtrateIndustriell;
			command.Parameters[@"@KonzentrationGewerblich"].Value = KonzentrationGewerblich;
			command.Parameters[@"@FrachtrateGewerblich"].Value = FrachtrateGewerblich;
			command.Parameters[@"@Name"].Value = Name;
			command.Parameters[@"@Id"].Value = Id;
			command.Parameters[@"@Kommentar"].Value = Kommentar;
			command.Parameters[@"@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf(@"@Original_Id") >= 0)
			{
				command.Parameters[@"@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}


		/// <summary>
		/// Abstrakte Methode zum kennzeichnen der DO als Modelpflegbar.
		/// </summary>
		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Methode zum pflegen von Attributen in der Stammdatei.
		/// </summary>
		/// <param name="command">Command holder for dynamic parameter settings</param>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters[@"@Bauwerk"].Value = Bauwerk;
			if (BauwerkRef != null) {
				command.Parameters[@"@BauwerkRef"].Value = BauwerkRef.Id;
			}
			else {
				command.Parameters[@"@BauwerkRef"].Value = System.DBNull.Value;
			}
			command.Parameters[@"@Stoff"].Value = Stoff;
			command.Parameters[@"@KonzentrationHaeuslich"].Value = KonzentrationHaeuslich;
			command.Parameters[@"@FrachtrateHaeuslich"].Value = FrachtrateHaeuslich;
			command.Parameters[@"@KonzentrationRegenwasser"].Value = KonzentrationRegenwasser;
			command.Parameters[@"@FrachtrateRegenwasser"].Value = FrachtrateRegenwasser;
			command.Parameters[@"@KonzentrationIndustriell"].Value = KonzentrationIndustriell;
			command.Parameters[@"@FrachtrateIndustriell"].Value = FrachtrateIndustriell;
			command.Parameters[@"@KonzentrationGewerblich"].Value = KonzentrationGewerblich;
			command.Parameters[@"@FrachtrateGewerblich"].Value = FrachtrateGewerblich;
			command.Parameters[@"@Name"].Value = Name;
			command.Parameters[@"@Id"].Value = Id;
			command.Parameters[@"@Kommentar"].Value = Kommentar;
			command.Parameters[@"@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf(@"@Original_Id") >= 0)
			{
				command.Parameters[@"@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Überarbeitung der Kopier-Funktion.
		/// </summary>
		protected override void Copy2Old()
		{
			m_BauwerkOld = m_Bauwerk;
			m_StoffOld = m_Stoff;
			m_KonzentrationHaeuslichOld = m_KonzentrationHaeuslich;
			m_FrachtrateHaeuslichOld = m_FrachtrateHaeuslich;
			m_KonzentrationRegenwasserOld = m_KonzentrationRegenwasser;
			m_FrachtrateRegenwasserOld = m_FrachtrateRegenwasser;
			m_KonzentrationIndustriellOld = m_KonzentrationIndustriell;
			m_FrachtrateIndustriellOld = m_FrachtrateIndustriell;
			m_KonzentrationGewerblichOld = m_KonzentrationGewerblich;
			m_FrachtrateGewerblichOld = m_FrachtrateGewerblich;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Überarbeitung der Copyback-Funktion.
		/// </summary>
		protected override void CopyFromOld()
		{
			Bauwerk = m_BauwerkOld;
			Stoff = m_StoffOld;
			KonzentrationHaeuslich = m_KonzentrationHaeuslichOld;
			FrachtrateHaeuslich = m_FrachtrateHaeuslichOld;
			KonzentrationRegenwasser = m_KonzentrationRegenwasserOld;
			FrachtrateRegenwasser = m_FrachtrateRegenwasserOld;
			KonzentrationIndustriell = m_KonzentrationIndustriellOld;
			FrachtrateIndustriell = m_FrachtrateIndustriellOld;
			KonzentrationGewerblich = m_KonzentrationGewerblichOld;
			FrachtrateGewerblich = m_FrachtrateGewerblichOld;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Abstrakte Methode zum Ausführen des Datenbankkommandos für die aktuelle DO
		/// für alle ungenutzten Parametertypen.
		/// </summary>
		/// <param name="command">Command holder for dynamic parameter settings</param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			if(typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}

			ExecuteDbCommandStamm(command);
		}  
		/// <summary>
		/// Prüft auf den korrekten Sitz der Referenzen.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			SetReferenceName(ref m_BauwerkRef, m_Bauwerk);	// invokes NotifyPropertyChanged
			ruleStatistikTrockenwetterzuflussStoffBauwerkRef.IsValid(this);
		}

		/// <summary>
		/// Standardkonstruktor.
		/// </summary>
		public StatistikTrockenwetterzuflussStoffDO()
		{
		}
	}
}
