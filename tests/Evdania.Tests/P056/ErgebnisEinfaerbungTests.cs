using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The colouring of the results page (HE_Editor.Core.Coloring.EinfaerbungenSetzenErgebnis): the objects and colours it
    /// hands to the net view.
    /// </summary>
    public class ErgebnisEinfaerbungTests
    {
        /// <summary>The net view: keeps each assignment it is to colour.</summary>
        private class Netzansicht : RealProxy
        {
            public readonly List<Dictionary<ModellObjektDO, NamedColoredLayer>> Eingefaerbt = new List<Dictionary<ModellObjektDO, NamedColoredLayer>>();

            public Netzansicht() : base(typeof(INetzansichtEinfaerben)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "Einfaerben")
                    Eingefaerbt.Add((Dictionary<ModellObjektDO, NamedColoredLayer>)call.Args[0]);
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        private class Ergebnisfarben : HE_Editor.Core.Coloring.EinfaerbungenSetzenErgebnis
        {
            public Ergebnisfarben(ExtranSystem system, INetzansichtEinfaerben netzansicht) : base(system, null, netzansicht) { }

            public void Flaechen(Dictionary<string, NamedColoredLayer> einzelflaechen, Dictionary<string, NamedColoredLayer> einzugsflaechen)
            {
                EinfaerbenAusfuehren(null, null, einzelflaechen, einzugsflaechen, null);
            }
        }

        [Fact]
        public void Einzel_und_Einzugsflaechen_werden_in_ihrer_Farbe_eingefaerbt()
        {
            var system = new ExtranSystem();
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F1";
            GipsEinzugsflaecheDO einzugsflaeche = system.CreateEntity<GipsEinzugsflaecheDO>();
            einzugsflaeche.Name = "E1";
            var rot = new NamedColoredLayer { Name = "rot" };
            var blau = new NamedColoredLayer { Name = "blau" };
            var netzansicht = new Netzansicht();

            new Ergebnisfarben(system, (INetzansichtEinfaerben)netzansicht.GetTransparentProxy()).Flaechen(
                new Dictionary<string, NamedColoredLayer> { ["F1"] = rot }, new Dictionary<string, NamedColoredLayer> { ["E1"] = blau });

            Assert.Equal(2, netzansicht.Eingefaerbt.Count);
            Assert.Equal(new KeyValuePair<ModellObjektDO, NamedColoredLayer>(flaeche, rot), Assert.Single(netzansicht.Eingefaerbt[0]));
            Assert.Equal(new KeyValuePair<ModellObjektDO, NamedColoredLayer>(einzugsflaeche, blau), Assert.Single(netzansicht.Eingefaerbt[1]));
        }
    }
}
