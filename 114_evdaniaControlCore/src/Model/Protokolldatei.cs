using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using evdania.Control.Core.Tools;
using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.Model
{
	/// <summary>
	/// Diese Klasse repräsentiert die Protokolldatei des Regelinterpreters
	/// </summary>
	public class Protokolldatei : CanValidate, INotifyPropertyChanged
	{
		/// <summary>
		/// Members are written to XML by name, umlaut included, so renaming one breaks saved
		/// settings. The numbers do not follow period length, so do not compare members by order.
		/// </summary>
		public enum EWechsel
		{
			[DescriptionLoc("Länge")] Länge = 0,
			[DescriptionLoc("Tag")] Tag = 1,
			[DescriptionLoc("Monat")] Monat = 2,
			[DescriptionLoc("Jahr")] Jahr = 3,
			[DescriptionLoc("Stunde")] Stunde = 4,
			[DescriptionLoc("Woche")] Woche = 5
		}

		/// <summary>
		/// These have no DefaultValue; null strings are not written, and the bools are always
		/// written.
		/// </summary>
		private string _protokollpfad;
		private string _praefix;
		private bool _protokolldateiErzeugen;
		private bool _regelausgabe;
		/// <summary>
		/// 0 means no line limit and matches DefaultValue, so the attribute is then omitted.
		/// </summary>
		private int _laengeProtokolldatei;
		/// <summary>
		/// Länge is 0, the enum default, which matches DefaultValue(EWechsel.Länge).
		/// </summary>
		private EWechsel _wechsel;
		/// <summary>
		/// This starts empty to match DefaultValue(""), so an empty comment is not written.
		/// </summary>
		private string _kommentar = string.Empty;
		private bool _addControlParameter;

        /// <summary>
        /// Name bzw. relativer/absoluter Pfad der Protokolldatei
        /// </summary>
        [XmlAttribute]
        public string Protokollpfad
        {
            get { return _protokollpfad; }
            set {
                if (value == _protokollpfad)
	                return;
                _protokollpfad = value;
                OnPropertyChanged("Protokollpfad");
            }
        }

        /// <summary>
        /// Präfix für den Namen der Protokolldatei.
        /// Falls Wechsel != Länge wird vor dem angegebenen Präfix z.B. das Datum eingefügt.
        /// </summary>
        [XmlAttribute("Präfix")]
        public string Praefix
        {
	        get { return _praefix; }
	        set {
		        if (value == _praefix)
			        return;
		        _praefix = value;
		        OnPropertyChanged("Praefix");
	        }
        }

        /// <summary>
        /// Merker, ob eine Protokolldatei erzeugt wird.
        /// </summary>
        [XmlAttribute]
		public bool ProtokolldateiErzeugen
        {
	        get { return _protokolldateiErzeugen; }
	        set {
		        if (value == _protokolldateiErzeugen)
			        return;
		        _protokolldateiErzeugen = value;
		        OnPropertyChanged("ProtokolldateiErzeugen");
	        }
        }

        /// <summary>
        /// Merker, ob zusätzlich Regelanweisungen ausgegeben werden sollen:  
        /// wenn == false: wird zusätzlich angegebene Protokolldatei trotzdem angelegt 
        ///                (ist praktisch bei Massenläufen, weil der Batch .BAT sonst einen Fehler meldet)
        /// </summary>
        [XmlAttribute]
        public bool Regelausgabe
        {
	        get { return _regelausgabe; }
	        set {
		        if (value == _regelausgabe)
			        return;
		        _regelausgabe = value;
		        OnPropertyChanged("Regelausgabe");
	        }
        }

        /// <summary>
        /// Länge der Protokolldatei in Zeilen (falls == 0, wird keine bestimmte Länge eingehalten)
        /// </summary>
        [XmlAttribute("LängeProtokolldatei"), DefaultValue(0)]
        public int LaengeProtokolldatei
        {
	        get { return _laengeProtokolldatei; }
	        set {
		        if (value == _laengeProtokolldatei)
			        return;
		        _laengeProtokolldatei = value;
		        OnPropertyChanged("LaengeProtokolldatei");
	        }
        }

        /// <summary>
        /// wenn z.B. auf "Länge" gestellt ist: Anzahl Zeilen, nach dessen Überschreitung die Protokolldatei geschlossen wird und eine neue Datei eröffnet wird 
        /// </summary>
        [XmlAttribute, DefaultValue(EWechsel.Länge)]
        public EWechsel Wechsel
        {
	        get { return _wechsel; }
	        set {
		        if (value == _wechsel)
			        return;
		        _wechsel = value;
		        OnPropertyChanged("Wechsel");
	        }
        }

        /// <summary>
        /// Kommentar
        /// </summary>
        [XmlAttribute, DefaultValue("")]
		public string Kommentar
        {
	        get { return _kommentar; }
	        set {
		        if (value == _kommentar)
			        return;
		        _kommentar = value;
		        OnPropertyChanged("Kommentar");
	        }
        }

		/// <summary>
		/// Flags, ob zusätzlich der oder die control-spezifischen Parameter in den Protokolldateien geschrieben
		///   werden, damit die Protokolldateinamen auch mit modellischen Dateinamen strukturiert sind
		/// </summary>
		[XmlAttribute, DefaultValue(false)]
		public bool AddControlParameter
		{
			get { return _addControlParameter; }
			set {
				if (value == _addControlParameter)
					return;
				_addControlParameter = value;
				OnPropertyChanged("AddControlParameter");
			}
		}
		
		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling member only when no name is passed. The setters
		/// here pass names explicitly, so a renamed property must also have its string updated.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Handlers run synchronously inside the setter. With no subscriber, nothing is raised.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null) 
		{ 
			// EqualityComparer<T>.Default decides equality, so equal values, including two nulls,
			// raise nothing and return false.
			if (EqualityComparer<T>.Default.Equals(field, value)) return false; 
			field = value; 
			OnPropertyChanged(propertyName); 
			return true; 
		} 
		#endregion

		#region CanValidate

		public override void Validate()
		{
			var validator = new ProtokolldateiValidator();
			ValidateInternal(validator.Validate(this));
		}
		#endregion
	}
}
