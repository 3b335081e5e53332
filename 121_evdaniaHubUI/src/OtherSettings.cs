/*
 * General application options, stored as the OtherSettings section of the configuration: automatic
 * update search, UI language code and whether the window shows at start. Each setter raises
 * PropertyChanged only when the value really changes. The class also offers the same JSON string
 * and file conversions as its parent configuration, so the section can be saved or loaded alone.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace evdania.Hub.UI
{
    [System.Diagnostics.DebuggerStepThrough()]
    [JsonObjectAttribute("OtherSettings")]
    public class OtherSettings : INotifyPropertyChanged
    {
        private bool _useAutomaticUpdateSearch;

        private string _languageCode;

        private bool _showWindowOnAppStart;

        public OtherSettings()
        {
            // Defaults: automatic update search is on, the language is "de" (the same as App's
            // fallback), and the window stays hidden at start. JSON without these keys keeps these
            // values.
            this._useAutomaticUpdateSearch = true;
            this._languageCode = "de";
            this._showWindowOnAppStart = false;
        }

        [JsonPropertyAttribute()]
        public bool UseAutomaticUpdateSearch
        {
            get => this._useAutomaticUpdateSearch;
            set
            {
                // bool.Equals compares values, so assigning the current value raises no event.
                if (this._useAutomaticUpdateSearch.Equals(value) != true)
                {
                    this._useAutomaticUpdateSearch = value;
                    this.OnPropertyChanged("UseAutomaticUpdateSearch");
                }
            }
        }

        /// <summary>
        /// App passes this code to the CultureInfo constructor, so an unknown or null code makes
        /// App fall back to its default culture.
        /// </summary>
        [JsonPropertyAttribute()]
        public string LanguageCode
        {
            get => this._languageCode;
            set
            {
                // String equality is ordinal and case-sensitive, so "DE" replacing "de" counts as
                // a change and raises the event.
                if ((this._languageCode == value))
                {
                    return;
                }

                // Handles null in both directions: null to "en" and "en" to null both store the
                // new value and raise the event.
                if (((this._languageCode == null)
                     || (this._languageCode.Equals(value) != true)))
                {
                    this._languageCode = value;
                    this.OnPropertyChanged("LanguageCode");
                }
            }
        }

        [JsonPropertyAttribute()]
        public bool ShowWindowOnAppStart
        {
            get => this._showWindowOnAppStart;
            set
            {
                if (this._showWindowOnAppStart.Equals(value) != true)
                {
                    this._showWindowOnAppStart = value;
                    this.OnPropertyChanged("ShowWindowOnAppStart");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy guards against the last subscriber leaving between the check and the
            // call.
            var propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public virtual string Serialize()
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.SerializeObject(this, settings);
        }

        /// <summary>
        /// Returns false with the caught exception instead of throwing; obj is null whenever the
        /// result is false.
        /// </summary>
        public static bool Deserialize(string input, out OtherSettings obj, out System.Exception exception)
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

        public static bool Deserialize(string input, out OtherSettings obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// The Formatting setting applies only when writing, so parsing behaves the same as with
        /// default settings.
        /// </summary>
        public static OtherSettings Deserialize(string input)
        {
            var settings = new JsonSerializerSettings();
            settings.Formatting = Formatting.Indented;
            return JsonConvert.DeserializeObject<OtherSettings>(input, settings);
        }

        /// <summary>
        /// Writes this section alone, in indented form, overwriting any existing file.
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
        /// Throws FileNotFoundException for a missing file, and any exception raised while parsing
        /// propagates to the caller.
        /// </summary>
        public static OtherSettings LoadFromFile(string fileName)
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
