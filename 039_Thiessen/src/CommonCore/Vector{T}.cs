/*
 * Vector that also carries two reference-typed payloads, Left and Right. Equality and hashing are
 * inherited from the base coordinates alone.
 */
namespace Thiessen.CommonCore
{
	public class Vector<T> : Vector where T : class
	{
		#region Public Methods
		public Vector()
		{
		}

		public Vector( double x, double y )
			: base( x, y )
		{ }

		public Vector( Vector vector )
			: base( vector )
		{ }

		#endregion

		#region Public Properties

		public T Left { get; set; }
		public T Right { get; set; }

		#endregion
	}
}
