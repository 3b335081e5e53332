namespace Evdania.Gips.config {
  using System.Xml.Serialization;

  [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
  [System.SerializableAttribute()]
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
[System.ComponentModel.DisplayName("PunktKKK")]
public class PointConfiguration : System.ComponentModel.INotifyPropertyChanged {
    
    private LabelConfiguration[] labelKonfigurationField;

    private string nameField;

    private PointConfigurationType typeField;

    private string blockNameField;

    private string layerNameField;
    
    private short colorIndexField;
    
    private bool colorIndexFieldSpecified;

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
      add {
        System.ComponentModel.PropertyChangedEventHandler handler = this.ou;
        System.ComponentModel.PropertyChangedEventHandler assumed;
        do {
          assumed = handler;
          System.ComponentModel.PropertyChangedEventHandler upd = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(assumed, value)));
          handler = System.Threading.Interlocked.CompareExchange(ref this.ou, upd, assumed);
        } while ((object)handler != (object)assumed);
      }
      remove {
        System.ComponentModel.PropertyChangedEventHandler handler = this.ou;
        System.ComponentModel.PropertyChangedEventHandler assumed;
        do {
          assumed = handler;
          System.ComponentModel.PropertyChangedEventHandler upd = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(assumed, value)));
          handler = System.Threading.Interlocked.CompareExchange(ref this.ou, upd, assumed);
        } while ((object)handler != (object)assumed);
      }
    }

    [System.Xml.Serialization.XmlElementAttribute("LabelKonfiguration", Order=0)]
    public LabelConfiguration[] LabelKonfiguration {
      get {
        return this.labelKonfigurationField;
      }
      set {
        if (this.labelKonfigurationField != null) {
          if (false == this.labelKonfigurationField.Equals(value)) {
            this.labelKonfigurationField = value;
            this.OnPropertyChanged("LabelKonfiguration");
          }
        } else {
          this.labelKonfigurationField = value;
          this.OnPropertyChanged("LabelKonfiguration");
        }
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string Name {
      get {
        return this.nameField;
      }
      set {
        if (this.nameField != null) {
          if (false == this.nameField.Equals(value)) {
            this.nameField = value;
            this.OnPropertyChanged("Name");
          }
        } else {
          this.nameField = value;
          this.OnPropertyChanged("Name");
        }
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public PointConfigurationType Type {
      get {
        return this.typeField;
      }
      set {
        if (false == this.typeField.Equals(value)) {
          this.typeField = value;
          this.OnPropertyChanged("Type");
        }
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string BlockName {
      get {
        return this.blockNameField;
      }
      set {
        if (this.blockNameField != null) {
          if (false == this.blockNameField.Equals(value)) {
            this.blockNameField = value;
            this.OnPropertyChanged("BlockName");
          }
        } else {
          this.blockNameField = value;
          this.OnPropertyChanged("BlockName");
        }
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string LayerName {
      get {
        return this.layerNameField;
      }
      set {
        if (this.layerNameField != null) {
          if (false == this.layerNameField.Equals(value)) {
            this.layerNameField = value;
            this.OnPropertyChanged("LayerName");
          }
        } else {
          this.layerNameField = value;
          this.OnPropertyChanged("LayerName");
        }
      }
    }

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public short ColorIndex {
      get {
        return this.colorIndexField;
      }
      set {
        if (false == this.colorIndexField.Equals(value)) {
          this.colorIndexField = value;
          this.OnPropertyChanged("ColorIndex");
        }
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ColorIndexSpecified {
      get {
        return this.colorIndexFieldSpecified;
      }
      set {
        if (false == this.colorIndexFieldSpecified.Equals(value)) {
          this.colorIndexFieldSpecified = value;
          this.OnPropertyChanged("ColorIndexSpecified");
        }
      }
    }

    private static System.Xml.Serialization.XmlSerializer serializer;

    private static System.Xml.Serialization.XmlSerializer Serializer {
      get {
        if ((serializer == null)) {
          serializer = new System.Xml.Serialization.XmlSerializer(typeof(PointConfiguration));
        }
        return serializer;
      }
    }

    private System.ComponentModel.PropertyChangedEventHandler ou;

    /// <summary>
    /// Provides notification on changes of property values
    /// </summary>
    /// <param name="propertyName">Name of the changed property</param>
    public virtual void OnPropertyChanged(string propertyName) {
      System.ComponentModel.PropertyChangedEventHandler handler = this.ou;
      if ((handler != null)) {
        handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Serializes current PointConfiguration object into an XML document
    /// </summary>
    /// <returns>string XML value</returns>
    public virtual string Serialize(System.Text.Encoding encoding) {
      System.IO.StreamReader reader = null;
      System.IO.MemoryStream memoryStream = null;
      try {
        memoryStream = new System.IO.MemoryStream();
        System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
        settings.Encoding = encoding;
        System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(memoryStream, settings );
        Serializer.Serialize(w, this);
        memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
        reader = new System.IO.StreamReader(memoryStream, encoding);
        return reader.ReadToEnd();
      } finally {
        if ((reader != null)) {
          reader.Dispose();
        }
        if ((memoryStream != null)) {
          memoryStream.Dispose();
        }
      }
    }

    public virtual string Serialize() {
      return this.Serialize(System.Text.Encoding.Default);
    }

    /// <summary>
    /// Deserializes workflow markup into an PointConfiguration object
    /// </summary>
    /// <param name="xml">string workflow markup to deserialize</param>
    /// <param name="obj">Output PointConfiguration object</param>
    /// <param name="exception">output Exception value if deserialize failed</param>
    /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
    public static bool Deserialize(string xml, out PointConfiguration obj, out System.Exception exception) {
      exception = null;
      obj = null;
      try {
        obj = Deserialize(xml);
        return true;
      } catch (System.Exception ex) {
        exception = ex;
        return false;
      }
    }

    public static bool Deserialize(string xml, out PointConfiguration obj) {
      System.Exception exception = null;
      return Deserialize(xml, out obj, out exception);
    }

    public static PointConfiguration Deserialize(string xml) {
      System.IO.StringReader reader = null;
      try {
        reader = new System.IO.StringReader(xml);
        return ((PointConfiguration)(Serializer.Deserialize(System.Xml.XmlReader.Create(reader))));
      } finally {
        if ((reader != null)) {
          reader.Dispose();
        }
      }
    }

    /// <summary>
    /// Serializes current PointConfiguration object into file
    /// </summary>
    /// <param name="fileName">full path of outupt xml file</param>
    /// <param name="exception">output Exception value if failed</param>
    /// <returns>true if can serialize and save into file; otherwise, false</returns>
    public virtual bool SaveToFile(string fileName, System.Text.Encoding encoding, out System.Exception exception) {
      exception = null;
      try {
        this.SaveToFile(fileName, encoding);
        return true;
      } catch (System.Exception e) {
        exception = e;
        return false;
      }
    }

    public virtual bool SaveToFile(string fileName, out System.Exception exception) {
      return this.SaveToFile(fileName, System.Text.Encoding.Default, out exception);
    }

    public virtual void SaveToFile(string fileName) {
      this.SaveToFile(fileName, System.Text.Encoding.Default);
    }

    public virtual void SaveToFile(string fileName, System.Text.Encoding encoding) {
      System.IO.StreamWriter sw = null;
      try {
        string xml = Serialize(encoding);
        sw = new System.IO.StreamWriter(fileName, false, encoding);
        sw.WriteLine(xml);
        sw.Close();
      } finally {
        if ((sw != null)) {
          sw.Dispose();
        }
      }
    }

    /// <summary>
    /// Deserializes xml markup from file into an PointConfiguration object
    /// </summary>
    /// <param name="fileName">string xml file to load and deserialize</param>
    /// <param name="obj">Output PointConfiguration object</param>
    /// <param name="exception">output Exception value if deserialize failed</param>
    /// <returns>true if can deserialize and load file object; otherwise, false</returns>
    public static bool LoadFromFile(string fileName, System.Text.Encoding encoding, out PointConfiguration obj, out System.Exception exception) {
      exception = null;
      obj = null;
      try {
        obj = LoadFromFile(fileName, encoding);
        return true;
      } catch (System.Exception ex) {
        exception = ex;
        return false;
      }
    }

    public static bool LoadFromFile(string fileName, out PointConfiguration obj, out System.Exception exception) {
      return LoadFromFile(fileName, System.Text.Encoding.Default, out obj, out exception);
    }

    public static bool LoadFromFile(string fileName, out PointConfiguration obj) {
      System.Exception exception = null;
      return LoadFromFile(fileName, out obj, out exception);
    }

    public static PointConfiguration LoadFromFile(string fileName) {
      return LoadFromFile(fileName, System.Text.Encoding.Default);
    }

    public static PointConfiguration LoadFromFile(string fileName, System.Text.Encoding encoding) {
      System.IO.FileStream file = null;
      System.IO.StreamReader sr = null;
      try {
        file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        sr = new System.IO.StreamReader(file, encoding);
        string xml = sr.ReadToEnd();
        sr.Close();
        file.Close();
        return Deserialize(xml);
      } finally {
        if ((file != null)) {
          file.Dispose();
        }
        if ((sr != null)) {
          sr.Dispose();
        }
      }
    }

    /// <summary>
    /// Create a clone of current PointConfiguration object
    /// </summary>
    /// <returns>Clone of PointConfiguration object</returns>
    public virtual PointConfiguration Clone() {
      return ((PointConfiguration)(this.MemberwiseClone()));
    }
  }
}
