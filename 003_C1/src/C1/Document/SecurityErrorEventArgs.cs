using System;

namespace C1.Document
{
	/// <summary>
	/// Provides data for the SecurityError event.
	/// </summary>
	public class SecurityErrorEventArgs : EventArgs
	{
		private string m_Path;
		private int m_Attempt;
		/// <summary>
		/// Defaults to false, so loading is not retried unless a handler sets Retry.
		/// </summary>
		bool m_Retry;

		/// <summary>
		/// Initializes a new instance of the <see cref="SecurityErrorEventArgs"/> class.
		/// </summary>
		public SecurityErrorEventArgs(string path, int failedAttemptCount)
		{
			m_Path = path;
			// The attempt count is stored as passed. Per its documentation it starts at 1 on the
			// first failure and grows with each retry.
			m_Attempt = failedAttemptCount;
		}

		/// <summary>
		/// Path of the document with the security error.
		/// </summary>
		public string Path
		{
			get
			{
				return m_Path;
			}
		}

		/// <summary>
		/// The value from 1 to infinity representing the number of retries when the SecurityError is thrown.
		/// </summary>
		public int FailedAttemptCount
		{
			get
			{
				return m_Attempt;
			}
		}

		/// <summary>
		/// Used to choose whether to retry loading the document that failed to load.
		/// </summary>
		public bool Retry
		{
			get
			{
				return m_Retry;
			}
			set
			{
				m_Retry = value;
			}
		}
	}
}
