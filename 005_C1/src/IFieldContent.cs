/*
 * Declares enumerable RTF content that can test a reader for a field, and a holder of a settable
 * TOC field.
 */
using System.Collections;
using C1.Word.Objects;

internal interface IFieldContent : IRtfContent, IEnumerable
{
  bool ContainsField(RtfReader reader);
}

internal interface ITocHolder
{
  RtfTocField TocField { get; set; }
}
