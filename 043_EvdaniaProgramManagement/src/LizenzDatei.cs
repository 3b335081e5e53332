using System;
using System.IO;
using System.Reflection;
using Evdania.IO.Logger;
using Evdania.ProgramManagement.Properties;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Klasse für das Managament der Lizenzdatein
    /// </summary>
    public abstract class LizenzDatei : IDisposable
    {
        /// <summary>
        /// Object für die Lizenzdatei due erzeugt wird wenn die datei Freigeben ist
        /// </summary>
        protected object m_oLicProt = null;
        /// <summary>
        /// type für die erstellte Objekt
        /// </summary>
        protected Type m_tLicProt = null;
        /// <summary>
        /// string der enthällt das erste feld der Lizenz
        /// </summary>
        protected string m_str1 = null;
        /// <summary>
        /// string der enthällt das zweite feld der Lizenz
        /// </summary>
        protected string m_str2 = null;
        /// <summary>
        /// enthällt den Namem des programmes für das die Lizenz erstellt
        /// </summary>
        protected string m_strProgram = null;
        /// <summary>
        /// Konstrucktor für die Klasse EvdaniaLicenseFile 
        /// und erstellt und richtete ein den string m_strLicFile in der Klasse 
        /// </summary>
        /// <param name="strLicFile"> bezieht für die Lizenzdatei die angelegt werden sollen</param>
        public LizenzDatei(string strLicFile)
        {
            // Only the path is stored here; the COM object is created only in Init, so every call
            // that uses m_tLicProt or m_oLicProt before Init throws a NullReferenceException.
            m_strLicFile = strLicFile;
        }

        /// <summary>
        /// Liefert den Pfad zum Lizenzassistenten
        /// </summary>
        /// <returns>Pfad zum Lizenzassistenten</returns>
        public abstract string GetLizenzAssiPath (string strLizenzAssiName);

        /// <summary>
        /// Liefert den Programmname und die Version zurück.
        /// </summary>
        /// <returns>Programmname inkl. Version</returns>
        public string GetProgramName()
        {
            // The version comes from the assembly that holds this class, not from the licence
            // file; with version 10.3 this gives "FogPro 10.3".
            return this.m_strProgram + " " + GetVersionString();
        }
        /// <summary>
        /// berechnet eine Versionsnummer aus dem aktuell ausführenden Assembly
        /// </summary>
        /// <returns>Liefert eine Versions - Zeichenkette ("x.x")</returns>
        protected string GetVersionString()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return String.Format("{0}.{1}", version.Major, version.Minor);
        }
        /// <summary>
        /// string der des Id des LizenzProt enthält
        /// </summary>
        protected string m_strProgId = "LicProtector.LicProtectorEXE500";
        /// <summary>
        /// string der des Pfad der Lizenzdratei enthält
        /// </summary>
        protected string m_strLicFile = string.Empty;
        /// <summary>
        /// string der des Names de Benutzers enthält
        /// welcher auf den Deamon registriert ist
        /// </summary>
        protected string m_strUser = "LICENSE_USER_PLACEHOLDER";
        /// <summary>
        /// string für der der Pfad zu der LizenzAssistentPfad
        /// </summary>
        protected string m_LizenzAssiConfigFile;

        /// <summary>
        /// Accessor für die Konfigurationsdatei des Lizenzassistenten
        /// </summary>
        public string LizenzAssiConfigFile
        {
            get
            {
                return this.m_LizenzAssiConfigFile;
            }
        }

        /// <summary>
        /// funktion die Prüft ob Lizenzen für das Netzmodul (CU1000) vorhanden sind
        /// </summary>
        /// <returns>gibt wahr zurück falls es Netzlizenzen gibt</returns>
        public bool IsNetzLizenz()
        {
            // CU1000 is the network module; any positive licence count for it is taken as a
            // network licence.
            string str = "CU1000";
            object[] param = new object[] { str };
            object ret = m_tLicProt.InvokeMember("TotalLicences",
                 BindingFlags.InvokeMethod, null, m_oLicProt, param);
            if ((int)ret > 0)
                return true;
            return false;
        }
        /// <summary>
        /// funktion die Prüft ob die Dateipfad ein Netzpfad ist
        /// </summary>
        /// <returns>gibt wahr zurück falls es ein Netzpfad ist</returns>
        public bool HasNetzPfad()
        {
            //überprüfen ob Pfad Netzlaufwerk ist
            string strDrive = string.Empty;
            // A path of two characters or fewer leaves strDrive empty, so it has no colon and the
            // method returns true.
            if (m_strLicFile.Length > 2)
                strDrive = m_strLicFile.Substring(0, 2);
            // When the path starts with a drive letter, the drive of the current directory is
            // checked, not the drive of the licence file. A path without a colon, such as a UNC
            // path, counts as network right away.
            if( strDrive.Contains(":"))
                strDrive = Environment.CurrentDirectory.Substring(0, 2);
            else
                return true;
            DriveInfo dInfo = new DriveInfo(strDrive);
            if (dInfo.DriveType == DriveType.Network)
                return true;
            return false;
        }
        /// <summary>
        /// rück um einträge aus der Lizenzdatei zu entfernen
        /// </summary>
        /// <param name="strModul">gibt den namen des modules an(z.b. D1000)</param>
        /// <returns>gibt ein string zurück um resultate oder feedback zu geben </returns>
        public string RemoveAllentries(string strModul)
        {
            string strReturn = string.Empty;
            // Only activated entries are read, with ';' as separator, so that the Split below uses
            // the same character.
            string strEntries = GetEntriesOfModule(strModul, true,";");
            if (strEntries != null)
            {
                // An empty entry string splits into one empty entry, and Remove is still called
                // for it.
                string[] list = strEntries.Split(';');
                foreach (string entry in list)
                {
                    // Error texts from the single removals are joined with no separator; an empty
                    // result means every removal succeeded.
                    strReturn += Remove(strModul, entry);
                }
            }
            return strReturn;
        }
        /// <summary>
        /// entfernt ein Ueserlizenz aus der Lizenz datei
        /// </summary>
        /// <param name="modul">gibt den Namen des Modules zu der Entssperrt werden soll(z.b.D1000) </param>
        /// <param name="user">gibt der zu entssperrende Benutzer an.</param>
        /// <returns>gibt ein string zurück um resultate oder feedback zu geben </returns>
        public string Remove(string modul, string user)
        {
            string ret = string.Empty;
            // ret is always empty at this point, so this early return never runs.
            if (ret.Length > 0)
            {
                return ret;
            }

            // Deactivate first, then remove. RemoveDeactivated only deletes entries that are
            // already deactivated, so the order matters.
            if (this.DeactivateEntry(modul, user) != 0)
            {
                return string.Format(Resources.FehlerBenutzerDeaktivieren, user, modul);
            }
            // Both failure paths return the same message text, so the caller cannot tell which
            // step failed.
            if (this.RemoveDeactivated(modul) != 0)
            {
                return String.Format(Resources.FehlerBenutzerDeaktivieren, user, modul);
            }
            return ret;
        }
        /// <summary>
        /// überpürft ob eine Lizenzdatei zu existiert oder Sie keinen Inhalt hat
        /// </summary>
        /// <returns>Gibt wahr zurrück Datei nicht existent oder Größe = 0;
        /// Gibt falsch zurück Datei existiert und hat Inhalt </returns>
        public bool HasZeroSize()
        {
            // wenn Datei die Größe 0 hat
            FileInfo fi = new FileInfo(this.m_strLicFile);
            // A missing file counts the same as an empty file.
            return (!fi.Exists || fi.Length == 0);
        }
        /// <summary>
        /// Initialisiert die Liensdatei um eine Lizenz abfrage zu starten
        /// </summary>
        public virtual void Init()
        {
            // Any earlier COM instance is quit and released first, so calling Init again does not
            // leak the old object.
            QuitLicence(); // Vorsichtshalber!
            m_tLicProt = Type.GetTypeFromProgID(m_strProgId);
            m_oLicProt = Activator.CreateInstance(m_tLicProt);
            // SecurityLevel is set only after the instance exists, because the setter calls into
            // m_oLicProt.
            this.SecurityLevel = 1;
        }
        /// <summary>
        /// Accessor für den private string m_str1 und m_str2 der die felder 1 und 2 des PKey enthällt 
        /// </summary>
        public string PKey
        {
            get
            {
                // The key is the plain joining of both parts, the same value PrepareLicence passes
                // to Prepare.
                return this.m_str1 + this.m_str2;
            }
        }
        /// <summary>
        /// Accessor für den Datemanme m_strLicFile  der benutzen Lizenzdatei  
        /// </summary>
        public string Datei
        {
            get
            {
                return this.m_strLicFile;
            }
            private set
            {
                this.m_strLicFile = value;
            }
        }
        /// <summary>
        /// Accessor der Pfad zu den Lizenzdateien
        /// </summary>
        public string Pfad
        {
            get
            {
                return Path.GetDirectoryName(this.m_strLicFile);
            }
        }
        /// <summary>
        /// Accessor für die Lizenzdatei für die backup  
        /// </summary>
        public string BackupDatei
        {
            get
            {
                return this.m_strLicFile + ".bak";
            }
        }
        
        /// <summary>
        /// Accessor der den sicherheitslevel der Lizenzdateien überprüft
        /// </summary>
        private int SecurityLevel {
            get {
                object ret = m_tLicProt.InvokeMember("SecurityLevel",
                   BindingFlags.GetProperty, null, m_oLicProt, null);
                return (int)ret;
            }
            set {
                // Any value other than zero is sent as 1, so the COM side only ever gets 0 or 1.
                object[] param = new object[] { (value != 0 ? 1 : 0) };
                m_tLicProt.InvokeMember("SecurityLevel",
                   BindingFlags.SetProperty, null, m_oLicProt, param);
            }
        }

        /// <summary>
        /// schaltet eine Benutzerlizenz in der Lizenzdatei ab oder deaktiviert diese
        /// </summary>
        /// <param name="modul">gibt den Namen des Modules zu dem der Benutzer freigeschaltet werden soll(z.b.D1000)</param>
        /// <param name="user">gibt der der zu sperrende Benutzer an.</param>
        /// <returns>gibt ein Objekt zurück ob die funktion erfolgreich ausgeführt worden ist</returns>
        public int DeactivateEntry(string modul, string user)
        {
            object[] param = new object[] { modul, user };
            object ret = m_tLicProt.InvokeMember("DeactivateEntry",
                  BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (int)ret;
        }
        /// <summary>
        /// Entfernt alle nicht aktivierten Benutzerlizenzen aus der Lizenzdatei
        /// </summary>
        /// <param name="modul">gibt den Namen des Modules ab (z.b. D1000)</param>
        /// <returns> gibt ein  Werte für diefunktion zurück ob die funktion erfolgreich ausgeführt worden ist</returns>
        public int RemoveDeactivated(string modul)
        {
            object[] param = new object[] { modul };
            object ret = m_tLicProt.InvokeMember("RemoveDeactivated",
                BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (int)ret;
        }
        /// <summary>
        /// gibt über ein string den Namen des Kunden der die Lizenz erworben hat zurücl
        /// </summary>
        /// <returns>Name der Kunde in der Lizenzdatei </returns>
        public string GetCustomer()
        {
            object ret = m_tLicProt.InvokeMember("GetCustomer",
                    BindingFlags.InvokeMethod, null, m_oLicProt, new object[0]);
            return (string)ret;
        }
        /// <summary>
        /// überprüft die verbleibende Anzahl der Tage bis zum Ablauf der Lizenz
        /// </summary>
        /// <param name="strModul">Name der Entsprechende module zu  </param>
        /// <returns>verbleibene Anzah der Tage bis zum Ablaufen der Lizeinz</returns>
        public int GetRemainingDays(string strModul)
        {
            object[] param = new object[] { strModul };
            object ret = m_tLicProt.InvokeMember("RemainingDays",
                   BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (int)ret;
        }
        /// <summary>
        /// überprüft ob eine Systemzeit verändert wurde um alte Uhrzeiten zu nutzen
        /// </summary>
        /// <param name="b"> Standard value=true der die parameter benutzt</param>
        public void SetCheckSysdateChanged(bool b)
        {
            object[] param = new object[] { b };
            m_tLicProt.InvokeMember("CheckSysdateChanged",
                               BindingFlags.SetProperty, null, m_oLicProt, param);
        }
        /// <summary>
        /// Funktion um den Lesecache der Lizenzdatei zu beginnen
        /// </summary>
        public void BeginReadCache()
        {
            m_tLicProt.InvokeMember("BeginReadCache",
                   BindingFlags.InvokeMethod, null, m_oLicProt, new object[0]);
        }
        /// <summary>
        /// gibt die funktion um der Lizenzdatei das ende eines Zugriffes zu signalisieren
        /// </summary>
        public void EndCache()
        {
            m_tLicProt.InvokeMember("EndCache",
                   BindingFlags.InvokeMethod, null, m_oLicProt, new object[0]);
        }

        /// <summary>
        ///  Funktion die nach Manipulationsversuchen an dem Sicherheitsschlüsselmatrixcode bericht
        /// </summary>
        /// <returns>Gibt wahr zurück wenn ein Manipulationsversuch erkannt wurde</returns>
        public bool GetTamperdetectionState()
        {
            return (bool)m_tLicProt.InvokeMember("TamperDetection",
                               BindingFlags.GetProperty, null, m_oLicProt, new object[0]);

        }
        /// <summary>
        /// gibt funktion um verschiedene module ins intervall  Prüfung aufzunehmen die in der Datei nichts geändert wird
        /// </summary>
        /// <param name="strModName">Module namen</param>
        /// <param name="seconds">Kontrolintervall</param>
        public void SetCheckintervall(string strModName, long seconds)
        {
            object[] param = new object[] { strModName ,seconds};
            m_tLicProt.InvokeMember("SetCheckInterval", BindingFlags.InvokeMethod, null, m_oLicProt, param);

        }
        /// <summary>
        /// gibt das Kontrollintervall des Modules zurück
        /// </summary>
        /// <param name="strModName">Modulename dessen Kontrollintervall abgefragt wird</param>
        /// <returns>Kontrollintervall</returns>
        public long CheckInterval(string strModName)
        {
             object[] param = new object[] { strModName };
             // The COM result is unboxed as int and then widened to long; a return of any other
             // boxed type throws InvalidCastException.
             return (int)m_tLicProt.InvokeMember("CheckInterval", BindingFlags.InvokeMethod, null, m_oLicProt, param);
        }
       /// <summary>
       ///Funktion um nach manipulationsversuchen zu suchen
       /// </summary>
       /// <param name="b">wenn wahr echte/unveränderte Datei, falls falsch manipuliert oder verändert</param>
        public void SetTamperdetectionState(bool b)
        {
            object[] param = new object[] { b };
            m_tLicProt.InvokeMember("TamperDetection",
                  BindingFlags.SetProperty, null, m_oLicProt, param);
        }
        /// <summary>
        /// gibt funktion um den Zugriff für andere Programme zu sperren für die zugriffsweitergabe an andere Prozesse
        /// </summary>
        /// <param name="mode">2:für Lesezugriff(Read only ) , 4 für Write_Only, 1 für Lese/Schreibberechtigung)</param>
        /// <returns>Wahr wenn modus gesetzt wurde, falsch wenn nicht möglich</returns>
        public bool SetOpenShareMode(int mode)
        {
            object[] param = new object[] { mode };
            int code = (int)m_tLicProt.InvokeMember("SetOpenShareMode",
                                BindingFlags.InvokeMethod, null, m_oLicProt, param);
            // Only return code 0 counts as success; every other code gives false.
            return (code == 0);
        }
        /// <summary>
        /// Prüft ob alle Sicherheitsüberprüfungen vorgenommen wurden und gibt eine Status zurück
        /// </summary>
        /// <returns>Gibt einen Status für den wert des Lizenzkey zurück (besondern für  LIC_OK, wenn alles in Ordnung ist)</returns>
        public ELicProtRetVals PrepareLicence()
        {
            // Prepare needs the licence path and the full key, so m_str1 and m_str2 must be set by
            // the subclass constructor before this runs.
            object[] param = new object[] { m_strLicFile, this.m_str1 + this.m_str2 };
            return (ELicProtRetVals)m_tLicProt.InvokeMember("Prepare",
                                BindingFlags.InvokeMethod, null, m_oLicProt, param);
        }
        /// <summary>
        /// gibt über ein Parameter den Lizensanschlussnamen zurück 
        /// </summary>
        /// <param name="iIC">Nummer des Lizenzanschlusses (0,1 für privat, 2, 3 für Arbeitslizenzen)</param>
        public string GetInstCode(int iIC)
        {
            object[] param = new object[] { iIC };
            object ret = m_tLicProt.InvokeMember("GetInstCode",
                  BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (string)ret;
        }
        /// <summary>
        /// öffnet ein neues GUI fenster und zeigt den Lizenzteilnehmer an
        /// </summary>
        public void ShowLicViewer()
        {
            m_tLicProt.InvokeMember("ShowLicViewer",
                          BindingFlags.InvokeMethod | BindingFlags.IgnoreReturn, null, m_oLicProt, new object[0]);
        }
        /// <summary>
        /// gibt im falle eine Fehlers diefunktion GetErroeMessage eine Fehlerbeschreibung von ein ELicprotRetVal zurück 
        /// </summary>
        /// <param name="state">gibt der Fehlercode von Retvalue an wie im Lizenzprotector definiert</param>
        /// <returns>gibt ein string der die Fehlermeldung enthält zurück.</returns>
        public string GetErrorMessage(ELicProtRetVals state)
        {
            object[] param = new object[] { state };
            return (string)m_tLicProt.InvokeMember("GetErrorMessage",
                               BindingFlags.InvokeMethod, null, m_oLicProt, param);
        }
        /// <summary>
        /// Prüft die Programmversion des Programmes in der Lizenz datei bzw. verknüten Module 
        /// und liefert diese zurück.  
        /// </summary>
        /// <returns>Liefert die in der Lizenz hinterlegte Build Nummer zurück.</returns>
        public int GetReleaseVersion()
        {
            try
            {
                // A missing or non-numeric TLI value of I9000 gives -1 instead of throwing.
                return int.Parse(this.GetVal("I9000", "TLI"));
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Liefert den Wert eines Eintrags (Token) eines Modules.
        /// MON = Modulname
        /// TLI = Modul Versionsstempel ("200707271159")
        /// LTY = LicType ("SingleLicence", "NetworkLicence")
        /// DAT  = Lizenzdatum ("2008-09-27")
        /// ORD = Accountnummer
        /// </summary>
        public string GetVal(string strModName,string strToken)
        {
            object[] param = new object[] { strModName, strToken };
            object ret = m_tLicProt.InvokeMember("GetVal",
                                BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (string)ret;
        }
        /// <summary>
        /// löscht die Lizenz aus der Lizenzvalidierung anhand des Name
        /// </summary>
        /// <param name="backuplic">backup wahr für eine Sicherheitskopie anlegen</param>
        public void QuitLicence(bool backuplic = false)
        {
            if (m_oLicProt != null)
            {
                // Quit is sent before the COM reference is released; after ReleaseCom the object
                // can no longer be called.
                m_tLicProt.InvokeMember("Quit",
                               BindingFlags.IgnoreReturn | BindingFlags.InvokeMethod, null, m_oLicProt, new object[0]);
                this.ReleaseCom();
                // The backup is made only after Quit and release, and only if no .bak exists yet,
                // so an older backup is never overwritten. A copy error is only logged.
                if (backuplic)
                {
                    string strBackup = this.m_strLicFile + ".bak";
                    if (!File.Exists(strBackup))
                    {
                        try
                        {
                            File.Copy(this.m_strLicFile, strBackup);
                        }
                        catch(Exception e)
                        {
                            Log.Message("Lizenzdatei konnte nicht gesichert werden" + Environment.NewLine + e.Message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// gibt die Anzhal der verbleibenden Tage zurück die noch für die nutzung aller Lizenzen vorhanden sind
        /// </summary>
        /// <param name="strModName">Modulname </param>
        /// <returns>gibt die Zahl der Tage zurück</returns>
        public int RemainingDays(string strModName)
        {
            object[] param = new object[] { strModName };
            object ret = m_tLicProt.InvokeMember("RemainingDays",
                   BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (int)ret;
        }
        /// <summary>
        /// gibt die anzahl der vorhanden Lizenzen für einen Benutzer zurück falls mehrere 
        /// Lizensen für einn User existiert möchte man diese wiessen bsp:Rechenkern, rasterkern.
        /// </summary>
        /// <param name="strModName">Modulname nach dem die zahlen der Lizenzen überprüft wird </param>
        /// <returns>gibt die anzahl für der modul lizensen zurück</returns>
        public int RemainingLicences(string strModName)
        {
            object[] param = new object[] { strModName };
            object ret = m_tLicProt.InvokeMember("RemainingLicences",
                               BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (int)ret;
        }
        /// <summary>
        /// gibt ein string zurück malt der seperator für die Benutzernameneinträge mit 
        /// </summary>
        /// <param name="strModName">Modulname nach denen geprüft werden sol </param>
        /// <param name="activated">Parameter für ein Modul ist</param>
        /// <param name="seperator">disordner um Benutzer Einträge ohne Lerzeichen zu erhalten</param>
        public string GetEntriesOfModule(string strModName , bool activated , string seperator)
        {
           object[] param = new object[] { strModName, activated, seperator };
           object ret = m_tLicProt.InvokeMember("GetEntriesOfModule",
                                  BindingFlags.InvokeMethod, null, m_oLicProt, param);
           return (string)ret;
        }
        /// <summary>
        /// gibt die Verfügbaren Module zurück in Verbindung mit Benutzern
        /// Die Benutzer werden in einen String mit Semicolon ausgelesen
        /// wenn die zurückgegebene Zahl -1 ist ist ein Fehler eingetretten
        /// </summary>
        /// <param name="withnames">strNames wahr wenn die Modulname abgelesen werden sollen </param>
        /// <param name="withtypes">strType wahr wenn wenn der Modultype abgelesen werden soll</param>
        /// <returns>Anzahl der darin befindlichen Paare</returns>
        public string GetModuleList(bool withnames, bool withtypes)
        {
            object[] param = new object[] { withnames, withtypes };
            object ret = m_tLicProt.InvokeMember("GetModuleList",
                                   BindingFlags.InvokeMethod, null, m_oLicProt, param);
            return (string)ret;
        }
        /// <summary>
        /// List aller Module/verfügbaren Lizenzen und deren Benutzer
        /// </summary>
        public List<LizenzModul> Module
        {
            get
            {
                List<LizenzModul> ret = new List<LizenzModul>();
                // Every GetVal call inside runs within the read cache, so EndCache must be
                // reached; if an exception happens in between, the cache stays open.
                BeginReadCache();
                // strId = Modul[n]
                // strType = Modultype
                // strName = Modulname
                // n = Modulnummer
                // i = Anzahl der Lizenzen
                // strUser = Benutzer

                string strModuleList = this.GetModuleList(false, false); // werden die Module nach ID geladen
                // An empty list string still yields one module with an empty ID.
                if (strModuleList != null)
                {
                    string[] dataSplit = strModuleList.Split(';');
                    foreach (string strModul in dataSplit)
                    {
                        LizenzModul m = new LizenzModul();
                        m.ID = strModul;
                        m.Name = GetVal(strModul, "MON");
                        m.Demo = (GetVal(strModul, "DMO") == "true");
                        m.Typ = GetVal(strModul, "LTY");
                        // int.Parse throws on a missing or non-numeric TLI value, which ends the
                        // whole listing.
                        m.Total = int.Parse(GetVal(strModul, "TLI"));
                        m.Remaining = RemainingLicences(strModul);
                        m.Days = RemainingDays(strModul);
                        // The module is added before Benutzer is filled; this works because the
                        // list holds the same object reference.
                        ret.Add(m);

                        m.Benutzer = new List<string>();
                        string strEntriesOfModule = GetEntriesOfModule(strModul, true, ";");
                        if (strEntriesOfModule != null)
                        {
                            string[] entrySplit = strEntriesOfModule.Split(';');
                            foreach (string strUser in entrySplit)
                            {
                                m.Benutzer.Add(strUser);
                            }
                        }
                    }
                }
                EndCache();
                return ret;
            }
        }
        /// <summary>
        /// Lizenz Validierung und gibt zurück ob möglich
        /// </summary>
        /// <param name="strModulName">Modulname</param>
        public virtual ELicProtRetVals Validate(string strModulName)
        {
            object[] param = new object[] { strModulName, this.m_strUser, true };
            ELicProtRetVals retWert = (ELicProtRetVals)m_tLicProt.InvokeMember("Validate",
                               BindingFlags.InvokeMethod, null, m_oLicProt, param);

            //Testen ob alte Verschlüsselung (D1000) oder neue(CU1000)
            if (retWert == ELicProtRetVals.lpLicencePassed && strModulName == "D1000")
            {
                string strCU1000 = "CU1000";
                param = new object[] { strCU1000 };
                if ((int)m_tLicProt.InvokeMember("TotalLicences",
                     BindingFlags.InvokeMethod, null, m_oLicProt, param) > 0)
                {
                    param = new object[] { strCU1000, m_strUser, true };
                    retWert = (ELicProtRetVals)m_tLicProt.InvokeMember("Validate",
                      BindingFlags.InvokeMethod, null, m_oLicProt, param);
                }
                else
                {
                    param = new object[] { "G1000", m_strUser, true };
                    retWert = (ELicProtRetVals)m_tLicProt.InvokeMember("Validate",
                        BindingFlags.InvokeMethod, null, m_oLicProt, param);
                }
            }
            return retWert;
        }

        /// <summary>
        /// funktion die andere Lock rausgibt und Prozesse beendet
        /// </summary>
        public void ReleaseCom()
        {
            if (m_tLicProt != null)
            {
                if (m_oLicProt != null)
                {
                    // FinalReleaseComObject drops every reference count at once. m_tLicProt is
                    // kept, so Init can be called again.
                    Marshal.FinalReleaseComObject(m_oLicProt);
                    m_oLicProt = null;
                }
            }
        }
        /// <summary>
        /// Löscht das ganze Dispose   
        /// </summary>
        public void Dispose()
        {
            // Dispose makes no backup, because it calls QuitLicence without the backup flag.
            this.QuitLicence();
        }

    }
    /// <summary>
    /// klass zum erstellen einer Lizenzmodul
    /// </summary>
    public class LizenzModul
    {
        /// <summary>
        /// string der IDLiz enthällt
        /// </summary>
        public string ID;
        /// <summary>
        /// string der den Lizenz Name enthält
        /// </summary>
        public string Name;
        /// <summary>
        /// bool wert der anzeigt ob die Lizenz eine Demo ist
        /// </summary>
        public bool Demo;
        /// <summary>
        /// int wert der die Gesammten Lizenzen enthällt
        /// </summary>
        public int Total;
        /// <summary>
        /// string der enthällt welche typ Lizenz erworben worden ist
        /// </summary>
        public string Typ;
        /// <summary>
        /// int wert der enthält wie viele Lizenzen noch zur Verfügung stehen
        /// </summary>
        public int Remaining;
        /// <summary>
        /// int wert der enthält wie viele Tage die Lizenz noch gültig ist
        /// </summary>
        public int Days;
        /// <summary>
        /// Liste in der die registrierte Users eingetragen werden
        /// </summary>
        public List<string> Benutzer;
    }
}
