using System;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace C1.FenleVel
{
    /// <summary>
    /// System variables
    /// </summary>
    [C1ClassSerialization(true)]
    public class UsageInfo : IC1NativeSerializable
    {
        #region fields & props

        [XmlAttribute("GeneratedDateTime")]
        private DateTime _generatedDateTime;

        [XmlAttribute("PrintedDateTime")]
        private DateTime _printedDateTime;

        [XmlAttribute("LastPrinterName")]
        private String _lastPrinterName;
        [XmlAttribute("LastFileName")]
        private String _lastFileName;

 
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="UsageInfo"/> class.
        /// </summary>
        public UsageInfo()
        {
        }
        #endregion
        #region NativeSerialization
        /// <summary>
        /// Tags 1 to 4 are this class's property positions; they must stay fixed so that saved data
        /// can still be read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int GeneratedDateTimeSerialTag = 1;

        private const int Idx_GeneratedDateTime = 1;
        private const int Idx_PrintedDateTime = 2;
        private const int Idx_LastPrinterName = 3;
        private const int Idx_LastFileName = 4;

        internal virtual void NS_Serialize(NativeWriter serializer)
        {
            // Dates are always written; a default DateTime is written as it is.
            serializer.WriteDateTimeProperty(Idx_GeneratedDateTime, this._generatedDateTime);
            serializer.WriteDateTimeProperty(Idx_PrintedDateTime, this._printedDateTime);

            // Null or empty names are not written, so they load back as null and read as empty
            // strings.
            serializer.WriteStringPropertyIfNotEmpty(Idx_LastPrinterName, this._lastPrinterName);
            serializer.WriteStringPropertyIfNotEmpty(Idx_LastFileName, this._lastFileName);

        }
        internal virtual void NS_Deserialize(NativeReader deserializer)
        {
            while (deserializer.ReadBool())
                NS_DeserializeProp(deserializer);
        }
        internal virtual void NS_DeserializeProp(NativeReader deserializer)
        {
            // Positions not listed here are ignored without reading a value.
            switch (deserializer.Position)
            {
                case Idx_GeneratedDateTime:
                    this._generatedDateTime = deserializer.ReadDateTime();
                    break;
                case Idx_PrintedDateTime:
                    this._printedDateTime = deserializer.ReadDateTime();
                    break;
                case Idx_LastPrinterName:
                    this._lastPrinterName = deserializer.ReadString();
                    break;
                case Idx_LastFileName:
                    this._lastFileName = deserializer.ReadString();
                    break;

            }
        }

        #endregion NativeSerialization

        #region methods (copy, clone, etc.)
        /// <summary>
        /// Copies the contents of another <see cref="UsageInfo"/> object to this instance.
        /// </summary>
        /// <param name="source">The object from which to copy contents.</param>
        public void AssignFrom(UsageInfo source)
        {
            // The strings are copied by reference, which is enough since strings cannot change.
            this._generatedDateTime = source._generatedDateTime;
            this._printedDateTime = source._printedDateTime;
            this._lastPrinterName = source._lastPrinterName;
            this._lastFileName = source._lastFileName;
        }
        /// <summary>
        /// Creates a clone of this <see cref="UsageInfo"/> object.
        /// </summary>
        public UsageInfo Clone()
        {
            UsageInfo us = new UsageInfo();
            us.AssignFrom(this);
            return us;
        }
        /// <summary>
        /// Clears contents of the object.
        /// </summary>
        public void Clear()
        {
            // Clearing resets both dates to the current local time, not to a default value.
            this._lastFileName = null;
            this._lastPrinterName = null;
            this._printedDateTime = DateTime.Now;
            this._generatedDateTime = DateTime.Now;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Specifies the date and time when the document is created.
        /// </summary>
        public DateTime GeneratedDateTime
        {
            get { return this._generatedDateTime; }
            set { this._generatedDateTime = value; }
        }
        /// <summary>
        /// Specifies the date and time when the document is being printed.
        /// </summary>
        public DateTime PrintedDateTime
        {
            get { return this._printedDateTime; }
            set { this._printedDateTime = value; }
        }
        /// <summary>
        /// Specifies the name of the printer used to print the document.
        /// </summary>
        public String LastPrinterName
        {
            // A null name is returned as an empty string, so callers never see null.
            get { return this._lastPrinterName == null ? String.Empty : this._lastPrinterName; }
            set { this._lastPrinterName = value; }
        }
        /// <summary>
        /// Specifies the name of the file where the document has been saved last time.
        /// </summary>
        public String LastFileName
        {
            get { return this._lastFileName == null ? String.Empty : this._lastFileName; }
            set { this._lastFileName = value; }
        }
        #endregion Properties
        #region ** IC1NativeSerializable Members


        void IC1NativeSerializable.Serialize(NativeWriter serializer)
        {
            NS_Serialize(serializer);
        }

        void IC1NativeSerializable.Deserialize(NativeReader deserializer)
        {
            NS_Deserialize(deserializer);
        }

        #endregion
   }
}
