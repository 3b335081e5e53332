/*
 * Root object of the JSON configuration. It holds one ProxySettings and one OtherSettings section
 * and raises PropertyChanged when either section is replaced. It also converts itself to and from
 * indented JSON strings and files with Newtonsoft.Json. App.LoadLanguage reads it through
 * LoadFromFile to get the culture.
 */
using System;
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json;

namespace evdania.Hub.UI
{
    [System.Diagnostics.DebuggerStepThrough()]
    [JsonObjectAttribute("EvdaniaHubCfg")]
    public class EvdaniaHubCfg : INotifyPropertyChanged
    {
        private ProxySettings _proxySettings;
        
        private OtherSettings _otherSettings;
        
        /// <summary>
        /// Both sections start as default instances. Newtonsoft calls this constructor and then
        /// sets only the properties present in the JSON, so a missing section keeps its defaults.
        /// </summary>
        public EvdaniaHubCfg()
        {
            this._otherSettings = new OtherSettings();
            this._proxySettings = new ProxySettings();
        }

        [JsonPropertyAttribute()]
        public ProxySettings ProxySettings
        {
            get => this._proxySettings;
            set
            {
                // ProxySettings does not override Equals, so this test and the one below both
                // compare references. Any different instance, null included, replaces the field
                // and raises the event.
                if ((this._proxySettings == value))
                {
                    return;
                }
                
                if (((this._proxySettings == null) 
                            || (this._proxySettings.Equals(value) != true)))
                {
                    this._proxySettings = value;
                    this.OnPropertyChanged("ProxySettings");
                }
            }
        }

        [JsonPropertyAttribute()]
        public OtherSettings OtherSettings
        {
            get => this._otherSettings;
            set
            {
                // Same reference-based rule as ProxySettings; a new OtherSettings instance is
                // always stored and announced, even when its values are equal.
                if ((this._otherSettings == value))
                {
                    return;
                }
                
                if (((this._otherSettings == null) 
                            || (this._otherSettings.Equals(value) != true)))
                {
                    this._otherSettings = value;
                    this.OnPropertyChanged("OtherSettings");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        public virtual string Serialize()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.SerializeObject(this, settings);
        }
        
        /// <summary>
        /// Try-style wrapper: it returns false and hands back the exception instead of throwing,
        /// and obj stays null on failure.
        /// </summary>
        public static bool Deserialize(string input, out EvdaniaHubCfg obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = EvdaniaHubCfg.Deserialize(input);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
                return false;
            }
        }
        
        /// <summary>
        /// Discards the exception and reports only success or failure.
        /// </summary>
        public static bool Deserialize(string input, out EvdaniaHubCfg obj)
        {
            System.Exception exception = null;
            return EvdaniaHubCfg.Deserialize(input, out obj, out exception);
        }
        
        /// <summary>
        /// Throwing variant that the other overloads build on; JSON text of null yields a null
        /// result.
        /// </summary>
        public static EvdaniaHubCfg Deserialize(string input)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.DeserializeObject<EvdaniaHubCfg>(input, settings);
        }
        
        /// <summary>
        /// CreateText creates or overwrites the file as UTF-8. WriteLine adds a line break after
        /// the JSON, which does not affect reading it back.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            StreamWriter sw2 = null;
            try
            {
                string json = this.Serialize();
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                sw2 = fi.CreateText();

                sw2.WriteLine(json);
                sw2.Close();
            }
            finally
            {
                if ((sw2 != null))
                {
                    sw2.Dispose();
                }
            }
        }
        
        /// <summary>
        /// FileMode.Open throws when the file does not exist, which is why App.LoadLanguage checks
        /// File.Exists first; parse errors propagate from Deserialize.
        /// </summary>
        public static EvdaniaHubCfg LoadFromFile(string fileName)
        {
            FileStream objFileStream = null;
            StreamReader objStreamReader = null;
            try
            {
                objFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                objStreamReader = new StreamReader(objFileStream);
                string fileContents = objStreamReader.ReadToEnd();
                objStreamReader.Close();
                objFileStream.Close();
                return EvdaniaHubCfg.Deserialize(fileContents);
            }
            finally
            {
                if ((objFileStream != null))
                {
                    objFileStream.Dispose();
                }
                
                if ((objStreamReader != null))
                {
                    objStreamReader.Dispose();
                }
            }
        }
    }
}
