/*
 * Contract for a priority queue that is also a list. Push returns an int, and Update takes an
 * index into the list.
 */
using System.Collections.Generic;

namespace Thiessen.Core.Classic
{
	internal interface IPriorityQueue<T> : IList<T> where T : class
	{
		int Push( T obj );
		T Pop();
		T Peek();
		void Update( int index );
	}
}
