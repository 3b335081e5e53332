/*
 * Wraps an RtfPicture in an RTF shape, read from and written to a \shppict destination.
 * ReadContent gathers the picprop shape parameters and the shplid value. It then passes the first
 * unhandled keyword after \pict back to the picture, so the picture reads its own data. A
 * \nonshppict alternative is parsed into a separate picture that WriteContent never writes. Attach
 * sizes the picture through RegisterColors before the base attach, and WriteContent then writes
 * the shape properties, the image properties and the hex data.
 */
using System.Drawing;
using GrapeCity.Documents.Drawing;

namespace C1.Word.Objects
{
    /// <summary>
    /// Provides access to RTF picture shape layer.
    /// </summary>
    public class RtfPictureShape : RtfShape, IDocumentContent, IContent, IParagraphContent
    {
        /// <summary>
        /// Holds the picture read from a \nonshppict group; it is parsed but never written back.
        /// </summary>
        RtfPicture _nonshpPicture;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RtfPictureShape"/> class.
        /// </summary>
        /// <param name="img">Initial picture image.</param>
        /// <param name="width">Specific image width.</param>
        /// <param name="height">Specific image height.</param>
        public RtfPictureShape(GrapeCity.Documents.Drawing.Image img, float width = -1, float height = -1)
            : this(null, img, width, height)
        { }
        /// <summary>
        /// With a null image, Picture stays null. A negative width or height, the default -1,
        /// leaves that dimension automatic so it is filled later by RegisterColors.
        /// </summary>
        internal RtfPictureShape(RtfObject owner, GrapeCity.Documents.Drawing.Image img, float width, float height)
            : this(owner)
        {
            if (img == null)
                return;

            Picture = new RtfPicture(img);
            if (width >= 0)
            {
                Picture.Width = width;
            }
            if (height >= 0)
            {
                Picture.Height = height;
            }
        }
        internal RtfPictureShape(RtfObject owner)
            : base(owner)
        {
            Initialize();
        }

        void Initialize()
        {
            // Every shape of this kind is marked as a picture frame, and Picture starts as null
            // until an image or a \pict keyword is supplied.
            ShapeType = ExtendedCode.PictureFrame;
            Picture = null;
        }

        internal override void ReadContent(RtfReader r)
        {
            RtfParamCollection paprm = null;

            int level = r.Level;
            while (r.ReadNextContent(false, false))
            {
                switch (r.TokenType)
                {
                    case RtfTokenType.Keyword:
                        switch (r.TokenTag)
                        {
                            case "pict":
                                // Only creates the picture here; its data is read when the first
                                // unhandled keyword arrives in the default branch.
                                Picture = new RtfPicture(this);
                                break;
                            case "nonshppict":
                                _nonshpPicture = new RtfPicture(this);
                                _nonshpPicture.ReadRtf(r);
                                break;
                            case "picprop":
                                paprm = new RtfParamCollection(this);
                                break;
                            case "sp":
                                // Shape parameters are read only when a preceding \picprop has
                                // created the collection; otherwise \sp is ignored.
                                if (paprm != null)
                                    paprm.ReadRtf(r);
                                break;
                            default:
                                // The first unhandled keyword while the picture still has no image
                                // starts reading its data. Once the image is loaded, further
                                // unknown keywords are skipped.
                                if ((Picture != null) && (Picture.Image == null))
                                {
                                    if (paprm != null)
                                        ShapeProperties = paprm;

                                    // Pushes the current token back so Picture.ReadRtf reads it
                                    // first, for example the blip keyword that sets its format.
                                    r.SetReuseCurrent(true);
                                    Picture.ReadRtf(r);
                                }
                                else
                                {
                                    RtfDocumentSection.SkipToken(r);
                                }
                                break;
                        }
                        break;
                    case RtfTokenType.Value:
                        RtfPropertyToken k = (RtfPropertyToken)r.TokenValue;
                        if (r.TokenTag == "shplid")
                            ShapeKey = k.Value;
                        else
                            RtfDocumentSection.SkipToken(r);
                        break;
                    case RtfTokenType.GroupStart:
                        RtfGroupToken ge = (RtfGroupToken)r.TokenValue;
                        // Leaving the starting group level with LastKey ends the shape.
                        if ((level > r.Level) && ge.LastKey)
                            return;
                        break;
                    case RtfTokenType.Binary:
                        break;
                    case RtfTokenType.GroupEnd:
                        break;
                    case RtfTokenType.Text2:
                        break;
                    default:
                        RtfDocumentSection.SkipToken(r);
                        break;

                }

            }
        }

        internal override void WriteContent(RtfWriter w)
        {
            w.BeginDestination();
            w.WriteKeyword("shppict");

            w.BeginGroup();
            w.WriteKeyword("pict");

            w.BeginDestination();
            w.WriteKeyword("picprop");
            w.WriteControlWord("shplid", ShapeKey);

            // Writes the base shape parameters, with pib and fFilled removed by the override
            // below.
            ShapeProperties.WriteRtf(w);
            w.EndGroup();

            ImageEncoding imageformat = Picture.ImageFormat;
            Picture.WriteImageProperties(w, imageformat);
            Picture.WriteImageData(w, imageformat);

            // The three EndGroup calls close, innermost first, the picprop, pict and shppict
            // groups.
            w.EndGroup();
            w.EndGroup();
        }

        #region IDocumentContent Members
        internal override void ReadXml(System.Xml.XmlReader r)
        {
        }
        internal override void WriteXml(System.Xml.XmlWriter w)
        {
        }

        #endregion

        #region IContent Members

        /// <summary>
        /// Gets a value indicating whether content is empty or not.
        /// </summary>
        public override bool IsEmpty
        {
            get { return ((Picture == null) || Picture.IsEmpty); }
        }

        internal override void Reset()
        {
            base.Reset();

            Initialize();
        }
        internal override void Attach(C1WordDocument document)
        {
            // Needs a non-null Picture. RegisterColors fills automatic sizes before the base
            // attach runs.
            Picture.RegisterColors(document);

            base.Attach(document);
        }
        #endregion

        /// <summary>RTF shape parameters.</summary>
        internal override RtfParamCollection ShapeProperties {
            get {
                RtfParamCollection paprm = base.ShapeProperties;
                // Strips pib and fFilled from the collection the base returns each time it is
                // read, so they are never written for this shape.
                paprm.Remove("pib");
                paprm.Remove("fFilled");
                return paprm;
            }
            set{
                base.ShapeProperties = value;
            }
        }
    }
}
