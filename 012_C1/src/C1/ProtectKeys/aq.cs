/*
 * Reads and checks signed license keys with their per-machine activation records, and loads the
 * licensed products found on disk. A license stream holds a "format:product" header line, then a
 * signed key line, then activation lines. aq.m_a checks the header, ParseKey verifies the key and
 * splits it into an aq, and FindActivation picks an activation whose stamp carries this machine's
 * code and reads an expiry month from it. aq.m_m runs the same check on a key and activation
 * passed in directly. bb scans shared and per-user folders for product directories, builds an ax
 * for each with its info, settings and license files, and caches the machine description that
 * licenses are matched against.
 */
namespace C1.ProtectKeys
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Security.Cryptography;
  using System.Text;

  /// <summary>
  /// Holds one parsed license key, plus the machine code and activation text that FindActivation or
  /// m_m record once an activation matches.
  /// </summary>
  internal class aq
  {
    private string format;

    private Guid productId;

    private string productCode;

    private Version version;

    private string firstDetail;

    private string secondDetail;

    private am status;

    private Guid keyId;

    private ar keyKind;

    private string serialKey;

    private int machineCode;

    private string rawKey;

    private string activationText;

    /// <summary>
    /// Activation stamps and values keep a machine code in their last two decimal digits: value %
    /// 100 is the code and value / 100 is the rest, so a code outside 0..99 can never match.
    /// </summary>
    private static int Modulus
    {
      get
      {
        return 100;
      }
    }

    public string p_a
    {
      get
      {
        return format;
      }
      set
      {
        format = value;
      }
    }

    public Guid p_b
    {
      get
      {
        return productId;
      }
      set
      {
        productId = value;
      }
    }

    public string p_c
    {
      get
      {
        return productCode;
      }
      set
      {
        productCode = value;
      }
    }

    public Version p_d
    {
      get
      {
        return version;
      }
      set
      {
        version = value;
      }
    }

    public string p_e
    {
      get
      {
        return firstDetail;
      }
      set
      {
        firstDetail = value;
      }
    }

    public string p_f
    {
      get
      {
        return secondDetail;
      }
      set
      {
        secondDetail = value;
      }
    }

    public am p_g
    {
      get
      {
        return status;
      }
      set
      {
        status = value;
      }
    }

    public Guid p_h
    {
      get
      {
        return keyId;
      }
      set
      {
        keyId = value;
      }
    }

    public ar p_i
    {
      get
      {
        return keyKind;
      }
      set
      {
        keyKind = value;
      }
    }

    public string p_j
    {
      get
      {
        return serialKey;
      }
      set
      {
        serialKey = value;
      }
    }

    public int p_k
    {
      get
      {
        return machineCode;
      }
      set
      {
        machineCode = value;
      }
    }

    public string p_l
    {
      get
      {
        return rawKey;
      }
      set
      {
        rawKey = value;
      }
    }

    public string p_m
    {
      get
      {
        return activationText;
      }
      set
      {
        activationText = value;
      }
    }

    /// <summary>
    /// Reads the header, then the key line and the activation lines. license stays null unless
    /// ParseKey succeeds, and it can be set even when a later step fails. Only format L2 is read
    /// further; any other format gives af.ak, and any exception while reading the key gives af.ai.
    /// </summary>
    internal static af m_a(StreamReader reader, string product, string key, int keyIndex, ak machine, out aq license)
    {
      license = null;
      af result = ReadHeader(reader, product, out string keyFormat);
      if (result != af.a)
      {
        return result;
      }

      try
      {
        if (keyFormat == "L2")
        {
          return ReadLicense(reader, product, key, keyIndex, machine, out license);
        }

        return af.ak;
      }
      catch
      {
        return af.ai;
      }
    }

    /// <summary>
    /// Expects a first line of exactly two colon-separated parts; for example "l2:Prod" gives
    /// format "L2" and product "Prod". A missing line, a wrong part count or an empty product gives
    /// af.ak. Both product names pass through aj.m_a before a case-sensitive ordinal comparison,
    /// and a mismatch gives af.al.
    /// </summary>
    private static af ReadHeader(StreamReader reader, string product, out string keyFormat)
    {
      keyFormat = "";
      string[] parts = reader.ReadLine()?.Split(':');
      if (parts == null || parts.Length != 2)
      {
        return af.ak;
      }

      keyFormat = parts[0];
      string fileProduct = parts[1];
      if (string.IsNullOrEmpty(fileProduct))
      {
        return af.ak;
      }

      keyFormat = keyFormat.ToUpperInvariant();
      aj.m_a(ref product, true, true, "");
      aj.m_a(ref fileProduct, true, true, "");
      if (string.CompareOrdinal(product, fileProduct) != 0)
      {
        return af.al;
      }

      return af.a;
    }

    /// <summary>
    /// The key line must parse and verify before its product code is compared and before key is
    /// rebuilt from the serial. The remaining lines of reader are consumed only by FindActivation.
    /// A negative keyIndex skips ap.m_b; an exception there, or an empty result from ap.m_a, gives
    /// af.am.
    /// </summary>
    private static af ReadLicense(StreamReader reader, string product, string key, int keyIndex, ak machine, out aq license)
    {
      string line = reader.ReadLine();
      if (string.IsNullOrEmpty(line))
      {
        license = null;
        return af.ak;
      }

      af result = ParseKey(line, out license);
      if (result != af.a || license == null)
      {
        return result;
      }

      if (!SameProduct(license.p_c, product))
      {
        return af.al;
      }

      if (!TryDecodeKey(license.p_j, ref key))
      {
        return af.am;
      }

      try
      {
        if (keyIndex >= 0)
        {
          key = ap.m_b(key, keyIndex);
        }
      }
      catch
      {
        return af.am;
      }

      result = FindActivation(ReadLines(reader), key, license, machine);
      if (result != af.a)
      {
        return result;
      }

      return af.a;
    }

    /// <summary>
    /// Yields lines lazily until end of stream, so the reader advances only as CollectActivations
    /// enumerates.
    /// </summary>
    private static IEnumerable<string> ReadLines(StreamReader reader)
    {
      while (true)
      {
        string line = reader.ReadLine();
        if (line == null)
        {
          break;
        }

        yield return line;
      }
    }

    /// <summary>
    /// aj.m_a must return true for both values before the case-insensitive comparison; the
    /// &amp;&amp; short-circuits, so second is not processed when the first call fails.
    /// </summary>
    private static bool SameProduct(string first, string second)
    {
      if (aj.m_a(ref first, true, true, "") && aj.m_a(ref second, true, true, "") && string.Compare(first, second, StringComparison.OrdinalIgnoreCase) == 0)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// ap.m_a combines the serial with key, and an empty or null result counts as failure.
    /// </summary>
    private static bool TryDecodeKey(string serial, ref string key)
    {
      key = ap.m_a(serial, key);
      return !string.IsNullOrEmpty(key);
    }

    /// <summary>
    /// A key line has three parts split on ':' or ';': an ignored leading part, the data and a
    /// signature, each decoded by ag.m_b. ah.m_n checks the signature before any field is read, and
    /// a failure gives af.ao.
    /// </summary>
    private static af ParseKey(string line, out aq license)
    {
      license = null;
      if (string.IsNullOrEmpty(line))
      {
        return af.ak;
      }

      string[] parts = line.Split(new char[2] { ':', ';' });
      if (parts.Length != 3)
      {
        return af.ak;
      }

      _ = parts[0];
      byte[] data = ag.m_b(parts[1]);
      byte[] signature = ag.m_b(parts[2]);
      if (!ah.m_n(data, signature))
      {
        return af.ao;
      }

      // The verified data is UTF-8 text of exactly nine comma-separated fields: id, serial,
      // product code, product GUID, kind, a T flag, a packed version or U, and two detail fields.
      // A bad GUID or number throws here, and the exception is left to the caller.
      string[] fields = Encoding.UTF8.GetString(data).Split(',');
      if (fields.Length != 9)
      {
        return af.ak;
      }

      Guid id = Guid.ParseExact(fields[0], "N");
      string serial = fields[1];
      string code = fields[2];
      Guid product = Guid.ParseExact(fields[3], "N");
      ar kind = (ar)int.Parse(fields[4], NumberStyles.Integer, CultureInfo.InvariantCulture);
      // Only T, in any case, sets the flag; any other text clears it.
      bool flag = string.Compare("T", fields[5], StringComparison.OrdinalIgnoreCase) == 0;
      Version keyVersion = null;
      // U means no version. Otherwise a 64-bit number holds four 16-bit parts from high to low, so
      // 0x0001000200030004 gives 1.2.3.4.
      if (string.Compare("U", fields[6], StringComparison.OrdinalIgnoreCase) != 0)
      {
        ulong packed = ulong.Parse(fields[6], NumberStyles.Integer, CultureInfo.InvariantCulture);
        keyVersion = new Version((int)((packed >> 48) & 0xFFFF), (int)((packed >> 32) & 0xFFFF), (int)((packed >> 16) & 0xFFFF),
          (int)(packed & 0xFFFF));
      }

      string detail1 = DecodeField(fields[7]);
      string detail2 = DecodeField(fields[8]);
      // The status carries only the flag from field 5, and its fifth value starts as the current
      // UTC time. FindActivation or m_m later replace that value with the expiry.
      license = new aq
      {
        p_l = line,
        p_a = "L2",
        p_h = id,
        p_j = serial,
        p_c = code,
        p_b = product,
        p_i = kind,
        p_d = keyVersion,
        p_e = detail1,
        p_f = detail2,
        p_g = new am(flag, false, false, false, DateTimeOffset.UtcNow, null)
      };
      return af.a;
    }

    private static string DecodeField(string value)
    {
      return ah.m_j(value);
    }

    /// <summary>
    /// Computes the machine code for the license kind, keeps the activation entries whose stamps
    /// carry that code, and tries them from last to first, so the latest matching line wins. No
    /// matching entry gives af.an. Entries that throw or fail ParseActivation are skipped, and if
    /// all fail the result is af.am.
    /// </summary>
    private static af FindActivation(IEnumerable<string> lines, string key, aq license, ak machine)
    {
      ar kind = license.p_i;
      int modulus = Modulus;
      int code = al.m_c(al.m_a(machine), kind);
      List<string> entries = CollectActivations(lines, modulus, code);
      if (entries.Count == 0)
      {
        return af.an;
      }

      for (int index = entries.Count - 1; index >= 0; index--)
      {
        string entry = entries[index];
        string text = string.Empty;
        DateTimeOffset? expiry = null;
        try
        {
          // ah.m_f receives the license code, key, license id, 1000 iterations and SHA-256, and
          // turns the decoded entry into activation text.
          text = ah.m_f(ag.m_b(entry), license.p_c, key, license.p_h, 1000, HashAlgorithmName.SHA256);
          expiry = ParseActivation(text, license.p_h, modulus, code);
        }
        catch
        {
        }

        if (!expiry.HasValue)
        {
          continue;
        }

        // Year 9999 marks an activation without expiry, and it is stored as a null expiry.
        if (expiry.Value.Year == 9999)
        {
          expiry = null;
        }

        am current = license.p_g;
        // The status is rebuilt so only its expiry changes, and the machine code and activation
        // text are recorded with it.
        license.p_k = code;
        license.p_g = new am(current.a, current.b, current.c, current.d, expiry, current.f);
        license.p_m = text;
        return af.a;
      }

      return af.am;
    }

    /// <summary>
    /// The decoded bytes are a 20-byte block, holding a 16-byte license id and then a 4-byte int,
    /// followed by a signature that ah.m_n checks over that block. The int is month*100+code: for
    /// 20251203, 20251203 % 100 = 3 must equal code, 202512 then gives year 2025 and month 12, and
    /// the result is the first of that month. Any failure, including an invalid month, yields null.
    /// </summary>
    private static DateTimeOffset? ParseActivation(string text, Guid id, int modulus, int code)
    {
      try
      {
        byte[] data = ah.m_l(text);
        if (data.Length <= 20)
        {
          return null;
        }

        if (!ah.m_n(Slice(data, 0, 20), Slice(data, 20, data.Length - 20)))
        {
          return null;
        }

        if (new Guid(Slice(data, 0, 16)) != id)
        {
          return null;
        }

        int value = BitConverter.ToInt32(data, 16);
        if (value % modulus != code)
        {
          return null;
        }

        value /= modulus;
        int year = value / 100;
        int month = value % 100;
        return new DateTimeOffset(CultureInfo.InvariantCulture.Calendar.ToDateTime(year, month, 1, 0, 0, 0, 0));
      }
      catch
      {
      }

      return null;
    }

    /// <summary>
    /// Clamps length to what remains after offset, so a short source gives a shorter copy instead
    /// of an exception; an offset past the end still throws.
    /// </summary>
    private static byte[] Slice(byte[] source, int offset, int length)
    {
      if (offset + length > source.Length)
      {
        length = source.Length - offset;
      }

      byte[] array = new byte[length];
      Array.Copy(source, offset, array, 0, length);
      return array;
    }

    /// <summary>
    /// Each line is "stamp:entry", where stamp / 100 is a yyyyMM month and stamp % 100 is a machine
    /// code, so 20250707 means month 202507 and code 7. Scanning stops at the first malformed line
    /// or at the first stamp dated after the current local month, and later lines are never read.
    /// Lines with other codes are skipped.
    /// </summary>
    private static List<string> CollectActivations(IEnumerable<string> lines, int modulus, int code)
    {
      DateTime now = DateTime.Now;
      int year = CultureInfo.InvariantCulture.Calendar.GetYear(now);
      int month = CultureInfo.InvariantCulture.Calendar.GetMonth(now);
      int current = year * 100 + month;
      List<string> list = new List<string>();
      foreach (string line in lines)
      {
        if (line == null)
        {
          break;
        }

        string[] parts = line.Split(':');
        if (parts.Length != 2)
        {
          break;
        }

        int stamp;
        if (!int.TryParse(parts[0], out stamp))
        {
          break;
        }

        if (stamp / modulus > current)
        {
          break;
        }

        if (stamp % modulus == code)
        {
          list.Add(parts[1]);
        }
      }

      return list;
    }

    /// <summary>
    /// Checks a key line and an activation string passed in directly, using a machine code derived
    /// from the given id and name. Only format L2 passes, and an activation that fails to verify or
    /// match gives af.q. Unlike m_a, this method does not catch exceptions from ParseKey.
    /// </summary>
    internal static af m_m(string keyFormat, string key, string activation, Guid machineId, string machineName, out aq license)
    {
      if (string.Compare(keyFormat, "L2", StringComparison.OrdinalIgnoreCase) != 0)
      {
        license = null;
        return af.ak;
      }

      af result = ParseKey(key, out license);
      if (result != af.a || license == null)
      {
        return result;
      }

      ar kind = license.p_i;
      int modulus = Modulus;
      int code = al.m_c(al.m_b(machineId, machineName), kind);
      DateTimeOffset? expiry = ParseActivation(activation, license.p_h, modulus, code);
      if (!expiry.HasValue)
      {
        return af.q;
      }

      if (expiry.Value.Year == 9999)
      {
        expiry = null;
      }

      am current = license.p_g;
      license.p_k = code;
      license.p_g = new am(current.a, current.b, current.c, current.d, expiry, current.f);
      return af.a;
    }
  }
}
namespace C1.ProtectKeys
{
  using System;

