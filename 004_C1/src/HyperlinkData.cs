/*
 * Reads and writes a worksheet hyperlink as a cell rectangle plus a link stream. Read takes four
 * 16-bit bounds, then parses the stream under a LinkFlags word: an optional target frame, an
 * optional friendly name, either a UNC path or a file or URL moniker, and a '#' sub-address
 * appended to the result. Encode works in the same order in reverse, deriving the flags from the
 * URL text with MakeOptions and returning the bytes from an in-memory BiffWriter. Write emits the
 * bounds and then those bytes, so the read and write layouts must stay in step.
 */
using System;
using System.IO;
using System.Text;

// Hyperlink attached to a cell range of a worksheet (HLINK record).
internal class HyperlinkData
{
    /// <summary>
    /// Inclusive bounds; Write stores each as a 16-bit value in the order Read expects.
    /// </summary>
    internal int FirstRow;
    internal int FirstColumn;
    internal int LastRow;
    internal int LastColumn;
    /// <summary>
    /// address may carry a '#' sub-address. targetFrame and friendlyName are set only by Read, so
    /// objects built by the constructors encode without them.
    /// </summary>
    internal string address;
    internal string targetFrame;
    internal string friendlyName;

    internal HyperlinkData(int firstRow, int firstCol, string address)
    {
        this.FirstRow = LastRow = firstRow;
        this.FirstColumn = LastColumn = firstCol;
        this.address = address;
    }

    /// <summary>
    /// The third and fourth arguments act as counts: LastRow = firstRow + max(1, lastRow) - 1, so
    /// firstRow 5 with lastRow 3 gives rows 5 to 7, and 0 or a negative value still gives one row.
    /// </summary>
    internal HyperlinkData(int firstRow, int firstCol, int lastRow, int lastCol, string address)
    {
        this.FirstRow = firstRow;
        this.LastRow = firstRow + System.Math.Max(1, lastRow) - 1;
        this.FirstColumn = firstCol;
        this.LastColumn = firstCol + System.Math.Max(1, lastCol) - 1;
        this.address = address;
    }

    internal HyperlinkData(BiffReader stm)
    {
        this.Read(stm);
    }

    // Returns the address of the hyperlink
    public string Address
    {
        get { return this.address; }
    }

    internal void Read(BiffReader stm)
    {
        //retrieve position and URL fields from file
        this.FirstRow = stm.ReadUInt16();
        this.LastRow = stm.ReadUInt16();
        this.FirstColumn = stm.ReadUInt16();
        this.LastColumn = stm.ReadUInt16();
        this.address = Read(stm, out this.targetFrame, out this.friendlyName);		//this loads the address from the OLE Link Moniker stream
    }

    /// <summary>
    /// Parses a link stream with no cell bounds in front of it and drops the frame and friendly
    /// name, returning only the address and any sub-address.
    /// </summary>
    internal static string ReadTarget(BiffReader stm)
    {
        string frame, name;
        return Read(stm, out frame, out name);
    }

