/*
 * Holds one BIFF record's type and bytes plus the shapes tied to it; IsGenerated marks records
 * built in code, which RecordList drops after each write.
 */
using C1.Excel;

internal class RecordEntry
{
	public readonly BiffRecordType Type;
	public readonly byte[] Data;
	public readonly bool IsGenerated;
	public readonly ShapeCollection Shapes;

	internal RecordEntry(BiffRecordType recordType, byte[] bin)
	{
		this.IsGenerated = true;
		this.Type = recordType;
		this.Data = bin;
		Shapes = new ShapeCollection(null);
	}

	public RecordEntry(BiffReader reader)
	{
		this.IsGenerated = false;
		this.Type = reader.RecordType;
		this.Data = reader.CopyRecordData();
		Shapes = new ShapeCollection(null);
	}
}
