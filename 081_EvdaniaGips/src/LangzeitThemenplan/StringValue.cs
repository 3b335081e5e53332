using System;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Attribut zur Zuordnung eines Textes zu einem Enum-Wert.
    /// </summary>
    public class StringValue : System.Attribute
    {
        /// <summary>
        /// Holds the text given at the attribute site; it is set once in the constructor and never
        /// changed afterwards.
        /// </summary>
        private string _value;

        public StringValue( string value )
        {
            _value = value;
        }

        /// <summary>
        /// Wert enum string 
        /// </summary>
        public string Value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Attribut zur Zuordnung eines Kurztextes zu einem Enum-Wert.
    /// </summary>
    public class StringValueShort : System.Attribute
    {
        /// <summary>
        /// Same shape as StringValue, but kept as a separate attribute type so a short text and a
        /// long text can sit on the same enum value.
        /// </summary>
        private string _value;

        public StringValueShort( string value )
        {
            _value = value;
        }
        
        /// <summary>
        /// Wert enum string 
        /// </summary>
        public string Value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Attribut zur Zuordnung einer Einheit zu einem Enum-Wert.
    /// </summary>
    public class StringValueUnit : System.Attribute
    {
        /// <summary>
        /// A unit text is a third separate attribute type, so it can be read independently of the
        /// long and short texts.
        /// </summary>
        private string _value;

        public StringValueUnit( string value )
        {
            _value = value;
        }

        /// <summary>
        /// Wert enum string 
        /// </summary>
        public string Value
        {
            get { return _value; }
        }
    }
}
