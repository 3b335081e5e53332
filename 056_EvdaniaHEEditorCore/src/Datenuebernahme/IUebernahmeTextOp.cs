using System;
using System.Xml.Serialization;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// Base class for all Text Operation Elements
    /// </summary>
    public interface IUebernahmeTextOp : IXmlSerializable
    {
        /// <summary>
        /// Apply this Textoperation to the given string and return the edited string
        /// </summary>
        /// <param name="str"></param>
        string Apply(String str);

        /// <summary>
        /// the type of the operation
        /// </summary>
        string TextOpType { get; }

    }
}
