/*
 * Counts the elements, rules, packages, groups, disturbances and limits of the control parameter's
 * rule interpreter, and gathers the element names used in scripts. Values are set only by Create.
 * Before that the counts are 0 and ElementsInScripts is null.
 */
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine;
using System.Collections.Generic;
using System.Linq;

namespace evdania.Control.Core.Calculation;

public class Statistics
{
    public int AnzahlElemente { get; private set; }
    public int AnzahlRegelpakete { get; private set; }
    public int AnzahlElementgruppe { get; private set; }
    public int AnzahlRegelgruppen { get; private set; }
    public int AnzahlRegeln { get; private set; }
    public int AnzahlSteuerelemente { get; private set; }
    public int AnzahlMesselemente { get; private set; }
    public int AnzahlHilfselemente { get; private set; }
    public int AnzahlZusatzelemente { get; private set; }
    public int AnzahlFreieFormeln { get; private set; }
    public int AnzahlStandardFormeln { get; private set; }
    public int AnzahlStoerungen { get; private set; }
    public int AnzahlGrenzwerte { get; private set; }
    public HashSet<string> ElementsInScripts { get; private set; }
    private readonly ControlParameter _controlParameter;

    public Statistics(ControlParameter controlParameter)
    {
        _controlParameter = controlParameter;
    }

    public void Create()
    {
        Regelinterpreter interpreter = _controlParameter.Regelinterpreter;
        // The total excludes special elements, but the control and measurement counts below do not
        // filter them.
        AnzahlElemente = interpreter.ElementListe.Count(e => !e.SpecialElement);
        AnzahlRegeln = interpreter.RegelMap.Count;
        AnzahlRegelpakete = interpreter.RegelpaketListe.Count;
        AnzahlSteuerelemente = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Steuerelement);
        AnzahlMesselemente = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Messelement);
        AnzahlHilfselemente = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Hilfselement && !e.SpecialElement);
        AnzahlFreieFormeln = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Formelelement);
        AnzahlStandardFormeln = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Standardformelelement);
        AnzahlZusatzelemente = interpreter.ElementListe.Count(e => e.IsA == Element.EIsA.Zusatzelement);
        AnzahlElementgruppe = interpreter.ElementgruppeListe.Count;
        // Counts elements that carry a disturbance, not the entries of the disturbance list.
        AnzahlStoerungen = interpreter.ElementListe.Count(e => e.Stoerung != null);
        AnzahlGrenzwerte = interpreter.GrenzwertListe.Count;
        ElementsInScripts = ExpressionHost.UsedElements(_controlParameter);
    }
}