    /// <summary>
    /// Returns string.Empty when no part is present; a link with only a sub-address, as MakeOptions
    /// encodes "#Sheet1!A1", comes back as "#Sheet1!A1".
    /// </summary>
    private static string Read(BiffReader stm, out string targetFrame, out string friendlyName)
    {
        string result = string.Empty;
        targetFrame = friendlyName = null;
        int uLength;

        //link CLSID, stream version and option flags
        byte[] baseRef = stm.ReadBytes(StdLink.Length);
        // Stream version, which Encode writes as 2 and Read does not check.
        stm.ReadInt32();
        LinkFlags options = (LinkFlags)stm.ReadInt32();

        //2b. target frame
        if ((options & LinkFlags.HasTargetFrame) == LinkFlags.HasTargetFrame)
        {
            // Lengths here count characters including the terminating null, which
            // ReadWideCharString drops.
            uLength = stm.ReadInt32();
            targetFrame = ReadWideCharString(stm, uLength, true);
        }

        //2c. friendly name
        if ((options & LinkFlags.HasFriendlyName) == LinkFlags.HasFriendlyName)
        {
            uLength = stm.ReadInt32();
            friendlyName = ReadWideCharString(stm, uLength, true);
        }

        //2d. link stored as a plain path (network)
        if ((options & LinkFlags.IsUncPath) == LinkFlags.IsUncPath)
        {
            // The UNC test comes first because MakeOptions sets both IsUncPath and HasMoniker for
            // a path starting with \\.
            uLength = stm.ReadInt32();
            result = ReadWideCharString(stm, uLength, true);
        }
        else if ((options & LinkFlags.HasMoniker) == LinkFlags.HasMoniker)
        {
            //2f. moniker in OLE Object Data Structure
            baseRef = stm.ReadBytes(16);
            // An unrecognised 16-byte value leaves result empty and reads no moniker data.
            if (EqualBytes(baseRef, FileMoniker))
            {
                stm.ReadInt16();
                uLength = stm.ReadInt32();
                byte[] ansiName = ReadByteArray(stm, uLength);
                // Skips the 24 bytes Encode writes after the ANSI name: four fixed bytes and
                // twenty zeros.
                stm.ReadBytes(24);

                // Encode writes 6 + 2n here for an n-character name, so its output always takes
                // this branch: cbUnc is 2n, the Int16 is skipped, and n wide chars are read with
                // no null.
                if (stm.ReadInt32() > 0)
                {
                    int cbUnc = stm.ReadInt32();
                    stm.ReadInt16();
                    result = "file:///" + ReadWideCharString(stm, cbUnc / 2, false);
                }
                else
                {
                    // Fallback to the ANSI copy of the name, trimming its trailing null byte.
                    result = "file:///" + Encoding.ASCII.GetString(ansiName).TrimEnd('\0');
                }
            }
            else if (EqualBytes(baseRef, UrlMoniker))
            {
                // The length is in bytes, so halving gives characters: Encode writes 2*(n+1) for
                // an n-character URL, the last of the n+1 chars read is dropped, and Split cuts at
                // any null still left.
                result = ReadWideCharString(stm, stm.ReadInt32() / 2, true);
                result = result.Split('\0')[0];
            }
        }

        //2i. location inside the target
        if ((options & LinkFlags.HasSubAddress) == LinkFlags.HasSubAddress)
        {
            // Joining with '#' reverses the split that Encode made at the last '#'.
            result = result + "#" + ReadWideCharString(stm, stm.ReadInt32(), true);
        }

        return result;
    }

    internal void Write(BiffWriter stm)
    {
        //save position and URL fields to file
        stm.WriteUInt16((UInt16)FirstRow);
        stm.WriteUInt16((UInt16)LastRow);
        stm.WriteUInt16((UInt16)FirstColumn);
        stm.WriteUInt16((UInt16)LastColumn);
        stm.WriteBytes(Encode(address, targetFrame, friendlyName));
    }

    internal static byte[] EncodeSimple(string url)
    {
        return Encode(url, null, null);
    }

