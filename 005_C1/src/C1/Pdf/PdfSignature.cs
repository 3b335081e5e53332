using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GrapeCity.Documents.Drawing;

namespace C1.Pdf
{
  /// <summary>
  /// Represents a PDF digital signature.
  /// </summary>
  /// <remarks>
  /// <para>Every signature object must have either <see cref="Certificate"/> and <see cref="Handler"/> properties,
  /// or only <see cref="Image"/> property.</para>
  /// <para>If the <see cref="Certificate"/> and <see cref="Handler"/> properties are not <c>null</c> the signature
  /// will be a valid digital signature, otherwise it will be just an image representing a signature.</para>
  /// </remarks>
  public class PdfSignature : PdfFieldBase
  {
    private X509Certificate2 _cert;
    private SignatureHandler _handler;
    private string _contact;
    private string _location;
    private string _reason;
    private Image _image;
    private int _signatureSize = 4000;
    internal PdfImage signatureObject;
    internal int signatureObjectNumber;
    public PdfSignature()
    {
      // Hidden by default, so an unsigned image-less field does not render.
      Visibility = FieldVisibility.Hidden;
    }
    /// <summary>
    /// Gets or sets the certificate which will be used to sign the document.
    /// </summary>
    /// <returns>
    /// <see cref="X509Certificate2"/>, the certificate which will be used to sign document.
    /// </returns>
    public X509Certificate2 Certificate
    {
      get
      {
        return _cert;
      }
      set
      {
        // Only certificates with a private key can sign. Null is accepted and clears the
        // certificate.
        if (value != null && !value.HasPrivateKey)
        {
          throw new ArgumentException("Incorrect certificate (must be private key).");
        }
        _cert = value;
      }
    }
    /// <summary>
    /// Gets or sets the ContactInfo of the signature.
    /// </summary>
    /// <returns>
    /// <see cref="string"/>, the ContactInfo property of the certificate. For example, the phone number of the signer.
    /// </returns>
    public string ContactInfo
    {
      get
      {
        if (_contact == null)
          return string.Empty;
        return _contact;
      }
      set
      {
        _contact = value;
      }
    }
    /// <summary>
    /// Gets or sets the Location of the signature.
    /// </summary>
    /// <returns>
    /// <see cref="string"/>, the location of the signature.
    /// </returns>
    public string Location
    {
      get
      {
        if (_location == null)
          return string.Empty;
        return _location;
      }
      set
      {
        _location = value;
      }
    }
    /// <summary>
    /// Gets or sets the Reason of the signature.
    /// </summary>
    /// <returns>
    /// <see cref="string"/>, the Reason of the signature.
    /// </returns>
    public string Reason
    {
      get
      {
        if (_reason == null)
          return string.Empty;
        return _reason;
      }
      set
      {
        _reason = value;
      }
    }
    /// <summary>
    /// Gets or sets the <see cref="SignatureHandler"/> which will be used to sign a document.
    /// </summary>
    /// <returns>
    /// <see cref="SignatureHandler"/>, the handler which will be used to sign document.
    /// </returns>
    public SignatureHandler Handler
    {
      get
      {
        return _handler;
      }
      set
      {
        _handler = value;
      }
    }
    /// <summary>
    /// Gets or sets the image which identifies the signature.
    /// </summary>
    /// <returns>
    /// <see cref="PdfImage"/> image, which will be used to sign the document.
    /// </returns>
    public Image Image
    {
      get
      {
        return _image;
      }
      set
      {
        _image = value;
      }
    }
    /// <summary>
    /// Gets or sets the text of the signature.
    /// </summary>
    /// <returns>
    /// <see cref="string"/> text, which will be shown in the signature.
    /// </returns>
    /// <remarks>
    /// If the <see cref="PdfSignature"/> represents the image, JavaScript does not work and <see cref="Text"/> and
    /// <see cref="Units"/> properties are ignored. Use <see cref="Image"/> property instead.
    /// </remarks>
    public override string Text
    {
      // Image signatures show no text.
      get
      {
        if (_image == null)
          return base.Text;
        return string.Empty;
      }
      set
      {
        base.Text = value;
      }
    }
    internal override PdfFieldType FieldType
    {
      get
      {
        return PdfFieldType.Signature;
      }
    }
    internal int ContentsSize
    {
      get
      {
        return _signatureSize;
      }
      set
      {
        _signatureSize = value;
      }
    }
    /// <summary>
    /// Writes the signature dictionary. /ByteRange must be written before hashing because it is
    /// part of the signed bytes. Its text is padded to a fixed width so that p1 can be predicted
    /// before the text exists.
    /// </summary>
    internal int WriteSignature(C1PdfDocumentBase doc)
    {
      // The results of these two calls are discarded. Only the name and chain lines below produce
      // values that affect output.
      _cert.GetCertHashString();
      _ = _cert.SignatureAlgorithm.FriendlyName;
      string name = _cert.GetNameInfo(X509NameType.SimpleName, true);
      X509Chain chain = new X509Chain();
      chain.Build(_cert);
      X509Certificate2Collection certs = new X509Certificate2Collection();
      certs.Add(_cert);
      int objRef = doc.BeginObj("Digital signature");
      doc.BeginDict();
      doc.AddDictEntryEncoded("Location", Location, true);
      doc.AddDictEntryEncoded("Reason", Reason, true);
      doc.AddDictEntryEncoded("M",
         "D:" + doc.Security.SignedTime.ToString("yyyyMMddHHmmsszzz").Replace(':', '\'') + "'", true);
      if (name != string.Empty)
      {
        doc.AddDictEntryEncoded("Name", name, true);
      }
      const int byterangeStringLength = 74;
      // p1 is the offset where the hex Contents string begins, just past the fixed-width ByteRange
      // text. It is the end of the first signed range.
      long p1 = doc.al.BaseStream.Position + byterangeStringLength;
      long p2sub0 = doc._sigRef._obsoletePosition;
      // p2 starts the second range, after the hex digits (2 per byte) and the two angle brackets.
      // For example, with p1 = 1000 and ContentsSize = 4000, p2 = 9002.
      long p2 = p1 + 2 * ContentsSize + 2;
      // -1 means the final file position is not yet known. The second length is written as 0 and a
      // later pass must recalculate it.
      if (p2sub0 == -1)
      {
        doc._sigRef._recalculationNeeded = true;
        p2sub0 = 0;
      }
      else
      {
        p2sub0 -= (p2 + 1);
      }
      string byteRange = string.Format("/ByteRange [{0} {1} {2} {3}]",
      doc.FmtDouble(0), doc.FmtDouble(p1), doc.FmtDouble(p2), doc.FmtDouble(p2sub0));
      doc.Write(byteRange);
      // The 12 subtracted presumably accounts for text written around the range. The padding keeps
      // the total width equal to byterangeStringLength, so p1 stays correct. A range longer than
      // the width would make the count negative and throw.
      doc.Write(new string(' ', byterangeStringLength - 12 - byteRange.Length));
      doc.Write("\r\n");
      // Only bytes up to p1 are available now, and they are hashed or collected raw, depending on
      // the handler.
      byte[] data = HashBytes(doc, 0, p1, _handler == SignatureHandler.PPKLite);
      byte[] cont = SignedCms(data, _cert, _handler == SignatureHandler.PPKLite);
      // ContentsSize is replaced by the actual encoded length, which changes the gap used by any
      // later HashBytes call.
      ContentsSize = cont.Length;
      byte[] buf = new byte[ContentsSize];
      System.Array.Copy(cont, 0, buf, 0, cont.Length);
      string s_cont = BytesToString(buf);
      doc.AddDictEntry("Contents", string.Format("<{0}>", s_cont));
      if (_handler == SignatureHandler.PPKLite)
      {
        doc.AddDictEntry("SubFilter", "/adbe.pkcs7.detached");
        doc.AddDictEntry("Filter", "/Adobe.PPKLite");
      }
      else
      {
        doc.AddDictEntry("SubFilter", "/adbe.pkcs7.sha1");
        doc.AddDictEntry("Filter", "/Adobe.PPKMS");
      }
      doc.AddDictEntryEncoded("ContactInfo", ContactInfo, true);
      doc.AddDictEntry("Type", "/Sig");
      doc.EndDict();
      doc.EndObj();
      return objRef;
    }

