using System;
using C1.Pdf;

namespace C1.Document.Export
{
	/// <summary>
	/// Determines the export options for pdf security and encryption.
	/// </summary>
	public class PdfSecurityOptions
	{
		private bool _allowCopyContent = true;
		private bool _allowEditAnnotations = true;
		private bool _allowEditContent = true;
		private bool _allowPrint = true;
		private string _ownerPassword = string.Empty;
		private string _userPassword = string.Empty;
		private PdfEncryptionType _encryptionType = PdfEncryptionType.Standard40bit;

		/// <summary>
		/// Gets or sets a value which indicates whether copying from the document is allowed.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool AllowCopyContent
		{
			get { return _allowCopyContent; }
			set { _allowCopyContent = value; }
		}
		/// <summary>
		/// Gets or sets a value which indicates whether annotations editing is allowed.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool AllowEditAnnotations
		{
			get { return _allowEditAnnotations; }
			set { _allowEditAnnotations = value; }
		}
		/// <summary>
		/// Gets or sets a value which indicates whether content editing is allowed.
		/// If it is true than annotations editing is allowed too.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool AllowEditContent
		{
			get { return _allowEditContent; }
			set { _allowEditContent = value; }
		}
		/// <summary>
		/// Gets or sets a value which indicates whether printing is allowed.
		/// </summary>
		/// <remarks>Default value is true.</remarks>
		public bool AllowPrint
		{
			get { return _allowPrint; }
			set { _allowPrint = value; }
		}
		/// <summary>
		/// Gets or sets a password that grants the user rights of owner.
		/// </summary>
		/// <remarks>Default value is empty string.</remarks>
		public string OwnerPassword
		{
			get { return _ownerPassword; }
			set { _ownerPassword = value; }
		}
		/// <summary>
		/// Gets or sets a password that opens a document as userPassword.
		/// </summary>
		/// <remarks>Default value is empty string.</remarks>
		public string UserPassword
		{
			get { return _userPassword; }
			set { _userPassword = value; }
		}
		/// <summary>
		/// Gets or sets a value that determines the encryption type.
		/// Use Standard40bit to create a document compatible with Acrobat versions 2.x, 3.x, and 4.x; 
		/// use Standard128bit to create a document compatible with Acrobat version 5 and later.
		/// </summary>
		[CLSCompliant(false)]
		public PdfEncryptionType EncryptionType
		{
			get 
			{
				// Unknown reads as Standard40bit, so callers never see Unknown.
				if (_encryptionType == PdfEncryptionType.Unknown)
					return PdfEncryptionType.Standard40bit;
				return _encryptionType;
			}
			set { _encryptionType = value; }
		}
	}
}
