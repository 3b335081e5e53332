using System;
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
	public class TypDiagramm : TypFenster
	{
		private string _ganglinientyp;

		private string _abschnittsname;

		private string _zusatzfeld;

		private static XmlSerializer _serializerXml;

		/// <remarks/>
		[XmlAttribute]
		public string Ganglinientyp
		{
			get
			{
				return this._ganglinientyp;
			}
			set
			{
				this._ganglinientyp = value;
			}
		}



		/// <remarks/>
		[XmlAttribute]
		public string Abschnittsname
		{
			get
			{
				return this._abschnittsname;
			}
			set
			{
				this._abschnittsname = value;
			}
		}



		/// <remarks/>
		[XmlAttribute]
		public string Zusatzfeld
		{
			get
			{
				return this._zusatzfeld;
			}
			set
			{
				this._zusatzfeld = value;
			}
		}



		private static XmlSerializer SerializerXml
		{
			get
			{
				if (_serializerXml == null)
				{
					_serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(TypDiagramm));
				}

				return _serializerXml;
			}
		}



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
		/// Liest den xml-String ein und erzeugt daraus ein Diagramm
		/// </summary>
		/// <returns>Erfolgreich TRUE, Fehler FALSE</returns>
		public static bool Deserialize(string input, out TypDiagramm obj, out Exception exception)
		{
			exception = null;
			obj = null;

			try
			{
				obj = Deserialize(input);
				return true;
			}
			catch (Exception e)
			{
				exception = e;
				return false;
			}
		}

		/// <summary>
		/// Liest den xml-String ein und erzeugt daraus ein Diagramm
		/// </summary>
		/// <param name="input">Xml-Code</param>
		/// <param name="obj"></param>
		/// <returns>Erfolgreich TRUE, Fehler FALSE</returns>
		public static bool Deserialize(string input, out TypDiagramm obj)
		{
			Exception exception = null;

			return Deserialize(input, out obj, out exception);
		}

		/// <summary>
		/// Liest den xml-String ein und erzeugt daraus ein Diagramm
		/// </summary>
		/// <param name="input">Xml-Code</param>
		/// <returns></returns>
		public static TypDiagramm Deserialize(string input)
		{
			StringReader stringReader = null;

			try
			{
				stringReader = new StringReader(input);

				return (TypDiagramm)SerializerXml.Deserialize(XmlReader.Create(stringReader));
			}
			finally
			{
				if (stringReader != null)
					stringReader.Dispose();
			}
		}

		public static TypDiagramm Deserialize(Stream s)
		{
			return (TypDiagramm)SerializerXml.Deserialize(s);
		}

		/// <summary>
		/// Speichert das Diagramm im übergebenen Dateipfad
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
		/// Speichert das Diagramm im übergebenen Dateipfad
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
		/// Lädt das Diagramm aus dem übergebenen Dateipfad
		/// </summary>
		/// <param name="fileName">Dateipfad zur XML-Datei</param>
		/// <param name="obj"></param>
		/// <param name="exception"></param>
		/// <returns></returns>
		public static bool LoadFromFile(string fileName, out TypDiagramm obj, out Exception exception)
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
		/// Lädt das Diagramm aus dem übergebenen Dateipfad
		/// </summary>
		/// <param name="fileName">Dateipfad zur XML-Datei</param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool LoadFromFile(string fileName, out TypDiagramm obj)
		{
			Exception exception = null;

			return LoadFromFile(fileName, out obj, out exception);
		}

		/// <summary>
		/// Eingabe: Dateipfad zur XML
		/// Ausgabe: Diagramm-Instanz
		/// </summary>
		/// <returns></returns>
		public static TypDiagramm LoadFromFile(string fileName)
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

				return Deserialize(serializedObject);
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

		#region Methoden


		/// <summary>
		/// Das Diagramm wird als String zurückgegeben: Meistens der Elementname
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string result;

			if (this.Ganglinientyp == null)
				return this.Name;
			else
			{
				result = this.Name;

				if (this.Name.Length < 10)
				{
					result = this.Name.PadRight(10);
				}
					

				return (result + " (" + this.Ganglinientyp + ")");
			}
		}



		/// <summary>
		/// Compare nach dem Elementnamen (primär) + GL-Typ (sekundär)
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static int CompareByElementname(TypDiagramm x, TypDiagramm y)
		{
			int result = 0;

			// Prüfe die Länge des Elementnamens, wenn beide Namen unterschiedlich lang sind,
			// soll der Elementname am wenigsten Zeichen als Erstes aufgelistet werden
			if (x.Name.Length != y.Name.Length)
				result = x.Name.Length.CompareTo(y.Name.Length);

			if (result == 0)
				result = (x.Name + x.Ganglinientyp).CompareTo(y.Name + y.Ganglinientyp);

			return result;
		}


		/// <summary>
		/// Compare nach Ganglinientyp, wenn dieser bei x und y auf NULL ist, werden x und y gleich behandelt.
		/// Wenn x Null ist, ist x größer, ist y Null ist y größer.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static int CompareByGLTyp(TypDiagramm x, TypDiagramm y)
		{
			if (x.Ganglinientyp == null && y.Ganglinientyp == null)
				return 0;
			if(x.Ganglinientyp == null)
				return 1;
			if(y.Ganglinientyp == null)
				return -1;

			int result = x.Ganglinientyp.CompareTo(y.Ganglinientyp);
			if (result == 0)
				result = x.Name.CompareTo(y.Name);

			return result;
		}

		#endregion Methoden
	}


}//end of NameSpace
