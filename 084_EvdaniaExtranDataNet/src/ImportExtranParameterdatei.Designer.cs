namespace Evdania.Extran.Data.Net
{
	using System;
	using System.IO;
	using System.Globalization;

	using Evdania.Basestructures.Enums;
	using Evdania.Extran.Simulation;
	using Evdania.Business.Framework;
	using Evdania.Extran.Data.Net.Properties;
	using Evdania.Extran.Data.DataObjects;

	public partial class ImportExtranParameterdatei : ImportFortranDatei
    {
        #region Fields

        private ExtranParametersatzDO par;

        #endregion Fields

        #region Constructors

        public ImportExtranParameterdatei(String dateiname, EvdaniaSystem system)
            : base(dateiname, system)
        {
        }

        #endregion Constructors

        #region Properties

        public ExtranParametersatzDO Parametersatz
        {
            get { return par; }
        }

        #endregion Properties

        #region Methods

        protected override void ReadFile()
        {
            if (!Open())
            {
                throw new EvdaniaImportException(string.Format(Resources.ExtranParameterdateiExistiertNicht, Dateiname));
            }

            var fileInfo = new FileInfo(Dateiname);
            par = extranSystem.CreateEntity<ExtranParametersatzDO>();
            int len = fileInfo.Name.Length;

            if (len > 30)
                len = 30;

            par.Name = fileInfo.Name.Substring(0, len);
            par.Dateiname = this.Dateiname;
            par.AlteAusgabe = null;


            FireImportEvent(0, 4);

            var line = datei.A(15);
            if (!line.StartsWith("EVDANIA EXTPAR ") && !line.StartsWith("EXTPAR 5."))
            {
                extranSystem.Delete(par);
                throw new EvdaniaImportException(string.Format(Resources.KeineExtparDatei, this.Dateiname));
            }

            extranSystem.Validator.ValidationFailed += ImportExtranParameterdatei_ValidationFailed;
            try
            {
            datei.NextLine();
            par.Bildschirmausgabe = datei.I(1) == 1;


            datei.NextLine();
            datei.NextLine();
            datei.A(255);


            datei.NextLine();
            par.ErgebnisAusgabedatei = datei.A(255).TrimEnd();
            par.SetErgebnisdatenbankExtension();
            datei.NextLine();
            par.Kanalnetzdatei = datei.A(255).TrimEnd();
            datei.NextLine();
            var wellendatei = datei.A(255).TrimEnd();

            if (wellendatei.Length > 0)
                par.Wellendatei.Add(wellendatei);

            datei.NextLine();
            wellendatei = datei.A(255).TrimEnd();

            if (wellendatei.Length > 0)
                par.Wellendatei.Add(wellendatei);

            datei.NextLine();

            foreach (var w_datei in par.Wellendatei)
            {
                string name;

                if (w_datei.Length > 30)
                    name = w_datei.Substring(0, 30);
                else
                    name = w_datei;

                var welle = extranSystem.GetByName<Wellendatei>(name, true);

                welle.Dateiname = w_datei;
            }

            par.Sonderprofildatei = datei.A(255).TrimEnd();
            datei.NextLine();
            par.TrockenwetterEingabedatei = datei.A(255).TrimEnd();
            datei.NextLine();
            par.TrockenwetterAusgabedatei = datei.A(255).TrimEnd();
            datei.NextLine();
            par.LaufendeAusgabedateiAlt = datei.A(255).TrimEnd();
            datei.NextLine();
            par.TeilnetzAusgabedatei = datei.A(255).TrimEnd();
            datei.NextLine();
            par.SeriensimulationAusgabedatei = datei.A(255).TrimEnd();
            datei.NextLine();
            par.LaufendeAusgabedateiCSV = datei.A(255).TrimEnd();
            datei.NextLine();
            par.LaufendeAusgabedateiIsybauEY = datei.A(255).TrimEnd();
            datei.NextLine();
            par.Anwendername = datei.A(79).TrimEnd();
            datei.NextLine();
            par.Kommentar1 = datei.A(79);
            datei.NextLine();
            par.Kommentar2 = datei.A(79);
            datei.NextLine();
            datei.NextLine();
            FireImportEvent(1, 4);

            line = datei.A(19);
            CultureInfo cultureInfo = new CultureInfo("de-DE");

            par.SimulationAnfang = Convert.ToDateTime(line, cultureInfo);
            datei.X(1);
            line = datei.A(19);
            par.SimulationEnde = Convert.ToDateTime(line, cultureInfo);
            datei.X(1);
            par.SimulationZeitschritt = datei.F(7, 2);
            datei.NextLine();
            datei.NextLine();

            par.TrockenwetterzuflussJa = datei.I(5) == 1;
            par.Wasserrueckfuehrung = datei.I(5) == 1;
            par.ZuflussanteilSchachtUnten = datei.F(7, 2) * 0.01;
            par.TWMaxIterationen = datei.I(7);
            par.TWMinDurchflussaenderung = datei.F(7, 2) / 1000.0;
            par.TWZeitschritt = new TimeSpan(0, 0, (int)datei.F(7, 2));
            par.TWRoutingModell = ERoutingModell.DynamischeWelle;

            if (par.TWZeitschritt.TotalSeconds == 0.0)
                par.TWVorlauf = new TimeSpan(0, 0, (int)(par.TWMaxIterationen * par.SimulationZeitschritt));
            else
                par.TWVorlauf = new TimeSpan(0, 0, par.TWMaxIterationen * (int)par.TWZeitschritt.TotalSeconds);

            par.MaxEinstauiterationen = datei.I(7);
            par.HoehendifferenzEinstauiteration = datei.F(7, 2);
            par.GlobaleSchachtoberflaeche = datei.F(7, 2);
            par.Mindesthaltungslaenge = datei.F(7, 2);
            datei.NextLine();
            datei.NextLine();
            Boolean tw_eingabe = datei.I(5) == 1;
            Boolean tw_ausgabe = datei.I(5) == 1;

            if (tw_eingabe == false)
                par.TrockenwetterEingabedatei = "";

            if (tw_ausgabe == false)
                par.TrockenwetterAusgabedatei = "";

            datei.NextLine();
            datei.NextLine();
            datei.I(5);
            line = datei.A(19);
            par.BerichtAnfang = Convert.ToDateTime(line, cultureInfo);
            datei.X(1);

            par.BerichtZeitschritt = ExtranParametersatzDO.Second2TimeSpan(datei.F(7, 2), par.SimulationZeitschritt);

            if (par.BerichtZeitschritt.TotalSeconds == 0.0)
                par.BerichtZeitschritt = new TimeSpan(0, 0, 0, 60, 0);

            par.BerichtEnde = par.SimulationEnde;

            if (par.BerichtAnfang > par.BerichtEnde)
                par.BerichtEnde = par.BerichtAnfang;

            FireImportEvent(2, 4);
            datei.NextLine();
            datei.NextLine();
            datei.NextLine();
            datei.NextLine();

            int teilausgabe = datei.I(5);

            if (teilausgabe != 1)
                par.TeilnetzAusgabedatei = String.Empty;
            else
            {
                par.TeilnetzausgabeAnfang = Convert.ToDateTime(datei.A(19), cultureInfo);
                datei.X(1);
                par.TeilnetzausgabeZeitschritt = ExtranParametersatzDO.Second2TimeSpan(datei.F(7, 2), par.SimulationZeitschritt);
            }

            datei.NextLine();
            datei.NextLine();
            line = datei.A(10);
            par.KompletteAusgabe = true;

            while (line != "**********")
            {
                par.KompletteAusgabe = false;
                var laufende_ausgabe = extranSystem.CreateEntity<LaufendeAusgabe>();

                laufende_ausgabe.Name = line.TrimEnd();
                laufende_ausgabe.IstKnoten = false;
                laufende_ausgabe.ParametersatzRef = par;
                var kante = extranSystem.GetByName<KanteDO>(laufende_ausgabe.Name);

                if (kante != null)
                {
                    if (!String.IsNullOrEmpty(kante.SchachtOben))
                    {
                        var knoten_ausgabe = extranSystem.GetByNameCondition<LaufendeAusgabe>(kante.SchachtOben, la => la.IstKnoten, true);

                        knoten_ausgabe.IstKnoten = true;
                        knoten_ausgabe.ParametersatzRef = par;
                    }

                    if (!String.IsNullOrEmpty(kante.SchachtUnten))
                    {
                        var knoten_ausgabe = extranSystem.GetByNameCondition<LaufendeAusgabe>(kante.SchachtUnten, la => la.IstKnoten, true);

                        knoten_ausgabe.IstKnoten = true;
                        knoten_ausgabe.ParametersatzRef = par;
                    }
                }

                datei.NextLine();
                line = datei.A(10);
            }

            datei.NextLine();
            datei.NextLine();
            FireImportEvent(3, 4);
            line = datei.A(10);

            while (line != "**********")
            {
                var diagrammausgabe = extranSystem.CreateEntity<Diagrammausgabe>();

                diagrammausgabe.Name = line.TrimEnd();
                diagrammausgabe.IstKnoten = true;
                diagrammausgabe.ParametersatzRef = par;
                var knoten_ausgabe = extranSystem.GetByNameCondition<LaufendeAusgabe>(diagrammausgabe.Name, la => la.IstKnoten, true);

                knoten_ausgabe.IstKnoten = true;
                knoten_ausgabe.ParametersatzRef = par;
                datei.NextLine();
                line = datei.A(10);
            }

            datei.NextLine();
            datei.NextLine();
            line = datei.A(10);

            while (line != "**********")
            {
                var diagrammausgabe = extranSystem.CreateEntity<Diagrammausgabe>();

                diagrammausgabe.Name = line.TrimEnd();
                diagrammausgabe.IstKnoten = false;
                diagrammausgabe.ParametersatzRef = par;
                var knoten_ausgabe = extranSystem.GetByNameCondition<LaufendeAusgabe>(diagrammausgabe.Name, la => !la.IstKnoten, true);

                knoten_ausgabe.IstKnoten = false;
                knoten_ausgabe.ParametersatzRef = par;
                datei.NextLine();
                line = datei.A(10);
            }

            datei.NextLine();
            datei.NextLine();
            line = datei.A(10);

            while (line != "**********")
            {
                par.Teilnetzelemente.Add(line.TrimEnd());
                datei.NextLine();
                line = datei.A(10);
            }

            par.NachImportExtran6();

            FireImportEvent(4, 4);
            }
            finally
            {
                extranSystem.Validator.ValidationFailed -= ImportExtranParameterdatei_ValidationFailed;
            }
        }

        private void ImportExtranParameterdatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Warning)
                HatFehler = true;

            if (datei != null)
                e.Result.Zeile = datei.CurrentRow;
        }

        #endregion Methods
    }
}
