/*
 * Turns raw database cell values into typed values. Each Get overload receives the caller's
 * default by ref. It overwrites the default only when the cell is neither null nor DBNull, has the
 * expected boxed type and, for enums, lies in the accepted range. It then returns the result, so
 * callers can assign and keep the default in one statement.
 */
using System;

namespace Evdania.Viewer.KosimViewer
{
	public class KosimValuesHelper
	{
		#region Hilfsmethoden
		protected bool Get(ref bool val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null)
			{
				// A boolean is accepted from Int32, Int16 or bool, and any nonzero number counts
				// as true, e.g. a short 2 gives true. Other types such as byte or long keep the
				// default.
				if (obj is Int32)
					val = (int)obj != 0; //0 == false
				else if (obj is Int16)
					val = (short)obj != 0; //0 == false
				else if (obj is bool)
					val = (bool)obj;
			}
			return val;
		}


		protected string Get(ref string val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is string)
				val = (string)obj;
			return val;
		}


		/// <summary>
		/// The type check is exact, so a float or decimal cell does not convert and the default is
		/// kept.
		/// </summary>
		protected double Get(ref double val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is double)
				val = (double)obj;
			return val;
		}

		
		/// <summary>
		/// A long or short cell fails the int test and keeps the default.
		/// </summary>
		protected int Get(ref int val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
				val = (int)obj;
			return val;
		}


		protected PositionKind Get(ref PositionKind val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
			{
				int val2 = (int)obj;
				// Only 0 to 3 are cast, so e.g. 4 or -1 keeps the default.
				if (val2 >= 0 && val2 <= 3)
					val = (PositionKind)val2;
			}
			return val;
		}

		protected LabelKind Get(ref LabelKind val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
			{
				int val2 = (int)obj;
				if (val2 >= 0 && val2 <= 2)
					val = (LabelKind)val2;
			}
			return val;
		}

		protected KosimViewerNode_ElementtypNummer Get(ref KosimViewerNode_ElementtypNummer val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
			{
				int val2 = (int)obj;
				// Only a lower bound is checked, so any nonnegative int is cast, even one without
				// a named enum member.
				if (val2 >= 0)
					val = (KosimViewerNode_ElementtypNummer)val2;
			}
			return val;
		}
		protected KosimViewerLink_ElementtypNummer Get(ref KosimViewerLink_ElementtypNummer val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
			{
				int val2 = (int)obj;
				if (val2 >= 0 && val2 <= 2)
					val = (KosimViewerLink_ElementtypNummer)val2;
			}
			return val;
		}
		protected TransportmodusKind Get(ref TransportmodusKind val, Object obj)
		{
			if (obj != System.DBNull.Value && obj != null && obj is int)
			{
				int val2 = (int)obj;
				if (val2 >= 0 && val2 <= 2)
					val = (TransportmodusKind)val2;
			}
			return val;
		}
		#endregion Hilfsmethoden
	}
}
