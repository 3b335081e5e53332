namespace Evdania.Extran.Data.Net
{
	using System;
	using System.IO;
	using System.Linq;

	using Evdania.Business.Framework;
	using Evdania.Extran.Data.DataObjects;

	public partial class ImportExtranOptions : ImportBasis
    {
        public ImportExtranOptions(String dateiname, EvdaniaSystem system)
           : base(dateiname, system)
        {
        }

        protected override void ReadFile()
        {
            if (!File.Exists(Dateiname))
            {
                UseDirectoryHint();
            }

            if (!File.Exists(Dateiname))
            {
                return;
            }

            var lines = File.ReadAllLines(Dateiname);
            var options = (ExtranSystem as ExtranSystem).Options;

            foreach (var line in lines)
            {
                if (line.Contains("="))
                {
                    var split = line.Split('=');

                    if (split.Length == 2)
                    {
                        var name = split[0].Trim(' ').ToUpper();
                        var wert_string = split[1].Trim(' ');
                        Double wert;

                        if (!String.IsNullOrEmpty(name) && !String.IsNullOrEmpty(wert_string) && Double.TryParse(wert_string, out wert))
                        {
                            if (!options.ContainsKey(name))
                                options.Add(name, wert);
                        }
                    }
                }
            }
        }
    }
}
