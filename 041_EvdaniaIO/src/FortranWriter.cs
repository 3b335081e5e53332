using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Writes fixed-column (Fortran format) lines field by field: A(n, text) left-aligned and cut
    /// to n, I(n, value) and F(n, d, value) right-aligned with d decimals, X(n) blanks. A number
    /// wider than its field is written as n stars, as Fortran does. NextLine or Close writes the line.
    /// </summary>
    public class FortranWriter : BaseTextWriter
    {
        public FortranWriter(string dateiname) : base(dateiname) { }

        public FortranWriter(Stream stream) : base(stream) { }

        public FortranWriter(string dateiname, Encoding enc) : base(dateiname, enc) { }

        public FortranWriter(Stream stream, Encoding enc) : base(stream, enc) { }

        /// <summary>
        /// With ansi the text is written in the system's ANSI code page (Encoding.Default), as the fixed-column
        /// readers of the ISYBAU and result files read it; otherwise in UTF-8 (the rain imports detect the encoding).
        /// </summary>
        public FortranWriter(string dateiname, bool ansi) : base(dateiname, ansi ? Encoding.Default : new UTF8Encoding(false)) { }

        public FortranWriter(Stream stream, bool ansi) : base(stream, ansi ? Encoding.Default : new UTF8Encoding(false)) { }

        public void A(int count, string wert)
        {
            wert = wert ?? String.Empty;
            Feld(wert.Length > count ? wert.Substring(0, count) : wert.PadRight(count));
        }

        public void X(int count)
        {
            Feld(new string(' ', count));
        }

        public void I(int count, long wert)
        {
            Zahl(count, wert.ToString(CultureInfo.InvariantCulture));
        }

        public void F(int count, int nachkomma, double wert)
        {
            Zahl(count, wert.ToString("F" + nachkomma, m_nf));
        }

        private void Zahl(int count, string wert)
        {
            Feld(wert.Length > count ? new string('*', count) : wert.PadLeft(count));
        }

        private void Feld(string wert)
        {
            m_currentColumnFrom = m_currentColumnTo + 1;
            m_currentColumnTo += wert.Length;
            m_sb.Append(wert);
        }
    }
}
