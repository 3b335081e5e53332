/*
 * Holds the public end-user texts: captions, export format names, page range, barcode, password
 * and parameter messages. It also holds the same internal error messages as DevStrings, with the
 * same names, order and English texts. Every property passes its own getter's MethodBase and an
 * English text to StringsManager.GetString and returns the result on each read. Properties from
 * Error through ParameterInvalidValue carry EndUserLocalizeOptions and the ones after them do not.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace C1.Document
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Strings
    {
        /// <summary>
        /// Shared static storage behind ResourceManager; it is null until some code assigns the
        /// property.
        /// </summary>
        static ResourceManager s_ResourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                return s_ResourceManager;
            }
            set
            {
                s_ResourceManager = value;
            }
        }

        public static CultureInfo UICulture
        {
            get
            {
                // Reads the current thread's UI culture on every call, so a culture switch is
                // reflected at once. DesignStrings.UICulture instead keeps the first value it
                // reads.
                return CultureInfo.CurrentUICulture;
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string Error
        {
            get
            {
                // Because GetCurrentMethod runs inside the accessor, GetString receives get_Error
                // declared on Strings. A same-named getter in another class reaches it as a
                // different method.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string Warning
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Warning");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string DefaultPrintJobName
        {
            get
            {
                // A default name rather than a message; the English text has no placeholders, so
                // it can be used without formatting.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1Document");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string Null
        {
            get
            {
                // The English text here is the word Null, not a null reference, so it is meant for
                // display wherever a missing value is shown.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Null");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeSupplementSpacingOutOfRange
        {
            get
            {
                // This text and the BarHeight and NarrowBarWidth texts below all say "greater than
                // 0", so by their wording zero itself is already out of range.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "SupplementSpacing should be greater than 0.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeAreaTooSmall
        {
            get
            {
                // {0} sits inside brackets, so formatting with "123" gives "Barcode [123] cannot
                // be drawn within specified bounds.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Barcode [{0}] cannot be drawn within specified bounds.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeBarHeightOutOfRange
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "BarHeight should be greater than 0.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeNarrowBarWidthOutOfRange
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "NarrowBarWidth should be greater than 0.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeNarrowWideRatioOutOfRange
        {
            get
            {
                // By the stated rule, 0 and 2.5 are acceptable ratios while 1 and 3.5 are not,
                // since the only allowed values are 0 or a number from 2 to 3.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "NarrowWideRatio is out of range (should be 0 or between 2 and 3).");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string BarCodeErrorInvalidData
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid barcode data.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PageRangeInvalidRange
        {
            get
            {
                // Covers one range written backwards, such as 7-5. A range like 5-5 meets the
                // "less or equal" wording and does not match this message.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The first page number must be less or equal than last.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PageRangeSyntaxError
        {
            get
            {
                // The escaped quotes wrap the rejected input, so formatting "1-x" gives "\"1-x\"
                // specifies invalid page range, use the form 1, 5-7, 12-".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "\"{0}\" specifies invalid page range, use the form 1, 5-7, 12-");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PageRangeOutOfRange
        {
            get
            {
                // {1} is the upper page bound. Formatting "3-12" and 10 gives "\"3-12\" specifies
                // invalid page range, it should contain page numbers from 1 to 10".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "\"{0}\" specifies invalid page range, it should contain page numbers from 1 to {1}");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PageRangeAllPages
        {
            get
            {
                // A one-word caption with no placeholders, distinct from the page-range error
                // messages above it.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "All");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PdfOptionsErrorOwnerPwdMismatch
        {
            get
            {
                // The owner and user variants differ only in which password they name. Each
                // reports that two typed copies of the same password differ.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Owner passwords you typed do not match.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PdfOptionsErrorUserPwdMismatch
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "User passwords you typed do not match.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string PdfOptionsRestrictionsWarning
        {
            get
            {
                // A yes/no question rather than an error, and it has no placeholders.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "If owner password is not specified, any document restrictions will be ignored. Do you want to continue?");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSInvalidParameters
        {
            get
            {
                // No placeholders, so the text does not say which parameter was invalid.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Report cannot be generated because invalid parameters were specified.");
            }
        }

        /// <summary>
        /// The SSRS names partly repeat the generic Export texts. SSRSExportPdf and ExportPdf both
        /// give "Adobe PDF", and SSRSExportExcel and ExportXls both give "Microsoft Excel".
        /// SSRSExportCsv is "CSV" while ExportCsv is "Comma Separated Values". Each has its own
        /// getter, so each reaches GetString separately.
        /// </summary>
        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportCsv
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "CSV");
            }
        } 
        
        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportPdf
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Adobe PDF");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportExcel
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Microsoft Excel");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportXlsx
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Excel");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportWord
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Microsoft Word");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportDocx
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Word");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportBmp
        {
            get
            {
                // The SSRS image names are singular ("Bmp image"), while the ExportBmp-style texts
                // further down use plural, upper-case forms ("BMP images").
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Bmp image");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportEmf
        {
            get
            {
                // "Enhanced metafile" here differs from ExportEmf's "Compressed metafiles";
                // changing one does not change the other.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Enhanced metafile");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportGif
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Gif image");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportJpeg
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Jpeg image");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportPng
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Png image");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportTiff
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Tiff image");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SSRSExportMhtml
        {
            get
            {
                // The only SSRS export name that puts its file format in parentheses.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Web archive (MHTML)");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportGif
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "GIF images");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportJpeg
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "JPEG images");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportPng
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "PNG images");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportBmp
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "BMP images");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportTiff
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "TIFF images");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportEmf
        {
            get
            {
                // The English text says "Compressed metafiles" even though the property is named
                // for EMF.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Compressed metafiles");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportPdf
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Adobe PDF");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportC1Pdf
        {
            get
            {
                // ExportC1Pdf has the same English text as ExportPdf, so a list offering both
                // shows two identical captions unless GetString returns different texts for the
                // two getters.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Adobe PDF");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportHtml
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "HTML document");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportRtf
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "RTF document");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportDocx
        {
            get
            {
                // Same English text as SSRSExportDocx, and ExportXlsx below likewise matches
                // SSRSExportXlsx.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Word");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportXls
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Microsoft Excel");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportXlsx
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Open XML Excel");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ExportCsv
        {
            get
            {
                // Spells the format out in full, where SSRSExportCsv uses only the abbreviation.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Comma Separated Values");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string SaveAsFmt
        {
            get
            {
                // {0} takes a format caption, so formatting with the value of ExportHtml gives
                // "Save as HTML document".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Save as {0}");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ParameterCanNotBeNull
        {
            get
            {
                // {0} is the parameter's name. This text and ParameterCanNotBeEmpty below differ
                // only in null versus empty.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value of [{0}] parameter cannot be null.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ParameterCanNotBeEmpty
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value of [{0}] parameter cannot be empty.");
            }
        }

        [Util.Localization.EndUserLocalizeOptions()]
        public static string ParameterInvalidValue
        {
            get
            {
                // Four placeholders fill in a fixed order. The arguments "Count", "Int32",
                // "String" and "abc" give "Parameter [Count] has [Int32] type, [String](abc)
                // cannot be used as parameter value.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Parameter [{0}] has [{1}] type, [{2}]({3}) cannot be used as parameter value.");
            }
        }

        public static string HtmlFilterFileNameIsEmpty
        {
            get
            {
                // GetString receives accessors declared on Strings from here on, not on
                // DevStrings. The same-named entries in the two classes reach it as different
                // methods.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "HtmlFilter requires not empty FileName if SingleFile is false.");
            }
        }
        public static string DocumentSourceBusy
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The {0} is busy.");
            }
        }
        public static string InvalidString
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "String [{0}] does not represent an instance of type [{1}].");
            }
        }
        public static string ObjectAlreadyAddedToDocument
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Object already added to the document.");
            }
        }
        public static string NameAlreadyExists
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] with name [{1}] already exists.");
            }
        }
        public static string NameCantBeNullOrEmpty
        {
            get
            {
                // Has only the item kind in {0}; the rejected name does not appear because it is
                // null or empty.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Name of [{0}] can not be null or empty.");
            }
        }
        public static string ItemAlreadyHasOwner
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The item already has the owner.");
            }
        }
        public static string AliasAlreadyUsed
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Alias [{0}] cannot be used for type [{1}] because it is already used.");
            }
        }
        public static string IdAlreadyUsed
        {
            get
            {
                // {0} uses default formatting, so an integer id 42 with type "Font" gives "Id [42]
                // cannot be used for type [Font] because it is already used.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Id [{0}] cannot be used for type [{1}] because it is already used.");
            }
        }
        public static string TypeAlreadyAliased
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Alias [{0}] cannot be used for type [{1}] because this type already has a registered alias.");
            }
        }
        public static string InvalidBarCodeNone
        {
            get
            {
                // No placeholders; the property and enum value are named inside the text itself.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderBarCode.BarCodeType cannot be set to BarCodeType.None.");
            }
        }
        public static string CanNotResolveType
        {
            get
            {
                // Here the type comes first and the item second, the reverse of NameAlreadyExists,
                // where the item kind comes first.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] specified for [{1}] cannot be resolved.");
            }
        }
        public static string TypeNameNotSpecified
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] has no type specified.");
            }
        }
        public static string CannotSerializeObject
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot serialize object of type [{0}].");
            }
        }
        public static string NoParameterlessConstructor
        {
            get
            {
                // Formatting typeof(Uri) through String.Format writes Type.ToString(), the full
                // name, giving "Type [System.Uri] has no parameterless constructor.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] has no parameterless constructor.");
            }
        }
        public static string ReferenceAlreadyResolved
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Reference [{0}] already resolved.");
            }
        }
        public static string IC1SerializableNotSupported
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] does not support IC1Serializable interface.");
            }
        }

        public static string ExpectedEnumerationType
        {
            get
            {
                // Takes a single type argument, unlike InvalidString and CanNotResolveType, which
                // also name a second item.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] is not enumeration.");
            }
        }
        public static string IListNotSupported
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Type [{0}] does not support IList interface.");
            }
        }

        public static string ReadObjectError
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Exception during deserialize [{0}] node, error:\r\n{1}");
            }
        }

        public static string UnknownType
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Unknown type [{0}].");
            }
        }

        public static string PaginatedNotSupported
        {
            get
            {
                // {0} starts the sentence, so whatever is passed becomes its first word.
                // NonPaginatedNotSupported below has the same single slot and adds "non".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "{0} does not support Paginated mode of generation.");
            }
        }

        public static string NonPaginatedNotSupported
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "{0} does not support non Paginated mode of generation.");
            }
        }

        public static string CanNoCreatePrintJob
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Can not create print job for [{0}] printer.\r\nException:\r\n{1}");
            }
        }

        public static string PrintError
        {
            get
            {
                // Takes only the printer name: "Printer1" gives "Error while printing on
                // [Printer1] printer.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error while printing on [{0}] printer.");
            }
        }

        public static string DocumentLocationNotSpecified
        {
            get
            {
                // The property is named literally in the text rather than through {0}, so renaming
                // that property is not reflected in this message.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1SSRSDocumentSource.DocumentLocation property not specified.");
            }
        }

        public static string ChildRecNotFound
        {
            get
            {
                // X2 fixes a minimum width, not a maximum, so a code of 256 prints all its digits
                // as 0x100.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "[0x{0:X2}] record does not contain [0x{1:X2}] record.");
            }
        }

        public static string InvalidPaperSize
        {
            get
            {
                // Takes one value in {0} with no format specifier.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid paper size with code {0}.");
            }
        }

        public static string XlsFilterInvalidToleranceValue
        {
            get
            {
                // Names neither the field nor the rejected value, and has no placeholder to add
                // them through formatting.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value must be from [0] to [10]");
            }
        }
    }
}
