using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen
	{
		private List<TypDiagramm> _ganglinienBericht;
		private bool _mitNachtraeglichDefiniertenGLs;
		private static XmlSerializer _serializerXml;

		/// <summary>
		/// Standard Konstruktor
		/// </summary>
		public ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen()
		{
			_ganglinienBericht = new List<TypDiagramm>();
			_mitNachtraeglichDefiniertenGLs = false; //normalerweise soll dies nicht auf true stehen.
		}


		#region Felder

		/// <remarks/>
		[XmlElement("GanglinienBericht")]
		public List<TypDiagramm> GanglinienBericht
		{
			get { return _ganglinienBericht; }
			set { _ganglinienBericht = value; }
		}



		/// <remarks/>
		[XmlAttribute]
		[DefaultValue(false)]
		public bool mitNachtraeglichDefiniertenGLs
		{
			get { return _mitNachtraeglichDefiniertenGLs; }
			set { _mitNachtraeglichDefiniertenGLs = value; }
		}

		private static XmlSerializer SerializerXml
		{
			get
			{
				if (_serializerXml == null)
				{
					_serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen));
				}

				return _serializerXml;
			}
		}

		#endregion Felder

		#region Implementiert: IXmlSerializable

		#region Schnittstellenmethoden

		/// <summary>
		/// Wandelt den Inhalt der Klasse in einen xml-String um
		/// </summary>
		/// <returns></returns>
		public virtual string Serialize()
		{
			StreamReader streamReader = null;
			MemoryStream memStm = null;

			try
			{
				memStm = new MemoryStream();
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.IndentChars = "  ";
				XmlWriter xmlWriter = XmlWriter.Create(memStm, settings);

				SerializerXml.Serialize(xmlWriter, this);
				memStm.Seek(0, SeekOrigin.Begin);

				streamReader = new StreamReader(memStm);
				return streamReader.ReadToEnd();
			}
			finally
			{
				if (streamReader != null)
					streamReader.Dispose();
				if (memStm != null)
					memStm.Dispose();
			}
		}

		/// <summary>
		/// Liest den xml-String ein und erzeugt daraus die Berichtseinstellungen
		/// </summary>
		/// <returns>Erfolgreich TRUE, Fehler FALSE</returns>
		public static bool Deserialize(string input, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj, out Exception exception)
		{
			exception = null;
			obj = null;

			try
			{
				obj = ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen.Deserialize(input);
				return true;
			}
			catch (Exception e)
			{
				exception = e;
				return false;
			}
		}

		/// <summary>
		/// Liest den xml-String ein und erzeugt daraus die Berichtseinstellungen
		/// </summary>
		/// <param name="input">Xml-Code</param>
		/// <param name="obj"></param>
		/// <returns>Erfolgreich TRUE, Fehler FALSE</returns>
		public static bool Deserialize(string input, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj)
		{
			Exception exception = null;

			return Deserialize(input, out obj, out exception);
		}

		/// <summary>
		/// Liest den xml-String ein und erzeugt daraus die Berichtseinstellungen
		/// </summary>
		/// <param name="input">Xml-Code</param>
		/// <returns></returns>
		public static ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen Deserialize(string input)
		{
			StringReader stringReader = null;

			try
			{
				stringReader = new StringReader(input);

				return ((ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
			}
			finally
			{
				if (stringReader != null)
					stringReader.Dispose();
			}
		}

		public static ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen Deserialize(Stream s)
		{
			return ((ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen)(SerializerXml.Deserialize(s)));
		}


		/// <summary>
		/// Speichert die Berichtseinstellungen im übergebenen Dateipfad
		/// </summary>
		/// <returns></returns>
		public virtual bool SaveToFile(string fileName, out Exception exception)
		{
			exception = null;

			try
			{
				SaveToFile(fileName);
				return true;
			}
			catch (Exception e)
			{
				exception = e;
				return false;
			}
		}

		/// <summary>
		/// Speichert die Berichtseinstellungen im übergebenen Dateipfad
		/// </summary>
		public virtual void SaveToFile(string fileName)
		{
			StreamWriter sw = null;

			try
			{
				string xmlCode = this.Serialize();
				FileInfo file = new FileInfo(fileName);

				sw = file.CreateText();
				sw.WriteLine(xmlCode);
				sw.Close();
			}
			finally
			{
				if (sw != null)
					sw.Dispose();
			}
		}

		/// <summary>
		/// Lädt die Berichtseinstellungen aus dem übergebenen Dateipfad
		/// </summary>
		/// <param name="fileName">Dateipfad zur XML-Datei</param>
		/// <param name="obj"></param>
		/// <param name="exception"></param>
		/// <returns></returns>
		public static bool LoadFromFile(string fileName, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj, out Exception exception)
		{
			exception = null;
			obj = null;

			try
			{
				obj = LoadFromFile(fileName);
				return true;
			}
			catch (Exception e)
			{
				exception = e;
				return false;
			}
		}
		/// <summary>
		/// Lädt die Berichtseinstellungen aus dem übergebenen Dateipfad
		/// </summary>
		/// <param name="fileName">Dateipfad zur XML-Datei</param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool LoadFromFile(string fileName, out ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen obj)
		{
			Exception exception = null;

			return LoadFromFile(fileName, out obj, out exception);
		}
		/// <summary>
		/// Eingabe: Dateipfad zur XML
		/// Ausgabe: Instanz der Berichtseinstellungen
		/// </summary>
		/// <returns></returns>
		public static ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen LoadFromFile(string fileName)
		{
			FileStream fileStream = null;
			StreamReader sr = null;

			try
			{
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				sr = new StreamReader(fileStream);

				string serializedObject = sr.ReadToEnd();
				sr.Close();
				fileStream.Close();

				return ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen.Deserialize(serializedObject);
			}
			finally
			{
				if (fileStream != null)
					fileStream.Dispose();
				if (sr != null)
					sr.Dispose();
			}
		}

		#endregion

		#endregion Implementiert: IXmlSerializable
	}
}
