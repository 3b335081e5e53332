using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die Prüfregeln der Haltung, die ihre Eigenschaften beim Setzen prüfen (ruleRohr…), und die Prüfung des
    /// ganzen Objekts. Die Bedingungen sind die Check…-Methoden der Haltung; Meldungen, die ValidationFailed
    /// umformuliert, tragen den Ausdruck der Bedingung.
    /// </summary>
    public partial class RohrDO
    {
        static RohrDO()
        {
            // The GIPS number GipsNo returns for every pipe (Gips7Classes.RohrDO).
            GIPSNO = 5;
            ruleRohrLaenge = new ValidationRule<RohrDO>(e => ruleRohrLaenge.Validate(e, e.Laenge),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = false, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrLaenge".GetHashCode(), nameof(Laenge));

            ruleRohrWandreibungsverlust = new ValidationRule<RohrDO>(e => ruleRohrWandreibungsverlust.Validate(e, e.Wandreibungsverlust),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrWandreibungsverlust".GetHashCode(), nameof(Wandreibungsverlust));

            ruleRohrKonstanterZufluss = new ValidationRule<RohrDO>(e => ruleRohrKonstanterZufluss.Validate(e, e.KonstanterZufluss),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrKonstanterZufluss".GetHashCode(), nameof(KonstanterZufluss));

            ruleRohrKonstanterZuflussTezg = new ValidationRule<RohrDO>(e => ruleRohrKonstanterZuflussTezg.Validate(e, e.KonstanterZuflussTezg),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrKonstanterZuflussTezg".GetHashCode(), nameof(KonstanterZuflussTezg));

            // Eine Anzahl unter 1 ist ein Fehler; ValidationFailed formuliert die Warnung außerhalb des üblichen Bereichs um.
            ruleRohrAnzahl = new ValidationRule<RohrDO>(e => ruleRohrAnzahl.Validate(e, e.Anzahl),
                new CheckElement[]
                {
                    new CheckInt { Lower = 1, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" },
                    new CheckInt { Lower = 1, Upper = 10, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = "Extran" }
                },
                "ruleRohrAnzahl".GetHashCode(), nameof(Anzahl));

            ruleRohrOberflaechenzuflussMax = new ValidationRule<RohrDO>(e => ruleRohrOberflaechenzuflussMax.Validate(e, e.m_OberflaechenzuflussMax),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrOberflaechenzuflussMax".GetHashCode(), "OberflaechenzuflussMax");

            ruleRohrQuerschnitt = new ValidationRule<RohrDO>(e => ruleRohrQuerschnitt.Validate(e, e.Querschnitt),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrQuerschnitt".GetHashCode(), nameof(Querschnitt));

            ruleRohrWanddicke = new ValidationRule<RohrDO>(e => ruleRohrWanddicke.Validate(e, e.Wanddicke),
                new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrWanddicke".GetHashCode(), nameof(Wanddicke));

            ruleRohrStrasse = new ValidationRule<RohrDO>(e => ruleRohrStrasse.Validate(e, e.Strasse),
                new CheckElement[] { new CheckLength { Laenge = 80, Typ = ValidationType.Error, Category = "Extran" } },
                "ruleRohrStrasse".GetHashCode(), nameof(Strasse));

            ruleRohrStrasseRef = new ValidationRule<RohrDO>(e => ruleRohrStrasseRef.Validate(e, e.m_StrasseRef),
                new CheckElement[] { new CheckReference { Reference = nameof(Strasse), Typ = ValidationType.Error, Optional = true, Category = "Extran" } },
                "ruleRohrStrasseRef".GetHashCode(), nameof(Strasse));

            ruleRohrTeileinzugsgebietRef = new ValidationRule<RohrDO>(e => ruleRohrTeileinzugsgebietRef.Validate(e, e.m_TeileinzugsgebietRef),
                new CheckElement[] { new CheckReference { Reference = nameof(Teileinzugsgebiet), Typ = ValidationType.Error, Optional = true, Category = "Extran" } },
                "ruleRohrTeileinzugsgebietRef".GetHashCode(), nameof(Teileinzugsgebiet));

            ruleRohrZeitmusterZuflussRef = new ValidationRule<RohrDO>(e => ruleRohrZeitmusterZuflussRef.Validate(e, e.ZeitmusterZuflussRef),
                new CheckElement[] { new CheckReference { Reference = nameof(ZeitmusterZufluss), Typ = ValidationType.Error, Optional = true, Category = "Extran" } },
                "ruleRohrZeitmusterZuflussRef".GetHashCode(), nameof(ZeitmusterZufluss));

            ruleRohrEinzugsgebiet = new ValidationRule<RohrDO>(e => ruleRohrEinzugsgebiet.Validate(e, e.Einzugsgebiet),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckEinzugsgebietSiedlungstyp(), Message = "Ein Einzugsgebiet ohne Siedlungstyp liefert keinen Trockenwetterzufluss.", Typ = ValidationType.Warning, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckEinzugsgebietInfo(), Message = "Das Einzugsgebiet ist kleiner als die angeschlossene Gesamtfläche.", Typ = ValidationType.Information, Category = "Extran" }
                },
                "ruleRohrEinzugsgebiet".GetHashCode(), nameof(Einzugsgebiet));

            ruleRohrRauhigkeitAnzeige = new ValidationRule<RohrDO>(e => ruleRohrRauhigkeitAnzeige.Validate(e, e.RauhigkeitAnzeige),
                new CheckElement[]
                {
                    new CheckCondition<RohrDO> { Condition = me => me.CheckRauigkeitNaN(), Message = GetResourceString("RohrDO_RauhigkeitAnzeige_ConditionValidator2"), Typ = ValidationType.Error, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckRauigkeit(), Message = GetResourceString("RohrDO_RauhigkeitAnzeige_ConditionValidator1"), Typ = ValidationType.Warning, Category = "Extran" }
                },
                "ruleRohrRauhigkeitAnzeige".GetHashCode(), nameof(RauhigkeitAnzeige));

            ruleRohrGefaelle = new ValidationRule<RohrDO>(e => ruleRohrGefaelle.Validate(e, e.Gefaelle),
                new CheckElement[] { new CheckCondition<RohrDO> { Condition = me => me.CheckGefaelle(), Message = "Me.CheckGefaelle()", Typ = ValidationType.Warning, Category = "Extran" } },
                "ruleRohrGefaelle".GetHashCode(), nameof(Gefaelle));

            ruleRohr = new ValidationRule<RohrDO>(e => ruleRohr.Validate(e, e.Name),
                new CheckElement[]
                {
                    new CheckCondition<RohrDO> { Condition = me => me.CheckNeigungTrapez(), Message = "Beim Trapezprofil müssen beide Böschungsneigungen angegeben und nicht negativ sein.", Typ = ValidationType.Error, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckTransportkanalFehlanschluss(), Message = "An eine Transporthaltung sind Flächen, Einleiter oder ein Siedlungstyp angeschlossen.", Typ = ValidationType.Warning, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckFlaecheWennSWKanal(), Message = "An eine Schmutzwasserhaltung sind abflusswirksame Flächen angeschlossen.", Typ = ValidationType.Warning, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckKanalartSchacht(), Message = "Die Kanalart der Haltung weicht von der Kanalart ihrer Schächte ab.", Typ = ValidationType.Warning, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckRohrMit2AuslaessenSollKeinenSiedlungstypHaben(), Message = "Eine Haltung zwischen zwei Auslässen darf keinen Siedlungstyp haben.", Typ = ValidationType.Warning, Category = "Extran" },
                    new CheckCondition<RohrDO> { Condition = me => me.CheckZuvielEinzeleinleiterTezg(), Message = "An der Haltung liegen im Verhältnis zur Fläche zu viele Einzeleinleiter.", Typ = ValidationType.Warning, Category = "Extran" }
                },
                "ruleRohr".GetHashCode(), nameof(Name));
        }

        public override bool Validate()
        {
            // &= läuft über alle Regeln, damit jede Meldung eingetragen wird.
            bool ok = base.Validate();
            ok &= ruleRohrLaenge.IsValid(this);
            ok &= ruleRohrWandreibungsverlust.IsValid(this);
            ok &= ruleRohrKonstanterZufluss.IsValid(this);
            ok &= ruleRohrKonstanterZuflussTezg.IsValid(this);
            ok &= ruleRohrAnzahl.IsValid(this);
            ok &= ruleRohrOberflaechenzuflussMax.IsValid(this);
            ok &= ruleRohrQuerschnitt.IsValid(this);
            ok &= ruleRohrWanddicke.IsValid(this);
            ok &= ruleRohrStrasse.IsValid(this);
            ok &= ruleRohrStrasseRef.IsValid(this);
            ok &= ruleRohrTeileinzugsgebietRef.IsValid(this);
            ok &= ruleRohrZeitmusterZuflussRef.IsValid(this);
            ok &= ruleRohrEinzugsgebiet.IsValid(this);
            ok &= ruleRohrRauhigkeitAnzeige.IsValid(this);
            ok &= ruleRohrGefaelle.IsValid(this);
            ok &= ruleRohr.IsValid(this);
            return ok;
        }

        public override bool ValidateClass()
        {
            bool ok = base.ValidateClass();
            ok &= ruleRohr.IsValid(this);
            return ok;
        }

        public override short GipsNo => GIPSNO;
    }
}
