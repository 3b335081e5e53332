/*
 * Stores Sonderprofil objects by Name using the default case-sensitive string comparison; Get
 * returns null for an unknown name.
 */
using System.Collections.Generic;

namespace HE_Viewer.MapElements
{
    public class Sonderprofile
    {
        private Dictionary<string, Sonderprofil> dict = new Dictionary<string, Sonderprofil>();

        public void Add(Sonderprofil sonderprofil)
        {
            // A duplicate or null name makes Dictionary.Add throw, so each name can be added only
            // once.
            dict.Add(sonderprofil.Name, sonderprofil);
        }

        public Sonderprofil Get(string name)
        {
            if (dict.ContainsKey(name))
            {
                return dict[name];
            }
            return null;
        }

        public bool Exists(string name)
        {
            return dict.ContainsKey(name);
        }
    }
}
