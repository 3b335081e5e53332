namespace C1.Ssrs
{
	/// <summary>
	/// The report address base class.
	/// </summary>
	public abstract class ReportAddressBase
	{
	}

	/// <summary>
	/// The report address.
	/// </summary>
	public class ReportAddress : ReportAddressBase
	{
		string _ReportPath;
		
		/// <summary>
		/// Create new <see cref="ReportAddress"/> object.
		/// </summary>
		/// <param name="reportPath">The report name with folder path.</param>
		public ReportAddress(string reportPath)
		{
			_ReportPath = reportPath;
		}

		/// <summary>
		/// Compare objects.
		/// </summary>
		/// <param name="obj">object for comparison.</param>
		/// <returns>status of compare (true - objects are  equal ).</returns>
		public override bool Equals(object obj)
		{
			var o = obj as ReportAddress;

			if (o == null)
				return false;

			// Equality is ordinal, case-sensitive path comparison, which keeps it consistent with
			// GetHashCode; two null paths are equal.
			return this._ReportPath == o._ReportPath;
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>hash code.</returns>
		public override int GetHashCode()
		{
			if (this._ReportPath != null)
				return this._ReportPath.GetHashCode();

			return 0;
		}

		/// <summary>
		/// Creates string representation.
		/// </summary>
		/// <returns>string representation of the  class.</returns>
		public override string ToString()
		{
			return _ReportPath;
		}

		/// <summary>
		/// Gets the ReportPath.
		/// </summary>
		public string ReportPath { get { return _ReportPath; } }
	}

	/// <summary>
	/// The drillthrough report address.
	/// </summary>
	public class DrillthroughReportAddress : ReportAddressBase
	{
		string _ExecutionID;
		string _DrillthroughID;

		/// <summary>
		/// Create new <see cref="DrillthroughReportAddress"/> object.
		/// </summary>
		/// <param name="executionID">execution ID.</param>
		/// <param name="drillthroughID">drillthrough ID.</param>
		public DrillthroughReportAddress(string executionID, string drillthroughID)
		{
			_ExecutionID = executionID;
			_DrillthroughID = drillthroughID;
		}

		/// <summary>
		/// Compares  objects.
		/// </summary>
		/// <param name="obj">object for comparison.</param>
		/// <returns>status of compare (true - objects are  equal ).</returns>
		public override bool Equals(object obj)
		{
			var o = obj as DrillthroughReportAddress;

			if (o == null)
				return false;

			return this._ExecutionID == o._ExecutionID
				&& this._DrillthroughID == o._DrillthroughID;
		}

		/// <summary>
		/// Gets the hash code the  object.
		/// </summary>
		/// <returns>hash code.</returns>
		public override int GetHashCode()
		{
			// Equal IDs give equal hashes; XOR also makes swapped ID pairs collide, which is
			// allowed because Equals compares each field separately.
			return (this._ExecutionID == null ? 0 : this._ExecutionID.GetHashCode()) ^
				(this._DrillthroughID == null ? 0 : this._DrillthroughID.GetHashCode());
		}

		/// <summary>
		/// Creates string representation.
		/// </summary>
		/// <returns>string representation of the  class.</returns>
		public override string ToString()
		{
			// Rendered as "executionID:drillthroughID"; a null part becomes empty text.
			return string.Format("{0}:{1}", this._ExecutionID, this._DrillthroughID);
		}

		/// <summary>
		/// Gets the ExecutionID.
		/// </summary>
		public string ExecutionID { get { return this._ExecutionID; } }
		
		/// <summary>
		/// Gets the DrillthroughID.
		/// </summary>
		public string DrillthroughID { get { return this._DrillthroughID; } }
	}

	/// <summary>
	/// The session report address.
	/// </summary>
	public class SessionReportAddress : ReportAddressBase
	{
		string _SessionID;

		/// <summary>
		/// Create new <see cref="SessionReportAddress"/> object.
		/// </summary>
		/// <param name="sessionID">session ID.</param>
		public SessionReportAddress(string sessionID)
		{
			_SessionID = sessionID;
		}

		/// <summary>
		/// Compares  objects.
		/// </summary>
		/// <param name="obj">object for comparison.</param>
		/// <returns>status of compare (true - objects are  equal ).</returns>
		public override bool Equals(object obj)
		{
			var o = obj as SessionReportAddress;

			if (o == null)
				return false;

			return this._SessionID == o._SessionID;
		}

		/// <summary>
		/// Gets the hash code. 
		/// </summary>
		/// <returns>hash code.</returns>
		public override int GetHashCode()
		{
			if (this._SessionID != null)
				return this._SessionID.GetHashCode();

			return 0;
		}

		/// <summary>
		/// Creates string representation. 
		/// </summary>
		/// <returns>string representation of the  class.</returns>
		public override string ToString()
		{
			// Unlike ReportAddress.ToString, a null session ID gives an empty string instead of
			// null.
			return string.Format("{0}", this._SessionID);
		}

		/// <summary>
		/// Gets the SessionID.
		/// </summary>
		public string SessionID { get { return this._SessionID; } }
	}

	/// <summary>
	/// The report position.
	/// </summary>
	public class ReportPosition
	{
		/// <summary>
		/// Has no Equals override, so two positions with the same values compare by reference.
		/// </summary>
		string _ReportItemID;
		int _PageIndex;

		/// <summary>
		/// Create new <see cref="ReportPosition"/> object.
		/// </summary>
		public ReportPosition(string reportItemID, int pageIndex)
		{
			_ReportItemID = reportItemID;
			_PageIndex = pageIndex;
		}

		/// <summary>
		/// Gets the ReportItemID.
		/// </summary>
		public string ReportItemID { get { return _ReportItemID; } }
		
		/// <summary>
		/// Gets the PageIndex.
		/// </summary>
		public int PageIndex { get { return _PageIndex; } }
	}
}
