/*
 * Mutable 2D point with a lazily cached hash code. Every coordinate change resets the cache to
 * zero, and GetHashCode rebuilds it from the coordinates rounded to PRECISION decimals. Equality
 * compares each coordinate within FortuneComputation.PRECISION rather than exactly. Multiply and
 * both Add overloads go through SetValues, so they follow the same cache rule.
 */
using Thiessen.Core.Classic.Fortune;
using System;
using System.Text;
using System.Xml.Serialization;

namespace Thiessen.CommonCore
{
	public class Vector
	{
		#region Vector()
		/// <summary>
		/// Sets the number of decimal places used when coordinates are rounded for the hash. It is
		/// also the column width that ToString pads each formatted value to.
		/// </summary>
		const int PRECISION = 10;
		public Vector()
		{
			InvalidateHashCode();
		}
		#endregion

		public Vector( double x, double y )
		{
			SetValues( x, y );
		}

		public Vector( Vector vector )
			: this( vector.X, vector.Y )
		{
		}

		#region Private Fields

		// cached properties
		int			m_hashCode;
		double		m_x;
		double		m_y;

		#endregion

		#region Public Properties

		[ XmlIgnore ]
		public double X
		{
			get
			{
				return m_x;
			}
			private set
			{
				m_x = value;
				InvalidateHashCode();
			}
		}

		[ XmlIgnore ]
		public double Y
		{
			get
			{
				return m_y;
			}
			private set
			{
				m_y			= value;
				InvalidateHashCode();
			}
		}

		#endregion

		#region Public Methods

		#region SetValues
		public void SetValues( double x, double y )
		{
			m_x = x;
			m_y = y;
			InvalidateHashCode();
		}
		#endregion

		void InvalidateHashCode()
		{
			// Zero marks the hash as not yet computed, so the next GetHashCode call rebuilds it.
			m_hashCode	= 0;
		}

		void RecalculateHashCode()
		{
			m_hashCode	= 0;

			// Rounding first makes coordinates that differ only beyond the tenth decimal hash
			// alike. For example, 1.00000000001 and 1.0 both round to 1.0.
			m_hashCode ^= Math.Round( X, PRECISION ).GetHashCode() ^ Math.Round( Y, PRECISION ).GetHashCode();
		}

		#region SquaredLength
		public double SquaredLength
		{
			get
			{
				return X * X + Y * Y;
			}
		}
		#endregion

		#region Multiply
		public void Multiply( double r )
		{
			SetValues(X * r, Y * r);
		}
		#endregion

		#region Add
		public void Add(Vector v)
		{
			SetValues(X + v.X, Y + v.Y);
		}
		#endregion

		#region Add
		public void Add(double d)
		{
			// Shifts both coordinates by the same amount: (1, 2) plus 3 gives (4, 5).
			SetValues(X + d, Y + d);
		}
		#endregion

		#region ToString
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			// Each value is formatted to two decimals and then padded to 10 characters, so 3.14159
			// becomes "3.14" followed by six spaces.
			builder.Append(X.ToString("F2").PadRight(PRECISION));
			builder.Append("     ");
			builder.Append(Y.ToString("F2").PadRight(PRECISION));
			builder.Append("     ");
			return builder.ToString();
		}
		#endregion

		#region Equals
		public override bool Equals(object obj)
		{
			Vector pPointDouble = obj as Vector;
			if (pPointDouble == null)
				return false;

			if (Math.Abs(X - pPointDouble.X) > FortuneComputation.PRECISION ||
				Math.Abs(Y - pPointDouble.Y) > FortuneComputation.PRECISION)
			{
				return false;
			}
			return true;
		}
		#endregion

		#region GetHashCode
		public override int GetHashCode()
		{
			// Zero also means "not cached", so a hash that actually works out to zero is
			// recomputed on every call.
			if ( m_hashCode == 0 )
			{
				RecalculateHashCode();
			}

			return m_hashCode;
		}
		#endregion
		#endregion
		#region Dist
		public static double Dist(Vector v1, Vector v2)
		{
			return Math.Sqrt( ( v1.X - v2.X ) * ( v1.X - v2.X ) + ( v1.Y - v2.Y ) * ( v1.Y - v2.Y ) );
		}
		#endregion

		public bool WasOutExtent { get; set; }

		public const double TOLERANCE = 1e-10;
	}
}
