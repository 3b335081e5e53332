using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.P077
{
    /// <summary>A model system as a program derives it from EvdaniaSystem.</summary>
    public class Modellsystem : EvdaniaSystem
    {
        public override string Hoehenbezugssystem { get; set; }
        public override void OnHavingMerged(EvdaniaSystem other, bool update) { }
        protected override void ConvertDatabase(string databasePath, EnumDbManagerType sourceType, EnumDbManagerType targetType, bool isModelDatabase, bool createBackup = true) { }
        public override bool IsModelDatabase(string databasePath, EnumDbManagerType databaseType) => false;
    }

    /// <summary>A data object with two rules, written the way the data model writes its rules.</summary>
    public class Messstelle : BusinessEntity
    {
        public string Bezeichnung { get; set; }

        public double Hoehe { get; set; }

        public static ValidationRule<Messstelle> ruleBezeichnung = new ValidationRule<Messstelle>(
            entity => ruleBezeichnung.Validate(entity, entity.Bezeichnung),
            new[] { new CheckLength { Laenge = 8, Typ = ValidationType.Warning } }, "ruleBezeichnung".GetHashCode(), "Bezeichnung");

        public static ValidationRule<Messstelle> ruleHoehe = new ValidationRule<Messstelle>(
            entity => ruleHoehe.Validate(entity, entity.Hoehe),
            new[] { new CheckDouble { Lower = 0, Upper = 500, IncludeBoundaries = true } }, "ruleHoehe".GetHashCode(), "Hoehe");

        public override bool Validate()
        {
            ruleBezeichnung.IsValid(this);
            ruleHoehe.IsValid(this);
            return base.Validate();
        }
    }

    /// <summary>A stored data object; the system lists its type as the data model's assembly does.</summary>
    [DBModel("P077PEGEL")]
    public class Pegel : BusinessEntity
    {
        [DBModel("double")] public double Hoehe { get; set; }

        [DBModel("byte")] public byte Klasse { get; set; }

        /// <summary>Set when the object reads its further data from the open database, as the data objects do.</summary>
        public bool Nachgeladen;

        public override void FillFromDB(DirectDatabase db) => Nachgeladen = db.IsOpen;
    }

    public class Pegelsystem : Modellsystem
    {
        protected override List<Type> Typenliste() => new List<Type> { typeof(Pegel) };
    }

    public class Empfaenger : IMessageReceiver
    {
        public readonly List<string> Meldungen = new List<string>();
        public bool Antwort;
        public void ShowErrorMessage(string message) => Meldungen.Add(message);
        public void ShowWarningMessage(string message) => Meldungen.Add(message);
        public void ShowInfoMessage(string message) => Meldungen.Add(message);
        public bool ShowQuestionMessage(string message) { Meldungen.Add(message); return Antwort; }
        public bool ShowOkCancelMessage(string message) { Meldungen.Add(message); return Antwort; }
    }

    [Collection("EvdaniaSystem.MessageReceiver")]
    public class BusinessFrameworkTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "i05_p077_" + Guid.NewGuid().ToString("N"));
        private readonly IMessageReceiver vorher = EvdaniaSystem.MessageReceiver;

        public BusinessFrameworkTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            EvdaniaSystem.MessageReceiver = vorher;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ValidateAll_FailingAndPassingRule_OnlyFailingRuleReported_UntilValueMended()
        {
            var system = new Modellsystem();
            var messstelle = new Messstelle { Bezeichnung = "Pegel am Wehr", Hoehe = 120 };
            system.AddNew(messstelle);
            messstelle.Name = "M1";

            system.ValidateAll();

            ValidateResult meldung = Assert.Single(system.Validator.GetList());
            Assert.Same(meldung, Assert.Single(messstelle.ErrorList.Values));
            Assert.Equal(ValidationType.Warning, meldung.Typ);
            Assert.Equal("Bezeichnung", meldung.PropertyName);
            Assert.Equal(messstelle.Id, meldung.Id);
            Assert.Contains("13", meldung.Message);
            Assert.Contains("8", meldung.Message);
            Assert.Equal(meldung.Message, messstelle.GetColumnWarning("Bezeichnung"));
            Assert.Equal(string.Empty, messstelle["Bezeichnung"]);

            messstelle.Bezeichnung = "Pegel";
            messstelle.ReValidate();

            Assert.Empty(system.Validator.GetList());
            Assert.False(messstelle.HasErrors);
        }

        [Fact]
        public void ValidateAll_ValueOutsideRange_ErrorReplacesNothingElseAndCountsAsFatal()
        {
            var system = new Modellsystem();
            var messstelle = new Messstelle { Bezeichnung = "Pegel", Hoehe = 600 };
            system.AddNew(messstelle);

            system.ValidateAll();
            system.ValidateAll();

            ValidateResult meldung = Assert.Single(messstelle.ErrorList.Values);
            Assert.Equal("Hoehe", meldung.PropertyName);
            Assert.Equal(ValidationType.Error, meldung.Typ);
            Assert.True(messstelle.HasFatalErrors);
            Assert.Equal(meldung.Message, messstelle["Hoehe"]);
            Assert.Single(system.Validator.GetList());
        }

        [Fact]
        public void SaveModelDatabase_ThenLoadIntoNewSystem_ObjectsComeBackWithIdNameAndValues()
        {
            string datei = Path.Combine(dir, "modell.idbm");
            var system = new Pegelsystem();
            system.CreateModelDatabase(datei, Guid.NewGuid().ToString());
            system.ModelDatabase.CreateTable<DBModelAttribute>(typeof(Pegel), "P077PEGEL", true);
            var pegel = new Pegel { Hoehe = 12.5 };
            system.AddNew(pegel);
            pegel.Name = "P1";
            system.AddNew(new Pegel { Name = "P2", Hoehe = 3 });

            Assert.False(system.SaveModelDatabase()); // false: saved without errors

            var geladen = new Pegelsystem();
            geladen.LoadModelDatabase(datei, false, false);
            Pegel p1 = geladen.GetByName<Pegel>("P1");
            Assert.Equal(12.5, p1.Hoehe);
            Assert.Equal(pegel.Id, p1.Id);
            Assert.Same(geladen, p1.EvdaniaSystem);
            Assert.True(p1.Nachgeladen);
            Assert.Equal(2, geladen.GetList<Pegel>().Count);
            Assert.True(geladen.GetNextId() > geladen.GetList<Pegel>().Max(p => p.Id));
        }

        [Fact]
        public void SaveModelDatabase_ByteValueAbove15_ComesBackUnchanged()
        {
            string datei = Path.Combine(dir, "modell.idbm");
            var system = new Pegelsystem();
            system.CreateModelDatabase(datei, Guid.NewGuid().ToString());
            system.ModelDatabase.CreateTable<DBModelAttribute>(typeof(Pegel), "P077PEGEL", true);
            system.AddNew(new Pegel { Name = "P1", Klasse = 20 });

            Assert.False(system.SaveModelDatabase());

            var geladen = new Pegelsystem();
            geladen.LoadModelDatabase(datei, false, false);
            Assert.Equal(20, geladen.GetByName<Pegel>("P1").Klasse);
        }

        [Fact]
        public void Merge_OnlyEmptyFieldsWithoutSetNull_IncomingNullKeepsLocalText()
        {
            var system = new Modellsystem();
            var messstelle = new Messstelle { Bezeichnung = "Pegel", Hoehe = 120 };
            system.AddNew(messstelle);
            var eingehend = new Messstelle { Bezeichnung = null, Hoehe = 1 };
            system.AddNew(eingehend);

            messstelle.Merge(eingehend, true, false, false, false);

            Assert.Equal("Pegel", messstelle.Bezeichnung);
            Assert.Equal(120, messstelle.Hoehe);
        }

        [Fact]
        public void DoReportDatabase_FatalMessage_FoundByResultDatabaseCheck()
        {
            var system = new Modellsystem();
            system.CreateReportDatabase(Path.Combine(dir, "meldungen.idbr"), null);
            var messstelle = new Messstelle { Bezeichnung = "Pegel", Hoehe = 1 };
            system.AddNew(messstelle);
            system.Validator.AddErrorMessage(ValidationType.Fatal, messstelle, "Hoehe", "Rechenlauf abgebrochen", "");

            Assert.True(system.DoReportDatabase());

            Assert.True(system.ReportDatabase.Check4FataleFehler());
            Assert.Equal(new[] { "Rechenlauf abgebrochen" }, system.ReportDatabase.FataleFehlermeldungen());
            system.CloseReportDatabase();
        }

        [Fact]
        public void CheckReportDatabaseSchema_OlderReportDatabase_AsksReceiver_DeclineKeepsItAcceptUpdates()
        {
            var system = new Modellsystem();
            system.CreateReportDatabase(Path.Combine(dir, "ergebnis.idbr"), null);
            system.WriteProgrammInfo("Extran", TimeSpan.FromSeconds(5));
            DirectDatabase db = system.ReportDatabase;
            // an older report database: lower version, without the table of the messages
            db.UpdateDBVersion(EvdaniaSystem.InfoReportDBVersion - 100, "HE-Modell", true);
            db.NewCommand("DROP TABLE MELDUNGEN").ExecuteNonQuery();
            db.Commit();
            var empfaenger = new Empfaenger { Antwort = false };
            EvdaniaSystem.MessageReceiver = empfaenger;

            Assert.Throws<EvdaniaDatabaseException>(() => system.CheckReportDatabaseSchema(db, true));
            Assert.Contains(db.Basename, Assert.Single(empfaenger.Meldungen));
            Assert.DoesNotContain("MELDUNGEN", db.GetTableNames());

            empfaenger.Antwort = true;
            Assert.True(system.CheckReportDatabaseSchema(db, true));

            Assert.Equal(2, empfaenger.Meldungen.Count);
            Assert.Contains("MELDUNGEN", db.GetTableNames());
            Assert.Equal(EvdaniaSystem.InfoReportDBVersion, db.DBVersion);
            system.CloseReportDatabase();
        }
    }
}
