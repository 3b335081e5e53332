using System;
using System.IO;
using System.Text;
using Ude;

namespace Evdania.ImportExport
{
    /// <summary>
    /// Utility class for detecting file encoding.
    /// </summary>
    internal static class EncodingDetector
    {
        /// <summary>
        /// Detects the encoding of the specified file by sniffing its bytes.
        /// Falls back to UTF-8 if nothing else can be determined.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <returns>Detected encoding or UTF-8 fallback.</returns>
        public static Encoding GetEncoding(string filePath)
        {
            // The file stream is disposed after detection; only the encoding is returned.
            using var fs = File.OpenRead(filePath);
            return GetEncoding(fs);
        }

        /// <summary>
        /// Detects the encoding of the specified stream by sniffing its bytes.
        /// Falls back to UTF-8 if nothing else can be determined.
        /// </summary>
        /// <param name="stream">Stream to inspect (position will be restored).</param>
        /// <returns>Detected encoding or UTF-8 fallback.</returns>
        public static Encoding GetEncoding(Stream stream)
        {
            // Detection reads through the stream and then seeks back, so a forward-only stream
            // cannot be used.
            if (!stream.CanSeek)
                throw new ArgumentException("Stream muss das Suchen (Seek) unterstützen.", nameof(stream));

            // Stays UTF-8 when the detector reports no charset.
            Encoding detected = Encoding.UTF8;

            // Preserve original position
            long originalPosition = stream.Position;
            try
            {
                var detector = new CharsetDetector();
                detector.Feed(stream);
                detector.DataEnd();

                if (!string.IsNullOrEmpty(detector.Charset))
                {
                    try
                    {
                        // Encoding.GetEncoding resolves detector charset names; names it does not
                        // know throw ArgumentException and fall back to code page 1252.
                        detected = Encoding.GetEncoding(detector.Charset);
                    }
                    catch (ArgumentException)
                    {
                        detected = Encoding.GetEncoding(1252);
                    }
                }

                // Treat plain ASCII as UTF-8 to be tolerant for international characters
                if (detected == Encoding.ASCII)
                    detected = Encoding.UTF8;
            }
            finally
            {
                // Restored even when detection throws, so the caller can read the stream from
                // where it was.
                stream.Position = originalPosition;
            }

            return detected;
        }
    }
}
