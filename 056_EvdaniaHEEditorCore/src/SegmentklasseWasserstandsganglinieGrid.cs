/*
 * Time series grid for segment classes whose value column shows water level in metres.
 */
using System.ComponentModel;
using Evdania.HE_Editor.Core.Properties;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class SegmentklasseWasserstandsganglinieGrid : ZeitreiheGrid
	{
		public SegmentklasseWasserstandsganglinieGrid(IContainer container) : base(container)
		{ }

		protected override string ValueCaption => Resources.Wasserstand_Meter;
	}
}
