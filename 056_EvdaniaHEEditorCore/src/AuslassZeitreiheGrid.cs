/*
 * Time series grid for outlets whose value column carries the water level caption; editing and
 * validation are inherited from ZeitreiheGrid.
 */
using Evdania.HE_Editor.Core.Properties;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
	public class AuslassZeitreiheGrid : ZeitreiheGrid
	{
		public AuslassZeitreiheGrid(IContainer container) : base(container)
		{
		}

		protected override string ValueCaption => Resources.AuslassGridZeitreiheWasserstand;
	}
}
