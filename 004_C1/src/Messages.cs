/*
 * Supplies the library's user-facing error texts, one read-only static property per message. Each
 * getter passes ResourceLocator.GetString its own MethodBase, which is the get_ method of that
 * property, together with an English default text. Some texts hold composite-format placeholders
 * such as {0} and {0:N0} that the caller fills in, for example with string.Format. Other code uses
 * these strings as exception messages, for example when XLNamedRangeCollection.Insert rejects a
 * duplicate name and when HyperlinkData finds a negative stored length.
 */
using System.Reflection;

internal static class Messages
{
    /// <summary>
    /// Holds whatever was last assigned through ResourceManager, and stays null until then.
    /// </summary>
    private static System.Resources.ResourceManager resourceMan;

    public static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            return resourceMan;
        }
        set
        {
            resourceMan = value;
        }
    }

    public static System.Globalization.CultureInfo UICulture
    {
        get
        {
            // Computed on every read, so it follows any later change to the current thread's UI
            // culture.
            return System.Globalization.CultureInfo.CurrentUICulture;
        }
    }

    public static string CannotSaveWithoutVisibleSheets
    {
        get
        {
            // GetCurrentMethod inside a getter returns that getter, so moving this call into a
            // shared helper would pass the helper's method instead.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot save book without any visible sheets.");
        }
    }

    public static string CannotSaveEmptyBook
    {
        get
        {
            // Pairs with the previous message: this text is about a book with no sheets at all,
            // the previous one about a book with no visible sheets.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot save empty book (need at least one sheet).");
        }
    }

    public static string CannotSeekToStreamEnd
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot seek to end of stream.");
        }
    }

    public static string CannotSetStreamLength
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot set stream length.");
        }
    }

    public static string ColumnBelongsToAnotherSheet
    {
        get
        {
            // The Column and Row messages come in pairs: one for an item owned by a different
            // sheet, one for an item already in this sheet.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column belongs to another sheet.");
        }
    }

    public static string ColumnAlreadyInSheet
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Column is already a member of this sheet.");
        }
    }

    public static string RowBelongsToAnotherSheet
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Row belongs to another sheet.");
        }
    }

    public static string RowAlreadyInSheet
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Row is already a member of this sheet.");
        }
    }

    public static string SheetBelongsToAnotherBook
    {
        get
        {
            // Same pairing as the row and column messages, at book level.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Sheet belongs to another book.");
        }
    }

    public static string SheetAlreadyInBook
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Sheet is already a member of this book.");
        }
    }

    public static string SheetNamesMustBeUnique
    {
        get
        {
            // Two distinct texts for duplicate sheet names, the general rule here and the name
            // already in use below.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Sheet names must be unique.");
        }
    }

    public static string SheetNameInUse
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "This sheet name is already in use.");
        }
    }

    public static string FailedToCreateStorageFile
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Failed to create storage file.");
        }
    }

    public static string FailedToCreateStream
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Failed to create stream.");
        }
    }

    public static string FailedToOpenStorageFile
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Failed to open storage file.");
        }
    }

    public static string FailedToCreateStorageStream
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Failed to create storage stream.");
        }
    }

    public static string FailedToOpenStream
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Failed to open stream.");
        }
    }

    public static string InvalidFileFormat
    {
        get
        {
            // HyperlinkData's ReadWideCharString and ReadByteArray throw this as an IOException
            // when a stored length is negative.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid file format.");
        }
    }

    public static string InvalidSheetConstructorBook
    {
        get
        {
            // Each \' in the literal is a plain apostrophe, so the text shows 'book'.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid parameter in XLSheet ctor (\'book\' must be non-null).");
        }
    }

    public static string InvalidStyleConstructorBook
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid parameter in XLStyle ctor (\'book\' must be non-null).");
        }
    }

    public static string InvalidSheetName
    {
        get
        {
            // The two literals joined by + give the full rule for sheet names, and the \\ in the
            // literal is a single backslash.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "This sheet name is invalid (must be between 1 and 31 characters and not contain any " +
                    "of the following characters: : * [ ] / \\ or ?.");
        }
    }

    public static string MaxColumnsExceeded
    {
        get
        {
            // The N0 format adds group separators and no decimals, so 16384 would appear as 16,384
            // under an English culture.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Maximum number of columns exceeded ({0:N0}).");
        }
    }

    public static string MaxRowsExceeded
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Maximum number of rows exceeded ({0:N0}).");
        }
    }

    public static string PasswordProtected
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "This file cannot be read because it is password-protected.");
        }
    }

    public static string SheetNotFound
    {
        get
        {
            // Formatting with "Data" yields: Sheet 'Data' not found.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Sheet \'{0}\' not found.");
        }
    }

    public static string CanvasShapeAlreadyInSheet
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Graphic canvas shape is already a member of this sheet.");
        }
    }

    public static string InvalidOpenXmlFile
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Invalid Excel OpenXml file (*.xlsx).");
        }
    }

    public static string TooManyStylesToSave
    {
        get
        {
            // This and the next two texts share one shape, naming styles, rows or columns as the
            // count that the chosen save format cannot hold.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot save this book using this format, it has too many styles.");
        }
    }

    public static string TooManyRowsToSave
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot save this book using this format, at least one sheet has too many rows.");
        }
    }

    public static string TooManyColumnsToSave
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Cannot save this book using this format, at least one sheet has too many columns.");
        }
    }

    public static string NegativeCellRangeStart
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Negative starting index of cell range.");
        }
    }

    public static string MaxSheetsExceeded
    {
        get
        {
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Maximum number of sheets exceeded (32767).");
        }
    }

    public static string NamedRangeAlreadyInBook
    {
        get
        {
            // XLNamedRangeCollection.Insert throws this as an ArgumentException when IsDuplicate
            // finds a range with the same name on the same sheet index.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "This named range is already a member of this workbook.");
        }
    }

    public static string WorkbookMustBeLoadedFirst
    {
        get
        {
            // The two literals joined by + form one sentence that ends with C1XLBook.Load().
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "The workbook must be loaded prior to loading the workseets using the C1XLBook.Load(" +
                    ") method.");
        }
    }

    public static string InvalidBadFormatRunDataLength
    {
        get
        {
            // {0} is a placeholder for the length value that is reported.
            return ResourceLocator.GetString(System.Reflection.MethodBase.GetCurrentMethod(), "Bad format run data length ({0}).");
        }
    }
}
