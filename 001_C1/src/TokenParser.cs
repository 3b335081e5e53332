/*
 * Parses a semicolon-separated token and decodes it into a Token when its prefix matches a product
 * id. The given product is tried first, and DefaultProfile is the fallback. Four parts mean format
 * A1 with no format field; five parts put the format first. The format then picks A1, A2 or L2
 * decoding. Any rejection, unknown format or exception during decoding yields null.
 */
using System;

internal static class TokenParser
{
	/// <summary>
	/// Passed to Encryptor.m_f: A1 tokens use 100 and A2 tokens use 1000.
	/// </summary>
	private const int LegacyFactor = 100;

	private const int CurrentFactor = 1000;

	/// <summary>
	/// Used as the fallback profile: p_b is its Guid and p_a its name, as passed in ParseToken.
	/// </summary>
	public static readonly TokenConfig DefaultProfile = new TokenConfig("**", new Guid("7AE31A64-9A6B-4AA6-A0D4-D7C4E1DFF977"), "*", "*", "", "");

	/// <summary>
	/// Must be set before an A1 token is decoded; otherwise DecodeA1 throws and DecodeToken turns
	/// that into null.
	/// </summary>
	public static Func<string, Guid> GuidFactory = null;

	public static Token ParseToken(string token, Guid productId, string productName, string subject = null)
	{
		if (string.IsNullOrEmpty(token))
		{
			return null;
		}
		// Any other part count leaves every field empty, so the prefix cannot match and null is
		// returned.
		string[] parts = token.Split(new char[1] { ';' });
		string format = string.Empty;
		string tokenSubject = string.Empty;
		string prefix = string.Empty;
		string data = string.Empty;
		string iv = string.Empty;
		if (parts.Length == 4)
		{
			format = "A1";
			tokenSubject = parts[0];
			prefix = parts[1];
			data = parts[2];
			iv = parts[3];
		}
		else if (parts.Length == 5)
		{
			format = parts[0];
			tokenSubject = parts[1];
			prefix = parts[2];
			data = parts[3];
			iv = parts[4];
		}
		// Without a caller subject, the token's own subject is used. A given subject must match
		// it, ignoring case.
		if (string.IsNullOrEmpty(subject))
		{
			subject = tokenSubject;
		}
		else if (string.Compare(subject, tokenSubject, StringComparison.OrdinalIgnoreCase) != 0)
		{
			return null;
		}
		Token result = null;
		// Compares the first 8 hex digits of the Guid's "N" form, ignoring case. For example,
		// 12345678-... gives "12345678".
		bool matchesProduct = string.Compare(productId.ToString("N").Substring(0, 8), prefix, StringComparison.OrdinalIgnoreCase) == 0;
		bool matchesDefault = string.Compare(DefaultProfile.p_b.ToString("N").Substring(0, 8), prefix, StringComparison.OrdinalIgnoreCase) == 0;
		if (matchesProduct)
		{
			result = DecodeToken(data, iv, format, productId, productName, subject);
		}
		// The default profile is also tried when the product prefix matched but decoding returned
		// null.
		if (result == null && matchesDefault)
		{
			result = DecodeToken(data, iv, format, DefaultProfile.p_b, DefaultProfile.p_a, subject);
		}
		return result;
	}

	private static Token DecodeToken(string data, string iv, string format, Guid productId, string productName, string subject)
	{
		try
		{
			// Errors from these conversions end in the catch below and return null.
			byte[] dataBytes = ByteConverter.m_b(data);
			byte[] ivBytes = ByteConverter.m_b(iv);
			Token result;
			switch (format)
			{
				case "A1":
					result = DecodeA1(dataBytes, ivBytes, productId, productName, subject);
					break;
				case "A2":
					result = DecodeA2(dataBytes, ivBytes, productId, productName, subject);
					break;
				case "L2":
					result = DecodeL2(dataBytes, ivBytes, productId, productName, subject);
					break;
				default:
					result = null;
					break;
			}
			return result;
		}
		catch
		{
		}
		return null;
	}

	private static Token DecodeA1(byte[] data, byte[] iv, Guid productId, string productName, string subject)
	{
		if (GuidFactory == null)
		{
			throw new InvalidOperationException();
		}
		// A1 passes the subject-derived Guid to m_f, while A2 passes the product id's own "N"
		// string.
		Guid value = GuidFactory(subject);
		if (Encryptor.m_d(data, iv))
		{
			return Token.m_a(Encryptor.m_f(data, subject, value.ToString("N"), productId, LegacyFactor, ToggleMode.Disabled));
		}
		return null;
	}

	private static Token DecodeA2(byte[] data, byte[] iv, Guid productId, string productName, string subject)
	{
		if (Encryptor.m_d(data, iv))
		{
			return Token.m_a(Encryptor.m_f(data, subject, productId.ToString("N"), productId, CurrentFactor, ToggleMode.Enabled));
		}
		return null;
	}

	private static Token DecodeL2(byte[] data, byte[] iv, Guid productId, string productName, string subject)
	{
		// The converted bytes are read back as UTF-8 text and signature strings.
		string content = System.Text.Encoding.UTF8.GetString(data);
		string signature = System.Text.Encoding.UTF8.GetString(iv);
		Token result = null;
		ReadL2Token(content, signature, productId, productName, out result);
		return result;
	}

	private static void ReadL2Token(string content, string signature, Guid productId, string productName, out Token result)
	{
		try
		{
			// Anything other than Success, or a null record, rejects the token.
			if (TokenRecord.m_m("L2", content, signature, productId, productName, out var record) != SignResult.Success || record == null)
			{
				result = null;
				return;
			}
			// Both p_b and p_i are set to the current time. A missing p_d falls back to
			// Encryptor.m_h(0), and a missing p_f falls back to an empty string.
			result = new Token
			{
				p_a = 0,
				p_b = DateTimeOffset.Now,
				p_c = record.p_b,
				p_d = record.p_d ?? Encryptor.m_h(0uL),
				p_e = record.p_c,
				p_g = productId,
				p_f = productName,
				p_h = record.p_h,
				p_i = DateTimeOffset.Now,
				p_j = record.p_g,
				p_k = record.p_e,
				p_l = record.p_f ?? ""
			};
		}
		catch
		{
			result = null;
		}
	}
}
