/*
 * Keeps a map from product ids to tokens, each a GUID carrying the Unix-seconds time at which it
 * was created, with Guid.Empty as the key for the whole license. The Ensure methods create a token
 * only when the key is absent, so a recorded start time is never replaced. The Get methods decode
 * that time, or return null when the key is missing. The Data property converts the map to and
 * from text lines of two N-format GUIDs joined by a colon.
 */
using System;
using System.IO;
using System.Collections.Generic;

internal class ProductData
{
    private Dictionary<Guid, Guid> _tokens = new Dictionary<Guid, Guid>();
    public string Data { get { return Serialize(); } set { Deserialize(value); } }
    /// <summary>
    /// Adds evaluation data for the entire license, if it doesn't already exist.
    /// </summary>
    public void EnsureEmptyToken()
    {
        if (this._tokens.ContainsKey(Guid.Empty)) return;
        this._tokens[Guid.Empty] = CreateToken();
    }
    /// <summary>
    /// Gets the date of the start of the evaluation data for the entire license.
    /// </summary>
    public DateTimeOffset? GetEmptyTokenTime()
    {
        Guid token;
        if (this._tokens.TryGetValue(Guid.Empty, out token)) return ReadTokenTime(token);
        return null;
    }
    /// <summary>
    /// Adds evaluation data for a specific product, if it doesn't already exist.
    /// </summary>
    public void EnsureToken(Guid productId)
    {
        if (this._tokens.ContainsKey(productId)) return;
        this._tokens[productId] = CreateToken();
    }
    /// <summary>
    /// Gets the date of the start of the evaluation data for a specific product.
    /// </summary>
    public DateTimeOffset? GetTokenTime(Guid productId)
    {
        Guid token;
        if (this._tokens.TryGetValue(productId, out token)) return ReadTokenTime(token);
        return null;
    }
    public string Serialize()
    {
        using (var writer = new StringWriter())
        {
            foreach (var entry in this._tokens)
            {
                writer.WriteLine($"{ entry.Key:N}:{ entry.Value:N}");
            }
            return writer.ToString();
        }
    }
    public void Deserialize(string text)
    {
        // Clearing first means earlier tokens are dropped, and lines that fail to parse are
        // skipped silently, so bad text gives an empty or partial map.
        this._tokens.Clear();
        using (var reader = new StringReader(text ?? string.Empty))
        {
            var line = reader.ReadLine();
            while (line != null)
            {
                line = line.Trim();
                Guid key, value;
                var parts = line.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // Colon-separated parts past the second are ignored, and a repeated key keeps the
                // value from its last line.
                if (parts.Length >= 2 && Guid.TryParseExact(parts[0], "N", out key) && Guid.TryParseExact(parts[1], "N", out value))
                {
                    this._tokens[key] = value;
                }
                line = reader.ReadLine();
            }
        }
    }
    private static Guid CreateToken()
    {
        var guid = Guid.NewGuid();
        var bytes = guid.ToByteArray();
        var timeBytes = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        // Each of the eight time bytes is XORed with even byte i*2 of a random GUID, rotated left
        // by i bits, inverted and stored in odd byte i*2+1. The even bytes stay random and are
        // needed for decoding.
        for (var i = 0; i < 8; i++)
        {
            var value = bytes[i * 2];
            value ^= timeBytes[i];
            // The shift happens on an int and the cast drops the bits above eight, which makes
            // this a rotation. For i=0, value >> 8 is 0, so the byte is unchanged.
            value = (byte)((value << i) | (value >> (8 - i)));
            bytes[i * 2 + 1] = value;
            bytes[i * 2 + 1] ^= 255;
        }
        return new Guid(bytes);
    }
    private static DateTimeOffset? ReadTokenTime(Guid token)
    {
        var bytes = token.ToByteArray();
        var timeBytes = new byte[8];
        for (var i = 0; i < 8; i++)
        {
            var value = (byte)(bytes[i * 2 + 1] ^ 255);
            // Reverses the encoding steps in the opposite order: invert, rotate right by i, then
            // XOR with the even byte.
            value = (byte)((value >> i) | (value << (8 - i)));
            timeBytes[i] = (byte)(value ^ bytes[i * 2]);
        }
        // BitConverter uses the machine's byte order both when encoding and here. A GUID not made
        // by CreateToken decodes to an arbitrary value, which FromUnixTimeSeconds rejects with an
        // exception when it is out of range.
        return DateTimeOffset.FromUnixTimeSeconds(BitConverter.ToInt64(timeBytes, 0));
    }
}
