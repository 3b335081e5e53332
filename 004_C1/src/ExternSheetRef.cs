/*
 * An immutable entry in the book's formulaRecords list that ties an external-book index to a first
 * and last sheet. Formulas refer to a sheet span by its position in that list. The static helpers
 * find or append entries, insert one in book-index order, or read one with a fallback for a bad
 * index.
 */
#region Using directives

using System;
using System.Linq;
using C1.Excel;

#endregion

internal readonly struct ExternSheetRef
{
    public readonly short externalBookIndex;
    public readonly short firstSheet;
    public readonly short lastSheet;
    public readonly XLExternalBook externalBook;

    private ExternSheetRef(int externalBookIndex, int firstSheet, int lastSheet, XLExternalBook externalBook = null)
    {
        // Each value is cast to short, so numbers above 32767 wrap.
        this.externalBookIndex = (short)externalBookIndex;
        this.firstSheet = (short)firstSheet;
        this.lastSheet = (short)lastSheet;
        this.externalBook = externalBook;
    }

    public static short GetOrAddSheetIndex(C1XLBook book, int sheet, XLExternalBook exBook = null)
    {
        return GetOrAddRefIndex(book, sheet, sheet, exBook);
    }

    public static short GetOrAddRefIndex(C1XLBook book, int firstSheet, int lastSheet, XLExternalBook exBook = null)
    {
        // A match needs the same book object by reference, with null meaning no external book, and
        // the same sheet span. A match is reused, so this method adds each such triple once.
        for (int i = 0; i < book.formulaRecords.Count; i++)
        {
            ExternSheetRef item = book.formulaRecords[i];
            if (item.externalBook == exBook && item.firstSheet == firstSheet && item.lastSheet == lastSheet)
            {
                return (short)i;
            }
        }
        int index = book.formulaRecords.Count;
        // With no external book, the index is the current ExternalBooks count. A book missing from
        // the collection gets -1. The index is fixed when the entry is created.
        var externalBookIndex = exBook != null ? book.ExternalBooks.IndexOf(exBook) : book.ExternalBooks.Count;
        ExternSheetRef newXti = new ExternSheetRef(externalBookIndex, firstSheet, lastSheet, exBook);
        book.formulaRecords.Add(newXti);
        return (short)index;
    }

    public static void InsertRef(C1XLBook book, int index, int firstSheet, int lastSheet, XLExternalBook exBookPattern = null)
    {
        int i = book.formulaRecords.Count;
        
        // The new entry goes before the first entry with a greater externalBookIndex, and at the
        // end when none is greater. With indices 0, 0, 1, inserting index 0 lands at position 2.
        // No duplicate check is made here.
        for (int j = 0; j < book.formulaRecords.Count; j++)
        {
            if (book.formulaRecords[j].externalBookIndex > index)
            {
                i = j;
                break;
            }
        }
        ExternSheetRef newXti = new ExternSheetRef(index, firstSheet, lastSheet, exBookPattern);
        book.formulaRecords.Insert(i, newXti);
    }

    public static ExternSheetRef GetRefOrDefault(C1XLBook book, int index)
    {
        // A null book or an out-of-range index gives a new entry with book index 0 and both sheets
        // equal to index, and nothing is added to the list.
        if (book == null || index < 0 || index >= book.formulaRecords.Count)
        {
            return new ExternSheetRef(0, (short)index, (short)index);
        }
        return book.formulaRecords[index];
    }
}
