/*
 * Enumerable set of line bindings that can be grown and looked up by Id.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenLineBindingCollection : IEnumerable<IThiessenLineBinding>
	{
		void Add(IThiessenLineBinding binding);

		IThiessenLineBinding this[int id] { get; }
	}
}
