/// <summary>
/// Checks RSA SHA-256 signatures over UTF-8 text against a built-in public key, and converts
/// between bytes and unpadded Base64. VerifySignature imports PublicKey into a fresh provider on
/// each call and decodes the signature with DecodeBase64Url, which restores the '=' padding that
/// EncodeBase64Url strips.
/// </summary>
internal static class RsaSignatureHelper
{
	private static System.Security.Cryptography.RSAParameters PublicKey
	{
		get
		{
			return new System.Security.Cryptography.RSAParameters
			{
				Modulus = RsaSignatureHelper.DecodeBase64Url(""),
				Exponent = RsaSignatureHelper.DecodeBase64Url("AQAB")
			};
		}
	}

	public static bool VerifySignature(string data, string signature)
	{
		bool result;
		using (System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider())
		{
			rsa.ImportParameters(RsaSignatureHelper.PublicKey);
			result = rsa.VerifyData(System.Text.Encoding.UTF8.GetBytes(data), "SHA256", RsaSignatureHelper.DecodeBase64Url(signature));
		}
		return result;
	}

	public static string EncodeBase64Url(byte[] data)
	{
		return System.Convert.ToBase64String(data).TrimEnd(new char[]
		{
			'='
		});
	}

	public static byte[] DecodeBase64Url(string value)
	{
		// Null or empty input gives an empty array instead of an exception.
		if (string.IsNullOrEmpty(value))
		{
			return new byte[0];
		}
		if (value.Length % 4 != 0)
		{
			// For example, a length of 6 gets two '=' characters. A remainder of 1 gets three,
			// which FromBase64String rejects with a FormatException.
			int padding = 4 - value.Length % 4;
			value += new string('=', padding);
		}
		return System.Convert.FromBase64String(value);
	}
}
