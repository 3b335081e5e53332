using System;
using System.Net;
using System.Globalization;
using System.ComponentModel;
using System.Text;

namespace C1.Ssrs
{
	/// <summary>
	/// Specifies connextion options.
	/// </summary>
	public class ConnectionOptions
	{
		/// <summary>
		/// Represents a default SSRS authentication.
		/// </summary>
		/// <remarks>
		/// If the value is, <c>AuthenticationType.NTLM</c> using for default web service report requests
		/// </remarks>
		private const AuthenticationType DefaultAuthenticationType = AuthenticationType.NTLM;

		/// <summary>
		/// Represents a default service timeout.
		/// </summary>
		/// <remarks>
		/// By default the timeout equals to ten minutes.
		/// </remarks>
		private const int DefaultTimeout = 600 * 1000;


		/// <summary>
		/// Defaults are NTLM and 600 * 1000 ms (10 minutes); ShouldSerialize compares against these
		/// same constants.
		/// </summary>
		private AuthenticationType _authenticationType = DefaultAuthenticationType;
		private int _timeout = DefaultTimeout;
		private NetworkCredential _credential;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionOptions"/> class.
		/// </summary>
		public ConnectionOptions()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionOptions"/> class
		/// by using the specified credential.
		/// </summary>
		/// <param name="credential">
		///		The network credentials which are used to connect to the report service and render reports.
		/// </param>
		public ConnectionOptions(NetworkCredential credential)
		{
			_credential = credential;
		}
		/// <summary>
		/// Resets the network credentials used by the connection.
		/// </summary>
		/// <remarks>
		///	Use this method to clear the <see cref="ConnectInfo"/> property.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetConnectInfo()
		{
			_credential = null;
		}

		/// <summary>
		/// Determines whether the specified type of credentials should be serialized to code.
		/// </summary>
		/// <returns><b>true</b> if type of credentials should be serialized to code; otherwise <b>false</b>.</returns>
		/// <remarks>
		///	Use this method to allow or prevent <see cref="ConnectInfo"/> property serialization.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeConnectInfo()
		{
			// A credential whose three parts are all empty is treated as absent and not
			// serialized.
			return _credential != null &&
				(!string.IsNullOrEmpty(_credential.UserName) ||
					!string.IsNullOrEmpty(_credential.Password) ||
					!string.IsNullOrEmpty(_credential.Domain));
		}

		#region special hacks for the design-time support

		/// <summary>
		/// Gets or sets encoded connection attributes.
		/// </summary>
		/// <remarks>
		/// This property is for the internal use only: to change the connection while in design-time.
		/// Do not merge the property description to the documentation.
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string ConnectInfo
		{
			// Encodes "user\tpassword\tdomain" as UTF-16 bytes and then Base64, so tabs or quotes
			// in the values survive designer code. This is reversible encoding only: the password
			// can be read straight back from the text.
			get
			{
				// empty connection info, do nothing
				if (_credential == null)
					return null;

				// #35646: escape characters in the login/password
				string info = string.Format("{0}\t{1}\t{2}",
					_credential.UserName, _credential.Password, _credential.Domain);

				// For user "u", password "p" and domain "d", the 5-character string "u\tp\td"
				// becomes 10 UTF-16 bytes before Base64.
				return System.Convert.ToBase64String(Encoding.Unicode.GetBytes(info));
			}
			set
			{
				// Null or empty text clears the credential.
				if (string.IsNullOrEmpty(value))
				{
					_credential = null;
					return;
				}
				// connection info must be in the following format:
				// "<userName>\t<password>\t<domain>"

				try
				{
					// #35646: handle escape characters in the login/password
					byte[] bytes = System.Convert.FromBase64String(value);
					// A value that is not Base64, or that has fewer than three tab-separated
					// parts, throws inside the try and leaves the credential null; any parts after
					// the third are ignored.
					string[] cinfo = Encoding.Unicode.GetString(bytes).Split('\t');
					_credential = new NetworkCredential(cinfo[0], cinfo[1], cinfo[2]);
				}
				catch
				{
					_credential = null;
				}
			}
		}

		#endregion

		/// <summary>
		/// With no user name and no password the connection counts as anonymous even if a domain is
		/// set; Basic then sends no credential.
		/// </summary>
		internal bool IsAnonymous()
		{
			// pass thru credentials are defined when credentials are empty ("", "", "") or null
			return _credential == null || string.IsNullOrEmpty(_credential.UserName) && string.IsNullOrEmpty(_credential.Password);
		}

		/// <summary>
		/// Determines whether the specified object should be serialized to code.
		/// </summary>
		/// <returns><b>true</b> if the object should be serialized to code; otherwise <b>false</b>.</returns>
		/// <remarks>
		///		The method is meant to be used by the Microsoft Visual Studio Designer only.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// NetworkCredentialsType conversion does depend on CurrentCulture while serialization 
			// (usually current culture is uiCulture, so string representation of the type could be different);
			// so instead of checking immediately check for appropriate fields
			
			return _authenticationType != DefaultAuthenticationType || _timeout != DefaultTimeout ||
				ShouldSerializeConnectInfo();
		}

		#region properties

		/// <summary>
		/// Gets or sets SSRS authentication type.
		/// </summary>
		/// <remarks>
		/// If the value is, <c>AuthenticationType.NTLM</c> using for default web service report requests.
		/// By default the type equals to <c>AuthenticationType.NTLM</c>.
		/// </remarks>
		[DefaultValue(DefaultAuthenticationType)]
		public AuthenticationType AuthenticationType
		{
			get { return _authenticationType; }
			set { _authenticationType = value; }
		}

		/// <summary>
		/// Gets or sets the amount of time, in milliseconds, that should pass between sending the message
		/// and receiving a response before a timeout occurs.
		/// </summary>
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

		/// <summary>
		/// Gets or sets the network credentials that are used to connect to the report service and render reports.
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[TypeConverter(typeof(NetworkCredentialTypeConverter))]
		public NetworkCredential Credential
		{
			get { return _credential; }
			set { _credential = value; }
		}

		#endregion

		#region network credentials type converter

		/// <summary>
		/// Represents network credentials type converter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class NetworkCredentialTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert an object of the given type to the type of the <see cref="NetworkCredential"/>.
			/// </summary>
			/// <param name="context">A formatter context that provides information about the context of the conversion and a place to add additional properties.</param>
			/// <param name="type">The type representing the <see cref="NetworkCredential"/> type to convert to.</param>
			/// <returns><b>true</b> if the converter can perform the conversion: otherwise<b>false</b>.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
			{
				// allow to convert only to string representation
				if (type == typeof(string))
					return true;

				return base.CanConvertTo(context, type);
			}

			/// <summary>
			/// Converts the specified value to the appropriate object.
			/// </summary>
			/// <param name="context">A formatter context that provides information about the context of the conversion and a place to add additional properties.</param>
			/// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
			/// <param name="value">The <see cref="NetworkCredential"/> to convert.</param>
			/// <param name="type">The type representing the <see cref="NetworkCredential"/> type to convert to.</param>
			/// <returns>string representation of the <see cref="NetworkCredential"/>.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type type)
			{
				if (type == typeof(string))
				{
					NetworkCredential nc = (NetworkCredential)value;
					if (nc == null || string.IsNullOrEmpty(nc.UserName)) 
						return string.Empty;

					if (!string.IsNullOrEmpty(nc.Domain))
						return nc.Domain+@"\"+nc.UserName;

					return nc.UserName;
				}
				
				return base.ConvertTo(context, culture, value, type);
			}
		}

		#endregion
	}
}
