using System.Xml;
using evdania.Control.Core.Model;
using evdania.Control.Core.XML.Model;
using FluentValidation.Results;

namespace evdania.Control.Core.XML.Util;

/// <summary>
///     Reads a control-parameter file into a ControlParameter. The root's Version attribute tells
///     the layout: before 2.7 elements had no groups and rules sat in one flat list.
/// </summary>
public class ReadXML
{
    public enum EControlParType
    {
        Version2_6,
        Version2_7
    }

    public ReadXML(ControlParameter controlParameter)
    {
        ControlParameter = controlParameter;
    }

    public ControlParameter ControlParameter { get; }

    public EControlParType ControlParType { get; private set; } = EControlParType.Version2_7;

    /// <summary>
    ///     Failures found while reading the last file.
    /// </summary>
    public static ValidationResult ValidationResults { get; private set; } = new ValidationResult();

    /// <summary>
    ///     Reads the file; with nurAllgemeines only the general section is read.
    /// </summary>
    public EControlParType Read(string filename, bool nurAllgemeines)
    {
        ValidationResults = new ValidationResult();
        ControlParameter.Parameterdatei = Path.GetFullPath(filename);
        using var reader = XmlReader.Create(filename, new XmlReaderSettings { IgnoreWhitespace = false });
        reader.MoveToContent();
        var version = reader.GetAttribute("Version");
        ControlParType = version != null && string.CompareOrdinal(version, "2.7") < 0
            ? EControlParType.Version2_6
            : EControlParType.Version2_7;
        while (reader.Read())
        {
            if (reader.NodeType != XmlNodeType.Element || reader.Depth != 1) continue;
            switch (reader.Name)
            {
                case "Allgemeines":
                    AllgemeinesXml.Read(this, reader, ControlParameter);
                    break;
                case "Regelinterpreter":
                    if (!nurAllgemeines)
                    {
                        RegelinterpreterXml.Read(this, reader, ControlParameter.Regelinterpreter);
                    }
                    break;
            }
        }
        return ControlParType;
    }
}
