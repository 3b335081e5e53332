/*
 * Base class for RTF field objects and the parser that turns an RTF field group into the matching
 * subclass. ParseField reads tokens until the field's group closes. The instruction text picks the
 * subclass and supplies its switch value and merge-format flag. The fldrslt group is then read by
 * the created field, or by a hyperlink as its content. The fldedit, fldlock and insrsid values
 * read before the instruction text are copied onto the field when it is created.
 */
using System;

namespace C1.Word.Objects
{
    /// <summary>
    /// Represents the base class of RTF fields.
    /// </summary>
    public abstract class RtfField : RtfObject
    {
        #region ** fields
        /// <summary>
        /// Each constructor increments this shared counter, so fields get distinct ids until
        /// ParseField replaces the id.
        /// </summary>
        internal static int InstanceCounter = 0xF618A0;
        private string _instr;
        private bool _pre;
        private bool _edit;
        private bool _lock;
        private int _opId;
        private SextState _crst;
        #endregion

        #region ** init
        internal RtfField()
        {
            this._opId = ++InstanceCounter;
        }

        internal RtfField( RtfObject owner )
            : base( owner )
        {
            this._opId = ++InstanceCounter;
        }
        #endregion

        #region ** object model
        /// <summary>
        /// Exposes the id in _opId under a name that hides the base member.
        /// </summary>
        internal new int OwnerDocument
        {
            get
            {
                return _opId;
            }
        }

        internal virtual string Switches
        {
            get
            {
                // An unset value reads as an empty string, never null.
                if ( this._instr == null )
                    return "";
                return _instr;
            }
            set
            {
                _instr = value;
            }
        }

        internal virtual bool MergeFormat
        {
            get
            {
                return _pre;
            }
        }

        internal virtual bool Editable
        {
            get
            {
                return _edit;
            }
        }

        internal virtual bool Locked
        {
            get
            {
                return _lock;
            }
        }

