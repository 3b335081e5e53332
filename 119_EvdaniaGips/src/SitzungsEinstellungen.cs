/*
 * Holds session settings as a name-to-value dictionary whose entries are registered once and later
 * read, overwritten from text, or removed. It also carries a separate slot for a Haltungsstrang
 * configuration object. GetGUIVisibleSettings hands out the live dictionary rather than a copy, so
 * edits made through it skip the duplicate-key and type checks.
 */
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;

namespace Evdania.Gips
{
	public class SitzungsEinstellungen
	{
        public SitzungsEinstellungen()
		{
		}
        
        private readonly Dictionary<string, object> settingPair = new Dictionary<string, object>();

        public Dictionary<string, object> GetGUIVisibleSettings()
        {
            return settingPair;
        }

        public void RegisterSetting(string key, object value)
        {
            if (settingPair.ContainsKey(key))
                throw new Exception(Resources.SchlüsselBereitsVorhanden);
            settingPair.Add(key, value);
        }
        public object GetSetting(string key)
        {
            // A missing key reads as null, the same as a setting registered with a null value.
            if (!settingPair.ContainsKey(key))
                return null;
            return settingPair[key];
        }

        public void SetSetting(string key, string value)
        {
            if (!settingPair.ContainsKey(key))
                throw new Exception();
            try
            {
                var tType = settingPair[key].GetType();
                // The stored value's runtime type sets the target type: an int registered as 5
                // accepts "7", but "abc" fails, surfaces as ArgumentOutOfRangeException and leaves
                // 5 in place. A null stored value also ends there, because GetType throws inside
                // the try.
                var newValue = Convert.ChangeType(value, tType);
                settingPair[key] = newValue;
            }
            catch (Exception)
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        public void DeleteSetting(string key)
        {
            try
            {
                // Dictionary.Remove returns false for an unknown key instead of throwing, so
                // deleting a missing setting does nothing.
                settingPair.Remove(key);
            }
            catch
            {
            }
        }

        public CmdHaltungsstrang.HaltungsStrangConfig HaltungsstrangConfigObject { get; set; }
	}
}
