/*
 * Holds the client settings as a lazily created singleton that is XML-serialized to a config file
 * under the common application data path. The first access to Instance loads that file or falls
 * back to defaults. It then drops any saved host list and replaces it with one entry: the
 * configured distributor name with a "** " prefix, or "localhost" when no distributor name is set.
 * That entry also becomes the current host. CreateAddress turns the current host into a service
 * endpoint and picks the distributor or worker port by the prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Principal;
using System.Xml.Serialization;
using log4net;
using System.ServiceModel;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.VerteiltesRechnen.Client
{
    [Serializable]
    public class Einstellungen
    {

        #region private Methods

        private static string GetFilename()
        {
            return Path.Combine(System.Windows.Forms.Application.CommonAppDataPath, "VR-ClientEinstellungen.config");
        }

        /// <summary>
        /// HostNames starts as an empty list so Instance can clear and fill it even for freshly
        /// created defaults.
        /// </summary>
        private Einstellungen()
        {

            HostNames = new List<string>();
        }

        #endregion

        #region public Properties
        public static Einstellungen Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Einstellungen.Load();
                    // Saved host names are discarded on first access, so the list reflects the
                    // global distributor setting and not the file.
                    _instance.HostNames.Clear();
                    if (!string.IsNullOrEmpty(GlobalSettings.Instance.Distributor.Name))
                    {
                        _instance.HostNames.Add("** " + GlobalSettings.Instance.Distributor.Name);
                    }
                    else
                    {
                        _instance.HostNames.Add("localhost");
                    }
                
                    // This overwrites any CurrentHost read from the file with the single entry
                    // just added.
                    _instance.CurrentHost = _instance.HostNames.FirstOrDefault();
                    
                }
                return _instance;
            }
        }

        public void Save()
        {
            Save(this);
        }

        /// <summary>
        /// FileMode.Create replaces an existing file. Errors are logged and not thrown, so a failed
        /// save leaves the in-memory settings unchanged.
        /// </summary>
        private static void Save(Einstellungen einstellungen)
        {
            var filename = Einstellungen.GetFilename();
            try
            {

                XmlSerializer reader = new XmlSerializer(typeof(Einstellungen));
                using (FileStream stream = new FileStream(filename, FileMode.Create))
                {
                    reader.Serialize(stream, einstellungen);
                }


                // https://support.microsoft.com/en-in/kb/950292
                try
                {

                    // Modify rights for authenticated users let other Windows accounts overwrite
                    // this shared file later; if granting fails, the file keeps its default
                    // permissions.
                    SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);

                    FileInfo fileInfo = new FileInfo(filename);
                    var fileSecurity = fileInfo.GetAccessControl();
                    fileSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(sid, System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow));
                    fileInfo.SetAccessControl(fileSecurity);
                }
                catch (Exception e)
                {


                }
            }

            catch (Exception ex)
            {
                log.Error(ex);

            }
        }

        /// <summary>
        /// Both a missing file and a file that fails to deserialize yield default settings, the
        /// latter after logging the error.
        /// </summary>
        private static Einstellungen Load()
        {
            Einstellungen result;

            var filename = GetFilename();
            try
            {
                if (File.Exists(filename))
                {
                    XmlSerializer reader = new XmlSerializer(typeof(Einstellungen));
                    using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    {
                        result = reader.Deserialize(stream) as Einstellungen;
                    }
                }
                else
                {
                    result = new Einstellungen();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                result = new Einstellungen();
            }
            return result;
        }

        public string DestinationDirectory { get; set; }

        public string CurrentHost { get; set; }

        public bool IsLocalHost()
        {
            if (this.CurrentHost == null)
                return false;

            // Comparison is case-insensitive, so "LocalHost" matches, while a "** "-prefixed
            // distributor entry never does.
            return CurrentHost.ToLower() == "localhost";
        }

        public List<string> HostNames { get; set; }

        public Boolean Grouping { get; set; }



        /// <summary>
        /// The pattern receives the host as {0} and the port as {1}; e.g. CurrentHost "** srv01"
        /// yields host "srv01" with the distributor port, while "srv01" yields the worker port.
        /// </summary>
        public EndpointAddress CreateAddress(string pattern)
        {
            var hostWithPort = string.Empty;
            if (CurrentHost.StartsWith("** "))
            {
                hostWithPort = String.Format(pattern, CurrentHost.Substring(3), GlobalSettings.Instance.Distributor.Port);
            }
            else
            {
                hostWithPort = String.Format(pattern, CurrentHost, GlobalSettings.Instance.Worker.Port);
            }
            return GlobalSettings.CreateEndpoint(hostWithPort);
        }
        #endregion
        #region fields
        private static readonly ILog log = LogManager.GetLogger("VRClient");

        private static Einstellungen _instance = null;
        #endregion
    }
}
