using C1.Excel;
internal class XlsWriteContext { public XlsWriteContext(object o){} }
internal class TxO {}
internal class SummaryInfoReader { protected C1XLBook p_a; public SummaryInfoReader(C1XLBook b){} protected virtual void WriteDocumentInfo(XlsWriteContext c, System.IO.BinaryWriter w){} protected virtual bool TryWriteRecord(XlsWriteContext c, System.IO.BinaryWriter w,int t,int r,object e){return false;} protected virtual XlsWriteContext CreateContext(int b){return null;} }
internal class SheetViewWriter { public SheetViewWriter(XLSheet s){} }
internal class ReferenceTable { public ReferenceTable(C1XLBook b){} }
internal class ReferenceScanner { public ReferenceScanner(XLSheet s){} }
internal class RecordWriter {}
internal class RecordReader {}
internal class LinkedCellData {}
internal abstract class FunctionTokenBase : FormulaToken { public FunctionTokenBase(C1XLBook b):base(b){} public virtual void ReadBody(System.IO.BinaryReader r){} public virtual void WriteBody(System.IO.BinaryWriter w){} public virtual int ArgCount{get;set;} }
internal class CellFormula {}
internal class LicenseValidator { public static void Validate(System.Type t){} }
namespace C1.Excel { public delegate void XLProgressEventHandler(object s, XLProgressEventArgs e); public class XLNamedRange {} }
namespace C1.Util { class Dummy{} }
namespace GrapeCity.Documents.Drawing { public class Image{} }
namespace GrapeCity.Documents.Imaging { public class GcBitmap{} }
namespace GrapeCity.Documents.Text { public class Font{} public class FontCollection{} public class SystemFontCollection{} }
namespace C1.Zip { public class ZipProgressEventArgs : System.EventArgs {} }