    /// <summary>
    /// Uppercase hex with two characters per byte, as needed for a PDF hex string.
    /// </summary>
    private static string BytesToString(byte[] b)
    {
      StringBuilder builder = new StringBuilder(b.Length * 2);
      for (int i = 0; i < b.Length; i++)
      {
        builder.Append(b[i].ToString("X2"));
      }
      return builder.ToString();
    }

    // Create the signature
    private static byte[] SignedCms(byte[] data, X509Certificate2 certificate, bool detached)
    {
      if (data == null)
        throw new ArgumentNullException("data");
      if (certificate == null)
        throw new ArgumentNullException("certificate");

      // Place message in a ContentInfo object.
      // This is required to build a SignedCms object.
      ContentInfo contentInfo = new ContentInfo(data);

      // Instantiate SignedCms object with the ContentInfo above.
      // Has default SubjectIdentifierType IssuerAndSerialNumber.
      SignedCms signedCms = new SignedCms(contentInfo, detached);

      // Formulate a CmsSigner object for the signer.
      CmsSigner cmsSigner = new CmsSigner(certificate);
      // EndCertOnly includes just the signer certificate, not the chain built earlier.
      cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
      // Sign the CMS/PKCS #7 message.
      signedCms.ComputeSignature(cmsSigner, false);

      // Encode the CMS/PKCS #7 message.
      return signedCms.Encode();
    }

