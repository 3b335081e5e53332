/*
 * Proxy options, stored as the ProxySettings section of the configuration: whether a proxy is
 * used, its address and port, credentials, and whether the system default proxy applies. Each
 * setter raises PropertyChanged only when the stored value changes. Value-type properties compare
 * with Equals; string properties first check ==, then treat null as different from any non-null
 * value. The class offers the same JSON string and file conversions as the other settings classes.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace evdania.Hub.UI
{
    [System.Diagnostics.DebuggerStepThrough()]
    [JsonObjectAttribute("ProxySettings")]
    public class ProxySettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, so no proxy is configured until the JSON or the UI sets it.
        /// </summary>
        private bool _useProxy;

        /// <summary>
        /// Starts null; with no JSON key it stays null.
        /// </summary>
        private string _url;

        /// <summary>
        /// Starts at 0 and is not range-checked, so any int, negative ones included, is stored and
        /// serialized.
        /// </summary>
        private int _port;

        private string _userName;

        private string _password;

        /// <summary>
        /// Set explicitly to false in the constructor, the same value a bool field holds by
        /// default.
        /// </summary>
        private bool _useDefaultProxy;

        public ProxySettings()
        {
            this._useDefaultProxy = false;
        }

        [JsonPropertyAttribute()]
        public bool UseProxy
        {
            get => this._useProxy;
            set
            {
                // Assigning the same bool raises nothing; only a real flip notifies listeners.
                if (this._useProxy.Equals(value) != true)
                {
                    this._useProxy = value;
                    this.OnPropertyChanged("UseProxy");
                }
            }
        }

        [JsonPropertyAttribute()]
        public string Url
        {
            get => this._url;
            set
            {
                // Covers both-null and equal strings in one step, because == on strings compares
                // contents.
                if ((this._url == value))
                {
                    return;
                }

                // Reached only when the values differ, so either branch stores the value and
                // raises "Url". The null test keeps Equals from being called on a null field.
                if (((this._url == null)
                     || (this._url.Equals(value) != true)))
                {
                    this._url = value;
                    this.OnPropertyChanged("Url");
                }
            }
        }

        [JsonPropertyAttribute()]
        public int Port
        {
            get => this._port;
            set
            {
                // For example, changing from 0 to 8080 raises "Port", while setting 8080 a second
                // time raises nothing.
                if (this._port.Equals(value) != true)
                {
                    this._port = value;
                    this.OnPropertyChanged("Port");
                }
            }
        }

        [JsonPropertyAttribute()]
        public string UserName
        {
            get => this._userName;
            set
            {
                // Uses the same two-step string comparison as Url, so clearing a non-null name to
                // null still notifies.
                if ((this._userName == value))
                {
                    return;
                }

                if (((this._userName == null)
                     || (this._userName.Equals(value) != true)))
                {
                    this._userName = value;
                    this.OnPropertyChanged("UserName");
                }
            }
        }

        [JsonPropertyAttribute()]
        public string Password
        {
            get => this._password;
            set
            {
                // Follows the same rules as UserName; the value is stored and serialized exactly
                // as given.
                if ((this._password == value))
                {
                    return;
                }

                if (((this._password == null)
                     || (this._password.Equals(value) != true)))
                {
                    this._password = value;
                    this.OnPropertyChanged("Password");
                }
            }
        }

        [JsonPropertyAttribute()]
        public bool UseDefaultProxy
        {
            get => this._useDefaultProxy;
            set
            {
                // Independent of UseProxy; the setter does not change either flag when the other
                // one changes.
                if (this._useDefaultProxy.Equals(value) != true)
                {
                    this._useDefaultProxy = value;
                    this.OnPropertyChanged("UseDefaultProxy");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first protects against a subscriber leaving between the check
            // and the call.
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Every property marked with JsonProperty is written, nulls included, as indented JSON.
        /// </summary>
        public virtual string Serialize()
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.SerializeObject(this, settings);
        }

        /// <summary>
        /// Catches any exception from parsing and returns false, with obj null and the exception
        /// handed back to the caller.
        /// </summary>
        public static bool Deserialize(string input, out ProxySettings obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
                return false;
            }
        }

        public static bool Deserialize(string input, out ProxySettings obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// The throwing parser that the try variants wrap; JSON text of null returns null rather
        /// than an empty instance.
        /// </summary>
        public static ProxySettings Deserialize(string input)
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.DeserializeObject<ProxySettings>(input, settings);
        }

        /// <summary>
        /// Creates or overwrites the target file. The finally block disposes the writer even when
        /// serialization or writing throws.
        /// </summary>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                var json = this.Serialize();
                var fi = new System.IO.FileInfo(fileName);
                sw = fi.CreateText();

                sw.WriteLine(json);
                sw.Close();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the file read-only; a missing file throws before any parsing, and malformed JSON
        /// throws from Deserialize.
        /// </summary>
        public static ProxySettings LoadFromFile(string fileName)
        {
            System.IO.FileStream objFileStream = null;
            System.IO.StreamReader objStreamReader = null;
            try
            {
                objFileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                objStreamReader = new System.IO.StreamReader(objFileStream);
                var fileContents = objStreamReader.ReadToEnd();
                objStreamReader.Close();
                objFileStream.Close();
                return Deserialize(fileContents);
            }
            finally
            {
                if (objFileStream != null)
                {
                    objFileStream.Dispose();
                }

                if (objStreamReader != null)
                {
                    objStreamReader.Dispose();
                }
            }
        }
    }
}
