/*
 * Writes summary properties for the C1XLBook given to the constructor through a BinaryWriter.
 * WriteDocumentInfo writes a fixed run of entries numbered 0 to 8, each header written by m_i and
 * each value by m_d or m_h. TryWriteRecord writes entry kinds 12 and 13 itself, so the sheet count
 * and sheet names match the workbook's current Sheets instead of stored values. CreateContext
 * builds an XlsWriteContext bound to this writer.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Collections;
using System.Drawing.Imaging;
using C1.Excel;

internal class XlsBookWriter : SummaryInfoReader {
	public XlsBookWriter(C1XLBook workbook) : base(workbook) {
	}

	protected override void WriteDocumentInfo(XlsWriteContext cbn, System.IO.BinaryWriter writer) {
		m_i(cbn, writer, 0, 1);
		// The code page comes from Encoding.Default, so it depends on the runtime's default
		// encoding.
		m_d(writer, XlsRecordIds.INT16, (short)Encoding.Default.CodePage);
		m_i(cbn, writer, 1, 15);
		m_d(writer, XlsRecordIds.STR, new StringBuilder(p_a.Author));
		m_i(cbn, writer, 2, 23);
		m_d(writer, XlsRecordIds.INT32, 657985);
		m_i(cbn, writer, 3, 11);
		m_d(writer, XlsRecordIds.BOOL, false);
		m_i(cbn, writer, 4, 16);
		m_d(writer, XlsRecordIds.BOOL, false);
		m_i(cbn, writer, 5, 19);
		m_d(writer, XlsRecordIds.BOOL, false);
		m_i(cbn, writer, 6, 22);
		m_d(writer, XlsRecordIds.BOOL, false);
		m_i(cbn, writer, 7, 13);
		writer.Write(4126);
		int sheetCount = p_a.Sheets.Count;
		// The count precedes the names, and m_h writes each name with a trailing null character.
		writer.Write(sheetCount);
		for (int i = 0; i < sheetCount; i++)
			m_h(writer, new StringBuilder(p_a.Sheets[i].Name + "\0"));
		m_i(cbn, writer, 8, 12);
		writer.Write(4108);
		// This is a two-element entry: the label "Sheets", then the sheet count.
		writer.Write(2);
		m_d(writer, XlsRecordIds.STR, new StringBuilder("Sheets"));
		m_d(writer, XlsRecordIds.INT32, sheetCount);
	}

	protected override bool TryWriteRecord(XlsWriteContext cbn, System.IO.BinaryWriter writer, int t, int rowNumber, object entry) {
		int sheetCount;
		switch (t) {
			case 12:
				m_i(cbn, writer, rowNumber, t);
				writer.Write(4108);
				ArrayList entries = entry as ArrayList;
				writer.Write(entries.Count);
				for (int i = 0; i < entries.Count; i++) {
					// Stored [label, 3] in a book with 5 sheets is written as [label, 5].
					if (i == 1)
						//special case, the sheet count
						m_d(writer, XlsRecordIds.INT32, p_a.Sheets.Count);
					else
						m_d(writer, m_f(entries[i]), entries[i]);
				}
				return true;
			case 13:
				m_i(cbn, writer, rowNumber, t);
				writer.Write(4126);
				sheetCount = p_a.Sheets.Count;
				writer.Write(sheetCount);
				for (int i = 0; i < sheetCount; i++)
					m_h(writer, new StringBuilder(p_a.Sheets[i].Name + "\0"));
				return true;
		}
		// For any other t, nothing is written and the method returns false.
		return false;
	}

	protected override XlsWriteContext CreateContext(int bNum) {
		XlsWriteContext cbn = new XlsWriteContext(this);
		// Only context 0 sets p_b to 9; the others keep the value from the constructor.
		if (bNum == 0)
			cbn.p_b = 9;
		// Each call allocates a fresh array, so no two contexts share one.
		cbn.p_c = new byte[] { 2, 213, 205, 213, 156, 46, 27, 16, 147, 151, 8, 0, 43, 44, 249, 174 };
		return cbn;
	}
}
