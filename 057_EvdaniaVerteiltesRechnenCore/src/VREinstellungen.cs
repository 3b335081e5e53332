using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.ComponentModel;

namespace Evdania.VerteiltesRechnen.Core
{


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "9.0.30729.6159")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class VREinstellungen {
    
	    private VREinstellungenDistributor distributorField;
    
	    private VREinstellungenWorker workerField;

	    public VREinstellungen() {
	        this.workerField = new VREinstellungenWorker();
	        this.distributorField = new VREinstellungenDistributor();
	    }

	    /// <remarks/>
	    public VREinstellungenDistributor Distributor {
	        get {
	            return this.distributorField;
	        }
	        set {
	            this.distributorField = value;
	        }
	    }

	    /// <remarks/>
	    public VREinstellungenWorker Worker {
	        get {
	            return this.workerField;
	        }
	        set {
	            this.workerField = value;
	        }
	    }

// Write out serialization helpers:
private static XmlSerializer _serializer;

	private static XmlSerializer SerializerXML
	{
		get
		{
			if (_serializer == null)
				_serializer = new XmlSerializerFactory().CreateSerializer(typeof(VREinstellungen));
		
			return _serializer;
		}
	}

	public virtual string  Serialize()
	{
		StreamReader sr = null;
		MemoryStream ms = null;
		try
		{
			ms = new MemoryStream();
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = (" ");
			settings.NewLineOnAttributes = true;
			XmlWriter writer = XmlWriter.Create(ms, settings);
			SerializerXML.Serialize(writer, this);
			ms.Seek(0, SeekOrigin.Begin);
			sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		finally
		{
			if (sr != null) sr.Dispose();
			if (ms != null) ms.Dispose();
		}
	}	
	
	public static bool Deserialize(string input, out VREinstellungen obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungen);
		try
		{
			obj = Deserialize(input);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool Deserialize(string input, out VREinstellungen obj)
	{
		Exception exception = null;
		return Deserialize(input, out obj, out exception);
	}

	public new static VREinstellungen Deserialize(string input)
	{
		StringReader sr = null;
		try
		{
			sr = new StringReader(input);
			XmlReader reader = XmlReader.Create(sr, new XmlReaderSettings());
			VREinstellungen output = (VREinstellungen)SerializerXML.Deserialize(reader);
			return output;
		}
		finally
		{
			if (sr != null) sr.Dispose();
		}
	}

	public static VREinstellungen Deserialize(Stream s)
	{
		VREinstellungen output = (VREinstellungen)SerializerXML.Deserialize(s);
		return output;
	}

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

	public virtual void SaveToFile(string fileName)
	{
		StreamWriter sw = null;
		try
		{
			string xmlString = Serialize();
			FileInfo xmlFile = new FileInfo(fileName);
			sw = xmlFile.CreateText();
			sw.WriteLine(xmlString);
			sw.Close();
		}
		finally
		{
			if (sw != null) sw.Dispose();
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungen obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungen);
		try
		{
			obj = LoadFromFile(fileName);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungen obj)
	{
		Exception exception = null;
		return LoadFromFile(fileName, out obj, out exception);
	}

	public new static VREinstellungen LoadFromFile(string fileName)
	{
		FileStream fileStream = null;
		StreamReader sr = null;
		try
		{
			fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fileStream);
			
			string xmlString = sr.ReadToEnd();
			 sr.Close();
			fileStream.Close();
			
			return Deserialize(xmlString);
		}
		finally
		{
			if (fileStream != null) fileStream.Dispose();
			if (sr != null) sr.Dispose();
		}
	}
	#region Helper functions for adding / removing items from collections, lists 

	#endregion
} 

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "9.0.30729.6159")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class VREinstellungenDistributor {
    
	    private string nameField;
    
	    private uint portField;
    
	    private string stageDirectoryField;
    
	    private string hE7PathField;
    
	    private string hEPath2Field;
    
	    private bool eMailReminderActiveField;
    
	    private string cRON_EXPRField;
    
	    private string sMTP_HOSTNAMEField;
    
	    private string sMTP_PORTField;
    
	    private string sMTP_USERField;
    
	    private string sMTP_PASSWDField;
    
	    private string sMTP_FROMEMAILField;
    
	    private bool eMailJobStateChangedNotificationActiveField;

	    public VREinstellungenDistributor() {
	        this.portField = 8733;
	        this.stageDirectoryField = "c:\\EvdaniaStageDS";
	        this.eMailReminderActiveField = false;
	        this.cRON_EXPRField = "0 0 0 ? * SUN *";
	        this.sMTP_PORTField = "25";
	        this.eMailJobStateChangedNotificationActiveField = false;
	    }

	    /// <remarks/>
	    public string Name {
	        get {
	            return this.nameField;
	        }
	        set {
	            this.nameField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute(typeof(uint), "8733")]
	    public uint Port {
	        get {
	            return this.portField;
	        }
	        set {
	            this.portField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute("c:\\EvdaniaStageDS")]
	    public string StageDirectory {
	        get {
	            return this.stageDirectoryField;
	        }
	        set {
	            this.stageDirectoryField = value;
	        }
	    }

	    /// <remarks/>
	    public string HE7Path {
	        get {
	            return this.hE7PathField;
	        }
	        set {
	            this.hE7PathField = value;
	        }
	    }

	    /// <remarks/>
	    public string HEPath2 {
	        get {
	            return this.hEPath2Field;
	        }
	        set {
	            this.hEPath2Field = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute(false)]
	    public bool EMailReminderActive {
	        get {
	            return this.eMailReminderActiveField;
	        }
	        set {
	            this.eMailReminderActiveField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute("0 0 0 ? * SUN *")]
	    public string CRON_EXPR {
	        get {
	            return this.cRON_EXPRField;
	        }
	        set {
	            this.cRON_EXPRField = value;
	        }
	    }

	    /// <remarks/>
	    public string SMTP_HOSTNAME {
	        get {
	            return this.sMTP_HOSTNAMEField;
	        }
	        set {
	            this.sMTP_HOSTNAMEField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute("25")]
	    public string SMTP_PORT {
	        get {
	            return this.sMTP_PORTField;
	        }
	        set {
	            this.sMTP_PORTField = value;
	        }
	    }

	    /// <remarks/>
	    public string SMTP_USER {
	        get {
	            return this.sMTP_USERField;
	        }
	        set {
	            this.sMTP_USERField = value;
	        }
	    }

	    /// <remarks/>
	    public string SMTP_PASSWD {
	        get {
	            return this.sMTP_PASSWDField;
	        }
	        set {
	            this.sMTP_PASSWDField = value;
	        }
	    }

	    /// <remarks/>
	    public string SMTP_FROMEMAIL {
	        get {
	            return this.sMTP_FROMEMAILField;
	        }
	        set {
	            this.sMTP_FROMEMAILField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute(false)]
	    public bool EMailJobStateChangedNotificationActive {
	        get {
	            return this.eMailJobStateChangedNotificationActiveField;
	        }
	        set {
	            this.eMailJobStateChangedNotificationActiveField = value;
	        }
	    }

// Write out serialization helpers:
private static XmlSerializer _serializer;

	private static XmlSerializer SerializerXML
	{
		get
		{
			if (_serializer == null)
				_serializer = new XmlSerializerFactory().CreateSerializer(typeof(VREinstellungenDistributor));
		
			return _serializer;
		}
	}

	public virtual string  Serialize()
	{
		StreamReader sr = null;
		MemoryStream ms = null;
		try
		{
			ms = new MemoryStream();
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = (" ");
			settings.NewLineOnAttributes = true;
			XmlWriter writer = XmlWriter.Create(ms, settings);
			SerializerXML.Serialize(writer, this);
			ms.Seek(0, SeekOrigin.Begin);
			sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		finally
		{
			if (sr != null) sr.Dispose();
			if (ms != null) ms.Dispose();
		}
	}	
	
	public static bool Deserialize(string input, out VREinstellungenDistributor obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungenDistributor);
		try
		{
			obj = Deserialize(input);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool Deserialize(string input, out VREinstellungenDistributor obj)
	{
		Exception exception = null;
		return Deserialize(input, out obj, out exception);
	}

	public new static VREinstellungenDistributor Deserialize(string input)
	{
		StringReader sr = null;
		try
		{
			sr = new StringReader(input);
			XmlReader reader = XmlReader.Create(sr, new XmlReaderSettings());
			VREinstellungenDistributor output = (VREinstellungenDistributor)SerializerXML.Deserialize(reader);
			return output;
		}
		finally
		{
			if (sr != null) sr.Dispose();
		}
	}

	public static VREinstellungenDistributor Deserialize(Stream s)
	{
		VREinstellungenDistributor output = (VREinstellungenDistributor)SerializerXML.Deserialize(s);
		return output;
	}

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

	public virtual void SaveToFile(string fileName)
	{
		StreamWriter sw = null;
		try
		{
			string xmlString = Serialize();
			FileInfo xmlFile = new FileInfo(fileName);
			sw = xmlFile.CreateText();
			sw.WriteLine(xmlString);
			sw.Close();
		}
		finally
		{
			if (sw != null) sw.Dispose();
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungenDistributor obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungenDistributor);
		try
		{
			obj = LoadFromFile(fileName);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungenDistributor obj)
	{
		Exception exception = null;
		return LoadFromFile(fileName, out obj, out exception);
	}

	public new static VREinstellungenDistributor LoadFromFile(string fileName)
	{
		FileStream fileStream = null;
		StreamReader sr = null;
		try
		{
			fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fileStream);
			
			string xmlString = sr.ReadToEnd();
			 sr.Close();
			fileStream.Close();
			
			return Deserialize(xmlString);
		}
		finally
		{
			if (fileStream != null) fileStream.Dispose();
			if (sr != null) sr.Dispose();
		}
	}
} 

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "9.0.30729.6159")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public partial class VREinstellungenWorker {
    
	    private uint portField;
    
	    private string stageDirectoryField;
    
	    private string hE7PathField;
    
	    private string hEPath2Field;
    
	    private string controlPathField;
    
	    private short dauerPauseField;

	    public VREinstellungenWorker() {
	        this.portField = 8732;
	        this.stageDirectoryField = "c:\\EvdaniaStage";
	        this.dauerPauseField = 10;
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute(typeof(uint), "8732")]
	    public uint Port {
	        get {
	            return this.portField;
	        }
	        set {
	            this.portField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute("c:\\EvdaniaStage")]
	    public string StageDirectory {
	        get {
	            return this.stageDirectoryField;
	        }
	        set {
	            this.stageDirectoryField = value;
	        }
	    }

	    /// <remarks/>
	    public string HE7Path {
	        get {
	            return this.hE7PathField;
	        }
	        set {
	            this.hE7PathField = value;
	        }
	    }

	    /// <remarks/>
	    public string HEPath2 {
	        get {
	            return this.hEPath2Field;
	        }
	        set {
	            this.hEPath2Field = value;
	        }
	    }

	    /// <remarks/>
	    public string ControlPath {
	        get {
	            return this.controlPathField;
	        }
	        set {
	            this.controlPathField = value;
	        }
	    }

	    /// <remarks/>
	    [System.ComponentModel.DefaultValueAttribute(typeof(short), "10")]
	    public short DauerPause {
	        get {
	            return this.dauerPauseField;
	        }
	        set {
	            this.dauerPauseField = value;
	        }
	    }

// Write out serialization helpers:
private static XmlSerializer _serializer;

	private static XmlSerializer SerializerXML
	{
		get
		{
			if (_serializer == null)
				_serializer = new XmlSerializerFactory().CreateSerializer(typeof(VREinstellungenWorker));
		
			return _serializer;
		}
	}

	public virtual string  Serialize()
	{
		StreamReader sr = null;
		MemoryStream ms = null;
		try
		{
			ms = new MemoryStream();
			var settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = (" ");
			settings.NewLineOnAttributes = true;
			XmlWriter writer = XmlWriter.Create(ms, settings);
			SerializerXML.Serialize(writer, this);
			ms.Seek(0, SeekOrigin.Begin);
			sr = new StreamReader(ms);
			return sr.ReadToEnd();
		}
		finally
		{
			if (sr != null) sr.Dispose();
			if (ms != null) ms.Dispose();
		}
	}	
	
	public static bool Deserialize(string input, out VREinstellungenWorker obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungenWorker);
		try
		{
			obj = Deserialize(input);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool Deserialize(string input, out VREinstellungenWorker obj)
	{
		Exception exception = null;
		return Deserialize(input, out obj, out exception);
	}

	public new static VREinstellungenWorker Deserialize(string input)
	{
		StringReader sr = null;
		try
		{
			sr = new StringReader(input);
			XmlReader reader = XmlReader.Create(sr, new XmlReaderSettings());
			VREinstellungenWorker output = (VREinstellungenWorker)SerializerXML.Deserialize(reader);
			return output;
		}
		finally
		{
			if (sr != null) sr.Dispose();
		}
	}

	public static VREinstellungenWorker Deserialize(Stream s)
	{
		VREinstellungenWorker output = (VREinstellungenWorker)SerializerXML.Deserialize(s);
		return output;
	}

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

	public virtual void SaveToFile(string fileName)
	{
		StreamWriter sw = null;
		try
		{
			string xmlString = Serialize();
			FileInfo xmlFile = new FileInfo(fileName);
			sw = xmlFile.CreateText();
			sw.WriteLine(xmlString);
			sw.Close();
		}
		finally
		{
			if (sw != null) sw.Dispose();
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungenWorker obj, out Exception exception)
	{
		exception = null;
		obj = default(VREinstellungenWorker);
		try
		{
			obj = LoadFromFile(fileName);
			return true;
		}
		catch (Exception ex)
		{
			exception = ex;
			return false;
		}
	}

	public static bool LoadFromFile(string fileName, out VREinstellungenWorker obj)
	{
		Exception exception = null;
		return LoadFromFile(fileName, out obj, out exception);
	}

	public new static VREinstellungenWorker LoadFromFile(string fileName)
	{
		FileStream fileStream = null;
		StreamReader sr = null;
		try
		{
			fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fileStream);
			
			string xmlString = sr.ReadToEnd();
			 sr.Close();
			fileStream.Close();
			
			return Deserialize(xmlString);
		}
		finally
		{
			if (fileStream != null) fileStream.Dispose();
			if (sr != null) sr.Dispose();
		}
	}
	#region Helper functions for adding / removing items from collections, lists 

	#endregion
} 
}
