/*
 * Link targets say where a hyperlink leads and serialize in layers. The abstract base writes
 * nothing and reads by looping over fields into a virtual per-field method that ignores them all.
 * Each subclass writes its own fields after its base's and reads by claiming its own numbers,
 * passing the rest upward. Numbers are grouped per level, 1001 upward for direct subclasses and
 * 2001 for the external anchor that derives from the anchor target, so a derived class never
 * reuses a number an ancestor reads.
 */
namespace C1.TalreNex
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using C1.TalreNex;    

    using Serialization = C1.TalreNex.Serialization;
    using C1.TalreNex.NativeSerialization;

    [SerializableType(true)]
    internal abstract class C1LinkTarget : IC1NativeSerializable
    {
        #region Constants (internal)
        #region Wrapper (DL)

        /// <summary>
        /// Number 1 is never written or read by these classes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int ReservedFieldNumber = 1;

        #endregion
        #endregion

        #region Serializable

        virtual internal void NS_Serialize(NativeWriter f)
        {
        }

        virtual internal void NS_Deserialize(NativeReader f)
        {
            while (f.syd())
                NS_DeserializeProp(f);
        }

        /// <summary>
        /// Every field that reaches the base is dropped, so C1LinkTargetUser, which overrides
        /// nothing, reads any stream without taking data from it.
        /// </summary>
        virtual internal void NS_DeserializeProp(NativeReader f)
        {
        }

        #endregion (Serializable)

        #region IC1NativeSerializable Members

        void IC1NativeSerializable.Serialize(NativeWriter f)
        {
            NS_Serialize(f);
        }

        void IC1NativeSerializable.Deserialize(NativeReader f)
        {
            NS_Deserialize(f);
        }

        #endregion IC1NativeSerializable Members
    }

    internal class C1LinkTargetUser : C1LinkTarget
    {
    }

    internal class C1LinkTargetAnchor : C1LinkTarget
    {
        #region Fields

        [XmlAttribute("AnchorName")]
        private string _anchorName;

        #endregion Fields

        #region Wrapper (DL)

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int AnchorNameTag = 1001;

        private const int AnchorNameField = 1001;

        #endregion Wrapper (DL)

        #region Constructors

        public C1LinkTargetAnchor()
        {
        }

        public C1LinkTargetAnchor(string anchorName)
        {
            _anchorName = anchorName;
        }        

        #endregion Constructors

        #region Serializable

        internal override void NS_Serialize(NativeWriter f)
        {
            // The base writes nothing, so the anchor name is this level's only field; for
            // C1LinkTargetExternalAnchor it comes before 2001.
            base.NS_Serialize(f);

            f.m_j(1001, _anchorName);
        }

        internal override void NS_DeserializeProp(NativeReader f)
        {
            // An external anchor reaches this after its own check for 2001, so both of its names
            // are restored from one stream.
            if (f.p_a == 1001)
                _anchorName = f.dik();
            else
                base.NS_DeserializeProp(f);
        }

        #endregion (Serializable)

        #region Properties
        
        internal string AnchorName
        {
            get { return _anchorName; }
            set { _anchorName = value; }
        }
        
        /// <summary>
        /// Unlike the internal AnchorName, which returns the raw field and may be null, this maps
        /// null to an empty string.
        /// </summary>
        public String SafeAnchorName
        {
            get { return (_anchorName != null) ? _anchorName : String.Empty; }
        }

        #endregion Properties
    }

    internal class C1LinkTargetExternalAnchor : C1LinkTargetAnchor
    {
        #region Fields

        [XmlAttribute("DocumentFileName")]
        private string _documentFileName;

        #endregion Fields

        #region Wrapper (DL)

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int DocumentFileNameTag = 2001;

        private const int DocumentFileNameField = 2001;

        #endregion Wrapper (DL)

        #region Constructors

        public C1LinkTargetExternalAnchor()
        {
        }

        public C1LinkTargetExternalAnchor(string documentFileName, string anchorName) : base(anchorName)
        {
            _documentFileName = documentFileName;
        }

        #endregion Constructors

        #region Serializable

        internal override void NS_Serialize(NativeWriter f)
        {
            // Writes 1001 through the base chain, then 2001.
            base.NS_Serialize(f);

            f.m_j(2001, _documentFileName);
        }

        internal override void NS_DeserializeProp(NativeReader f)
        {
            // 2001 is taken here; 1001 is left to C1LinkTargetAnchor, and anything else reaches
            // the base, which ignores it.
            if (f.p_a == 2001)
                _documentFileName = f.dik();
            else
                base.NS_DeserializeProp(f);
        }

        #endregion (Serializable)

        #region Properties

        /// <summary>
        /// The file name of the other document; AnchorName stays the anchor name in it.
        /// </summary>
        public String DocumentFileName
        {
            get { return (_documentFileName != null) ? _documentFileName : String.Empty; }
        }

        #endregion Properties
    }

    internal class C1LinkTargetFile : C1LinkTarget
    {
        #region Fields

        [XmlAttribute("FileName")]
        private string _fileName;

        [XmlAttribute("Command")]
        private string _command;

        [XmlAttribute("Parameters")]
        private string _parameters;

        [XmlAttribute("Directory")]
        private string _directory;

        #endregion Fields

        #region Wrapper (DL)

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int FileNameTag = 1001;

        /// <summary>
        /// Shares 1001 with C1LinkTargetAnchor; neither class derives from the other, so neither
        /// reads the other's number.
        /// </summary>
        private const int FileNameField = 1001;
        private const int CommandField = 1002;
        private const int ParametersField = 1003;
        private const int DirectoryField = 1004;

        #endregion Wrapper (DL)

        #region Constructors

        public C1LinkTargetFile()
        {
        }

        public C1LinkTargetFile(string fileName)
        {
            _fileName = fileName;
        }

        public C1LinkTargetFile(string fileName, string command)
        {
            _fileName = fileName;
            _command = command;
        }

        public C1LinkTargetFile(string fileName, string command, string parameters, string directory )
        {
            _fileName = fileName;
            _command = command;
            _parameters = parameters;
            _directory = directory;
        }

        #endregion Constructors

        #region serializable

        internal override void NS_Serialize(NativeWriter f)
        {
            base.NS_Serialize(f);

            f.m_j(1001, _fileName);
            // Written in the order 1002, 1004, 1003; the reader below dispatches by number, so the
            // order in the stream does not matter to it.
            f.m_j(CommandField, _command);
            f.m_j(DirectoryField, _directory);
            f.m_j(ParametersField, _parameters);
        }

        internal override void NS_DeserializeProp(NativeReader f)
        {
            switch (f.p_a)
            {
                case 1001: 
                    _fileName = f.dik();
                    break;

                case 1002: 
                    _command = f.dik();
                    break;

                case 1004: 
                    _directory = f.dik();
                    break;

                case 1003:
                    _parameters = f.dik();
                    break;

                default:
                    base.NS_DeserializeProp(f);
                    break;
            }
        }

        #endregion (Serializable)

        #region Public Properties

        public String FileName
        {
            get { return (_fileName != null) ? _fileName : String.Empty; }
        }

        public String Command
        {
            // A file target with no explicit command reports the verb open; for example, new
            // C1LinkTargetFile("a.txt").Command is open.
            get { return (_command != null) ? _command : "open"; }
        }

        public String Parameters
        {
            get { return (_parameters != null) ? _parameters : String.Empty; }
        }

        public String Directory
        {
            get { return (_directory != null) ? _directory : String.Empty; }
        }

        #endregion Properties
    }
}
