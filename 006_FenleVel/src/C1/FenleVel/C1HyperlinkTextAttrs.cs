using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml;
using System.IO.Compression;
using System.Xml.Serialization;

using C1.FenleVel.Serialization;

namespace C1.FenleVel
{
    /// <summary>
    /// Represents attributes for text of hyperlink.
    /// </summary>
    [C1ClassSerialization(true)]
    public class C1HyperlinkTextAttrs : C1HyperlinkAttrs, NativeSerialization.IC1NativeSerializable
    {
        [XmlAttribute("Underline")][DefaultValue(  false )]private         bool            _underline = default(  bool );

        /// <summary>
        /// The internal value bit used in native serialization or some other privacy methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]internal const     int LegacyBackColorKey = 1;
        const int BackColorKey = 1;

        const int ForeColorKey = 2;

        const int UnderlineKey = 3;

        [XmlAttribute("BackColor")]
        private Color _backColor = Color.Empty;

        [XmlAttribute("ForeColor")]
        private Color _foreColor = Color.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HyperlinkTextAttrs"/> class.
        /// </summary>
        public C1HyperlinkTextAttrs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HyperlinkTextAttrs"/> class.
        /// </summary>
        /// <param name="backColor">The background color.</param>
        /// <param name="foreColor">The foreground color.</param>
        /// <param name="underline">Indicates whether the hyperlink text is underlined.</param>
        public C1HyperlinkTextAttrs(Color backColor, Color foreColor, bool underline)
        {
            _backColor = backColor;
            _foreColor = foreColor;
            _underline = underline;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HyperlinkTextAttrs"/> class.
        /// </summary>
        /// <param name="underline">Indicates whether the hyperlink text is underlined.</param>
        public C1HyperlinkTextAttrs(bool underline)
        {
            _underline = underline;
        }

        //--------------------------------------------------------------------//
        // NativeSerialization


        #region native

        internal virtual void NS_Serialize(NativeWriter binder)
        {
            // Property keys 1, 2 and 3 must match the cases in NS_DeserializeProp; a value equal
            // to its default is not written, so a reader keeps the field initializer for any key
            // that is absent.
            binder.WriteColorPropertyIfChanged(1, _backColor, Color.Empty);
            binder.WriteColorPropertyIfChanged(2, _foreColor, Color.Empty);
            binder.WriteBoolPropertyIfChanged(3, _underline, false);
        }

        internal virtual void NS_Deserialize(NativeReader xdat)
        {
            // Each property is preceded by a boolean marker; reading stops at the first false
            // marker, so an empty stream leaves every field at its default.
            while (xdat.ReadBool())
            {
                NS_DeserializeProp(xdat);
            }
        }

        internal virtual void NS_DeserializeProp(NativeReader xdat)
        {
            // The position read here selects which field follows. An unknown key matches no case
            // and its value is not consumed, so the keys written in NS_Serialize must stay within
            // 1 to 3.
            int      bindex = xdat.Position;
            switch (bindex)
            {
                case 1:
                    _backColor = xdat.ReadColor();
                    break;

                case 2:
                    _foreColor = xdat.ReadColor();
                    break;

                case 3:
                    _underline = xdat.ReadFlag();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Determines whether <see cref="BackColor"/> property is different from <see cref="Color.Empty"/> value.
        /// </summary>
        /// <returns>true if BackColor property does not equal Color.Empty; otherwise, false.</returns>
        protected bool ShouldSerializeBackColor()
        {
            return !Utils.IsColorEmpty(_backColor);
        }

        /// <summary>
        /// Determines whether <see cref="ForeColor"/> property is different from <see cref="Color.Empty"/> value.
        /// </summary>
        /// <returns>true if ForeColor property does not equal Color.Empty; otherwise, false.</returns>
        protected bool ShouldSerializeForeColor()
        {
            return !Utils.IsColorEmpty(_foreColor);
        }

        //----------------------------------------------------------------------------
        // Methods (protected)


        /// <summary>
        /// Returns whether the instance is default.
        /// </summary>
        /// <returns>Whether the instance is default.</returns>
        protected override bool IsDefault()
        {
            // An instance counts as default only when both colours are empty and underline is off,
            // which matches the values NS_Serialize skips writing.
            return Utils.IsColorEmpty(this._backColor) && Utils.IsColorEmpty(this._foreColor) && !this._underline;
        }

        //----------------------------------------------------------------------------
        // Methods (internal)


        /// <summary>
        /// Creates attributes from the combination of the current instance and the specified.
        /// </summary>
        /// <param name="other">The attributes to combine.</param>
        /// <returns>The attributes represented the combination.</returns>
        internal override C1HyperlinkAttrs Merge(C1HyperlinkAttrs other)
        {
            // When other is null or of another attribute type, this instance is returned unchanged
            // rather than a copy.
            C1HyperlinkTextAttrs attrs = other as C1HyperlinkTextAttrs;
            if (attrs == null)
            {
                return this;
            }
            // When every field is already set, other cannot contribute anything, so this instance
            // is returned without allocating a new one.
            if (!Utils.IsColorEmpty(this._backColor) && !Utils.IsColorEmpty(this._foreColor) && (this._underline))
            {
                return this;
            }
            // Colours set on this instance take precedence and only empty ones are filled from
            // other. For example, NormalDefault merged with HoverDefault gives an empty back
            // colour, a blue fore colour and underline on.
            Color cfirst = (Utils.IsColorEmpty(this._backColor)) ? attrs._backColor : this._backColor;
            Color cfirst2 = (Utils.IsColorEmpty(this._foreColor)) ? attrs._foreColor : this._foreColor;
            // Underline can only be turned on by a merge, never off: the result is underlined if
            // either side is.
            bool underline = this._underline || attrs.Underline;
            return new C1HyperlinkTextAttrs(cfirst, cfirst2, underline);
        }

        //----------------------------------------------------------------------------
        // Methods (public)
        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary> 
        /// <param name="obj">Another object to compare to. </param>
        /// <returns>
        /// true if obj and this instance are the same type and represent
        /// the same value; otherwise, false.
        /// </returns>
		public override bool Equals(Object obj)
        {
            C1HyperlinkTextAttrs attrs = obj as C1HyperlinkTextAttrs;
            if (attrs != null)
            {
                // Colours are compared with Color equality, so a named colour and an ARGB colour
                // with the same components are not equal here, although both count as set.
                return attrs._backColor == this._backColor && attrs._foreColor == this._foreColor && attrs._underline == this._underline;
            }
            // Objects of any other type fall back to reference equality in the base class.
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary> 
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // XOR combines the three hashes, so equal instances always produce equal hash codes as
            // Equals requires.
            return this._backColor.GetHashCode() ^ this._foreColor.GetHashCode() ^ this._underline.GetHashCode();
        }

        //----------------------------------------------------------------------------

        /// <summary>
        /// Gets the background color.
        /// </summary>
        /// <value>The background color.</value>
        public Color BackColor
        {
            get
            {
                return this._backColor;
            }
        }

        /// <summary>
        /// Gets the foreground color.
        /// </summary>
        /// <value>The foreground color.</value>
        public Color ForeColor
        {
            get
            {
                return this._foreColor;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the hyperlink is underlined.
        /// </summary>
        /// <value><c>true</c> if underline; otherwise, <c>false</c>.</value>
        public bool Underline
        {
            get
            {
                return this._underline;
            }
        }
        /// <summary>
        /// Gets the default attributes used for visited hyperlink.
        /// </summary>
        /// <value>The default attributes used for visited hyperlink.</value>
        public static C1HyperlinkTextAttrs VisitedDefault
        {
            get
            {
                return _visitedDefault;
            }
        }
        /// <summary>
        /// Gets the default attributes used for normal hyperlink.
        /// </summary>
        /// <value>The default attributes used for normal hyperlink.</value>
        public static C1HyperlinkTextAttrs NormalDefault
        {
            get
            {
                return _normalDefault;
            }
        }
        /// <summary>
        /// Gets the default attributes used for hovered hyperlink.
        /// </summary>
        /// <value>The default attributes used for hovered hyperlink.</value>
        public static C1HyperlinkTextAttrs HoverDefault
        {
            get
            {
                return _hoverDefault;
            }
        }

        //----------------------------------------------------------------------------
        // internal members

        static C1HyperlinkTextAttrs _visitedDefault = new C1HyperlinkTextAttrs(Color.Empty, Color.Magenta, false);
        /// <summary>
        /// These shared instances are returned directly by the static properties, and no public
        /// member can change their fields.
        /// </summary>
        static C1HyperlinkTextAttrs _normalDefault = new C1HyperlinkTextAttrs(Color.Empty, Color.Blue, false);
        /// <summary>
        /// This gives empty back and fore colours with underline on, so when merged it adds only
        /// underlining to the other attributes.
        /// </summary>
        static C1HyperlinkTextAttrs _hoverDefault = new C1HyperlinkTextAttrs(underline: true);

        /// <summary>
        /// The interface is implemented explicitly so that the virtual NS_ methods do the work and
        /// subclasses can extend serialization by overriding them.
        /// </summary>
        void NativeSerialization.IC1NativeSerializable.Serialize(NativeWriter builder)
        {
            NS_Serialize(builder);
        }

        void NativeSerialization.IC1NativeSerializable.Deserialize(NativeReader extractor)
        {
            NS_Deserialize(extractor);
        }
    }
}
