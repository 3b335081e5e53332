/*
 * Holds a parameter set made of two named pipe names, a time step length, a detail output flag,
 * file and path strings, lists of control and measurement elements and several lists of strings.
 * Each property raises started, changed and finished notifications only when the new value differs
 * from the stored one. Persistence goes through ExecuteDbCommand, which picks the result writer or
 * the master-data writer from its generic type argument. Both writers bind only Name, Kommentar,
 * Id, LastModified and, where the command has it, Original_Id, and then run the command. Copy2Old
 * and CopyFromOld snapshot and restore just Name and Kommentar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DotSpatial.Data;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;
using Evdania.Business.Framework;
using Gips.Interface;

using NetTopologySuite.Geometries;
using DbCommand = System.Data.Common.DbCommand;



namespace Evdania.Extran.Data.DataObjects
{
	[ResultOutput("ControlExtranParametersatz", auto: true)]
	[DBModel("ControlExtranParametersatz", inStamm: true)]
	[Serializable]
	[Description("")]
	public class ControlExtranParametersatzDO : EvdaniaObjektDO
	{
		/// <summary>
		/// A plain auto-property: setting it raises no change notification. Neither database writer
		/// binds it, and Copy2Old does not cache it.
		/// </summary>
		public bool NeueSchnittstelle { get; set; }

		/// <summary>
		/// Only the two element lists get empty instances here, so callers can add to them right
		/// after construction. The measurement and concentration string lists stay null until a
		/// setter assigns one, so code that reads them must allow for null.
		/// </summary>
		public ControlExtranParametersatzDO()
		{
			ListeMesselemente = new List<ControlMesselementDO>();
			ListeSteuerelemente = new List<ControlSteuerelementDO>();
		}

		#region Properties

		#region /// properties - NamedPipeLesen

        protected string m_NamedPipeLesen;

        [Description("")]
        [EvdaniaMetaData("ControlExtranParametersatzDO_NamedPipeLesen", resultOutput: true, modelGeneration: true)]
        public string NamedPipeLesen
		{
			get { return m_NamedPipeLesen; }
			// Strings are compared by value with !=, so assigning an equal string does nothing.
			// The field is stored before NotifyPropertyChangedStarted, so every handler already
			// reads the new value. For example, setting "A" on a null field raises Started,
			// Changed and Finished once, and setting "A" again raises none.
			set
			{
				bool hasChanged = false;
				if (value != m_NamedPipeLesen)
				{
					m_NamedPipeLesen = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("NamedPipeLesen");
				if (hasChanged)
				{
					NotifyPropertyChanged("NamedPipeLesen");
					NotifyPropertyChangedFinished("NamedPipeLesen");
				}
			}
		}

		#endregion

		#region /// properties - NamedPipeSchreiben

        protected string m_NamedPipeSchreiben;

        [Description("")]
        [EvdaniaMetaData("ControlExtranParametersatzDO_NamedPipeSchreiben", resultOutput: true, modelGeneration: true)]
        public string NamedPipeSchreiben
		{
			get { return m_NamedPipeSchreiben;            }
			set
			{
				bool hasChanged = false;
				// Follows the same compare, store, then notify order as NamedPipeLesen; an equal
				// string raises no notifications.
				if (value != m_NamedPipeSchreiben)
				{
					m_NamedPipeSchreiben = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("NamedPipeSchreiben");
				if (hasChanged)
				{
					NotifyPropertyChanged("NamedPipeSchreiben");
					NotifyPropertyChangedFinished("NamedPipeSchreiben");
				}
			}
		}

		#endregion

		#region /// properties - LaengeZeitschritt
		protected int m_LaengeZeitschritt;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_LaengeZeitschritt", resultOutput: true, modelGeneration: true)]
		public int LaengeZeitschritt
		{
			get { return m_LaengeZeitschritt; }
			set
			{
				bool hasChanged = false;
				// An int field starts at 0, so assigning 0 to a fresh object counts as no change
				// and raises nothing.
				if (value != m_LaengeZeitschritt)
				{
					m_LaengeZeitschritt = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("LaengeZeitschritt");
				if (hasChanged)
				{
					NotifyPropertyChanged("LaengeZeitschritt");
					NotifyPropertyChangedFinished("LaengeZeitschritt");
				}
			}
		}

		#endregion

		#region /// properties - ListeWasserstandsmessung
		protected List<String> m_ListeWasserstandsmessung;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeWasserstandsmessung", resultOutput: true, modelGeneration: true)]
		public List<String> ListeWasserstandsmessung//Globale Messstellen
		{
			get { return m_ListeWasserstandsmessung; }
			set
			{
				bool hasChanged = false;
				// Lists are compared by reference. Assigning a different list with the same
				// contents counts as a change, while adding to or removing from the current list
				// bypasses this setter and raises no notification.
				if (value != m_ListeWasserstandsmessung)
				{
					m_ListeWasserstandsmessung = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeWasserstandsmessung");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeWasserstandsmessung");
					NotifyPropertyChangedFinished("ListeWasserstandsmessung");
				}
			}
		}

		#endregion

		#region /// properties - ListeDurchflussmessung
		protected List<String> m_ListeDurchflussmessung;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeDurchflussmessung", resultOutput: true, modelGeneration: true)]
		public List<String> ListeDurchflussmessung//Globale Messstellen
		{
			get { return m_ListeDurchflussmessung; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeDurchflussmessung)
				{
					m_ListeDurchflussmessung = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeDurchflussmessung");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeDurchflussmessung");
					NotifyPropertyChangedFinished("ListeDurchflussmessung");
				}
			}
		}

		#endregion

		#region /// properties - ListeSteuerelemente
		protected List<ControlSteuerelementDO> m_ListeSteuerelemente;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeSteuerelemente", resultOutput: true, modelGeneration: true)]
		public List<ControlSteuerelementDO> ListeSteuerelemente//Globale Steuerelemente
		{
			get { return m_ListeSteuerelemente; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeSteuerelemente)
				{
					m_ListeSteuerelemente = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeSteuerelemente");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeSteuerelemente");
					NotifyPropertyChangedFinished("ListeSteuerelemente");
				}
			}
		}

		#endregion

		#region /// properties - Detailausgabe
		protected Boolean m_Detailausgabe;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_Detailausgabe", resultOutput: true, modelGeneration: true)]
		public Boolean Detailausgabe
		{
			get { return m_Detailausgabe; }
			set
			{
				bool hasChanged = false;
				// The field starts as false, so the first assignment of false raises no
				// notifications.
				if (value != m_Detailausgabe)
				{
					m_Detailausgabe = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("Detailausgabe");
				if (hasChanged)
				{
					NotifyPropertyChanged("Detailausgabe");
					NotifyPropertyChangedFinished("Detailausgabe");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration1
		protected List<String> m_ListeKonzentration1;

		/// <summary>
		/// Unlike the measurement and element lists, the six concentration lists also carry
		/// referenceStammOutput in their metadata. Their setters use the same by-reference
		/// comparison.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration1", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration1//Liste mit den globalen Stoffen 1
		{
			get { return m_ListeKonzentration1; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration1)
				{
					m_ListeKonzentration1 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration1");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration1");
					NotifyPropertyChangedFinished("ListeKonzentration1");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration2
		protected List<String> m_ListeKonzentration2;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration2", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration2//Liste mit den globalen Stoffen 2
		{
			get { return m_ListeKonzentration2; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration2)
				{
					m_ListeKonzentration2 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration2");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration2");
					NotifyPropertyChangedFinished("ListeKonzentration2");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration3
		protected List<String> m_ListeKonzentration3;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration3", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration3//Liste mit den globalen Stoffen 3
		{
			get { return m_ListeKonzentration3; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration3)
				{
					m_ListeKonzentration3 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration3");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration3");
					NotifyPropertyChangedFinished("ListeKonzentration3");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration4
		protected List<String> m_ListeKonzentration4;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration4", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration4//Liste mit den globalen Stoffen 4
		{
			get { return m_ListeKonzentration4; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration4)
				{
					m_ListeKonzentration4 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration4");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration4");
					NotifyPropertyChangedFinished("ListeKonzentration4");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration5
		protected List<String> m_ListeKonzentration5;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration5", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration5//Liste mit den globalen Stoffen 5
		{
			get { return m_ListeKonzentration5; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration5)
				{
					m_ListeKonzentration5 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration5");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration5");
					NotifyPropertyChangedFinished("ListeKonzentration5");
				}
			}
		}

		#endregion

		#region /// properties - ListeKonzentration6
		protected List<String> m_ListeKonzentration6;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeKonzentration6", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public List<String> ListeKonzentration6//Liste mit den globalen Stoffen 6
		{
			get { return m_ListeKonzentration6; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeKonzentration6)
				{
					m_ListeKonzentration6 = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeKonzentration6");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeKonzentration6");
					NotifyPropertyChangedFinished("ListeKonzentration6");
				}
			}
		}

		#endregion

		#region /// properties - ListeMesselemente
		/// <summary>
		/// The setter can replace the list created in the constructor with another instance or with
		/// null. Code holding the old list keeps a reference that this object no longer uses.
		/// </summary>
		protected List<ControlMesselementDO> m_ListeMesselemente;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ListeMesselemente", resultOutput: true, modelGeneration: true)]
		public List<ControlMesselementDO> ListeMesselemente//Globale Messstellen
		{
			get { return m_ListeMesselemente; }
			set
			{
				bool hasChanged = false;
				if (value != m_ListeMesselemente)
				{
					m_ListeMesselemente = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ListeMesselemente");
				if (hasChanged)
				{
					NotifyPropertyChanged("ListeMesselemente");
					NotifyPropertyChangedFinished("ListeMesselemente");
				}
			}
		}

		#endregion

		#region /// properties - ControlParFile
		protected String m_ControlParFile;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_ControlParFile", resultOutput: true, modelGeneration: true)]
		public String ControlParFile
		{
			get { return m_ControlParFile; }
			set
			{
				bool hasChanged = false;
				if (value != m_ControlParFile)
				{
					m_ControlParFile = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("ControlParFile");
				if (hasChanged)
				{
					NotifyPropertyChanged("ControlParFile");
					NotifyPropertyChangedFinished("ControlParFile");
				}
			}
		}

		#endregion

		#region /// properties - Path2Control
		protected String m_Path2Control;

		[Description("")]
		[EvdaniaMetaData("ControlExtranParametersatzDO_Path2Control", resultOutput: true, modelGeneration: true)]
		public String Path2Control
		{
			get { return m_Path2Control; }
			set
			{
				bool hasChanged = false;
				if (value != m_Path2Control)
				{
					m_Path2Control = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("Path2Control");
				if (hasChanged)
				{
					NotifyPropertyChanged("Path2Control");
					NotifyPropertyChangedFinished("Path2Control");
				}
			}
		}

		#endregion

		#endregion

		#region Nested Class Properties

		/// <summary>
		/// Gets a value indicating whether result output.
		/// </summary>
		protected override sealed bool ResultOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the result table.
		/// </summary>
		protected override sealed string ResultTable
		{
			get
			{
				// Returns the same fixed table name that the ResultOutput attribute on the class
				// declares.
				return "ControlExtranParametersatz";
			}
		}

		/// <summary>
		/// Schreibt die Daten in die Ergebnistabelle
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			//Ausgabe für Ergebnisdaten
			
			command.Parameters["@Name"].Value = Name;
			// Only the base fields are bound. None of the pipe, time step, flag, file or list
			// properties reach the command, so changes to them are not written by this method.
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@Id"].Value = Id;

			
			// original_Id ist in der Stammdaten-Tabelle von ControlExtranParametersatz derzeit nicht vorhanden
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				// Original_Id gets the same Id. The IndexOf check lets this writer work with
				// commands that do not declare that parameter.
				command.Parameters["@Original_Id"].Value = Id;
			}
			// LastModified is converted together with the command it will be bound to. The row
			// count returned by ExecuteNonQuery is not used.
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Gets a value indicating whether model output.
		/// </summary>
		protected override sealed bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Schreibt die Daten in die Datenbank
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			
			// Binds exactly the same parameters as the result writer, so the two writers differ
			// only in the command that the caller passes in.
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@Id"].Value = Id;

			
			// original_Id ist in der Stammdaten-Tabelle von ControlExtranParametersatz derzeit nicht vorhanden
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				// As in the result writer, this is bound only when the command declares
				// @Original_Id.
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Restablish the old values from the cached ones.
		/// </summary>
		protected override void CopyFromOld()
		{
			// Only Name and Kommentar are restored; all other properties keep their current
			// values. It restores whatever Copy2Old last cached, so it is only meaningful after a
			// Copy2Old call.
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Create an internal copy of the current values to restore the old values.
		/// </summary>
		protected override void Copy2Old()
		{
			// Reads the backing fields directly rather than the properties, caching just these two
			// values for a later CopyFromOld.
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Only the exact type ResultOutputAttribute selects the result writer. Any other type
			// argument, such as DBModelAttribute, falls through to the master-data writer.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}
		#endregion

		#region Methods

		public override int GetHelpId()
		{
			// Returns 0, as BruchkanteDO does.
			return 0;
		}

		#endregion

	}
}
