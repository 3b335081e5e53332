/*
 * Downloads a URL into a caller-supplied stream, going through a proxy when the product
 * configuration enables one, and checks URLs and downloaded content. IsDownloadValid needs a
 * seekable stream, such as one filled by GetResponse.
 */
using System;
using System.Security.Cryptography;
using Evdania.Gui.Controls;
using Evdania.Ereignisbibliothek.GUI.Properties;
using System.Net;

namespace Evdania.Ereignisbibliothek.GUI.Helper;

public class DownloadHelper
{
    public static void GetResponse(string url, System.IO.Stream stream)
    {
        //Applikationskonfiguration laden
        ProduktabhaengigeEinstellung? produktabhaengigeEinstellung = ProduktabhaengigeEinstellung.CreateFromConfig(
            HelperClassGeneral.GetLocalApplicationPath(), HelperClassGeneral.GetCommonApplicationPath(), HelperClassGeneral.ProductName,
            HelperClassGeneral.GetConfigFilePath(), ProduktabhaengigeEinstellung.GetDefaults(Settings.Default));

        var webRequest = WebRequest.Create(url);
        webRequest.Credentials = CredentialCache.DefaultCredentials;
        if (produktabhaengigeEinstellung.UseWebProxy)
        {
            // The proxy address is built as "address:port", and true bypasses the proxy for local
            // addresses.
            WebProxy webProxy = new WebProxy(produktabhaengigeEinstellung.WebProxyAddress + ":" + produktabhaengigeEinstellung.WebProxyPort, true);
            if (produktabhaengigeEinstellung.WebProxyAuthent)
            {
                webProxy.Credentials = new NetworkCredential(produktabhaengigeEinstellung.WebProxyUser, produktabhaengigeEinstellung.WebProxyPwd, string.Empty);
            }
            webRequest.Proxy = webProxy;
        }
        var response = webRequest.GetResponse();
        // The whole body is copied, leaving the stream positioned at its end.
        response.GetResponseStream().CopyTo(stream);
    }

    public static bool IsValidHTTPURL(string url)
    {
        Uri? uriResult;
        bool result = Uri.TryCreate(url, UriKind.Absolute, out uriResult)
                       && (uriResult!.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);
        return result;
    }

    public static bool IsDownloadValid(System.IO.Stream stream, string referenceHash)
    {
        // Rewinding makes the hash cover the whole stream, and the second seek leaves it readable
        // from the start.
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        SHA256 sha256 = SHA256.Create();
        byte[] hashValue = sha256.ComputeHash(stream);
        stream.Seek(0, System.IO.SeekOrigin.Begin);
        // Bytes 0A FF become "0AFF", so the uppercased reference hash matches in either case.
        string downloadHash = BitConverter.ToString(hashValue).Replace("-", String.Empty);
        return downloadHash == referenceHash.ToUpper();
    }
}
