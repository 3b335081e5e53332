namespace Evdania.Viewer.Viewer {
	using System.Xml.Serialization;
	

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Xml.Serialization.XmlInclude(typeof(TypAnsicht))]
	public class TypTabelle {

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private System.Collections.Generic.List<TypSpalte> spalteField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string beschreibungField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string nameField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string displayNameField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private TypStandardansicht standardansichtField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool visibleField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string abVersionField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string pKeySpalteField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool singleRowField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string gruppierungField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private TypTabelleObjekttyp objekttypField;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private bool objekttypFieldSpecified;

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private string invisibleKlasseField;

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.displayNameField))
            {
                return this.displayNameField;
            }
            else
            {
                return this.nameField;
            }
        }

		public TypTabelle()
		{
			if ((this.spalteField == null)) {
				this.spalteField = new System.Collections.Generic.List<TypSpalte>();
			}
			this.standardansichtField = TypStandardansicht.Tabelle;
			this.visibleField = true;
			this.pKeySpalteField = "NAME";
			this.singleRowField = false;
			this.gruppierungField = "";
			this.invisibleKlasseField = "";
		}

		[System.Xml.Serialization.XmlElementAttribute("Spalte")]
		public System.Collections.Generic.List<TypSpalte> Spalte {
			get {
				return this.spalteField;
			}
			set {
				this.spalteField = value;
			}
		}

		/// <remarks/>
		public string Beschreibung {
			get {
				return this.beschreibungField;
			}
			set {
				this.beschreibungField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DisplayName {
			get {
				return this.displayNameField;
			}
			set {
				this.displayNameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(TypStandardansicht.Tabelle)]
		public TypStandardansicht Standardansicht {
			get {
				return this.standardansichtField;
			}
			set {
				this.standardansichtField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public bool Visible {
			get {
				return this.visibleField;
			}
			set {
				this.visibleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string AbVersion {
			get {
				return this.abVersionField;
			}
			set {
				this.abVersionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("NAME")]
		public string PKeySpalte {
			get {
				return this.pKeySpalteField;
			}
			set {
				this.pKeySpalteField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool SingleRow {
			get {
				return this.singleRowField;
			}
			set {
				this.singleRowField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string Gruppierung {
			get {
				return this.gruppierungField;
			}
			set {
				this.gruppierungField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TypTabelleObjekttyp Objekttyp {
			get {
				return this.objekttypField;
			}
			set {
				this.objekttypField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ObjekttypSpecified {
			get {
				return this.objekttypFieldSpecified;
			}
			set {
				this.objekttypFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string InvisibleKlasse {
			get {
				return this.invisibleKlasseField;
			}
			set {
				this.invisibleKlasseField = value;
			}
		}

		/// <summary>
		/// Serialize current object to a string.
		/// </summary>
		public virtual string Serialize()
		{
			XmlSerializer xmlSer = new XmlSerializer(this.GetType());
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

			xmlSer.Serialize(memoryStream, this);
			memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

			System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream);
			return streamReader.ReadToEnd();
		}

		/// <summary>
		/// Deserialize a string into either the calling instance or a new class instance.
		/// Returns the boolean result.  The resulting object is in the out param obj.
		/// The error message is in the out param exception if an error occurs.
		/// </summary>
		public static bool Deserialize(string xml, out TypTabelle obj, out System.Exception exception) {

			exception = null;
			obj = null;
			try {
				System.IO.StringReader stringReader = new System.IO.StringReader(xml);
				System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(stringReader);
				xmlReader.XmlResolver = null;

				XmlSerializer ser = new XmlSerializer(typeof(TypTabelle));

				obj = (TypTabelle)ser.Deserialize(xmlReader);

				return true;
			}
			catch (System.Exception ex) {
				exception = ex;
				return false;
			}
		}

		/// <summary>
		/// Saves the current object to a file.
		/// Returns true if successful.  The error message is in the
		/// exception out param if an error occurs.
		/// </summary>
		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
            exception = null;
			try
			{
				string xml;

				xml = this.Serialize();
				System.IO.FileInfo file = new System.IO.FileInfo(fileName);
				System.IO.StreamWriter writer = file.CreateText();
				writer.WriteLine(xml);
				writer.Close();
				return true;
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		/// <summary>
		/// Loads a file into either the current object or a new object.
		/// Returns true if successful and the out param obj contains
		/// an instance of this class.  The error message is in the
		/// exception out param if an error occurs.
		/// </summary>
		public static bool LoadFromFile(string fileName, out TypTabelle obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.IO.StreamReader reader = new System.IO.StreamReader(stream);
				string xml = reader.ReadToEnd();
				reader.Close();
				stream.Close();

				return Deserialize(xml, out obj, out exception);
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}
	}
}
