using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Viewer
{
    #region XSD converted class: Einstellungen

	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.4016")]
    public class Einstellungen
    {

        // FIELD DECLARATIONS

        [EditorBrowsable(EditorBrowsableState.Never)]
        private EinstellungenFirmendaten firmendatenField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<EinstellungenTabellenfenster> tabellenfensterField;

        [EditorBrowsable(EditorBrowsableState.Never)]
        private List<EinstellungenFenster> fensterField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private EinstellungenFrmViewerMain frmViewerMainField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private EinstellungenProjektverzeichnis projektverzeichnisField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private List<EinstellungenAbschaltbarerDialog> abschaltbarerDialogField;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private EinstellungenDiagramme diagrammeField = new EinstellungenDiagramme();

		/// <summary>
		/// Folder of the settings file (per user, beside the program's data); SaveDirectoryOld is the folder of earlier versions.
		/// </summary>
		public static string SaveDirectory { get; set; } = Application.UserAppDataPath;

		public static string SaveDirectoryOld { get; set; } = Application.CommonAppDataPath;

		public EinstellungenDiagramme Diagramme
		{
			get { return this.diagrammeField; }
			set { this.diagrammeField = value; }
		}

		public void Save()
		{
			Exception ex;
			this.SaveToFile(SaveDirectory + @"\Einstellungen.config.xml", out ex);
		}

		public Einstellungen()
        {

			this.abschaltbarerDialogField = new List<EinstellungenAbschaltbarerDialog>();
			this.projektverzeichnisField = new EinstellungenProjektverzeichnis();
			this.frmViewerMainField = new EinstellungenFrmViewerMain();
			this.fensterField = new List<EinstellungenFenster>();
			this.tabellenfensterField = new List<EinstellungenTabellenfenster>();
			this.firmendatenField = new EinstellungenFirmendaten();
		}

		public EinstellungenFirmendaten Firmendaten
		{
			get
			{
				return this.firmendatenField;
			}
			set
			{
				this.firmendatenField = value;
			}
		}

		[XmlElement("Tabellenfenster")]
		public List<EinstellungenTabellenfenster> Tabellenfenster
		{
			get
			{
				return this.tabellenfensterField;
			}
			set
			{
				this.tabellenfensterField = value;
			}
		}

		[XmlElement("Fenster")]
		public List<EinstellungenFenster> Fenster
		{
			get
			{
				return this.fensterField;
			}
			set
			{
				this.fensterField = value;
			}
		}

		public EinstellungenFrmViewerMain FrmViewerMain
		{
			get
			{
				return this.frmViewerMainField;
			}
			set
			{
				this.frmViewerMainField = value;
			}
		}

		public EinstellungenProjektverzeichnis Projektverzeichnis
		{
			get
			{
				return this.projektverzeichnisField;
			}
			set
			{
				this.projektverzeichnisField = value;
			}
		}

		[XmlElement("AbschaltbarerDialog")]
		public List<EinstellungenAbschaltbarerDialog> AbschaltbarerDialog
		{
			get
			{
				return this.abschaltbarerDialogField;
			}
			set
			{
				this.abschaltbarerDialogField = value;
			}
		}

        #region Serialize/Deserialize
        /// <summary>
        /// Serializes current Einstellungen object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
		public virtual string Serialize()
		{
			System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(this.GetType());
			MemoryStream memoryStream = new MemoryStream();
			s.Serialize(memoryStream, this);
			memoryStream.Seek(0, SeekOrigin.Begin);
			StreamReader sr = new StreamReader(memoryStream);
			return sr.ReadToEnd();
		}

		/// <summary>
		/// Deserializes workflow markup into an Einstellungen object
		/// </summary>
		/// <param name="xml">string workflow markup to deserialize</param>
		/// <param name="obj">Output Einstellungen object</param>
		/// <param name="exception">output Exception value if deserialize failed</param>
		/// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
		public static bool Deserialize(string xml, out Einstellungen obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				StringReader strReader = new StringReader(xml);
				System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(strReader);
				xmlReader.XmlResolver = null;
				System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(Einstellungen));
				obj = (Einstellungen)s.Deserialize(xmlReader);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

        /// <summary>
        /// Serializes current Einstellungen object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
			exception = null;
			try
			{
				string xmlString = Serialize();
				System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
				System.IO.StreamWriter file = xmlFile.CreateText();
				file.WriteLine(xmlString);
				file.Close();
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

        /// <summary>
        /// Deserializes xml markup from file into an Einstellungen object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output Einstellungen object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
		public static bool LoadFromFile(string fileName, out Einstellungen obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				System.IO.FileStream file = System.IO.File.OpenRead(fileName);
                System.IO.StreamReader sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString, out obj, out exception);
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}
		#endregion
    }

    #endregion
}
