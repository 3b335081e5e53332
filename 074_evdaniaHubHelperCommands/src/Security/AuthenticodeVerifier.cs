using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace evdania.Hub.Helper.Security;

/// <summary>
///     Checks that an installer carries a valid Authenticode signature of Microsoft (written from
///     the hub's self update, which calls it for a .NET runtime installer that has no known hash).
///     The signature is checked by Windows (WinVerifyTrust); the signer must be Microsoft.
/// </summary>
public static class AuthenticodeVerifier
{
    private const string MicrosoftOrganization = "O=Microsoft Corporation";

    public static bool IsTrustedMicrosoftBinary(string path, out string? failureReason)
    {
        try
        {
            var result = WinTrust.Verify(path);
            if (result != 0)
            {
                failureReason = $"Die Signatur ist ungültig (WinVerifyTrust 0x{result:X8}).";
                return false;
            }

            using var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(path));
            if (!certificate.Subject.Contains(MicrosoftOrganization, StringComparison.OrdinalIgnoreCase))
            {
                failureReason = $"Die Datei ist nicht von Microsoft signiert: {certificate.Subject}";
                return false;
            }

            failureReason = null;
            return true;
        }
        catch (Exception e) when (e is CryptographicException or PlatformNotSupportedException or DllNotFoundException)
        {
            failureReason = $"Die Signatur konnte nicht geprüft werden: {e.Message}";
            return false;
        }
    }

    private static class WinTrust
    {
        private static readonly Guid ActionGenericVerifyV2 = new("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct FileInfo
        {
            public int cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct Data
        {
            public int cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public int dwUIChoice;
            public int fdwRevocationChecks;
            public int dwUnionChoice;
            public IntPtr pFile;
            public int dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public int dwProvFlags;
            public int dwUIContext;
            public IntPtr pSignatureSettings;
        }

        [DllImport("wintrust.dll", CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid action, ref Data data);

        internal static int Verify(string path)
        {
            var file = new FileInfo { cbStruct = Marshal.SizeOf<FileInfo>(), pcwszFilePath = path };
            var filePtr = Marshal.AllocHGlobal(file.cbStruct);
            try
            {
                Marshal.StructureToPtr(file, filePtr, false);
                // No UI, whole-chain revocation check, a file as the subject.
                var data = new Data
                {
                    cbStruct = Marshal.SizeOf<Data>(), dwUIChoice = 2, fdwRevocationChecks = 1,
                    dwUnionChoice = 1, pFile = filePtr
                };
                return WinVerifyTrust(new IntPtr(-1), ActionGenericVerifyV2, ref data);
            }
            finally
            {
                Marshal.DestroyStructure<FileInfo>(filePtr);
                Marshal.FreeHGlobal(filePtr);
            }
        }
    }
}
