using System;
using System.IO;
using System.ServiceModel;
using System.Globalization;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Net;
using C1.ImportServices.ReportExecution4;

namespace C1.Ssrs
{
	/// <summary>
	/// Represents a connection to the report server.
	/// </summary>
	public abstract class ConnectionBase : IDisposable
	{
		/// <summary>
		/// Relative service paths, meant to be joined to ReportServer with Combine.
		/// </summary>
		internal const string ReportServiceAsmxPath = "ReportService2005.asmx";
		internal const string ReportExecutionAsmxPath = "ReportExecution2005.asmx";

		/// <summary>
		/// Represents a path delimiter (equivalent of <see cref="Path.AltDirectorySeparatorChar"/>), that is used in the report service.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This character appears to be <b>independent</b> of the overall operating system.
		/// In another words, the character path delimiter is constant on different operating systems.
		/// 
		/// Quote from one of the report servers (ie, from the C:/Windows machine):
		/// "XML files for the RDL definition must be stored at {0}/reportname.xml."
		/// where the {0} is the current <see cref="ReportServer"/> directory (equals to the ReportPath.ReportDir, that is passed/fixed here).
        /// </para>
		/// <para>
		///    *This class is for internal use*
        ///	   *The API signature(s), properties, functionality could change dramatically between versions*
		/// </para>
        /// </remarks>
		public static readonly string AltDirectorySeparator = new string(Path.AltDirectorySeparatorChar, 1);

		private string _reportServer;
		private ConnectionOptions _connectionOptions;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionBase"/> class.
		/// </summary>
		public ConnectionBase()
		{
		}

		/// <summary>
		/// Language to request rendering information in a specific language; for example <c>"en-US"</c> or <c>"fr"</c>.
		/// NOTE: this method is not 100% reliable and might be removed from public API in the future builds.
		/// </summary>
		/// <remarks>
		/// When this property is null (which is by default) a current user interface is used to specify the 
		/// language parameter of the HTTP protocol, otherwise the specified language is used.
		/// </remarks>
		public CultureInfo Language
		{
			get { return _language; }
			set { _language = value; }
		}

		internal CultureInfo EffectiveCulture
		{
			get
			{
				if (_language != null)
					return _language;

				// user interface
				return CultureInfo.CurrentUICulture;
			}
		}

		/// <summary>
		/// Gets the SSRS web service address (URL).
		/// </summary>
		public string ReportServer
		{
			get { return _reportServer; }
		}

		/// <summary>
		/// Gets the connection options.
		/// </summary>
		public ConnectionOptions ConnectionOptions
		{
			get { return _connectionOptions; }
		}

		/// <summary>
		/// Combines two parts of a service address, putting a single <see cref="AltDirectorySeparator"/> between them.
		/// </summary>
		/// <param name="addr1">The first part of the address.</param>
		/// <param name="addr2">The second part of the address.</param>
		/// <returns>The combined address.</returns>
		public static string Combine(string addr1, string addr2)
		{
			// An empty or null part yields the other part unchanged, so Combine(null, null)
			// returns null.
			if (string.IsNullOrEmpty(addr1))
				return addr2;
			if (string.IsNullOrEmpty(addr2))
				return addr1;

			string head = addr1.EndsWith(AltDirectorySeparator) ? addr1 : addr1 + AltDirectorySeparator;
			string tail = addr2.StartsWith(AltDirectorySeparator) ? addr2.Substring(1) : addr2;
			return head + tail;
		}

