/*
 * Names horizontal and vertical alignments; Alignment numbers its members explicitly, so a zero
 * default reads as NotSet.
 */
using System.Windows.Forms;

namespace C1.Win.Themes.Shared
{
	internal enum Alignment : byte
	{
		NotSet = 0,
		Near = 1,
		Far = 2,
		Center = 3,
		Spread = 4
	}

	internal enum AlignHorzEnum
	{
		General,
		Near,
		Center,
		Far,
		Justify
	}

	internal enum AlignVertEnum
	{
		Top,
		Center,
		Bottom
	}
}
