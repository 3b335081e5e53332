/*
 * Verifies RSA signatures on data received from a server, using a public key that must first be
 * installed through UpdateSignatureKey. That key is accepted only if its own signature checks out
 * against the built-in key in _initialPublicKey. The typed Verify overloads reduce each DTO to the
 * string that was signed and pass it to the key-based check. Until a key is installed, every
 * payload check returns false.
 */
using System.Security.Cryptography;
using System.Text;
using evdania.Hub.Service;
using Convert = System.Convert;
using Exception = System.Exception;
using HashAlgorithmName = System.Security.Cryptography.HashAlgorithmName;
using InvalidOperationException = System.InvalidOperationException;
using RSA = System.Security.Cryptography.RSA;
using RSASignaturePadding = System.Security.Cryptography.RSASignaturePadding;

namespace evdania.Hub.UI.Services;

internal class SignatureService : ISignatureService
{
    /// <summary>
    /// RSA public key in .NET XML form; it is used only to verify replacement keys, not payloads.
    /// </summary>
    private readonly string _initialPublicKey = "<RSAKeyValue><Modulus>zHPy028slbhh3v4hNVdUdOk+ytx5a+U/gOFZ31muoRoal8CPkzRjR7v/rFltkSJObZkqv5WEI4lq9+eqhBKtOyKbwkSFIPG/XAql2e6h08GkXRTYo1ANmJujjLtwSaesi/C4Td8MkPWlrQgOdZwxGFF3bZzrU8SjLuGdcqL0MXXc4axTmQtLGYdnE/wBSwtAxw5yx+ILv4M2V9peeookGGDL0cppJEPBgAHPTEtY2QUvaaI6QyY9zO59bWFxe4XnSLLBUBfcGLqcudPaNfHz1hDUr3QR4oVPvS3D6vl8VYKGA7ebYtj8QnKTAUZ7jwsbTSyf73XMmM7/hjTdqoEUuQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    /// <summary>
    /// Null until UpdateSignatureKey succeeds; Verify(string, string) refuses to check anything
    /// while it is null or empty.
    /// </summary>
    private string? _publicKey;
    /// <summary>
    /// Set to true by a successful key update; nothing in this class reads it.
    /// </summary>
    public bool IsInitialized { get; set; }

    public bool Verify(string payload, string signature)
    {
        if (string.IsNullOrEmpty(_publicKey))
        {
            Serilog.Log.Logger.Error("Public key not set. Could not verify {Payload}", payload);
            return false;
        }
        return Verify(payload, signature, _publicKey);
    }

    private bool Verify(string payload, string signature, string key)
    {
        try
        {
            // Signatures are RSA with SHA-256 and PKCS#1 v1.5 padding over the UTF-8 bytes of the
            // payload, with the signature itself Base64-encoded.
            using var rsa = RSA.Create();
            rsa.FromXmlString(key);
            var dataBytes = Encoding.UTF8.GetBytes(payload);
            var signatureBytes = Convert.FromBase64String(signature);
            return rsa.VerifyData(dataBytes, signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
        catch (Exception e)
        {
            // Malformed key XML or Base64 makes the steps above throw; the error is logged and
            // reported as a failed check.
            Serilog.Log.Logger.Error(e, "Could not verify signature of {Payload}", payload);
            return false;
        }
    }

    public void UpdateSignatureKey(SignatureUpdateDto dto)
    {
        // Both checks throw instead of returning false, so a rejected key leaves any previously
        // installed key in place.
        if (string.IsNullOrEmpty(dto.NewPublicKey) || string.IsNullOrEmpty(dto.Signature))
        {
            throw new InvalidOperationException("Key could not be null");
        }

        if (!Verify(dto.NewPublicKey, dto.Signature, _initialPublicKey))
        {
            throw new InvalidOperationException("New key could not be verified");
        }

        _publicKey = dto.NewPublicKey;
        IsInitialized = true;
    }

    public bool Verify(EvdaniaProductInfoDto product)
    {
        return Verify(product.DownloadUrl, product.Signature);
    }

    public bool Verify(EvdaniaUpdateRequestResponseDto updateInfo)
    {
        // Both the function and the service update must be signed; && skips the service check once
        // the function check has failed.
        return Verify(updateInfo.FunctionUpdate.DownloadUrl, updateInfo.FunctionUpdate.Signature)
            && Verify(updateInfo.ServiceUpdate.DownloadUrl, updateInfo.ServiceUpdate.Signature);
    }

    public bool Verify(StringResponseDto stringResponseDto)
    {
        return Verify(stringResponseDto.Message, stringResponseDto.Signature);
    }

    public bool Verify(EvdaniaHubVersionDto evdaniaHubVersionDto)
    {
        // Format: Build|DownloadUrl|DownloadHash|RuntimeDownloadUrl|RuntimeDownloadHash|RequiredRuntimeVersion
        // where null values are converted to empty strings
        if (!string.IsNullOrEmpty(evdaniaHubVersionDto.ExtendedSignature))
        {
            const string delimiter = "|";
            // Example: Build 42, DownloadUrl u and all the other fields null give the payload
            // "42|u||||".
            var extendedPayload = string.Join(delimiter,
                evdaniaHubVersionDto.Build,
                evdaniaHubVersionDto.DownloadUrl,
                evdaniaHubVersionDto.DownloadHash ?? "",
                evdaniaHubVersionDto.RuntimeDownloadUrl ?? "",
                evdaniaHubVersionDto.RuntimeDownloadHash ?? "",
                evdaniaHubVersionDto.RequiredRuntimeVersion ?? "");
            return Verify(extendedPayload, evdaniaHubVersionDto.ExtendedSignature);
        }

        // Fallback to legacy version (DownloadUrl only); runtime fields are not covered by it
        if (!string.IsNullOrEmpty(evdaniaHubVersionDto.RuntimeDownloadUrl)
            || !string.IsNullOrEmpty(evdaniaHubVersionDto.RuntimeDownloadHash)
            || !string.IsNullOrEmpty(evdaniaHubVersionDto.RequiredRuntimeVersion))
        {
            Serilog.Log.Logger.Error("Runtime fields present without extended signature for {Payload}", evdaniaHubVersionDto.DownloadUrl);
            return false;
        }
        return Verify(evdaniaHubVersionDto.DownloadUrl, evdaniaHubVersionDto.Signature);
    }
}