    /// <summary>
    /// Computes the digest of the specified input bytes.
    /// </summary>
    /// <param name="doc">The document for which the value is computed.</param>
    /// <param name="start">Start position inside the specified byte array.</param>
    /// <param name="end">End position inside the specified byte array.</param>
    /// <param name="pkcs7">The digest is computed in accordance with the PKCS#7 standard.</param>
    /// <returns></returns>
    private byte[] HashBytes(C1PdfDocumentBase doc, long start, long end, bool pkcs7)
    {
      int len = 0;
      HashAlgorithm sha = null;
      long signaturePosition = doc._sigRef._obsoletePosition;
      doc.al.Flush();
      Stream s = doc.al.BaseStream;
      int position = (int)s.Position;
      s.Seek(start, SeekOrigin.Begin);
      // Math.Max keeps the read going through any bytes already written past end. Positions are
      // cast to int, which limits this to files under 2 GB.
      int length = ((int)Math.Max(end, position) - (int)start);
      if (!pkcs7)
      {
        sha = SHA1.Create();
      }

      using (sha)
      {
        using (MemoryStream ss = new MemoryStream())
        {
          var buffer = new byte[8192];
          while ((len = s.Read(buffer, 0, Math.Min(length, buffer.Length))) > 0)
          {
            if (pkcs7)
            {
              ss.Write(buffer, 0, len);
            }
            else
            {
              sha.TransformBlock(buffer, 0, len, buffer, 0);
            }
            length -= len;
          }
          // Requires to write hash twice.
          // We check that we can change the existing hash in memory to avoid writing the new file.
          if (signaturePosition > position)
          {
            var signaturePart = new byte[2 * ContentsSize + 2];
            StreamExtensions.ReadExactly(s, signaturePart, 0, signaturePart.Length);
            length = (int)(signaturePosition - end - signaturePart.Length - 1);
            while ((len = s.Read(buffer, 0, Math.Min(length, buffer.Length))) > 0)
            {
              if (pkcs7)
              {
                ss.Write(buffer, 0, len);
              }
              else
              {
                sha.TransformBlock(buffer, 0, len, buffer, 0);
              }
              length -= len;
            }
          }
          s.Position = position;
          if (!pkcs7)
          {
            sha.TransformFinalBlock(buffer, 0, 0);
            return sha.Hash;
          }
          else
          {
            return ss.ToArray();
          }
        }
      }
    }
  }


  /// <summary>
  /// Specifies the icon that should be used to display the annotation.
  /// </summary>
  public enum AttachmentIcon
  {
    /// <summary>
    /// Paperclip icon.
    /// </summary>
    Paperclip,
    /// <summary>
    /// PushPin icon.
    /// </summary>
    PushPin,
    /// <summary>
    /// Tag icon.
    /// </summary>
    Tag,
    /// <summary>
    /// Graph icon.
    /// </summary>
    Graph
  }

}