    internal static byte[] Encode(string url, string targetFrame, string friendlyName)
    {
        // Used only as an in-memory buffer; the bytes are copied out of its BaseStream at the end.
        BiffWriter stm = new BiffWriter(null, -1);

        stm.BeginRecord(BiffRecordType.HLINK);

        stm.WriteBytes(StdLink);

        //2a. stream version
        stm.WriteInt32(0x0002);

        //2b. 32-bit value that defines the other parts that follow
        LinkFlags options = MakeOptions(url, targetFrame, friendlyName);
        stm.WriteInt32((int)options);

        //2c. is there a target frame?
        if ((options & LinkFlags.HasTargetFrame) == LinkFlags.HasTargetFrame)
        {
            // The count includes the null that WriteWideCharString adds, so "_blank" gives 7.
            stm.WriteInt32(targetFrame.Length + 1);
            WriteWideCharString(stm, targetFrame, true);
        }

        //2d. is there a friendly name?
        if ((options & LinkFlags.HasFriendlyName) == LinkFlags.HasFriendlyName)
        {
            stm.WriteInt32(friendlyName.Length + 1);
            WriteWideCharString(stm, friendlyName, true);
        }

        //2e. is there another file?
        string mainAddress = url ?? string.Empty;
        string textAfterAuchor = string.Empty;
        // The last '#' splits the text; "a.xls#Sheet1!A1" becomes the address "a.xls" and the
        // sub-address "Sheet1!A1", without the '#'.
        int anchorPos = mainAddress.LastIndexOf('#');
        if (anchorPos > -1)
        {
            textAfterAuchor = mainAddress.Substring(anchorPos + 1);
            mainAddress = mainAddress.Substring(0, anchorPos);
        }

        // A UNC path is stored as a plain wide string, and no moniker is written for it.
        if ((options & LinkFlags.IsUncPath) == LinkFlags.IsUncPath)
        {
            //save as a server path
            stm.WriteInt32(mainAddress.Length + 1);
            WriteWideCharString(stm, mainAddress, true);
        }
        else if ((options & LinkFlags.HasMoniker) == LinkFlags.HasMoniker)
        {
            // A URL moniker's length is in bytes including the null: an 8-character address gives
            // 18.
            if (UrlIsWeb(mainAddress))
            {
                //2f. URL moniker
                stm.WriteBytes(UrlMoniker);
                stm.WriteInt32(2 * (mainAddress.Length + 1));
                WriteWideCharString(stm, mainAddress, true);
            }
            else if (mainAddress.Length > 0)
            {
                //2e. file moniker
                stm.WriteBytes(FileMoniker);
                // Slashes become backslashes and leading ..\ steps are counted apart:
                // "../../x.xls" is stored as x.xls with a count of 2.
                mainAddress = mainAddress.Replace('/', '\\');
                int dotDotCount = 0;
                string actualName = mainAddress;
                while (actualName.StartsWith(@"..\"))
                {
                    actualName = actualName.Substring(3);
                    dotDotCount++;
                }
                stm.WriteInt16((short)dotDotCount);
                // The name is stored twice, once in the default encoding with a null byte counted
                // in its length, and once below as wide chars with no null.
                byte[] ansiName = Encoding.Default.GetBytes(actualName);
                stm.WriteInt32(ansiName.Length + 1);
                stm.WriteBytes(ansiName);
                stm.WriteByte(0x00);
                stm.WriteBytes(new byte[] { 0xff, 0xff, 0xad, 0xde });
                for (int i = 0; i < 20; i++) stm.WriteByte(0x00);
                // 6 + 2n covers the next Int32, the Int16 and the n wide chars.
                stm.WriteInt32(6 + 2 * actualName.Length);
                stm.WriteInt32(2 * actualName.Length);
                stm.WriteInt16(3);
                WriteWideCharString(stm, actualName, false);
            }
        }

        //2h. add after # if anything
        if (anchorPos > -1)
        {
            stm.WriteInt32(textAfterAuchor.Length + 1);
            WriteWideCharString(stm, textAfterAuchor, true);
        }

        MemoryStream ms = stm.Writer.BaseStream as MemoryStream;
        byte[] arrBytes = ms.ToArray();
        ms.Dispose();
        return arrBytes;
    }

    private static bool EqualBytes(byte[] array1, byte[] array2)
    {

        // Only two 16-byte arrays can match; any other length gives false.
        if (array1.Length != 16 || array2.Length != 16) return false;

        for (int i = 0; i < 16; i++)
            if (array1[i] != array2[i]) return false;

        return true;

    }

    private static string ReadWideCharString(BiffReader stm, int length, bool readNullWideChar)
    {
        if (length < 0)
            throw new IOException(Messages.InvalidFileFormat);

        // length is in 16-bit units. The capacity is capped at 4096 so a large stored length does
        // not allocate a large buffer up front, but the loop still reads every unit.
        StringBuilder sb = new StringBuilder(Math.Min(length, 4096));

        for (int n = 0; n < length; n++)
            sb.Append((char)stm.ReadUInt16());			// Assume that a Unicode value is only 2 octets long

        // Drops the last unit read, whatever it holds, and only when at least one was read.
        if (readNullWideChar && sb.Length > 0)
            sb.Length--; 			// discard the last \0 char
        return sb.ToString();
    }

    private static byte[] ReadByteArray(BiffReader stm, int length)
    {
        if (length < 0)
            throw new IOException(Messages.InvalidFileFormat);

        using (MemoryStream ms = new MemoryStream())
        {
            // Reads in chunks of at most 4096 bytes; an empty chunk throws instead of looping
            // forever.
            while (ms.Length < length)
            {
                byte[] chunk = stm.ReadBytes((int)Math.Min(length - ms.Length, 4096));
                if (chunk == null || chunk.Length == 0)
                    throw new EndOfStreamException();
                ms.Write(chunk, 0, chunk.Length);
            }
            return ms.ToArray();
        }
    }

    private static void WriteWideCharString(BiffWriter stm, string text, bool writeNullWideChar)
    {
        // Each UTF-16 code unit is written as a ushort; text must not be null.
        char[] charArray = text.ToCharArray();
        for (int n = 0; n < charArray.Length; n++)
            stm.WriteUInt16((ushort)charArray[n]);
        if (writeNullWideChar)
            stm.WriteUInt16((ushort)0);
    }

    /// <summary>
    /// The match ignores case: a known scheme prefix, a trailing '/' or a page extension counts as
    /// web, so "index.html" is web and "C:\a.xls" is not.
    /// </summary>
    private static bool UrlIsWeb(string url)
    {
        if (url == null || url.Length == 0) return false;
        string lcUrl = url.ToLower();
        //a fully qualified web address
        if (lcUrl.StartsWith("http:") || lcUrl.StartsWith("https:") ||
            lcUrl.StartsWith("mailto:") || lcUrl.StartsWith("ftp:") || lcUrl.StartsWith("file:")) return true;
        //a folder name (since we can't resolve them any/how then)
        if (lcUrl.EndsWith("/") || lcUrl.EndsWith(".htm") || lcUrl.EndsWith(".html") || lcUrl.EndsWith(".asp") || lcUrl.EndsWith(".aspx")) return true;
        return false;
    }

    private static LinkFlags MakeOptions(string url, string targetFrame, string friendlyName)
    {
        if (url == null)
            url = string.Empty;
        LinkFlags result = 0x0000;
        if (!url.StartsWith("#"))         //links inside the book start with #
            result = result | LinkFlags.HasMoniker;
        if (url.StartsWith(@"\\"))                //Network path
            result = result | LinkFlags.IsAbsolute | LinkFlags.IsUncPath;
        if (url != null && url.IndexOf("#") > -1)
            result = result | LinkFlags.HasSubAddress;
        if (HyperlinkData.UrlIsWeb(url))		//Url is a web address
            result = result | LinkFlags.IsAbsolute;
        // Drive paths such as C:\a.xls or C:/a.xls are marked absolute; at least three chars are
        // needed.
        if (url.Length >= 3 && url[1] == ':')	//full path drive:\filename.xls
            if (url[2] == '\\' || url[2] == '/')
                result = result | LinkFlags.IsAbsolute;
        if (url.Length >= 3 && url[0] == '.' && url[1] == '.')	//relative path
            if (url[2] == '\\' || url[2] == '/')
                result = result | LinkFlags.IsAbsolute;
        // Empty strings count as absent, so no frame or name part is written for them.
        if (!string.IsNullOrEmpty(targetFrame)) result = result | LinkFlags.HasTargetFrame;
        if (!string.IsNullOrEmpty(friendlyName)) result = result | LinkFlags.HasFriendlyName;
        return result;
    }

    /// <summary>
    /// StdLink opens each encoded stream; the two moniker tables are written before moniker data
    /// and compared on read to choose the parser.
    /// </summary>
    private static byte[] StdLink = {0xD0,0xC9,0xEA,0x79,0xF9,0xBA,
                                     0xCE,0x11,0x8C,0x82,0x00,0xAA,
                                     0x00,0x4B,0xA9,0x0B};
    private static byte[] UrlMoniker =
                                       {0xE0,0xC9,0xEA,0x79,0xF9,0xBA,
                                           0xCE,0x11,0x8C,0x82,0x00,0xAA,
                                           0x00,0x4B,0xA9,0x0B};
    private static byte[] FileMoniker =
                                       {0x03,0x03,0x00,0x00,0x00,0x00,
                                           0x00,0x00,0xC0,0x00,0x00,0x00,
                                           0x00,0x00,0x00,0x46};
    //HyperLink options flags
    [Flags]
    private enum LinkFlags : int
    {
        /// <summary>
        /// Each flag is tested as (options &amp; flag) == flag, so a flag with several bits counts
        /// as present only when all of its bits are set.
        /// </summary>
        HasMoniker = 0x00000001,
        IsAbsolute = 0x00000002,
        HasTargetFrame = 0x00000014,
        HasSubAddress = 0x00000008,
        HasFriendlyName = 0x00000080,
        IsUncPath = 0x00000100
    }
}
