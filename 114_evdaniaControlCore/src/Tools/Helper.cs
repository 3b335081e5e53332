namespace evdania.Control.Core.Tools
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Provides some static helper functions.
    /// </summary>
    public static class Helper
    {
        private static Encoding _ansi;

        /// <summary>Erzeugt einen zufälligen Namen für eine Named Pipe.</summary>
        /// <returns>Der zufällige Name.</returns>
        public static string CreateNamedPipeName()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Converts text newlines from UNIX-style (<c>\n</c> or <c>0x0A</c>) to Windows-style (<c>\r\n</c> or <c>0x0D 0x0A</c>).
        /// </summary>
        public static string NewLineConvert(string text)
        {
            // Text that already holds any CRLF is returned unchanged, even if it also has bare
            // LFs, so existing CRLFs are never doubled to CR CR LF.
            if (text == null || text.Contains("\r\n") || !text.Contains("\n"))
            {
                return text;
            }

            return text.Replace("\n", "\r\n");
        }

        /// <summary>Gets a new <c>string</c> with a maximum length of <paramref name="maxLength"/> if the <paramref name="value"/> is not <c>null</c>.</summary>
        /// <param name="value">The value.</param>
        /// <param name="maxLength">Maximum length of the returned string. If the <paramref name="value"/> is shorter, than the complete <paramref name="value"/> is returned. </param>
        /// <returns> A substring of <paramref name="value"/> with the length <paramref name="maxLength"/> if the <paramref name="value"/> is not <c>null</c> and <c>null</c> otherwise.</returns>
        public static string WithMaxLength(this string value, int maxLength)
        {
            // Null in gives null out; "abcdef" with maxLength 3 gives "abc", "ab" gives "ab". A
            // negative maxLength makes Substring throw.
            return value?.Substring(0, Math.Min(value.Length, maxLength));
        }

        /// <summary>
        /// Gets the ANSI encoding (codepage 1252).
        /// </summary>
        /// <value>
        /// The ANSI encoding object.
        /// </value>
        public static Encoding GetAnsiEncoding()
        {
            // Lazily registers the code-page provider once, because on .NET Standard code page
            // 1252 is not available without it. Not synchronized, so concurrent first calls may
            // both register.
            if (_ansi == null)
            {
                Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                _ansi = Encoding.GetEncoding(1252);
            }

            return _ansi;
        }

        /// <summary>
        /// Examines whether an external filename is valid and if not looks in
        /// the directory where the parameterfile is. If still not found
        /// it checks whether the filename of the external filename with path exists
        /// next to the parameterfile.
        /// </summary>
        /// <param name="parameterfile">The parameterfile.</param>
        /// <param name="externerName">The external File Name.</param>
        /// <returns>The full path to the external filename or <c>null</c> if the file does not exist.</returns>
        public static string GetExternalFilename(this string parameterfile, string externerName)
        {
            if (string.IsNullOrEmpty(externerName))
            {
                return null;
            }

            // Tried first as given, which resolves relative names against the current working
            // directory, not the parameter file.
            if (File.Exists(externerName))
            {
                return externerName;
            }

            // Then relative to the parameter file's folder; an absolute externerName makes Combine
            // return it unchanged.
            var checkFilename = Path.Combine(Path.GetDirectoryName(parameterfile), externerName);
            if (File.Exists(checkFilename))
            {
                return checkFilename;
            }

            // Finally only the bare file name next to the parameter file, so "x\\y\\data.txt"
            // matches "data.txt" there.
            checkFilename = Path.Combine(Path.GetDirectoryName(parameterfile), Path.GetFileName(externerName));
            if (File.Exists(checkFilename))
            {
                return checkFilename;
            }

            return null;
        }
    }
}