		internal Binding CreateBinding(string absoluteUri)
		{
			BasicHttpBinding httpBinding = new BasicHttpBinding();
			// HTTPS gets full transport security; any other scheme sends credentials at the HTTP
			// level without encrypting the message.
			if (absoluteUri.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
				httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
			else
				httpBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;

			switch (ConnectionOptions.AuthenticationType)
			{
				case AuthenticationType.NTLM:
					httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
					break;
				case AuthenticationType.Basic:
					// Basic with no user name and no password falls back to no client credential,
					// so the request goes out unauthenticated.
					if (ConnectionOptions.IsAnonymous())
					{
						httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
					}
					else
					{
						httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
					}
					break;
				// Every type other than NTLM and Basic uses Windows (negotiated) authentication.
				default:
					httpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
					break;
			}
			// Both limits are lifted to int.MaxValue because rendered report streams can be large;
			// the two are raised together since buffered mode requires them to match.
			httpBinding.MaxBufferSize = int.MaxValue;
			httpBinding.MaxReceivedMessageSize = int.MaxValue;
			// Cookies are kept so the server's session cookie is sent back on later calls through
			// the same binding.
			httpBinding.AllowCookies = true;

			// timeouts
			httpBinding.CloseTimeout = new TimeSpan(0, 0, 0, 0, ConnectionOptions.Timeout);
			// All four WCF timeouts share the single millisecond Timeout; the default 600000 ms
			// gives 10 minutes each.
			httpBinding.OpenTimeout = httpBinding.CloseTimeout;
			httpBinding.SendTimeout = httpBinding.CloseTimeout;
			httpBinding.ReceiveTimeout = httpBinding.CloseTimeout;

			return httpBinding;
		}

		internal void ApplyCredentials(ClientCredentials credentials)
		{
			if (ConnectionOptions.AuthenticationType == AuthenticationType.Basic)
			{
				if (!ConnectionOptions.IsAnonymous())
				{
					if (string.IsNullOrEmpty(ConnectionOptions.Credential.Domain))
						credentials.UserName.UserName = ConnectionOptions.Credential.UserName;
					else
						credentials.UserName.UserName = ConnectionOptions.Credential.Domain + "\\" + ConnectionOptions.Credential.UserName;
					credentials.UserName.Password = ConnectionOptions.Credential.Password;
				}
			}
			else
			{
				// For Windows-style types a null Credential leaves the default (current process)
				// Windows credential in place.
				if (ConnectionOptions.Credential != null)
					credentials.Windows.ClientCredential = ConnectionOptions.Credential;
			}
			// Impersonation level is set on every path, including Basic, so the server may act as
			// the user.
			credentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;
		}
		
		internal void AddLanguageHeader()
		{
			// Must be called while an OperationContext is current, i.e. inside an
			// OperationContextScope; otherwise OperationContext.Current is null.
			HttpRequestMessageProperty property = new HttpRequestMessageProperty();
			property.Headers.Add(HttpRequestHeader.AcceptLanguage, EffectiveCulture.Name);
			OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = property;
		}

		/// <summary>
		/// The scope is opened first so AddLanguageHeader writes to this channel's context; the
		/// caller disposes the returned scope after the call.
		/// </summary>
		internal OperationContextScope CreateOperationScope(IClientChannel innerChannel)
		{
			var scope = new OperationContextScope(innerChannel);
			AddLanguageHeader();
			return scope;
		}

		/// <summary>
		/// Pairs a client channel with an OperationContextScope carrying an Accept-Language header,
		/// and tears both down together in Dispose or Abort.
		/// </summary>
		internal struct ChannelScope<T0> : IDisposable where T0 : class, IClientChannel
		{
			public T0 Channel;
			OperationContextScope _scope;

			public ChannelScope(T0 value)
			{
				Channel = value;

				if (Channel != null)
				{
					// scope to following operation
					_scope = new OperationContextScope(Channel);

					// culture info
					HttpRequestMessageProperty property = new HttpRequestMessageProperty();
					// Unlike AddLanguageHeader, this sends CurrentCulture rather than
					// EffectiveCulture, so the Language property is ignored here.
					property.Headers[HttpRequestHeader.AcceptLanguage] = CultureInfo.CurrentCulture.Name;
					OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = property;
				}
				else
				{
					_scope = null;
				}
			}

			private void Close(bool abort)
			{
				if (Channel != null)
				{
					if (_scope != null)
					{
						// On abort the scope is dropped without being disposed; the channel itself
						// is aborted in both cases.
						if (!abort)
							_scope.Dispose();
						_scope = null;
					}
					// The channel is always aborted, never closed gracefully, even on a normal
					// Dispose.
					Channel.Abort();
					Channel = null;
				}
			}

			public void Dispose()
			{
				Close(false);
			}

			public void Abort()
			{
				Close(true);
			}
		}

		internal static bool IsCommunicationAborted(Exception exc)
		{
			return exc is CommunicationObjectAbortedException;
		}

		internal static bool IsMessageSecurityException(Exception exc)
		{
			// usually indicates "access denied" conditions
			return exc is MessageSecurityException;
		}

		/// <summary>
		/// Takes the factory by reference so the caller's variable is cleared and a second call
		/// does nothing.
		/// </summary>
		internal static void AbortChannelFactory<T>(ref ChannelFactory<T> client)
		{
			if (client != null)
			{
				client.Abort();
				client = null;
			}
		}

		/// <summary>
		/// Converts parameter value to string.
		/// </summary>
		/// <param name="value">Parameter value.</param>
		/// <returns>System.String representing the parameter value.</returns>
		public string ParameterValueToString(object value)
		{
			// A null value maps to null rather than to an empty string.
			if (value == null)
				return null;

			// according "ParameterTypeEnum" enumeration:
			//	Boolean
			//	DateTime
			//	Float
			//	Integer
			//	String
			//	MultiValue
			// -
			// Float => System.Double
			// Integer => System.Int32

			// Boolean:
			if (value is bool)
				return ((bool)value) == false ? "false" : "true";
			// DateTime:
			if (value is DateTime)
				return ((DateTime)value).ToString(EffectiveCulture);
			// Float:
			if (value is double)
				return ((double)value).ToString(EffectiveCulture);
			// float and decimal are written as Float values too, and all integer widths as Integer
			// values, each formatted with EffectiveCulture so TryParameterValueFromString can read
			// them back.
			if (value is float)
				return ((float)value).ToString(EffectiveCulture);
			if (value is decimal)
				return ((decimal)value).ToString(EffectiveCulture);
			// Integer:
			if (value is sbyte)
				return ((sbyte)value).ToString(EffectiveCulture);
			if (value is byte)
				return ((byte)value).ToString(EffectiveCulture);
			if (value is Int16)
				return ((Int16)value).ToString(EffectiveCulture);
			if (value is Int32)
				return ((Int32)value).ToString(EffectiveCulture);
			if (value is Int64)
				return ((Int64)value).ToString(EffectiveCulture);
			if (value is UInt16)
				return ((UInt16)value).ToString(EffectiveCulture);
			if (value is UInt32)
				return ((UInt32)value).ToString(EffectiveCulture);
			if (value is UInt64)
				return ((UInt64)value).ToString(EffectiveCulture);

			// unable to convert: so simply call a default ToString() method
			return value.ToString();
		}

		/// <summary>
		/// Converts the string representation to strongly typed object, value of which is, given a <c>parameterType</c> value.
		/// </summary>
		/// <param name="str">String value to convert to a parameter value.</param>
		/// <param name="parameterType">Parameter type.</param>
		/// <param name="v">Converted object.</param>
		/// <returns><b>true</b> if converting succeeded; otherwise, <b>false</b>.</returns>
		/// <remarks>
		///	<para>
		///		The parameter type, specified with the <c>ParameterTypeEnum</c> enumeration, tells how to interpret
		///		the source <c>str</c> and, hence, how to cast conversion result.
		///	</para>
		/// </remarks>
		public bool TryParameterValueFromString(string str, ParameterTypeEnum parameterType, out object v)
		{
			v = null;

			// according "ParameterTypeEnum" enumeration:
			//	Boolean
			//	DateTime
			//	Float
			//	Integer
			//	String
			//	MultiValue
			// -
			// Float => System.Double
			// Integer => System.Int32
			switch (parameterType)
			{
				case ParameterTypeEnum.Boolean:
					// Matching ignores case, so "TRUE" and "False" are accepted; any other text
					// fails.
					if (string.Compare(str, "true", StringComparison.CurrentCultureIgnoreCase) == 0)
					{
						v = true;
						return true;
					}
					if (string.Compare(str, "false", StringComparison.CurrentCultureIgnoreCase) == 0)
					{
						v = false;
						return true;
					}
					break;
				case ParameterTypeEnum.DateTime:
					{
						DateTime dt;
						if (DateTime.TryParse(str, EffectiveCulture, DateTimeStyles.None, out dt))
						{
							v = dt;
							return true;
						}

						// Second attempt with the culture found from the IETF language tag, for
						// text the first culture's settings did not accept.
						CultureInfo info = CultureInfo.GetCultureInfoByIetfLanguageTag(EffectiveCulture.IetfLanguageTag);
						if (DateTime.TryParse(str, info, DateTimeStyles.None, out dt))
						{
							v = dt;
							return true;
						}
					}
					break;
				case ParameterTypeEnum.Float:
					{
						double d;
						// NumberStyles.Any accepts thousands separators, currency symbols and
						// exponents in the effective culture, e.g. "1,234.5" under en-US.
						if (double.TryParse(str, NumberStyles.Any, EffectiveCulture, out d))
						{
							v = d;
							return true;
						}
					}
					break;
				case ParameterTypeEnum.Integer:
					{
						int i;
						// Values outside the Int32 range, and fractional values, make TryParse
						// fail and the method returns false.
						if (int.TryParse(str, NumberStyles.Any, EffectiveCulture, out i))
						{
							v = i;
							return true;
						}
					}
					break;
				default:
					// String, MultiValue and any other type pass the text through unchanged, null
					// included, and always succeed.
					v = str;
					return true;
			}

			// failed to parse
			return false;
		}

		/// <summary>
		/// Releases all resources used by this <see cref="ConnectionBase"/> instance.
		/// </summary>
		public virtual void Dispose()
		{
		}

		/// <summary>
		/// Ensures all resources are released.
		/// </summary>
		~ConnectionBase()
		{
			// The base Dispose does nothing; this calls the virtual override, which must cope with
			// running on the finalizer thread.
			Dispose();
		}

		#region package / protected methods

		/// <summary>
		/// Specifies the address of the web service to communicate with, as well as connection options.
		/// </summary>
		/// <param name="reportServer">The address of the web service to communicate with.</param>
		/// <param name="connectionOptions">The connection options.</param>
		public virtual void SetConnectionOptions(string reportServer, ConnectionOptions connectionOptions)
		{
			// Stored as given with no validation; CreateBinding and ApplyCredentials read
			// ConnectionOptions and throw if it was never set.
			_reportServer = reportServer;
			_connectionOptions = connectionOptions;
		}

		#endregion

		#region fields

		CultureInfo _language;

		#endregion
	}
}
