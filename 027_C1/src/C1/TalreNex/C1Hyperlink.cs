/*
 * A hyperlink pairs a link target with optional status text, a user object and a state, and reads
 * and writes them through the native serializer as fields 2–5. The constructors choose the target
 * kind: a document location from a render or paragraph object, an anchor reference from a bare
 * name, or a target the caller supplies. Duplicate and the ICloneable Clone both create an empty
 * instance and fill it through CopyFrom.
 */
namespace C1.TalreNex
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Serialization = C1.TalreNex.Serialization;
    using C1.TalreNex.NativeSerialization;

    [SerializableType(true)]
    internal class C1Hyperlink : ICloneable, IC1NativeSerializable
    {
        #region Constants (internal)

        internal const C1HyperlinkStateEnum DefaultState = C1HyperlinkStateEnum.Normal;

        #endregion Constant (internal)

        #region Fields

        [XmlAttribute("StatusText")]
        private string _statusText;

        [XmlElement("LinkTarget")]
        private C1LinkTarget _linkTarget;

        [XmlElement("UserData")]
        [SerializationMode(Serialization.C1TypeSerializationEnum.Default)]
        [ObjectData]
        [Polymorphic]
        private Object _userData;

        [XmlAttribute("State")]
        [DefaultValue(DefaultState)]        
        private C1HyperlinkStateEnum _state;

        #endregion Fields

        #region Wrapper (DL)

        /// <summary>
        /// Field 1 is neither written nor read by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int ReservedFieldNumber = 1;

        private const int StatusTextField = 2;
        private const int LinkTargetField = 3;
        private const int UserDataField = 4;
        private const int StateField = 5;

        #endregion Wrapper (DL)

        #region Constructors

        public C1Hyperlink()
        {
        }

        public C1Hyperlink(RenderObject ro)
        {
            _linkTarget = new C1LinkTargetDocumentLocation(ro);
        }

        public C1Hyperlink(ParagraphObject po)
        {
            _linkTarget = new C1LinkTargetDocumentLocation(po);
        }

        public C1Hyperlink(C1LinkTarget linkTarget)
        {
            _linkTarget = linkTarget;
        }

        public C1Hyperlink(C1LinkTarget linkTarget, String statusText)
        {
            _linkTarget = linkTarget;
            _statusText = statusText;
        }

        public C1Hyperlink(C1LinkTarget linkTarget, String statusText, Object userData)
        {
            _linkTarget = linkTarget;
            _statusText = statusText;
            _userData = userData;
        }

        public C1Hyperlink(string anchorName)
        {
            _linkTarget = new C1LinkTargetAnchor(anchorName);
        }

        #endregion Constructors

        #region Serializable

        virtual internal void NS_Serialize(NativeWriter f)
        {
            f.m_j(2, _statusText);
            f.m_an(3, _linkTarget, false, true);
            f.m_ar(4, _userData, false, false);            
            // The state is stored as its integer value with 0 as the default argument, and
            // NS_DeserializeProp casts the read integer back.
            f.m_n(5, (int) _state, 0);
        }

        virtual internal void NS_Deserialize(NativeReader f)
        {
            while (f.syd())
                NS_DeserializeProp(f);
        }

        virtual internal void NS_DeserializeProp(NativeReader f)
        {
            // Field numbers outside 2–5, including the reserved 1, are ignored.
            switch (f.p_a)
            {
                case 2:
                    _statusText = f.dik();
                    break;

                case 3:
                    // The stored object must be a C1LinkTarget, or the cast throws
                    // InvalidCastException.
                    _linkTarget = (C1LinkTarget) f.msfd(null, null, null);
                    break;

                case 4:
                    _userData = f.msfd(null, null, null);                    
                    break;

                case 5:
                    _state = (C1HyperlinkStateEnum) f.wthy();
                    break;
            }
        }

        #endregion (Serializable)

        #region Methods (internal)

        /// <summary>
        /// Copies field by field, so both hyperlinks then share the same C1LinkTarget and user
        /// object instances. For example, changing AnchorName on a shared C1LinkTargetAnchor
        /// through one is visible through the other. A null status text stays null here, and a null
        /// source throws NullReferenceException.
        /// </summary>
        public void CopyFrom(C1Hyperlink source)
        {
            _statusText = source._statusText;
            _linkTarget = source._linkTarget;
            _userData = source._userData;
            _state = source._state;
        }

        public C1Hyperlink Duplicate()
        {
            C1Hyperlink h = new C1Hyperlink();
            h.CopyFrom(this);
            return h;
        }

        #endregion Methods (internal)

        #region Public Properties

        public String StatusText
        {
            // The setter stores null as given, but the getter reads it back as an empty string.
            get { return (_statusText != null) ? _statusText : String.Empty; }
            set { _statusText = value; }
        }

        public C1LinkTarget LinkTarget
        {
            get { return _linkTarget; }
            set { _linkTarget = value; }
        }

        public Object UserData
        {
            get { return _userData; }
            set { _userData = value; }
        }        
        
        public C1HyperlinkStateEnum State
        {
            get { return _state; }
            set { _state = value; }
        }

        #endregion Public Properties

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Duplicate();
        }

        #endregion ICloneable Members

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
}
