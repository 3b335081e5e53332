using System;
using System.Collections.Generic;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.HE2D.CouplingInterface;
using Xunit;

namespace Evdania.Tests.P030
{
    /// <summary>The engine side the module talks to: an exchange table and the balance entries.</summary>
    internal class Engine : ICouplingEngine, IExchangeTable
    {
        public readonly List<string> Rows = new List<string>();
        public readonly List<IColumnDefinition> Columns = new List<IColumnDefinition>();
        public readonly Dictionary<(int, int), double> Values = new Dictionary<(int, int), double>();
        public readonly List<(string Name, EBalanceType Type, double Value)> Balance = new List<(string, EBalanceType, double)>();

        public IExchangeTable ExchangeTable => this;
        public void AnnounceBalanceEntry(string name, string comment, EBalanceType type, double value) => Balance.Add((name, type, value));
        public int RegisterRow(string locationName) { Rows.Add(locationName); return Rows.Count - 1; }
        public int RegisterColumn(IColumnDefinition columnDefinition) { Columns.Add(columnDefinition); return Columns.Count - 1; }
        public double GetValue(int locationIndex, int attributeIndex) => Values.TryGetValue((locationIndex, attributeIndex), out double v) ? v : 0;
        public void SetValue(int locationIndex, int attributeIndex, double value) => Values[(locationIndex, attributeIndex)] = value;
    }

    /// <summary>
    /// A module with one storage node: it takes the engine's inflow from the exchange table, stores it and
    /// reports its balance, the way the sewer and surface modules use CouplingModule.
    /// </summary>
    internal class Speichermodul : CouplingModule
    {
        private int knoten, zufluss, volumen;
        private double zeit, inhalt, gesamtZufluss;
        public readonly List<string> Ablauf = new List<string>();

        public Speichermodul(ICouplingEngine engine) : base(engine) { }

        public override string Name => "Speicher";

        public override void InitModule()
        {
            Ablauf.Add(nameof(InitModule));
            knoten = RegisterExchangeLocationName("S1");
            zufluss = RegisterExchangeAttribute(new ExchangeColumnDefinition("Zufluss", EColumnType.Other));
            volumen = RegisterExchangeAttribute(new ExchangeColumnDefinition("Volumen", EColumnType.WaterVolume));
        }

        public override void WriteInitialExchangeTableData() => SetExchangeValue(knoten, volumen, inhalt);

        public override void ReadData()
        {
            Ablauf.Add(nameof(ReadData));
            inhalt = 2.0;
        }

        public override void InitSim(DateTime simulationStart, double simulationDuration, string rainFileName)
        {
            Ablauf.Add(nameof(InitSim));
            AnnounceBalanceEntry("Speicher", "Anfangsinhalt", EBalanceType.RUSBAL_INITIAL, inhalt);
        }

        public override double GetNextExchangeTimestep(double currentEngineTime) => Math.Min(currentEngineTime + 5, 20);

        public override void SimulateToTime(double t)
        {
            double q = GetExchangeValue(knoten, zufluss);
            inhalt += q * (t - zeit);
            gesamtZufluss += q * (t - zeit);
            zeit = t;
            SetExchangeValue(knoten, volumen, inhalt);
            if (inhalt > 10)
            {
                _messageCallback?.Invoke(new ValidateResult { Typ = ValidationType.Warning, Message = "Speicher voll", Category = "SIMULATION" });
            }
        }

        public override void WriteBalanceData()
        {
            AnnounceBalanceEntry("Speicher", "Zufluss", EBalanceType.RUSBAL_IN, gesamtZufluss);
            AnnounceBalanceEntry("Speicher", "Inhalt", EBalanceType.RUSBAL_STORE, inhalt);
        }

        public override void TerminateSimulation() => Ablauf.Add(nameof(TerminateSimulation));

        public override string GetLastError() => string.Empty;
    }

    public class CouplingModuleTests
    {
        [Fact]
        public void LifeCycle_ModuleExchangesValuesAndBalanceThroughEngine()
        {
            var engine = new Engine();
            ICouplingModule modul = new Speichermodul(engine);
            var meldungen = new List<ValidateResult>();
            modul.SetMessageDelegate(meldungen.Add);

            modul.InitModule();
            modul.ReadData();
            modul.WriteInitialExchangeTableData();
            modul.InitSim(new DateTime(2026, 6, 1), 20, null);
            double t = 0;
            while (t < 20)
            {
                engine.SetValue(0, 0, 0.5);
                t = modul.GetNextExchangeTimestep(t);
                modul.SimulateToTime(t);
            }
            modul.WriteBalanceData();
            modul.TerminateSimulation();

            Assert.Equal(new[] { "InitModule", "ReadData", "InitSim", "TerminateSimulation" }, ((Speichermodul)modul).Ablauf);
            Assert.Equal("S1", Assert.Single(engine.Rows));
            Assert.Equal(new[] { "Zufluss", "Volumen" }, engine.Columns.ConvertAll(c => c.Name).ToArray());
            Assert.Equal(12.0, engine.GetValue(0, 1), 9);
            Assert.Equal(new[] { EBalanceType.RUSBAL_INITIAL, EBalanceType.RUSBAL_IN, EBalanceType.RUSBAL_STORE }, engine.Balance.ConvertAll(b => b.Type).ToArray());
            Assert.Equal(10.0, engine.Balance[1].Value, 9);
            ValidateResult meldung = Assert.Single(meldungen);
            Assert.Equal(ValidationType.Warning, meldung.Typ);
        }
    }
}