  /// <summary>
  /// Describes one product by display name, code and GUID, with no version. Its static constructor
  /// sets the shared ah.p_b the first time the type is used, as aw does with its own value.
  /// </summary>
  internal class at : bi
  {
    static at()
    {
      ah.p_b = "1F";
    }

    public override string mfs => "VelteNor";

    public override string p_b => "C1S";

    public override Guid p_c => new Guid("26d69fd8-8a6f-409b-9594-7c2016d61e5b");

    public override Version p_d => null;
  }
}
namespace C1.ProtectKeys
{
  using System;

  /// <summary>
  /// Describes a product at version 2025.2 and rejects licenses whose version falls too far behind
  /// it.
  /// </summary>
  internal class aw : bi
  {
    /// <summary>
    /// A level counts two per major version plus the minor, so a lag of 2 equals one major version.
    /// </summary>
    private const int MaxVersionLag = 2;

    static aw()
    {
      ah.p_b = "UU";
    }

    public override string mfs => "VelteNor 中文版";

    public override string p_b => "C1Z";

    public override Guid p_c => new Guid("3136e2db-8ec4-40a1-8fcf-ebdd0070a355");

    public override Version p_d => new Version(2025, 2, 0, 0);

    /// <summary>
    /// A null license is accepted. This product's level is 2025*2+2 = 4052. A 2024.0 license has
    /// level 4048, and 4048+2 &lt; 4052, so it is rejected; 2024.2 has level 4050 and passes.
    /// </summary>
    public override bool m_a(be license)
    {
      if (license == null)
      {
        return true;
      }

      int licenseLevel = license.p_g.Major * 2 + license.p_g.Minor;
      int productLevel = p_d.Major * 2 + p_d.Minor;
      if (licenseLevel + MaxVersionLag < productLevel)
      {
        return false;
      }

      return true;
    }
  }
}
namespace C1.ProtectKeys
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml.Linq;

  /// <summary>
  /// Holds one product folder: its upper-cased code, a path, and the info, settings and license
  /// list that bb fills in.
  /// </summary>
  internal sealed class ax
  {
    private string path;
    private string code;

    private ay info;

    private az settings;

    private List<be> licenses;

    public ax(string name)
    {
      this.code = name.ToUpperInvariant();
      // The path is relative to bc.f; bb later combines it with the shared root bc.d and the
      // per-user root bc.e.
      this.path = Path.Combine(bc.f, name);
      p_c = new ay();
      p_d = new az();
      p_e = new List<be>();
    }

    public string p_a
    {
      get
      {
        return this.code;
      }
    }

    public string p_b
    {
      get
      {
        return this.path;
      }
    }

    public ay p_c
    {
      get
      {
        return info;
      }
      private set
      {
        info = value;
      }
    }

    public az p_d
    {
      get
      {
        return settings;
      }
      private set
      {
        settings = value;
      }
    }

    public List<be> p_e
    {
      get
      {
        return licenses;
      }
      private set
      {
        licenses = value;
      }
    }

    /// <summary>
    /// Product name from the loaded info, or empty when there is none.
    /// </summary>
    public string p_f
    {
      get
      {
        return p_c?.p_c ?? string.Empty;
      }
    }

  }
}
namespace C1.ProtectKeys
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml.Linq;

  /// <summary>
  /// Keeps the list of loaded products and a machine description that is built once.
  /// </summary>
  internal static class bb
  {
    private static List<ax> products;

    private static ak machineInfo;

    static bb()
    {
      p_a = new List<ax>();
    }

    public static List<ax> p_a
    {
      get
      {
        return products;
      }
      private set
      {
        products = value;
      }
    }

    /// <summary>
    /// Rebuilds the product list from subfolder names under the shared and per-user roots. The
    /// names are merged case-insensitively, so a folder found in both roots is loaded once.
    /// Products that fail to load are dropped, and the rest are sorted by code in ordinal order.
    /// </summary>
    public static void m_a()
    {
      p_a = new List<ax>();
      HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      string sharedRoot = Path.Combine(bc.d, bc.f);
      if (Directory.Exists(sharedRoot))
      {
        string[] directories = Directory.GetDirectories(sharedRoot);
        foreach (string path in directories)
        {
          names.Add(Path.GetFileName(path));
        }
      }

      string userRoot = Path.Combine(bc.e, bc.f);
      if (userRoot != sharedRoot && Directory.Exists(userRoot))
      {
        string[] directories2 = Directory.GetDirectories(userRoot);
        foreach (string path2 in directories2)
        {
          names.Add(Path.GetFileName(path2));
        }
      }

      ak machine = m_c();
      foreach (string name in names)
      {
        ax product = LoadProduct(name, machine);
        if (product != null)
        {
          p_a.Add(product);
        }
      }

      p_a.Sort((ax p1, ax p2) => string.CompareOrdinal(p1.p_a, p2.p_a));
    }

    /// <summary>
    /// Loads one product named by the last segment of path, without adding it to p_a.
    /// </summary>
    public static ax m_b(string path)
    {
      string name = Path.GetFileName(path);
      ak machine = m_c();
      return LoadProduct(name, machine);
    }

    /// <summary>
    /// Built on the first call and reused after that; if the value read through bc.m_a is not a
    /// 32-digit GUID, Guid.Empty is used.
    /// </summary>
    public static ak m_c()
    {
      if (machineInfo != null)
      {
        return machineInfo;
      }

      Guid result;
      Guid.TryParseExact(bc.m_a(bc.i, bc.k), "N", out result);
      machineInfo = new ak(Environment.MachineName, result, Environment.UserName, Environment.UserDomainName, Environment.OSVersion.ToString(), "");
      return machineInfo;
    }

    /// <summary>
    /// Loads info, then settings, then licenses; any exception writes its message to the console
    /// and gives null.
    /// </summary>
    private static ax LoadProduct(string name, ak machine)
    {
      try
      {
        ax product = new ax(name);
        LoadProductInfo(product);
        LoadSettings(product);
        LoadLicenses(product, machine);
        return product;
      }
      catch (Exception ex)
      {
        Console.WriteLine(ex.Message);
        return null;
      }
    }

    /// <summary>
    /// Copies the Product element's Code, Name and Guid attributes only when Code matches the
    /// folder name case-insensitively. An invalid GUID throws after code and name are already set,
    /// and that exception is swallowed.
    /// </summary>
    private static void LoadProductInfo(ax product)
    {
      string text = bc.m_a(product.p_b, bc.l);
      if (string.IsNullOrEmpty(text))
      {
        return;
      }

      try
      {
        XElement xElement = XDocument.Parse(text).Element("Product");
        if (xElement == null)
        {
          return;
        }

        string code = (xElement.Attribute("Code")?.Value ?? string.Empty).Trim();
        string value = (xElement.Attribute("Name")?.Value ?? string.Empty).Trim();
        string guid = (xElement.Attribute("Guid")?.Value ?? string.Empty).Trim();
        if (string.Compare(code, product.p_a, StringComparison.OrdinalIgnoreCase) == 0)
        {
          product.p_c.p_b = code;
          product.p_c.p_c = value;
          product.p_c.p_a = Guid.Parse(guid);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Stores the raw settings text, keeping the default when the file is missing or empty.
    /// </summary>
    private static void LoadSettings(ax product)
    {
      string text = bc.m_a(product.p_b, bc.m);
      if (string.IsNullOrEmpty(text))
      {
        return;
      }

      product.p_d.p_a = text;
    }

    /// <summary>
    /// License file names with extension bc.o are gathered from both roots in a case-sensitive set,
    /// unlike the product names. Each name is read once through bc.m_a. A license that parses and
    /// passes IsLicenseValid is kept with its content; otherwise an entry is still added with null
    /// license and content. A read error drops the name without a trace.
    /// </summary>
    private static void LoadLicenses(ax product, ak machine)
    {
      HashSet<string> names = new HashSet<string>();
      string sharedFolder = Path.Combine(bc.d, product.p_b);
      if (Directory.Exists(sharedFolder))
      {
        string[] files = Directory.GetFiles(sharedFolder, "*" + bc.o);
        if (files != null && files.Length != 0)
        {
          string[] array = files;
          foreach (string path in array)
          {
            string item = Path.GetFileNameWithoutExtension(path);
            names.Add(item);
          }
        }
      }

      string userFolder = Path.Combine(bc.e, product.p_b);
      if (userFolder != sharedFolder && Directory.Exists(userFolder))
      {
        string[] files2 = Directory.GetFiles(userFolder, "*" + bc.o);
        if (files2 != null && files2.Length != 0)
        {
          string[] array2 = files2;
          foreach (string path2 in array2)
          {
            string item2 = Path.GetFileNameWithoutExtension(path2);
            names.Add(item2);
          }
        }
      }

      foreach (string name in names)
      {
        try
        {
          string content = bc.m_a(product.p_b, name + bc.o);
          an license = ao.m_a(content, machine.p_b, machine.p_a, product.p_a);
          if (license != null && IsLicenseValid(name, machine, license))
          {
            product.p_e.Add(new bf(product, name, license, content));
          }
          else
          {
            product.p_e.Add(new bf(product, name, null, null));
          }
        }
        catch
        {
        }
      }

      product.p_e.Sort(be.m_a);
    }

    /// <summary>
    /// The file name must equal the license name from be.m_b, or p_e when that is empty, after
    /// aj.m_a and after '*' is replaced with '0'; for example a name "AB*1" must be stored in a
    /// file named "AB01". The machine must then match.
    /// </summary>
    private static bool IsLicenseValid(string name, ak machine, an license)
    {
      string text = be.m_b(license);
      if (string.IsNullOrEmpty(text))
      {
        text = license.p_e;
      }

      aj.m_a(ref text, false, true, "");
      text = text.Replace('*', '0');
      if (string.Compare(name, text, StringComparison.OrdinalIgnoreCase) != 0)
      {
        return false;
      }

      if (!MatchesMachine(machine, license))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Matches when the license's id and name equal this machine's. Otherwise, only licenses bound
    /// to ao.c's id can match: a name equal to ao.c's name defers to license.p_j.b, and a name made
    /// of '*' followed by al.m_a(machine) matches.
    /// </summary>
    private static bool MatchesMachine(ak machine, an license)
    {
      if (license.p_g == machine.p_b && string.Compare(license.p_f, machine.p_a, StringComparison.OrdinalIgnoreCase) == 0)
      {
        return true;
      }

      if (license.p_g == ao.c.p_b)
      {
        if (string.Compare(license.p_f, ao.c.p_a, StringComparison.OrdinalIgnoreCase) == 0)
        {
          return license.p_j.b;
        }

        if (string.Compare(license.p_f, $"*{al.m_a(machine)}", StringComparison.OrdinalIgnoreCase) == 0)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Writes the product info XML, re-reads the settings file when it exists so the update starts
    /// from the text on disk rather than the copy loaded earlier, lets p_d.m_a change the settings,
    /// records the license's p_h through m_c when a license is given, and writes the settings back.
    /// </summary>
    public static void m_j(ax product, an license)
    {
      string text = $"<?xml version=\"1.0\" encoding=\"utf-8\"?><Product Name=\"{product.p_c.p_c}\" Code=\"{product.p_c.p_b}\" Guid=\"{product.p_c.p_a:N}\" />";
      bc.m_c(product.p_b, bc.l, text);
      if (bc.m_b(product.p_b, bc.m))
      {
        product.p_d.p_a = bc.m_a(product.p_b, bc.m);
      }

      product.p_d.m_a();
      if (license != null)
      {
        product.p_d.m_c(license.p_h);
      }

      bc.m_c(product.p_b, bc.m, product.p_d.p_a ?? "");
    }
  }
}
