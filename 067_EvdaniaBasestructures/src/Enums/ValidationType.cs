namespace Evdania.Basestructures.Enums
{
    /// <summary>
    /// Schwere einer Prüfmeldung. Die Werte steigen mit der Schwere, so dass Vergleiche wie &gt;= Error die
    /// Meldungen ordnen. Die Teile nennen dieselbe Schwere unter mehreren Namen: jeder weitere Name steht
    /// für einen der vier Werte (Prüfarten ohne eigene Schwere gelten als Fehler).
    /// </summary>
    public enum ValidationType
    {
        Information = 0x0000,
        Warning = 0x0001,
        Error = 0x0002,
        Fatal = 0x0003,

        INFO = Information, Hint = Information, Hinweis = Information, Status = Information,
        Result = Information, None = Information, empty = Information, Null = Information, Standard = Information,
        eAllgemein = Information, IsValid = Information,

        WARNING = Warning, WARNUNG = Warning, warning = Warning, eWARNUNG = Warning,
        W_Invalid = Warning, ExtranWarnung = Warning, CriticalWarning = Warning,
        Plausibility = Warning, Plausibilität = Warning, Plausiblilisierung = Warning, eOPTIONAL = Warning,
        OptionalCorrectable = Warning, Efficiency = Warning, Rework = Warning,
        QualityAssurance = Warning,

        ERROR = Error, error = Error, Budgetproof = Error, eERROR = Error, E_Invalid = Error, errClass = Error,
        ExtranFehler = Error, ObjectError = Error, ExpressionError = Error, eWichtig = Error,
        Always = Error, Basestructur = Error, BusinessRule = Error, Change = Error, Child = Error, Chk = Error,
        ClassCondition = Error, ClassConsistency = Error, ClassValidation = Error, Classvalidator = Error,
        Consistency = Error, DataIntegrity = Error, DatenInkonsistenz = Error, DbModel = Error, EXISTS = Error,
        EXPORT = Error, IMPORT = Error, EntityCondition = Error, Erforderlich = Error, FIELDCHECK = Error,
        GlobalCheck = Error, Hydraulik = Error, Inhaltlich = Error, InputCheck = Error, IntegerValue = Error,
        ItemValidator = Error, Modeldatabase = Error, Modellgenerierung = Error, NotNull = Error,
        NumberFormat = Error, NumericDB = Error, OneWay = Error, Parameter = Error, Predefinition = Error,
        PropertyCondition = Error, RangeDB = Error, RelationalDataBase = Error, Save = Error, StringDB = Error,
        TABLECHECK = Error, ValidationFailed = Error, Vollständigkeit = Error, eDatentypPruefung = Error,
        eReference = Error, validationInsertion = Error,

        Kritical = Fatal, Critical = Fatal, CRITICAL = Fatal, Kritisch = Fatal, KritischerFehler = Fatal,
        CriticalError = Fatal, FehlerFatal = Fatal, Systemfehler = Fatal, Abbruch = Fatal,
        FehlerSimulationsabbruch = Fatal, exception = Fatal, Ausnahme = Fatal,
        MessageException = Fatal, A_Invalid = Fatal
    }
}
