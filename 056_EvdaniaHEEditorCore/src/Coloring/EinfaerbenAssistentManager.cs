/*
 * Gathers statistics over the model objects that a coloring criterion applies to, and opens the
 * coloring assistant form that shows them. StatistikBerechnen resets the shared counters and then
 * dispatches on the criterion's condition type to one routine. That routine loads the objects of
 * the criterion's class, filters them, reads each value through a TryGet helper and fills the
 * counts, minimum, maximum, sum and the text in statistikTextStringBuilder, which the public
 * properties then expose. The static Check methods use the same TryGet helpers to test one object
 * against one condition, so collecting statistics and applying a condition read a value in the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Coloring;

namespace Evdania.HE_Editor.Core.Coloring;

internal class EinfaerbenAssistentManager : IEinfaerbenAssistentManager
{

    /// <summary>
    /// Running total of the counted interval values; StatistikIntervall divides it by anzahl to get
    /// _mittelwert.
    /// </summary>
    private double summe;
    /// <summary>
    /// Only StatistikIntervall writes this, and only when at least one value was counted;
    /// StatistikBerechnen does not reset it.
    /// </summary>
    private double _mittelwert;
    /// <summary>
    /// These start at the opposite extremes so the first counted value replaces both. They are
    /// reset to these extremes at the start of every calculation.
    /// </summary>
    private double _minValue = double.MaxValue;
    private double _maxValue = double.MinValue;
    /// <summary>
    /// Counts objects whose value could be read, after model-type, polygon and catchment-area
    /// filtering.
    /// </summary>
    private int anzahl;
    private int anzahlNull;
    /// <summary>
    /// Each statistics routine replaces this with a new builder, so it holds only the text of the
    /// most recent calculation.
    /// </summary>
    private StringBuilder statistikTextStringBuilder = null!;
    private TextResources textResources;
    private DataTable table;
    private TypEinfaerben _typEinfaerben;
    private readonly EvdaniaSystem extranSystem;

    private readonly IStatistikUI _statistikUi;
    private readonly IEinfaerbung _einfaerbung;

    public EinfaerbenAssistentManager(IStatistikUI statistikUi, DataTable dataTable, IEinfaerbung einfaerbung, EvdaniaSystem evdaniaSystem)
    {
        _statistikUi = statistikUi;
        table = dataTable;
        _einfaerbung = einfaerbung;
        // _typEinfaerben is set only when the coloring is an Einfaerbung2DO whose Tag is a
        // TypEinfaerben; otherwise it stays null, so StatistikBerechnen returns at once and
        // DisplayNameKriterium is empty.
        if (_einfaerbung is Einfaerbung2DO einfaerbung2DO)
            _typEinfaerben = einfaerbung2DO.Tag as TypEinfaerben;
        extranSystem = evdaniaSystem;
    }

    /// <summary>
    /// Returns null when no statistics UI was given; the icon and the ChangeColor callback are set
    /// here only when the editor manager reports IsAcad.
    /// </summary>
    protected FrmEinfaerbenAssistent? GetFrmEinfaerbenAssistent()
    {
        FrmEinfaerbenAssistent? frmEinfaerbenAssistent = null;

        if (_statistikUi != null)
            frmEinfaerbenAssistent = new FrmEinfaerbenAssistent(this, _statistikUi, table, null);

        if (frmEinfaerbenAssistent is not null && EditorManager.Manager.IsAcad)
        {
            frmEinfaerbenAssistent.Icon = EditorManager.Manager.Icon;
            frmEinfaerbenAssistent.ChangeColor = SetColor;
        }

        return frmEinfaerbenAssistent;
    }

    #region IEinfaerbenAssistentManager Members

    public Icon? Icon { get; set; }

    public TextResources TextResources
    {
        set 
        {
            textResources = value;
        }
    }

    public string DisplayNameKriterium
    {
        get 
        {
            if (_typEinfaerben != null)
                return _typEinfaerben.DisplayName;
            return "";
        }
    }

    public StringBuilder StatistikTextStringBuilder
    {
        get
        {
            return statistikTextStringBuilder;
        }
    }

    public int AnzahlNull
    {
        get
        {
            return anzahlNull;
        }
    }

    public int Anzahl
    {
        get 
        {
            return anzahl;
        }
    }

    public double MaxValue
    {
        get
        {
            return _maxValue;
        }
    }

    public double MinValue
    {
        get
        {
            return _minValue;
        }
    }

    public double Mittelwert
    {
        get
        {
            return _mittelwert;
        }
    }
    
    /// <summary>
    /// Get/Set ob es sich bei den Min/Max/Mittel-Werten um Intervall-Zahlenwerte handelt
    /// </summary>
    public bool IsInteger { get; private set; }

    public bool ShowDialogOk { get; set; }

    public void ShowDialog()
    {
        FrmEinfaerbenAssistent? frmEinfaerbenAssistent = GetFrmEinfaerbenAssistent();
        if (frmEinfaerbenAssistent is null)
            return;

        frmEinfaerbenAssistent.Icon = EditorManager.Manager.Icon;
        
        // Statistics are computed before ShowAssistentOk is read, and the modal dialog then opens
        // only for range conditions; other condition types get the calculation without a dialog.
        frmEinfaerbenAssistent.StatistikBerechnen();
        this.ShowDialogOk = frmEinfaerbenAssistent.ShowAssistentOk;
        if (this.ShowDialogOk && _einfaerbung.TypBedingung == ETypBedingung.Wertebereich)
        {
            frmEinfaerbenAssistent.ShowDialog();
        }
    }
    
    public void ShowStatistik()
    {
        FrmEinfaerbenAssistent? frmEinfaerbenAssistent = GetFrmEinfaerbenAssistent();
        if (frmEinfaerbenAssistent is null)
            return;
        frmEinfaerbenAssistent.StatistikBerechnen();
    }

    public void StatistikBerechnen()
    {
        if (_einfaerbung == null || _typEinfaerben == null)
        {
            return;
        }

        // All accumulators go back to their starting values so that repeated calls do not add to
        // the previous results.
        IsInteger = false;
        _minValue = double.MaxValue;
        _maxValue = double.MinValue;
        anzahl = 0;
        anzahlNull = 0;
        summe = 0.0;

        // The condition type comes from the criterion (GetBedingung), not from
        // _einfaerbung.TypBedingung, which ShowDialog checks instead.
        switch (_typEinfaerben.GetBedingung())
        {
            case ETypBedingung.Wertebereich:
            {
                StatistikIntervall(_typEinfaerben);
                break;
            }
            case ETypBedingung.Enum:
            {
                StatistikEnum(_typEinfaerben);
                break;
            }
            case ETypBedingung.Boolean:
            {
                StatistikBoolean(_typEinfaerben);
                break;
            }
            case ETypBedingung.Gruppe:
            {
                // Group criteria whose foreign class is GruppeDO take the group path, and any
                // other foreign class is counted by its String60 text.
                if (_typEinfaerben.ForeignClassName == nameof(GruppeDO))
                {
                    StatistikGruppe(_typEinfaerben);
                }
                else
                {
                    StatistikString60(_typEinfaerben, _einfaerbung);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Gibt true wenn es sich um eine Fläche handelt die man nicht einfärben soll. Aufgrund der be-/entwässerungsart oder des flächentypes
    /// </summary>
    private bool ShouldSkipEFByTypeAndEinfaerbung(ModellObjektDO ent, IEinfaerbung einfaerbung)
    {
        // Only GipsEinzugsflaecheDO objects can be skipped, and only for the three listed internal
        // names; every other object and name returns false.
        if (ent is GipsEinzugsflaecheDO gipsEinzugsflaecheDO)
        {
            if (einfaerbung.InternerName == "BerechneterBefestigungsgrad" ||
                einfaerbung.InternerName == "Flächengröße [ha] HFEF")
            {
                if (!gipsEinzugsflaecheDO.IsHaltungsflaeche && !gipsEinzugsflaecheDO.IsEinzugsflaeche)
                    return true;
            }

            if (einfaerbung.InternerName == "Flächengröße [ha] TwEF")
            {
                if (!gipsEinzugsflaecheDO.IsTwEinzugsflaeche)
                    return true;
            }
        }
        return false;
    }

    private void StatistikIntervall(TypEinfaerben typEinfaerben)
    {
        statistikTextStringBuilder = new StringBuilder();

        List<IBusinessEntity> list = extranSystem.GetList(typEinfaerben.Klassenname, true);

        foreach (IBusinessEntity be in list)
        {
            if (be is not ModellObjektDO modOb)
            {
                continue;
            }
            
            // Areas are counted only when they are polygon areas.
            if (modOb is FlaecheDO f && !f.Polygonflaeche)
            {
                continue;
            }
            
            // This catchment-area filter is used only by the interval statistics.
            if(ShouldSkipEFByTypeAndEinfaerbung(modOb, _einfaerbung)) 
            {
                continue; 
            }

            double? value = TryGetEinfaerbePropertyIntervall(typEinfaerben, modOb);
            if (value == null)
                continue;

            // Example: values 2, 5 and 8 give anzahl 3 and summe 15, minimum 2 and maximum 8, and
            // later a Mittelwert of 5.
            summe += value.Value;
            anzahl++;
            if (value < _minValue)
                _minValue = value.Value;
            if (value > _maxValue)
                _maxValue = value.Value;
        }

        // The count line is always written, even when it is zero; the minimum, maximum and mean
        // lines follow only when something was counted.
        statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, anzahl));

        if (anzahl > 0)
        {
            _mittelwert = summe / anzahl;

            // The format "#,0.0000" prints four decimals with culture-dependent group separators.
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Miminum, _minValue));
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Maximum, _maxValue));
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Mittelwert, _mittelwert));
        }
    }

    private void StatistikEnum(TypEinfaerben typEinfaerben)
    {
        statistikTextStringBuilder = new StringBuilder();
        Dictionary<int, int> dictAnzahl = new Dictionary<int, int>();

        TypEnum? typEnum = EditorManager.Manager.Katalog.Enum.Find(delegate (TypEnum ent)
        {
            return ent.Name == typEinfaerben.Enum;
        });
        
        // If the catalog has no enum of this name, the method stops with an empty text and anzahl
        // at zero.
        if (typEnum is null)
            return;

        List<IBusinessEntity> list = extranSystem.GetList(typEinfaerben.Klassenname, true);

        foreach (IBusinessEntity be in list)
        {
            if (!(be is ModellObjektDO modOb))
            {
                continue;
            }

            if (modOb is FlaecheDO f && !f.Polygonflaeche)
            {
                continue;
            }

            int? value = TryGetEinfaerbePropertyEnum(typEinfaerben, modOb);
            if (value == null)
                continue;
            
            anzahl++;
            // Each enum value has its own counter, created on first sight.
            if (dictAnzahl.ContainsKey(value.Value))
            {
                dictAnzahl[value.Value] = dictAnzahl[value.Value] + 1;
            }
            else
            {
                dictAnzahl.Add(value.Value, 1);
            }
        }

        statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, anzahl));

        if (anzahl > 0)
        {
            foreach (KeyValuePair<int, int> kp in dictAnzahl)
            {
                TypEnumWertepaar? typEnumWertepaar = typEnum.Wertepaar.Find(delegate (TypEnumWertepaar wertepaar)
                {
                    return wertepaar.Wert == kp.Key;
                });
                // A value with no matching pair in the catalog is included in the total but gets
                // no line of its own.
                if (typEnumWertepaar != null)
                {
                    statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", typEnumWertepaar.DisplayName, kp.Value));
                }
            }
        }
    }

    private void StatistikString60(TypEinfaerben typEinfaerben, IEinfaerbung einfaerbung)
    {
        statistikTextStringBuilder = new StringBuilder();
        Dictionary<string, int> dictAnzahl = new Dictionary<string, int>();

        if (einfaerbung.EinfaerbeBedingungen == null)
            return;

        if (einfaerbung.EinfaerbeBedingungen.Count == 0)
            return;

        // One counter is created per condition, so values that match no condition are counted in
        // the total but not listed. Conditions with the same String60 share one counter.
        einfaerbung.EinfaerbeBedingungen.ForEach(bed => dictAnzahl[bed.String60] = 0);

        // When no conditions exist or the class name is empty, no objects are read and the text
        // stays empty.
        if (string.IsNullOrEmpty(typEinfaerben.Klassenname))
        {
            return;
        }
        
        List<IBusinessEntity> list = extranSystem.GetList(typEinfaerben.Klassenname, true);
        Type type = Type.GetType(typEinfaerben.Klassenname);

        foreach (IBusinessEntity be in list)
        {
            if (!(be is ModellObjektDO modOb))
            {
                continue;
            }
            
            if (modOb is FlaecheDO f && !f.Polygonflaeche)
            {
                continue;
            }

            string? value = TryGetEinfaerbePropertyString60(typEinfaerben, modOb);
            // Null, empty and whitespace-only values are neither counted nor listed.
            if (string.IsNullOrWhiteSpace(value))
                continue;
            
            anzahl++;

            // Example: conditions "A" and "B" with values A, A, C give anzahl 3, A 2 and B 0; C
            // has no line.
            if (dictAnzahl.ContainsKey(value))
                dictAnzahl[value] = dictAnzahl[value] + 1;
        }

        // For String60 and boolean statistics, nothing is written at all when anzahl is zero, not
        // even the count line.
        if (anzahl > 0)
        {
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, anzahl));

            foreach (KeyValuePair<string, int> kp in dictAnzahl)
            {
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", kp.Key, kp.Value));
            }
        }
    }

    private void StatistikGruppe(TypEinfaerben typEinfaerben)
    {
        statistikTextStringBuilder = new StringBuilder();
    }

    private void StatistikBoolean(TypEinfaerben typEinfaerben)
    {
        statistikTextStringBuilder = new StringBuilder();
        int trueAnzahl = 0;
        int falseAnzahl = 0;

        if (string.IsNullOrEmpty(typEinfaerben.Klassenname))
        {
            return;
        }
        
        List<IBusinessEntity> list = extranSystem.GetList(typEinfaerben.Klassenname, true);

        foreach (IBusinessEntity be in list)
        {
            if (!(be is ModellObjektDO modOb))
            {
                continue;
            }
            
            if (modOb is FlaecheDO f && !f.Polygonflaeche)
            {
                continue;
            }

            // The value is null only when the criterion's Item is not a TypEinfaerbenProperty, so
            // otherwise every filtered object is counted as true or false.
            bool? value = TryGetEinfaerbePropertyBoolean(typEinfaerben, modOb);
            if (value == null)
                continue;
            
            anzahl++;

            if ((bool)value)
                trueAnzahl++;
            else
                falseAnzahl++;
        }

        if (anzahl > 0)
        {
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, anzahl));
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", "True", trueAnzahl));
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", "False", falseAnzahl));
        }
    }

    public void BtnHelpClick()
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.EinfaerbenAssistent);
    }

    #endregion

    /// <summary>
    /// Reads either one property or a calculation from two properties; each value is turned into
    /// text and parsed as a double, so numeric types and numeric strings both count. Null,
    /// unparsable text or an unknown operator returns null.
    /// </summary>
    private static double? TryGetEinfaerbePropertyIntervall(TypEinfaerben typEinf, ModellObjektDO element)
    {
        double? returnValue = null;
        if (typEinf.Item is TypEinfaerbenProperty propertyItem)
        {
            object? value = element.GetPropertyValue(propertyItem.PropertyName);
            if (value != null)
            {
                double dValue;
                if (double.TryParse(value.ToString(), out dValue))
                {
                    returnValue = dValue;
                }
            }
        }
        else if (typEinf.Item is TypBerechnenAusProperties properties)
        {
            object? value1 = element.GetPropertyValue(properties.PropertyName1);
            object? value2 = element.GetPropertyValue(properties.PropertyName2);
            if (value1 != null && value2 != null)
            {
                double val1, val2, result;
                // All three steps must succeed; if either property does not parse, or the operator
                // is not one of the four supported, no value is returned.
                if (double.TryParse(value1.ToString(), out val1) && 
                    double.TryParse(value2.ToString(), out val2) && 
                    TryBerechneValues(properties.MathZeichen, val1, val2, out result))
                {
                    returnValue = result;
                }
            }
        }
        
        return returnValue;
    }
    
    private static int? TryGetEinfaerbePropertyEnum(TypEinfaerben typEinf, ModellObjektDO element)
    {
        if (typEinf.Item is TypEinfaerbenProperty propertyItem)
        {
            object? value = element.GetPropertyValue(propertyItem.PropertyName);
            // Ints and enum values are unboxed as int.
            if (value is int or Enum)
            {
                return (int)value;
            }

            // Booleans map to 1 for true and 0 for false, so they can be compared with enum
            // values.
            if (value is bool b)
            {
                if (b)
                    return 1;
                return 0;
            }
        }

        return null;
    }
    
    private static string? TryGetEinfaerbePropertyString60(TypEinfaerben typEinf, ModellObjektDO element)
    {
        if (typEinf.Item is TypEinfaerbenProperty propertyItem)
        {
            object? value = element.GetPropertyValue(propertyItem.PropertyName);
            // Any value that is not a string becomes null.
            return value as string;
        }

        return null;
    }
    
    private static bool? TryGetEinfaerbePropertyBoolean(TypEinfaerben typEinf, ModellObjektDO element)
    {
        if (typEinf.Item is TypEinfaerbenProperty propertyItem)
        {
            object? value = element.GetPropertyValue(propertyItem.PropertyName);
            // A value that is not a boolean is true when it is a non-blank string and false in
            // every other case, including null.
            if (value is bool b)
            {
                return b;
            }

            if (!string.IsNullOrWhiteSpace(value as string))
            {
                return true;
            }
            return false;
        }

        return null;
    }
    
    public static bool CheckEinfaerbePropertyIntervall(TypEinfaerben typEinf, ModellObjektDO element, double von, double bis)
    {
        double? value = TryGetEinfaerbePropertyIntervall(typEinf, element);
        // The range is open at von and closed at bis: with von 0 and bis 10, a value of 0 fails
        // and 10 passes. A null value fails both comparisons.
        if (value > von && value <= bis)
            return true;
        return false;
    }
    
    
    public static bool CheckEinfaerbePropertyEnum(TypEinfaerben typEinf, ModellObjektDO element, int enumValue)
    {
        int? value = TryGetEinfaerbePropertyEnum(typEinf, element);
        // A value that cannot be read is null and never equals enumValue.
        return value == enumValue;
    }
    
    public static bool CheckEinfaerbePropertyString60(TypEinfaerben typEinf, ModellObjektDO element, string compareString)
    {
        return TryGetEinfaerbePropertyString60(typEinf, element) == compareString;
    }

    public static bool CheckEinfaerbePropertyBoolean(TypEinfaerben typEinf, ModellObjektDO element, bool compareBool)
    {
        bool? value = TryGetEinfaerbePropertyBoolean(typEinf, element);
        return value == compareBool;
    }

    #region Private Methoden

    internal static bool TryBerechneValues(string mathZeichen, double val1, double val2, out double resultValue)
    {
        bool returnValue = true;
        resultValue = 0;
        // Only single-character operators -, +, * and / are accepted; anything else sets
        // resultValue to 0 and returns false.
        if (mathZeichen.Length == 1)
        {
            if (mathZeichen.Equals("-"))
            {
                resultValue = val1 - val2;
            }
            else if (mathZeichen.Equals("+"))
            {
                resultValue = val1 + val2;
            }
            else if (mathZeichen.Equals("*"))
            {
                resultValue = val1 * val2;
            }
            else if (mathZeichen.Equals("/"))
            {
                // A zero divisor follows IEEE double rules and gives infinity or NaN, and the
                // method still returns true.
                resultValue = val1 / val2;
            }
            else
            {
                returnValue = false;
            }
        }
        else
        {
            returnValue = false;
        }
        return returnValue;
    }

    /// <summary>
    /// Used as the form's ChangeColor callback; it wraps the chosen color in an EvdaniaColor.
    /// </summary>
    public object SetColor(System.Drawing.Color col)
    {
        return new EvdaniaColor(col);
    }

    #endregion

}
