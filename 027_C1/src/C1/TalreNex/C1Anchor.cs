/*
 * Named anchors carry a name, a description and an arbitrary user object, and write them through
 * the native writer as fields 1–3. Reading follows one path: the interface's Deserialize calls
 * NS_Deserialize, which loops over incoming fields and hands each to the virtual
 * NS_DeserializeProp. C1AnchorText adds its position as field 1001 by claiming that one number and
 * passing every other field to the base, and it writes the base fields first. C1AnchorCollection
 * keeps anchors in order and looks them up by name.
 */
namespace C1.TalreNex
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Serialization = C1.TalreNex.Serialization;

    using C1.TalreNex.NativeSerialization;

    [SerializableType(true)]
    internal class C1Anchor : IC1NativeSerializable
    {
        #region Fields

        [XmlAttribute("Name")]
        private string _name;

        [XmlAttribute("Description")]
        private string _description;

        [XmlElement("UserData")]
        [SerializationMode(Serialization.C1TypeSerializationEnum.Default)]
        [ObjectData]
        [Polymorphic]
        private Object _userData;

        #endregion Fields

        #region Wrapper (DL)

        /// <summary>
        /// Only the Name field has an exposed tag; the private constants below repeat the numbers
        /// that the serialization methods use as literals.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int NameTag = 1;

        private const int NameField = 1;
        private const int DescriptionField = 2;
        private const int UserDataField = 3;

        #endregion Wrapper (DL)

        #region Constructors

        public C1Anchor()
        {
        }

        public C1Anchor(string name)
        {
            _name = name;
        }

        public C1Anchor(string name, string description)
        {
            _name = name;
            _description = description;
        }

        public C1Anchor(string name, string description, Object userData)
        {
            _name = name;
            _description = description;
            _userData = userData;
        }

        #endregion Constructors

        #region Serializable

        virtual internal void NS_Serialize(NativeWriter f)
        {
            f.m_j(1, _name);
            f.m_j(2, _description);

            f.m_ar(3, _userData, false, false);
        }

        virtual internal void NS_Deserialize(NativeReader f)
        {
            // Each field the reader yields goes to the virtual per-field method, so a subclass
            // only has to override NS_DeserializeProp to read extra fields.
            while (f.syd())
                NS_DeserializeProp(f);
        }

         virtual internal void NS_DeserializeProp(NativeReader f)
        {
            // Unknown field numbers fall through without assignment, including any subclass number
            // a subclass has not claimed first.
            switch (f.p_a)
            {
                case 1:
                    _name = f.dik();
                    break;

                case 2:
                    _description = f.dik();
                    break;

                case 3:
                    _userData = f.msfd(null, null, null);
                    break;
            }
        }

        #endregion (Serializable)

        #region Public Properties

        public String Name
        {
            // Null becomes an empty string, so FindByName never compares against null.
            get { return (_name != null) ? _name : String.Empty; }
        }

        public String Description
        {
            get { return (_description != null) ? _description : String.Empty; }
        }

        public Object UserData
        {
            get { return _userData; }
        }

        #endregion Public Properties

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

    internal class C1AnchorText : C1Anchor
    {
        #region Fields

        [XmlAttribute("Position")]
        private int _position;

        #endregion Fields

        #region Wrapper (DL)

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int PositionTag = 1001;

        /// <summary>
        /// 1001 keeps the subclass field clear of the base numbers 1–3.
        /// </summary>
        private const int PositionField = 1001;

        #endregion Wrapper (DL)

        #region Constructors

        public C1AnchorText()
        {
        }

        public C1AnchorText(string name) : base(name)
        {
        }

        public C1AnchorText(string name, string description) : base(name, description)
        {
        }

        public C1AnchorText(string name, string description, Object userData) : base(name, description, userData)
        {
        }

        public C1AnchorText(string name, int position) : base(name)
        {
            _position = position;
        }

        public C1AnchorText(string name, string description, int position) : base(name, description)
        {
            _position = position;
        }

        public C1AnchorText(string name, string description, Object userData, int position) : base(name, description, userData)
        {
            _position = position;
        }

        #endregion Constructors

        #region Serializable Members

        internal override void NS_Serialize(NativeWriter f)
        {
            // Base fields are emitted first, then the position.
            base.NS_Serialize(f);

            f.m_g(1001, _position, 0);
        }

        internal override void NS_DeserializeProp(NativeReader f)
        {
            // Only field 1001 is handled here; any other number goes to the base switch.
            if (f.p_a == 1001)
                _position = f.pjd();
            else
                base.NS_DeserializeProp(f);
        }

        #endregion Serializable Members

        #region Public Properties

        /// <summary>
        /// The integer position of the anchor in the text; Name stays the base string name.
        /// </summary>
        public int Position
        {
            get { return _position; }
        }

        #endregion Public Properties
    }

    /// <summary>
    /// All members go straight to InnerList, so CollectionBase's OnInsert, OnRemove, OnSet and
    /// OnValidate hooks are not raised. Add returns the new element's index.
    /// </summary>
    internal class C1AnchorCollection : CollectionBase
    {
        public int Add(C1Anchor anchor)
        {
            return InnerList.Add(anchor);
        }

        public void Insert(int index, C1Anchor anchor)
        {
            InnerList.Insert(index, anchor);
        }

        public void Remove(C1Anchor anchor)
        {
            // Removes only the first matching reference and does nothing if the anchor is absent.
            InnerList.Remove(anchor);
        }

        public int IndexOf(C1Anchor anchor)
        {
            // Matching is by reference, since C1Anchor does not override Equals.
            return InnerList.IndexOf(anchor);
        }

        /// <summary>
        /// Returns the first anchor in list order whose Name equals the argument by ordinal
        /// comparison; with anchors named a, b, a, looking up a yields the one at index 0. An empty
        /// argument matches an unnamed anchor, and a null argument matches none.
        /// </summary>
        public C1Anchor FindByName(string C1AnchorName)
        {
            foreach (C1Anchor anchor in this)
            {
                if (anchor.Name == C1AnchorName)
                    return anchor;
            }

            return null;
        }

        public C1Anchor this[int index]
        {
            get { return (C1Anchor) InnerList[index]; }
            set { InnerList[index] = value; }
        }
    }
}
