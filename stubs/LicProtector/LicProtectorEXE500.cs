// Stand-in for the interop of the licence engine LicProtector (COM class LicProtectorEXE500),
// which is not part of this build. It always refuses: a licence file is never accepted
// (missing or unreadable files are reported as such, every other file as an invalid key), no
// module is licensed, no installation code is issued and no activation key is taken.
// Only the members the licence assistant (129) calls.
using System;
using System.IO;

namespace LicProtector
{
    public enum LPStatusEXE500
    {
        LPRES_OK = 0,
        LPRES_INTERNAL_FILENOTFOUND,
        LPRES_INTERNAL_FILEINACCESS,
        LPRES_INTERNAL_INVALIDFORMAT,
        LPRES_INTERNAL_INVALIDKEY,
        LPRES_INTERNAL_DATETIMEMANIPULATED,
        LPRES_INTERNAL_KEY_USED,
        LPRES_INTERNAL_KEY_INVALID,
        LPRES_INTERNAL_NOTPREPARED,
    }

    /// <summary>Kind of installation code; the callers pass it as a number.</summary>
    public enum LPCopyProtectEXE500
    {
    }

    public interface LicProtectorEXE500
    {
        int SecurityLevel { get; set; }
        string Projectname { get; }
        void SetLanguage(string language);
        void SetOpenShareMode(int mode);
        LPStatusEXE500 Prepare(string licFile, string key);
        LPStatusEXE500 PrepareForce(string licFile, string key);
        LPStatusEXE500 Validate(string module, string user, bool increase);
        LPStatusEXE500 Quit();
        LPStatusEXE500 ApplyActivationKey(string key);
        LPStatusEXE500 DeactivateEntry(string module, string user);
        LPStatusEXE500 RemoveDeactivated(string module);
        string GetInstCode(LPCopyProtectEXE500 copyProtection);
        string GetCustomer();
        string GetManufacturer();
        int GetCopyProtection();
        int GetLicFileID();
        int GetLicFileVersion();
        DateTime GetLicFileDate();
        void BeginReadCache();
        void EndCache();
        string GetModuleList(bool onlyUnderdemo, bool onlyExpired);
        string GetVal(string module, string key);
        int RemainingLicences(string module);
        int RemainingDays(string module);
        string GetEntriesOfModule(string module, bool descending, string separator);
    }

    public class LicProtectorEXE500Class : LicProtectorEXE500
    {
        public int SecurityLevel { get; set; }
        public string Projectname { get { return string.Empty; } }
        public void SetLanguage(string language) { }
        public void SetOpenShareMode(int mode) { }

        public LPStatusEXE500 Prepare(string licFile, string key)
        {
            if (string.IsNullOrEmpty(licFile) || !File.Exists(licFile))
                return LPStatusEXE500.LPRES_INTERNAL_FILENOTFOUND;
            try
            {
                using (File.OpenRead(licFile)) { }
            }
            catch (IOException) { return LPStatusEXE500.LPRES_INTERNAL_FILEINACCESS; }
            catch (UnauthorizedAccessException) { return LPStatusEXE500.LPRES_INTERNAL_FILEINACCESS; }
            return LPStatusEXE500.LPRES_INTERNAL_INVALIDKEY;
        }

        public LPStatusEXE500 PrepareForce(string licFile, string key) { return Prepare(licFile, key); }

        public LPStatusEXE500 Validate(string module, string user, bool increase) { return LPStatusEXE500.LPRES_INTERNAL_NOTPREPARED; }

        /// <summary>No session is ever open, so closing succeeds.</summary>
        public LPStatusEXE500 Quit() { return LPStatusEXE500.LPRES_OK; }

        public LPStatusEXE500 ApplyActivationKey(string key) { return LPStatusEXE500.LPRES_INTERNAL_KEY_INVALID; }
        public LPStatusEXE500 DeactivateEntry(string module, string user) { return LPStatusEXE500.LPRES_INTERNAL_NOTPREPARED; }
        public LPStatusEXE500 RemoveDeactivated(string module) { return LPStatusEXE500.LPRES_INTERNAL_NOTPREPARED; }

        public string GetInstCode(LPCopyProtectEXE500 copyProtection) { return string.Empty; }
        public string GetCustomer() { return string.Empty; }
        public string GetManufacturer() { return string.Empty; }
        public int GetCopyProtection() { return 0; }
        public int GetLicFileID() { return 0; }
        public int GetLicFileVersion() { return 0; }
        public DateTime GetLicFileDate() { return DateTime.MinValue; }
        public void BeginReadCache() { }
        public void EndCache() { }
        public string GetModuleList(bool onlyUnderdemo, bool onlyExpired) { return null; }
        public string GetVal(string module, string key) { return null; }
        public int RemainingLicences(string module) { return 0; }
        public int RemainingDays(string module) { return 0; }
        public string GetEntriesOfModule(string module, bool descending, string separator) { return null; }
    }
}
