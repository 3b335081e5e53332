/*
 * Holds label configurations and turns label values into text. LabelConfig forwards almost every
 * setting to a wrapped IGipsLabelConfiguration and throws when none was given. It keeps text
 * attributes, MText attributes and the AcadLayer object itself. LabelConfigData is a standalone
 * implementation that stores each setting in its own field. The static Create methods pair each
 * entry of an object array with the ListLabelContent entry at the same index. That entry's Prefix,
 * Postfix and ZU flag decide how the value is wrapped and where lines break, giving one line, a
 * list of lines, or an MText string with \P breaks and \L/\l underlining.
 */
using Gips.Interface;
using Evdania.Acad;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evdania.Gips
{
    /// <summary>
    /// Leerer Wrapper für GipsLabelConfig
    /// </summary>
    public class LabelConfig : IGipsLabelConfiguration
    {
        /// <summary>
        /// The inner object.
        /// </summary>
        private IGipsLabelConfiguration innerObject = null;
        /// <summary>
        /// The text attributes.
        /// </summary>
        private TextAttributes textAttributes = null;
        /// <summary>
        /// The M text attributes.
        /// </summary>
        private MTextAttributes mTextAttributes = null;
        /// <summary>
        /// The alayer.
        /// </summary>
        private AcadLayer alayer = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="LabelConfig"/> class.
        /// </summary>
        /// <param name="inner">The inner.</param>
        public LabelConfig(IGipsLabelConfiguration inner)
        {
            // Null is accepted here without a check. With no inner object, every forwarding
            // property throws on its first get or set. TextAttributes, MTextAttributes and ALayer
            // still work, because this wrapper holds them in its own fields.
            this.innerObject = inner;
        }

        /// <summary>
        /// Gets or sets the inner object.
        /// </summary>
        /// <value>The inner object.</value>
        /// <version>1.0.0</version>
        private IGipsLabelConfiguration InnerObject
        {
            // All forwarding members go through this private accessor. It reads and writes the
            // field set by the constructor, so the wrapped object can only be replaced from inside
            // this class.
            get { return innerObject; }
            set { innerObject = value; }
        }

        /// <summary>
        /// Aus MText (true), aus Sammeltext (false)
        /// </summary>
        /// <version>1.0.0</version>
        public bool IsMText
        {
            get
            {
                // Every forwarding member follows this pattern: check InnerObject, then delegate
                // the get or set, otherwise throw a plain Exception with the message "No
                // InnerObject.". Nothing is cached here, so a change made directly on the wrapped
                // object shows up through the wrapper at once.
                if (InnerObject != null)
                    return InnerObject.IsMText;
                throw new Exception("No InnerObject.");
            }
            set
            {
                // A set goes straight through to the wrapped object. The wrapper keeps no copy of
                // its own to fall back on.
                if (InnerObject != null)
                    InnerObject.IsMText = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the position no.
        /// </summary>
        /// <value>The position no.</value>
        /// <version>1.0.0</version>
        public short PositionNo
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.PositionNo;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.PositionNo = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the x offset.
        /// </summary>
        /// <value>The x offset.</value>
        /// <version>1.0.0</version>
        public double XOffset
        {
            // The value is stored only on the wrapped object. XOffsetEff below is read separately
            // and is not computed from this value by the wrapper.
            get
            {
                if (InnerObject != null)
                    return InnerObject.XOffset;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.XOffset = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }
        /// <summary>
        /// Gets the x offset eff.
        /// </summary>
        /// <value>The x offset eff.</value>
        /// <version>1.0.0</version>
        public double XOffsetEff
        {
            // Read-only here, since the wrapper offers no setter. The effective offset can only be
            // changed on the wrapped object itself.
            get
            {
                if (InnerObject != null)
                    return InnerObject.XOffsetEff;
                throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the y offset.
        /// </summary>
        /// <value>The y offset.</value>
        /// <version>1.0.0</version>
        public double YOffset
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.YOffset;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.YOffset = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets the y offset eff.
        /// </summary>
        /// <value>The y offset eff.</value>
        /// <version>1.0.0</version>
        public double YOffsetEff
        {
            // Read-only like XOffsetEff, and forwarded separately from YOffset, so the wrapper
            // never derives one from the other.
            get
            {
                if (InnerObject != null)
                    return InnerObject.YOffsetEff;
                throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Nullable: a null number is passed through unchanged in both directions, with no default
        /// put in its place.
        /// </summary>
        public short? Nr
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Nr;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Nr = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public List<LabelContent> ListLabelContent
        {
            get
            {
                // Hands back whatever list the wrapped object returns, with no copy made here. The
                // Create methods index this list in step with their object arrays, so its length
                // and order matter to them.
                if (InnerObject != null)
                    return InnerObject.ListLabelContent;
                throw new Exception("No InnerObject.");
            }

            set
            {
                if (InnerObject != null)
                    InnerObject.ListLabelContent = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Textattribute
        /// </summary>
        /// <version>1.0.0</version>
        public TextAttributes TextAttributes
        {
            // Unlike the forwarded settings, this lives in the wrapper's own field. It starts as
            // null and never throws when no inner object is set.
            get { return textAttributes; }
            set { textAttributes = value; }
        }

        /// <summary>
        /// MText Attribute
        /// </summary>
        /// <version>1.0.0</version>
        public MTextAttributes MTextAttributes
        {
            // Also held locally, null until assigned, and independent of the wrapped object's MTP
            // settings.
            get { return mTextAttributes; }
            set { mTextAttributes = value; }
        }

        public AcadLayer ALayer
        {
            // The AcadLayer object lives only in this wrapper. It is separate from the forwarded
            // Layer string, and setting one does not update the other here.
            get { return alayer; }
            set { alayer = value; }
        }

        public string Name
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Name;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Name = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public string Kommentar
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Kommentar;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Kommentar = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public short ColorIndex
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.ColorIndex;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.ColorIndex = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public string Content
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Content;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Content = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public string ContentType
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.ContentType;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.ContentType = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public EGipsColoringPart ColoringPart
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.ColoringPart;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.ColoringPart = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public string Layer
        {
            get
            {
                // This is the layer name as stored on the wrapped object. It is distinct from the
                // ALayer object held by the wrapper.
                if (InnerObject != null)
                    return InnerObject.Layer;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Layer = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the MTP attachment.
        /// </summary>
        /// <value>The MTP attachment.</value>
        /// <version>1.0.0</version>
        public EGipsMTextAttachment MTPAttachment
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPAttachment;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPAttachment = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [MTP background fill].
        /// </summary>
        /// <value><c>true</c> if [MTP background fill]; otherwise, <c>false</c>.</value>
        /// <version>1.0.0</version>
        public bool MTPBackgroundFill
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPBackgroundFill;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPBackgroundFill = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the MTP background fill color.
        /// </summary>
        /// <value>The MTP background fill color.</value>
        /// <version>1.0.0</version>
        public short? MTPBackgroundFillColor
        {
            // Null is forwarded as is, like the other optional background settings, with no
            // default put in its place.
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPBackgroundFillColor;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPBackgroundFillColor = value;
                else
                    throw new Exception("No InnerObject.");

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [MTP not use background color].
        /// </summary>
        /// <value><c>true</c> if [MTP not use background color]; otherwise, <c>false</c>.</value>
        /// <version>1.0.0</version>
        public bool MTPNotUseBackgroundColor
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPNotUseBackgroundColor;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPNotUseBackgroundColor = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the MTP background scale factor.
        /// </summary>
        /// <value>The MTP background scale factor.</value>
        /// <version>1.0.0</version>
        public double? MTPBackgroundScaleFactor
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPBackgroundScaleFactor;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPBackgroundScaleFactor = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the MTP background transparency.
        /// </summary>
        /// <value>The MTP background transparency.</value>
        /// <version>1.0.0</version>
        public short? MTPBackgroundTransparency
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPBackgroundTransparency;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPBackgroundTransparency = value;
                else
                    throw new Exception("No InnerObject.");

            }
        }

        /// <summary>
        /// Gets or sets the MTP line spacing factor.
        /// </summary>
        /// <value>The MTP line spacing factor.</value>
        /// <version>1.0.0</version>
        public double MTPLineSpacingFactor
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPLineSpacingFactor;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPLineSpacingFactor = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the MTP line spacing style.
        /// </summary>
        /// <value>The MTP line spacing style.</value>
        /// <version>1.0.0</version>
        public short MTPLineSpacingStyle
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPLineSpacingStyle;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPLineSpacingStyle = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the height of the MTP text.
        /// </summary>
        /// <value>The height of the MTP text.</value>
        /// <version>1.0.0</version>
        public double MTPTextHeight
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPTextHeight;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPTextHeight = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets the height of the MTP text eff.
        /// </summary>
        /// <value>The height of the MTP text eff.</value>
        /// <version>1.0.0</version>
        public double MTPTextHeightEff
        {
            // Read-only through the wrapper. The effective height comes from the wrapped object
            // and is not derived from MTPTextHeight here.
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPTextHeightEff;
                throw new Exception("No InnerObject.");
            }            
        }

        /// <summary>
        /// Gets or sets the MTP text style.
        /// </summary>
        /// <value>The MTP text style.</value>
        /// <version>1.0.0</version>
        public string MTPTextStyle
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.MTPTextStyle;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.MTPTextStyle = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public string Objektkonfiguration
        {
            get
            {
                // The configuration name and its id below are forwarded as two separate values.
                // The wrapper does not keep them consistent with each other.
                if (InnerObject != null)
                    return InnerObject.Objektkonfiguration;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Objektkonfiguration = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public int? ObjektkonfigurationId
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.ObjektkonfigurationId;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.ObjektkonfigurationId = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public Gips7Classes Objekttyp
        {
            get
            {
                // Has no setter, so the type is always whatever the wrapped object reports. For
                // example, a LabelConfigData inner object always gives otLabel.
                if (InnerObject != null)
                    return InnerObject.Objekttyp;
                throw new Exception("No InnerObject.");
            }            
        }

        /// <summary>
        /// Gets or sets the TP attachment.
        /// </summary>
        /// <value>The TP attachment.</value>
        /// <version>1.0.0</version>
        public EGipsTextAttachment TPAttachment
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.TPAttachment;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.TPAttachment = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the height of the TP.
        /// </summary>
        /// <value>The height of the TP.</value>
        /// <version>1.0.0</version>
        public double TPHeight
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.TPHeight;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.TPHeight = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets the height of the TP eff.
        /// </summary>
        /// <value>The height of the TP eff.</value>
        /// <version>1.0.0</version>
        public double TPHeightEff
        {
            get
            {
                // Read-only here, like the other Eff values, and not computed from TPHeight by the
                // wrapper.
                if (InnerObject != null)
                    return InnerObject.TPHeightEff;
                throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Gets or sets the TP text style.
        /// </summary>
        /// <value>The TP text style.</value>
        /// <version>1.0.0</version>
        public string TPTextStyle
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.TPTextStyle;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.TPTextStyle = value;
                else
                    throw new Exception("No InnerObject.");

            }
        }

        /// <summary>
        /// Gets or sets the TP width factor.
        /// </summary>
        /// <value>The TP width factor.</value>
        /// <version>1.0.0</version>
        public double TPWidthFactor
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.TPWidthFactor;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.TPWidthFactor = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public int? Winkel
        {
            get
            {
                // Winkel and Angle are forwarded independently. Any link between the two, such as
                // the degree/radian conversion in LabelConfigData, lives in the wrapped object.
                if (InnerObject != null)
                    return InnerObject.Winkel;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Winkel = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public double? Angle
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Angle;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Angle = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        public bool Rahmen
        {
            get
            {
                if (InnerObject != null)
                    return InnerObject.Rahmen;
                throw new Exception("No InnerObject.");
            }
            set
            {
                if (InnerObject != null)
                    InnerObject.Rahmen = value;
                else
                    throw new Exception("No InnerObject.");
            }
        }

        /// <summary>
        /// Erzeugt den Ausgabetext ohne Zeilenumbrüche.
        /// </summary>
        /// <param name="config">Das Konfigurationsobjekt.</param>
        /// <param name="objects">Die auszugebenden Objekte.</param>
        /// <returns>Der Anbeschriftungs-Text als String.</returns>
        /// <version>1.0.0</version>
        static public string CreateText(IGipsLabelConfiguration config, Object[] objects)
        {
            // Builds one line. Each non-null value becomes prefix, value and postfix, and items
            // are joined by single spaces. Null values are skipped entirely and add neither text
            // nor a separator.
            StringBuilder sb = new StringBuilder();

            // The loop runs over objects, not over the configuration, and reads prefix and postfix
            // even for null values. ListLabelContent therefore needs at least objects.Length
            // entries, or the List indexer throws ArgumentOutOfRangeException. Extra entries are
            // ignored.
            for (int i = 0; i < objects.Length; i++)
            {
                var value = objects[i];
                var prefix = config.ListLabelContent[i].Prefix;
                var postfix = config.ListLabelContent[i].Postfix;

                if (value != null)
                {
                    // A space goes only between written items, never before the first one. For
                    // example, values "A" and 5 with no prefixes give "A 5".
                    if (sb.Length > 0)
                        sb.Append(" ");

                    // Prefix einfügen, falls nötig
                    if (!String.IsNullOrWhiteSpace(prefix))
                    {
                        // A blank or whitespace-only prefix is dropped completely, including the
                        // space that would follow it.
                        sb.Append(prefix);
                        sb.Append(" ");
                    }

                    // Text einfügen
                    if (value.GetType() == typeof(String))
                        sb.Append(value as string);
                    else
                        sb.Append(value.ToString());

                    // Postfix einfügen, falls nötig
                    if (postfix != null)
                    {
                        // Only null suppresses the postfix, so an empty string still adds the
                        // separating space. Example: prefix "Nr", value 12 and postfix "m" give
                        // "Nr 12 m".
                        sb.Append(" ");
                        sb.Append(postfix);
                    }
                }
            }

            // Gives an empty string when objects is empty or every value is null.
            return sb.ToString();
        }

        /// <summary>
        /// Erzeugt Ausgabetexte mit Zeilenumbrüchen
        /// </summary>
        /// <param name="config">Das Konfigurationsobjekt.</param>
        /// <param name="objects">Die Objkete die beschriftet werden sollen.</param>
        /// <returns></returns>
        /// <version>1.0.0</version>
        static public List<string> CreateTexte(IGipsLabelConfiguration config, Object[] objects)
        {
            // liste collects finished lines in output order. sb holds the line under construction
            // until a ZU flag or the end of the loop flushes it.
            List<string> liste = new List<string>();
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < objects.Length; i++)
            {
                var value = objects[i];
                var prefix = config.ListLabelContent[i].Prefix;
                var postfix = config.ListLabelContent[i].Postfix;
                // ZU marks that a line break follows this item. It is read at every index, so the
                // configuration again needs an entry for each object.
                var zu = config.ListLabelContent[i].ZU;

                if (value is List<string>)
                {
                    (value as List<string>).ForEach(ent => { liste.Add(ent); });
                    // A List<string> value is copied line by line into the result with no prefix,
                    // postfix or separators. The partly built line in sb is not flushed first, so
                    // these lines come before text gathered earlier. For example, "A" without ZU
                    // followed by ["x","y"] gives ["x","y","A"].
                    continue;
                }
                else if (value == null || (value != null && value.ToString().Length == 0))
                {
                    // A null value, or one whose ToString is empty, adds no text, but with ZU set
                    // it still ends the line. A space is appended and the line flushed, so an
                    // empty line comes out as " " rather than being dropped. Pending text such as
                    // "A" comes out as "A ".
                    if (zu)
                    {
                        sb.Append(" ");
                        liste.Add(sb.ToString());
                        sb.Clear();
                    }
                    continue;
                }
                else
                {
                    // Items on the same line are separated by one space. The first item of each
                    // line gets none, because sb was cleared at the last flush.
                    if (sb.Length > 0)
                        sb.Append(" ");

                    // Prefix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(prefix))
                    {
                        sb.Append(prefix);
                        // A non-empty prefix is always written, but the space after it is added
                        // only when it has visible characters. A prefix made only of spaces is
                        // therefore written as is, with no extra space.
                        if (!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    // Text einfügen
                    sb.Append(value);

                    // Postfix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(postfix))
                    {
                        // Unlike CreateText, an empty postfix is skipped here, not only a null
                        // one. A written postfix is always preceded by a space.
                        sb.Append(" ");
                        sb.Append(postfix);
                        if (!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    // Zeilenumbruch einfügen, falls nötig
                    if (zu)
                    {
                        // Flushing here makes the next written item start a fresh line, with no
                        // leading space.
                        liste.Add(sb.ToString());
                        sb.Clear();
                    }
                }
            }
            // Without this, text after the last ZU would be lost, and an empty buffer adds no
            // line. Example: values "12", null and "B", with prefix "Nr" on the first and ZU true,
            // true, false, give the lines "Nr 12", " " and "B".
            if (sb.Length > 0)
                liste.Add(sb.ToString());

            // An empty objects array gives an empty list.
            return liste;
        }

        /// <summary>
        /// Erzeugt einen MText
        /// </summary>
        /// <param name="config">Konfiguration</param>
        /// <param name="objects">Beschriftung</param>
        /// <returns>Text</returns>
        /// <version>1.0.0</version>
        static public string CreateMText(IGipsLabelConfiguration config, Object[] objects)
        {
            // Builds MText content as one string. Each written item is followed by \P, the MText
            // paragraph break, when its ZU flag is set, and by a tab otherwise. The result
            // therefore ends with one of these two after the last written item.
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < objects.Length; i++)
            {
                var value = objects[i];
                var prefix = config.ListLabelContent[i].Prefix;
                var postfix = config.ListLabelContent[i].Postfix;
                var zu = config.ListLabelContent[i].ZU;

                // Only null is skipped. An empty string still writes its separator, so with no
                // prefix or postfix it leaves two separators next to each other.
                if (value != null)
                {
                    // Prefix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(prefix))
                    {
                        sb.Append(prefix);
                        // Same prefix rule as CreateTexte: a prefix with visible characters gets a
                        // following space, while one made only of whitespace is written alone.
                        if(!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    // Text einfügen
                    sb.Append(value); 

                    // Postfix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(postfix))
                    {
                        // Example: prefixes "Nr" and none, values 7 and "B", no postfixes, and ZU
                        // false then true give "Nr 7", a tab, then "B" followed by \P. No space is
                        // added between items, because the tab or \P already separates them.
                        sb.Append(" ");
                        sb.Append(postfix);
                        if (!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    // Zeilenumbruch einfügen, falls nötig
                    if (zu)
                        sb.Append(@"\P");
                    else
                        sb.Append("\t");
                }
            }

            // The verbatim strings keep \P as the two characters backslash and P, which MText
            // reads as a format code. "\t" is a real tab character.
            return sb.ToString();
        }

        /// <summary>
        /// Works like CreateMText with three differences. Empty strings are skipped, the item at
        /// index 0 is underlined, and items without a break are joined by the given separator, a
        /// tab by default.
        /// </summary>
        static public string CreateMTextFlaechenInfo(IGipsLabelConfiguration config, Object[] objects, string trenner = "\t")
        {
            StringBuilder sb = new StringBuilder();

            // Die linke Klammer "{" muss immer noch am Anfangstext davor gesetzt werden!
            var first = objects.Length != 0;

            // first is true whenever the loop runs, so the underline below depends only on index 0
            // having a value. If objects[0] is null or an empty string, no item in the result is
            // underlined.
            for (int i = 0; i < objects.Length; i++)
            {
                var value = objects[i];
                var prefix = config.ListLabelContent[i].Prefix;
                var postfix = config.ListLabelContent[i].Postfix;
                var zu = config.ListLabelContent[i].ZU;

                // Null values and empty strings are both dropped. A non-string value is written
                // even when its ToString is empty.
                if (value != null)
                {
                    // Ignoriere nur die leeren Strings!
                    if (value is string && String.IsNullOrEmpty(value as string))
                        continue;

                    if (i == 0 && first)
                    {
                        // \L turns MText underlining on before the first item's prefix. The
                        // matching \l below turns it off after the postfix, so prefix, value and
                        // postfix are all underlined.
                        sb.Append(@"\L");
                    }

                    // Prefix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(prefix))
                    {
                        sb.Append(prefix);
                        if (!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    // Text einfügen
                    sb.Append(value);

                    // Postfix einfügen, falls nötig
                    if (!String.IsNullOrEmpty(postfix))
                    {
                        sb.Append(" ");
                        sb.Append(postfix);
                        if (!String.IsNullOrWhiteSpace(prefix))
                            sb.Append(" ");
                    }

                    if (i == 0 && first)
                    {
                        // The closing code comes before the break or separator, so a following \P
                        // or separator is not underlined.
                        sb.Append(@"\l");
                    }

                    // Zeilenumbruch einfügen, falls nötig
                    if (zu)
                        sb.Append(@"\P");
                    else if(i < objects.Length - 1)
                        sb.Append(trenner);
                }
            }

            // The separator test uses the index, not the count of items actually written. If the
            // trailing objects are null or empty, the last written item still ends with the
            // separator. Example: "Area" and "12.5", with postfix "m2" on the second and ZU true
            // then false, give \LArea\l\P12.5 m2.
            return sb.ToString();
        }        
    }

    /// <summary>
    /// A standalone configuration that keeps every setting in its own field, with no validation and
    /// no link between the plain and Eff values. Because it implements the same interface, it can
    /// be passed to LabelConfig as the wrapped object.
    /// </summary>
    public class LabelConfigData : IGipsLabelConfiguration
    {
        /// <summary>
        /// Fields left unassigned keep the C# defaults: false, 0, null, or the first enum value
        /// with numeric 0.
        /// </summary>
        private bool isMText;
        private short positionNo;
        private double xOffset;
        /// <summary>
        /// The Eff values are stored independently of the offsets and heights they sit next to.
        /// Nothing in this class computes them, so they hold whatever was last assigned, or 0.
        /// </summary>
        private double xOffsetEff;
        private double yOffset;
        private double yOffsetEff;
        private short? nr;
        /// <summary>
        /// Null until the first read; the ListLabelContent getter creates the list on demand.
        /// </summary>
        private List<LabelContent> listLabelContent;
        private AcadLayer alayer;
        
        private string name;
        private string kommentar;
        private short colorIndex;
        private string content;
        private string contentType;
        private EGipsColoringPart coloringPart;
        /// <summary>
        /// Backs the Layer name string. It is separate from the AcadLayer object kept in alayer.
        /// </summary>
        private string layername;
        private EGipsMTextAttachment mptAttachment;
        private bool mptBackgroundFill;
        private bool mptNotUseBackgroundColor;
        private short? mptBackgroundFillColor;
        private double? mptBackgroundScaleFactor;
        private short? mptBackgroundTransparency;
        private double mptLineSpacingFactor;
        private short mptLineSpacingStyle;
        private double mtpTextHeight;
        private double mtpTextHeightEff;
        private string mtpTextStyle;
        private string nameObjektkonfiguration;
        private int? objektkonfigurationId;        
        private EGipsTextAttachment tpAttachment;
        private double tpHeight;
        private double tpHeightEff;
        private string tpTextStyle;
        private double tpWidthFactor;
        /// <summary>
        /// The only stored angle. Angle reads and writes it through a conversion, so setting either
        /// property changes both.
        /// </summary>
        private int? winkel;

        public bool IsMText
        {
            get
            {
                return isMText;
            }

            set
            {
                isMText = value;
            }
        }

        public short PositionNo
        {
            get
            {
                return positionNo;
            }

            set
            {
                positionNo = value;
            }
        }

        public double XOffset
        {
            get
            {
                return xOffset;
            }

            set
            {
                xOffset = value;
            }
        }

        public double XOffsetEff
        {
            get
            {
                return xOffsetEff;
            }

            // Has a setter here, although LabelConfig exposes XOffsetEff as read-only.
            set
            {
                xOffsetEff = value;
            }
        }

        public double YOffset
        {
            get
            {
                return yOffset;
            }

            set
            {
                yOffset = value;
            }
        }

        public double YOffsetEff
        {
            get
            {
                return yOffsetEff;
            }

            set
            {
                yOffsetEff = value;
            }
        }

        public short? Nr
        {
            get
            {
                return nr;
            }

            set
            {
                nr = value;
            }
        }

        public List<LabelContent> ListLabelContent
        {
            get
            {
                // Because the list is created lazily, the getter never returns null, even after
                // null was assigned. The next read then starts a new empty list, so the Create
                // methods throw as soon as objects is non-empty.
                if (listLabelContent == null)
                    listLabelContent = new List<LabelContent>();
                return listLabelContent;
            }

            set
            {
                // The caller's list is stored by reference, so later changes to that list are seen
                // here.
                listLabelContent = value;
            }
        }

        public AcadLayer ALayer
        {
            get
            {
                return alayer;
            }

            set
            {
                alayer = value;
            }
        }

        
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Kommentar
        {
            get
            {
                return kommentar;
            }

            set
            {
                kommentar = value;
            }
        }

        public short ColorIndex
        {
            get
            {
                return colorIndex;
            }

            set
            {
                colorIndex = value;
            }
        }

        public string Content
        {
            get
            {
                return content;
            }

            set
            {
                content = value;
            }
        }

        public string ContentType
        {
            get
            {
                return contentType;
            }

            set
            {
                contentType = value;
            }
        }

        public EGipsColoringPart ColoringPart
        {
            get
            {
                return coloringPart;
            }

            set
            {
                coloringPart = value;
            }
        }

        public string Layer
        {
            get
            {
                return layername;
            }

            set
            {
                layername = value;
            }
        }

        public EGipsMTextAttachment MTPAttachment
        {
            get
            {
                return mptAttachment;
            }

            set
            {
                mptAttachment = value;
            }
        }

        public bool MTPBackgroundFill
        {
            get
            {
                return mptBackgroundFill;
            }

            set
            {
                mptBackgroundFill = value;
            }
        }

        public bool MTPNotUseBackgroundColor
        {
            get
            {
                return mptNotUseBackgroundColor;
            }

            set
            {
                mptNotUseBackgroundColor = value;
            }
        }

        public short? MTPBackgroundFillColor
        {
            get
            {
                return mptBackgroundFillColor;
            }

            set
            {
                mptBackgroundFillColor = value;
            }
        }

        public double? MTPBackgroundScaleFactor
        {
            get
            {
                return mptBackgroundScaleFactor;
            }

            set
            {
                mptBackgroundScaleFactor = value;
            }
        }

        public short? MTPBackgroundTransparency
        {
            get
            {
                return mptBackgroundTransparency;
            }

            set
            {
                mptBackgroundTransparency = value;
            }
        }

        public double MTPLineSpacingFactor
        {
            get
            {
                return mptLineSpacingFactor;
            }

            set
            {
                mptLineSpacingFactor = value;
            }
        }

        public short MTPLineSpacingStyle
        {
            get
            {
                return mptLineSpacingStyle;
            }

            set
            {
                mptLineSpacingStyle = value;
            }
        }

        public double MTPTextHeight
        {
            get
            {
                return mtpTextHeight;
            }

            set
            {
                mtpTextHeight = value;
            }
        }

        public double MTPTextHeightEff
        {
            get
            {
                return mtpTextHeightEff;
            }

            set
            {
                mtpTextHeightEff = value;
            }
        }

        public string MTPTextStyle
        {
            get
            {
                return mtpTextStyle;
            }

            set
            {
                mtpTextStyle = value;
            }
        }

        public string Objektkonfiguration
        {
            get
            {
                return nameObjektkonfiguration;
            }

            set
            {
                nameObjektkonfiguration = value;
            }
        }

        public int? ObjektkonfigurationId
        {
            get
            {
                return objektkonfigurationId;
            }

            set
            {
                objektkonfigurationId = value;
            }
        }

        public Gips7Classes Objekttyp
        {
            get
            {
                // A fixed value with no setter; every instance reports otLabel.
                return Gips7Classes.otLabel;
            }            
        }

        public EGipsTextAttachment TPAttachment
        {
            get
            {
                return tpAttachment;
            }

            set
            {
                tpAttachment = value;
            }
        }

        public double TPHeight
        {
            get
            {
                return tpHeight;
            }

            set
            {
                tpHeight = value;
            }
        }

        public double TPHeightEff
        {
            get
            {
                return tpHeightEff;
            }

            set
            {
                tpHeightEff = value;
            }
        }

        public string TPTextStyle
        {
            get
            {
                return tpTextStyle;
            }

            set
            {
                tpTextStyle = value;
            }
        }

        public double TPWidthFactor
        {
            get
            {
                return tpWidthFactor;
            }

            set
            {
                tpWidthFactor = value;
            }
        }

        public int? Winkel
        {
            get
            {
                return winkel;
            }

            set
            {
                winkel = value;
            }
        }

        public double? Angle
        {
            get
            {
                // Winkel holds degrees and Angle gives radians. The constant equals π/180, so
                // Winkel 90 reads as about 1.5708, and a null Winkel reads as null.
                return this.winkel.HasValue ? 0.017453292519943295 * this.winkel.GetValueOrDefault() : new double?();
            }

            set
            {
                if (value.HasValue)
                    this.Winkel = new int?((int)Math.Round(value.Value * 180.0 / Math.PI));
                else
                    this.Winkel = new int?();
            }
        }

        /// <summary>
        /// An auto-property with a hidden backing field, unlike the explicit fields above; it is
        /// false by default.
        /// </summary>
        public bool Rahmen
        {
            get; set;
        }
    }
}
