/*
 * Two small holder classes that pair an enum or integer code with display text, fixing the integer
 * form once when they are built. FilterComboObject wraps a GanglinienFilter. ComboObject either
 * composes its text from an object-type label and a given suffix, or takes a code and name
 * directly.
 */
namespace Evdania.Front
{
    class FilterComboObject
    {
        private int m_iFilter;
        private GanglinienFilter m_Filter;
        private string m_strText;

        public FilterComboObject(GanglinienFilter filter, string strGanglinArtText)
        {
            // The integer copy is taken only here, so IntValue keeps the constructor's value even
            // if the Filter setter later assigns a different filter.
            m_iFilter = (int)filter;
            m_Filter = filter;
            m_strText = strGanglinArtText;
        }

        public string DisplayName
        {
            get { return m_strText; }
            set { m_strText = value; }
        }

        public int IntValue
        {
            get { return m_iFilter; }
        }

        internal GanglinienFilter Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }

     }


    class ComboObject
    {
        private EvdaniaClassLibrary.Business.ObjektTyp m_Typ;
        private EvdaniaClassLibrary.Business.GanglinienArt m_GlArt;
        private int m_iTyp;
        private int m_iGlArt;
        private string m_strName;
        private string m_strDisplayName;

        public ComboObject(EvdaniaClassLibrary.Business.ObjektTyp typ, EvdaniaClassLibrary.Business.GanglinienArt Art, string strGanglinArtText)
        {
            m_Typ = typ;
            m_GlArt = Art;
            string strText = string.Empty;
            // Only Knoten and Element get a label. Any other type leaves strText empty, so the
            // display name then begins with a space.
            switch (m_Typ)
            {
                case EvdaniaClassLibrary.Business.ObjektTyp.Knoten:
                    strText = Evdania.Front.Properties.Resources.Knoten;
                    break;
                case EvdaniaClassLibrary.Business.ObjektTyp.Element:
                    strText = Evdania.Front.Properties.Resources.Element;
                    break;
            }
            m_iGlArt = (int)m_GlArt;
            m_iTyp = (int)m_Typ;
            // For example, a Knoten object with suffix text "Q" yields Resources.Knoten followed
            // by " Q". Name stays null for objects built through this constructor.
            m_strDisplayName = strText + " " + strGanglinArtText;
        }

        public ComboObject(int iTyp, string strName)
        {
            // This constructor leaves Typ and GanglArt at their enum default of zero, so IntValue
            // need not match Typ.
            m_iTyp = iTyp;
            m_strName = strName;
            m_strDisplayName = strName;
        }

        public ComboObject(int iTyp, string strName, string strDisplayName)
        {
            m_iTyp = iTyp;
            m_strName = strName;
            m_strDisplayName = strDisplayName;
        }


        internal EvdaniaClassLibrary.Business.ObjektTyp Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        internal EvdaniaClassLibrary.Business.GanglinienArt GanglArt
        {
            get { return m_GlArt; }
            set { m_GlArt = value; }
        }

        public int IntValue
        {
            // This returns the integer stored at construction, and the Typ setter does not change
            // it.
            get { return m_iTyp; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }


        public string DisplayName
        {
            get { return m_strDisplayName; }
            set { m_strDisplayName = value; }
        }
    }
}
