using C1.FenleVel;
using C1.FenleVel.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

/// <summary>
/// Represents a common base class of all C1PrintDoc importers.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal abstract class ImportBase
{
    C1PrintDocument _doc;
    List<LogMessage> _messages = new List<LogMessage>();


    /// <summary>
    /// Clears the document and starts importing to C1PrintDoc.
    /// </summary>
    public void Generate()
    {
        // The target document is cleared before each import, so messages from earlier runs are the
        // only state that carries over between calls.
        _doc.Clear();
        LoadContent();
    }

    /// <summary>
    /// Adds a message to the <strong>Messages</strong> collection.
    /// </summary>
    /// <param name="level">
    /// One of the <strong>Severity</strong> values, indicating message type such as error or warning.
    /// </param>
    /// <param name="text">
    /// Message text.
    /// </param>
    internal void AddMessage(Severity level, string text)
    {
        // Messages are only ever added and never cleared here, so they build up across repeated
        // Generate calls.
        _messages.Add(new LogMessage(level, text));
    }

    /// <summary>
    /// Adds a message using formatted string as the message text.
    /// </summary>
    internal void AddMessageFormat(Severity level, string text, params Object[] args)
    {
        AddMessage(level, string.Format(text, args));
    }

    //---------------------------------------------------------------
    #region ** helper classes

    /// <summary>
    /// Represents a message produced while importing.
    /// </summary>
    public class LogMessage
    {
        string _text;
        Severity _level;

        public LogMessage(Severity level, string text)
        {
            _level = level;
            _text = text;
        }
        /// <summary>
        /// Gets the text associated with the message.
        /// </summary>
        public string Message
        {
            get
            {
                return _text;
            }
        }
        /// <summary>
        /// Gets the message type such as warning or error.
        /// </summary>
        public Severity Severity
        {
            get
            {
                return _level;
            }
        }
    }

    /// <summary>
    /// Specifies the type of a message.
    /// </summary>
    public enum Severity
    {
        Error,
        Warning
    }
    #endregion


    #region ** overridable imlementation
    protected abstract void LoadContent();
    #endregion

    #region ** object model
    public C1PrintDocument PrintDocument
    {
        get
        {
            return _doc;
        }
        set
        {
            _doc = value;
        }
    }

    public List<LogMessage> Messages
    {
        get
        {
            return _messages;
        }
    }
    #endregion
}

/// <summary>
/// Represents a common base class of all importers that work with XML input.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal abstract class XmlReportImporter : ImportBase
{
    protected string Source;
    protected XmlDocument Document;
    protected XmlNamespaceManager NamespaceManager;

    #region ** overridable imlementation
    protected abstract void ImportContent();

    protected virtual string GetDefaultPrefix()
    {
        return null;
    }

    protected virtual void ResetDocument()
    {
        Document = null;
    }
    #endregion

    protected override void LoadContent()
    {
        try
        {
            Document = new XmlDocument
            {
                XmlResolver = null,
                PreserveWhitespace = false
            };
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Parse,
                MaxCharactersFromEntities = 1024,
                XmlResolver = null,
                IgnoreWhitespace = true,
                IgnoreComments = true,
                IgnoreProcessingInstructions = true,
                CheckCharacters = false
            };
            using (XmlReader xmlReader = XmlReader.Create(Source, settings))
            {
                // MoveToContent skips the XML declaration and any leading nodes, so the reader
                // starts on the root element.
                xmlReader.MoveToContent();
                // this causes document to skip the xml declaration (if any) and points to the document node.
                // that is intentional to make loading code below simpler.
                using (var tempReader = xmlReader.ReadSubtree())
                {
                    tempReader.Read();
                    // The subtree reader yields only the root element and its descendants, so the
                    // loaded document holds that element with no declaration or prolog.
                    Document.Load(tempReader);
                }
            }
            // The manager starts with no mapping for the default prefix, so a derived importer has
            // to add it before SelectNode or SelectNodes can resolve it.
            NamespaceManager = new XmlNamespaceManager(Document.NameTable);
        }
        catch (Exception ex)
        {
            // A load failure becomes an error message rather than an exception, and ImportContent
            // is never reached.
            AddMessageFormat(Severity.Error, Strings.XmlImporterBase.CantLoadXmlDocument, Source, ex.Message);
            return;
        }
        try
        {
            ImportContent();
        }
        finally
        {
            // ResetDocument runs even when ImportContent throws, so the loaded XmlDocument is
            // released on every path after a successful load.
            ResetDocument();
        }
    }

    /// <summary>
    /// Splits on both slash and backslash, rejoins the parts with '/', and prefixes every part that
    /// has no colon with the default prefix. For example, with prefix "r", "Body\Items" becomes
    /// "r:Body/r:Items". Empty parts also get the prefix, so "//" and a leading '/' produce "r:"
    /// segments. With a null prefix each bare part gets a lone ':' in front.
    /// </summary>
    private string ProcessXPath(string XPath)
    {
        StringBuilder sb = new StringBuilder();
        string[] parts = XPath.Split(new char[2] { '/', '\\' });
        for (int i = 0; i < parts.Length; i++)
        {
            int nd = parts[i].IndexOf(':');
            if (i > 0)
                sb.Append('/');

            if (nd < 0)
            {
                sb.Append(GetDefaultPrefix());
                sb.Append(':');
            }
            sb.Append(parts[i]);
        }

        return sb.ToString();
    }

    #region helpers
    /// <summary>
    /// Selects a single node in XPath namespace.
    /// </summary>
    internal XmlNode SelectNode(XmlNode context, string XPath)
    {
        XPath = ProcessXPath(XPath);
        return context.SelectSingleNode(XPath, NamespaceManager);
    }
    /// <summary>
    /// Selects a group of nodes in XPath namespace.
    /// </summary>
    internal XmlNodeList SelectNodes(XmlNode context, string XPath)
    {
        XPath = ProcessXPath(XPath);
        return context.SelectNodes(XPath, NamespaceManager);
    }

    /// <summary>
    /// Returns fullpath of an element it descends to in XML hierarchy
    /// (e.g. Foo\Bar\....\ElementName).
    /// </summary>
    internal string GetNodePath(XmlNode c)
    {

        // Ancestor names are joined with backslashes up to the XmlDocument node, so the first
        // segment is "#document".
        StringBuilder sb = new StringBuilder(c.Name);
        for (XmlNode parent = c.ParentNode; parent != null; parent = parent.ParentNode)
        {
            sb.Insert(0, "\\");
            sb.Insert(0, parent.Name);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Selects a single node by relative XPath from the specified node and
    /// returns its contents or default value if there is no such node.
    /// </summary>
    internal string GetNodeText(XmlNode top, string path, string def)
    {
        XmlNode n = SelectNode(top, path);
        return (n != null) ? n.InnerText : def;
    }
    internal int ParseInt(XmlNode n, int def)
    {
        if (n == null)
            return def;

        int i;
        // NumberStyles.Any with the invariant culture accepts signs, thousands separators,
        // currency symbols and parentheses. Values outside the int range, or with a fractional
        // part, fail here and fall back to def.
        if (int.TryParse(n.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out i))
            return i;

        return def;
    }
    internal int GetInt(XmlNode top, string path, int def)
    {
        return ParseInt(SelectNode(top, path), def);
    }
    #endregion

    #region ** object model
    /// <summary>
    /// Gets or sets the source path or URI passed to XmlReader.Create. The target C1PrintDocument
    /// is the base PrintDocument.
    /// </summary>
    public string FileName
    {
        get
        {
            return Source;
        }
        set
        {
            Source = value;
        }
    }
    #endregion

}
