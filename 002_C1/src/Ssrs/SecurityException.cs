using System;

namespace C1.Ssrs
{
	/// <summary>
	/// SSRS connection exception.
	/// </summary>
	public class SecurityException : Exception
	{
		private string _path;

		// must be inited via a constructor only
		public SecurityException(string path, Exception ex)
			: base(null, ex)
		{
			// The base message is null, so Exception supplies its default text; callers read the
			// failing address from Path and the cause from InnerException.
			_path = path;
		}

		/// <summary>
		/// Path to the web service.
		/// </summary>
		public string Path
		{
			get { return _path; }
		}
	}
}
