/*
 * Plain record linking an index and name to an area object and value.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
	public class HystemExchangeNode
	{
		public int rwindex;
		public string name;
		public FlaecheDO flaecheDo;
		public double hystemArea;
	}
}
