/*
 * Result of comparing two lines, saying whether they overlap and whether they cross.
 */
namespace Thiessen
{
	public interface ILineRelationship
	{
		bool Overlap { get; set; }
		bool Cross { get; set; }
	}
}
