using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Node, link, group and area are the object kinds whose properties can be coloured on the map.
    /// </summary>
    public enum EKnotenKanteGruppe {Knoten, Kante, Gruppe, Flaeche}

    /// <summary>
    /// Klasse zur Verwaltung der Eigenschaften zu einem Featuretyp (Datafield)
    /// </summary>
    public class TypEinfaerben2
    {
        private string m_DisplayName;
        private bool m_IsEnum;
        private bool m_IsNetObjekt;
        private bool m_IsBoolean;
        private string m_InternerName;
        private string m_ClassName;
        private string m_Enum;
        private string m_ForeignClassName;

        #region Properties

        /// <summary>
        /// Der Anzeigename der Eigenschaft
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
        }

        /// <summary>
        /// Der Rückgabetyp ist ein Enum
        /// </summary>
        public bool IsEnum
        {
            get
            {
                return m_IsEnum;
            }
        }

        /// <summary>
        /// Es ist ein Netz-Objekte
        /// </summary>
        public bool IsNetObjekt
        {
            get
            {
                return m_IsNetObjekt;
            }
        }

        /// <summary>
        /// Der Klassenname des Netz-Objektes
        /// </summary>
        public string Klassenname
        {
            get
            {
                return m_ClassName;
            }
        }

        /// <summary>
        /// Der Klassenname der fremden Klasse
        /// </summary>
        public string FremdKlassenname
        {
            get
            {
                return m_ForeignClassName;
            }
        }

        /// <summary>
        /// Interner Name der Eigenschaft
        /// </summary>
        public string InternerName
        {
            get
            {
                return m_InternerName;
            }
        }

        /// <summary>
        /// Die Enum
        /// </summary>
        public string Enum
        {
            get
            {
                return m_Enum;
            }
        }

        /// <summary>
        /// Der Rückgabewert ist vom Typ boolean
        /// </summary>
        public bool IsBoolean
        {
            get
            {
                return m_IsBoolean;
            }
            // IsBoolean is the only writable property, since no constructor takes it; it stays
            // false until set after construction.
            set
            {
                m_IsBoolean = value;
            }
        }

        #endregion

        #region Constructos

        /// <summary>
        /// Ctor
        /// </summary>
        public TypEinfaerben2(string ClassName, string InternerName, string ForeignClassName, string DisplayName)
        {
            m_DisplayName = DisplayName;
            m_IsEnum = false;
            // This constructor always marks the property as a net object that refers to another
            // class, never as an enum, and leaves Enum null.
            m_IsNetObjekt = true;
            m_ClassName = ClassName;
            m_InternerName = InternerName;
            // The second constructor leaves FremdKlassenname null, so it is only set for
            // net-object references made through this constructor.
            m_ForeignClassName = ForeignClassName;
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public TypEinfaerben2(string ClassName, string InternerName, string Enum, string DisplayName, bool IsEnum, bool IsNetObjekt)
        {
            // Here the caller sets IsEnum and IsNetObjekt freely, so both flags may be true or
            // both false; Enum holds the enum's name when IsEnum is set.
            m_DisplayName = DisplayName;
            m_IsEnum = IsEnum;
            m_IsNetObjekt = IsNetObjekt;
            m_ClassName = ClassName;
            m_InternerName = InternerName;
            m_Enum = Enum;
        }


        #endregion

    }

    /// <summary>
    /// Auflistung der Klasse des jeweiligen Einfäberbenutilities
    /// Wird zur Unterscheidung der Tabs bei ActiveTabIndexChange in Utilities, nun jedoch auch in Funktionen angewandt.
    /// </summary>
    public enum EActiveEinfaerbenTab
    {
        /// <summary>
        /// The tabs are told apart by these values on ActiveTabIndexChange, so the order must stay
        /// in step with the tab order.
        /// </summary>
        Bestand,
        Ergebnis,
        Oberhalb,
        Flaechen
    }
}
