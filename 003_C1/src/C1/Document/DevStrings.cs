/*
 * Holds the error-message texts used inside C1.Document. Each read-only property calls
 * MethodBase.GetCurrentMethod(), which inside a getter yields that accessor (for example
 * get_UnknownType). It passes that accessor and an English message to StringsManager.GetString and
 * returns the result. Nothing is cached, so every read makes the call again. Renaming a property
 * changes the accessor handed to GetString. Texts with {0} or {1} are composite format strings and
 * must go through String.Format or a similar formatter to fill them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace C1.Document
{
    internal static class DevStrings
    {
        public static string HtmlFilterFileNameIsEmpty
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "HtmlFilter requires not empty FileName if SingleFile is false.");
            }
        }
        public static string DocumentSourceBusy
        {
            get
            {
                // {0} takes the name of the busy object, so formatting with "source" gives "The
                // source is busy.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "The {0} is busy.");
            }
        }
        public static string InvalidString
        {
            get
            {
                // {0} is the text that failed and {1} the target type. Formatting "abc" and
                // "Int32" gives "String [abc] does not represent an instance of type [Int32].".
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
                // The order of the arguments matters. The first goes where the kind of item is
                // named and the second where its name is, so swapping them produces a misleading
                // sentence.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "[{0}] with name [{1}] already exists.");
            }
        }
        public static string NameCantBeNullOrEmpty
        {
            get
            {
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
                // AliasAlreadyUsed, IdAlreadyUsed and TypeAlreadyAliased all take the alias or id
                // first and the type second. TypeAlreadyAliased differs only in blaming the type's
                // existing alias instead of the alias itself.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Alias [{0}] cannot be used for type [{1}] because it is already used.");
            }
        }
        public static string IdAlreadyUsed
        {
            get
            {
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
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "RenderBarCode.BarCodeType cannot be set to BarCodeType.None.");
            }
        }
        public static string CanNotResolveType
        {
            get
            {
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
                // The literal CR LF before {1} puts the inserted error text on its own line,
                // whatever Environment.NewLine is.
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
                // Carries two embedded CR LF pairs, so the printer name, the word Exception and
                // the text inserted for {1} end up on three separate lines.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Can not create print job for [{0}] printer.\r\nException:\r\n{1}");
            }
        }
        public static string PrintError
        {
            get
            {
                // Takes only the printer in {0}. Unlike CanNoCreatePrintJob, it has no slot for an
                // exception text.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Error while printing on [{0}] printer.");
            }
        }
        public static string DocumentLocationNotSpecified
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "C1SSRSDocumentSource.DocumentLocation property not specified.");
            }
        }
        public static string ChildRecNotFound
        {
            get
            {
                // X2 writes each code as at least two upper-case hex digits, so 9 and 60 give
                // "[0x09] record does not contain [0x3C] record.". The X format accepts only
                // integral values; String.Format throws FormatException for a double.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "[0x{0:X2}] record does not contain [0x{1:X2}] record.");
            }
        }
        public static string InvalidPaperSize
        {
            get
            {
                // {0} has no format specifier, so a numeric code is written in decimal: 256 gives
                // "Invalid paper size with code 256.".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Invalid paper size with code {0}.");
            }
        }
        public static string XlsFilterInvalidToleranceValue
        {
            get
            {
                // [0] and [10] are literal bracketed text, not placeholders. String.Format treats
                // only braces specially, so it would leave this text unchanged.
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Value must be from [0] to [10]");
            }
        }
    }
}