        internal new SextState ShapeKey
        {
            get
            {
                return this._crst;
            }
            set
            {
                this._crst = value;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return base.ToString();
        }
        #endregion

        #region ** parse

        internal static RtfField ParseField( RtfReader docReader, RtfObject owner )
        {
            int opId = -1;
            bool readOnly = false;
            bool locked = false;
            RtfField field = null;

            // Depth on entry; a closing group token below it ends the field.
            int level = docReader.Level;
            while ( docReader.ReadNextContent( false, false ) )
            {
                switch ( docReader.TokenType )
                {
                    case RtfTokenType.Value:
                        RtfPropertyToken rtg = ( RtfPropertyToken )docReader.CurrentToken;
                        switch ( docReader.Keyword )
                        {
                            // Font and character-set values inside the field are ignored.
                            case "langfe":
                            case "af":
                            case "f":
                            case "cs":
                                continue;
                            // The numeric text selects a culture for the reader state, which is
                            // then saved; non-numeric text leaves the culture unchanged.
                            case "lang":
                                int val;
                                if ( !int.TryParse( docReader.Text, out val ) )
                                    continue;
                                System.Globalization.CultureInfo cult = C1WordDocument.GetCulture( val );
                                docReader.State.CurrentCulture = cult;
                                docReader.SaveState();
                                continue;

                            case "insrsid":
                                // Kept for the field id set when the instruction is parsed.
                                opId = rtg.Value;
                                continue;

                            default:
                                // Any other valued keyword is skipped with its data.
                                RtfDocumentSection.SkipToken( docReader );
                                continue;
                        }
                    case RtfTokenType.Keyword:
                        switch ( docReader.Keyword )
                        {
                            case "fldinst":
                            case "hich":
                            case "dbch":
                                continue;
                            // A hyperlink reads the result as its content; other fields reach
                            // field.ReadRtf through the break, and with no field yet the token is
                            // ignored.
                            case "fldrslt":
                                // empty fldrslt allowed
                                if ( field is RtfHyperlink )
                                {
                                    ( ( RtfHyperlink )field ).ReadContent( docReader );
                                    continue;
                                }
                                break;
                            case "fldedit":
                                // fldedit and fldlock only set local flags; they reach the field
                                // when the instruction text creates it.
                                readOnly = true;
                                continue;
                            case "fldlock":
                                locked = true;
                                continue;
                            default:
                                RtfDocumentSection.SkipToken( docReader );
                                continue;
                        }
                        if ( field == null )
                            continue;
                        field.ReadRtf( docReader );
                        continue;
                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        RtfGroupToken rtg3 = ( RtfGroupToken )docReader.CurrentToken;
                        // Returns once a closing brace takes the depth below the entry level; the
                        // field may still be null.
                        if ( level <= docReader.Level || !rtg3.IsClosed )
                            continue;
                        return field;

                    case RtfTokenType.Text2: // content
                        // Instruction text; text made only of whitespace is ignored.
                        string instr = docReader.Text.Trim();
                        if ( instr.Length <= 0 )
                            continue;

                        bool flag = false;
                        // The pattern searched is the single-backslash merge-format switch. The
                        // doubled backslash that WriteRtf puts before it is trimmed with the spaces.
                        int index = instr.IndexOf( "\\* MERGEFORMAT" );
                        if ( index != -1 )
                        {
                            // For example, PAGE \* MERGEFORMAT leaves PAGE with the merge-format
                            // flag set.
                            instr = instr.Substring( 0, index ).TrimEnd( '\\', ' ' );
                            flag = true;
                        }

                        // Switches holds only the value of the first switch, without the switch
                        // letter and quotes: \@ "dd.MM.yyyy" gives dd.MM.yyyy.
                        string opt = String.Empty;
                        index = instr.IndexOf( "\\" );
                        // The length check keeps Substring in range when the backslash is the last
                        // character.
                        if ( index != -1 && index + 1 < instr.Length )
                        {
                            opt = instr.Substring( index + 2 ).Trim( new char[] { ' ', '"' } );
                        }

                        // hyperlink
                        if ( instr.StartsWith( "HYPERLINK" ) )
                        {
                            bool isAnchor = false;
                            field = new RtfHyperlink( owner );

                            // Nine characters is the length of HYPERLINK. A leading \l marks a
                            // bookmark anchor, kept in ShapeKey, so HYPERLINK \l "Intro" gives
                            // target Intro with the anchor flag set.
                            string target = instr.Substring( 9 ).Trim();
                            if ( target.StartsWith( "\\l" ) )
                            {
                                target = target.Substring( 2 );
                                isAnchor = true;
                            }

                            ( ( RtfHyperlink )field ).Target = target.Trim( new char[] { ' ', '"' } );
                            ( ( RtfHyperlink )field ).ShapeKey = isAnchor;
                        }
                        else if ( instr.StartsWith( "SHAPE" ) )
                        {
                            // requires only for his field result
                        }
                        else if ( instr.StartsWith( "TOC" ) )
                        {
                            // TOC field
                            RtfTocField tf = new RtfTocField( owner );
                            // The TOC field is registered on the enclosing SDT content, which is
                            // the owner itself or the owner's SdtOwner, if there is one.
                            RtfSdtContent cont = owner is RtfSdtContent ? ( RtfSdtContent )owner : owner.SdtOwner;
                            if ( cont != null )
                                cont.TocField = tf;
                            field = tf;
                        }
                        else if ( instr.StartsWith( "PAGEREF" ) )
                        {
                            field = new RtfPageRefField( owner );
                        }
                        else if ( instr.StartsWith( "PAGE" ) )
                        {
                            // Reached only for text not starting with PAGEREF, which this test
                            // would also match.
                            field = new RtfPageField( owner );
                        }
                        else if ( instr.StartsWith( "NUMPAGES" ) )
                        {
                            field = new RtfNumPagesField( owner );
                        }
                        else if ( instr.StartsWith( "DATE" ) )
                        {
                            field = new RtfDateField( owner );
                        }
                        else if ( instr.StartsWith( "TIME" ) )
                        {
                            field = new RtfTimeField( owner );
                        }
                        else if ( instr.StartsWith( "FILENAME" ) )
                        {
                            field = new RtfFileNameField( owner );
                        }
                        else
                        {
                            // Unrecognised instructions skip the token; no field is created here.
                            RtfDocumentSection.SkipToken( docReader );
                        }

                        if ( field == null )
                            continue;

                        // Fields that parse instructions receive the text split on single spaces:
                        // DATE \@ "d" gives three items.
                        if ( field is IFieldInstruction )
                            ( ( IFieldInstruction )field ).LoadFromArray( instr.Trim().Split( new char[] { ' ' } ) );

                        // Gathered settings are copied onto the field; the id becomes the insrsid
                        // value, or -1 if none was read, replacing the counter value.
                        field._instr = opt;
                        field._pre = flag;
                        field._edit = readOnly;
                        field._lock = locked;
                        field._opId = opId;
                        continue;

                    case RtfTokenType.Binary:
                        continue;
                }
                // Tokens of other types are skipped.
                RtfDocumentSection.SkipToken( docReader );
            }

            // Input ran out before the group closed, so whatever field was built is returned.
            return field;
        }
        #endregion
    }
}
