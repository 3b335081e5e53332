using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// The exception that is thrown when access to the document is denied.
	/// </summary>
	public class SecurityException : Exception
	{
		private string m_Path;

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="C1.Document.SecurityException"/> class.
		/// </summary>
		/// <param name="path">Path of the document with the security error.</param>
		/// <param name="ex">The exception that caused the security error.</param>
		public SecurityException(string path, Exception ex)
			: base(null, ex)
		{ m_Path = path; }

		/// <summary>
		/// Path of the document wit the security error.
		/// </summary>
		public string Path
		{
			get { return m_Path; }
		}
	}
}
