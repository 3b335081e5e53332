using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.Properties;
using System.Windows;

namespace evdania.Gui.Wpf.ViewModels.Assistenten;

/// <summary>
/// Orchestrates parameter values used in EXTRAN 8.
/// </summary>
/// <remarks>
/// This class follows the guidelines provided in the EXTRAN 8.4.0 Handbuch (Kapitel 4.3, Bemessung der Hauptsammler).
/// 
/// Desing Guidelines (MVVM)
/// ----------------
/// 
/// Disable code formatting for mathematical formulas:
/// 
/// > _// @formatter:off_
/// > _// @formatter:on_
/// 
/// Local variables != observable properties. Local variables can be directly set in XAML.
/// Observable properties that need to be calculated should be calculated in "CalcXXXX.."
/// methodes AND named "XXXX_Calc", e.g. `DI_Calc`. Otherwise the XAML binding would break.
/// Observable properties that are locally set in GUI should work automatically because of using
/// the DataTemplate Converter.
///
/// </remarks>
[INotifyPropertyChanged]
public partial class CalculationViewModel
{
    /// <summary>
    /// EditorManager may be null, in which case ShowAssistentFliesszeit does nothing.
    /// </summary>
    public IEditorManagerWpf EditorManager { get; set; }

    private readonly GesamtspeicherVolA102ParameterDO _parameterDO;
    private readonly ObservableCollection<object> _gewaehlteBauwerke;
    /// <summary>
    /// The CSB substance is looked up by this exact name.
    /// </summary>
    private const string StoffNameCSB = "CSB";

    /// <summary>
    /// The selection collection is held by reference, so changes made elsewhere reach the
    /// CanExecute state through the handler below.
    /// </summary>
    public CalculationViewModel(GesamtspeicherVolA102ParameterDO parameterDO,
        ObservableCollection<object> gewaehlteBauwerke)
    {
        _parameterDO = parameterDO;
        _gewaehlteBauwerke = gewaehlteBauwerke;
        _gewaehlteBauwerke.CollectionChanged += _gewaehlteBauwerke_CollectionChanged;
    }

    private void _gewaehlteBauwerke_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Every command whose CanExecute is CanOnlyExecuteWithSelectedBauwerk must be listed here.
        // Otherwise its button keeps the enabled state it had before the selection changed.
        CalculateDICommand.NotifyCanExecuteChanged();
        CalculateFlaecheBelastungskategorie1Command.NotifyCanExecuteChanged();
        CalculateFlaecheBelastungskategorie2Command.NotifyCanExecuteChanged();
        CalculateFlaecheBelastungskategorie3Command.NotifyCanExecuteChanged();
        CalculateAbminFaktorDurchlTeilflCommand.NotifyCanExecuteChanged();
        CalculateNeigungsgruppeCommand.NotifyCanExecuteChanged();
        CalculateTrockenwetterabflussMaxCommand.NotifyCanExecuteChanged();
        CalculateTrockenwetterabflussSummeCommand.NotifyCanExecuteChanged();
        CalculateTrockenwetterAbflussMaxSchmutwasserhaltungenCommand.NotifyCanExecuteChanged();
        CalculateMischwasserabflussZurKlaeranlageCommand.NotifyCanExecuteChanged();
        CalculateMittlereCSBKonzentrationCommand.NotifyCanExecuteChanged();
    }

    private void NotifyCalculatedProperties()
    {
        // Every derived property bound in XAML must be raised here. Setters and commands call this
        // after changing an input, and a property missing from this list keeps showing its old
        // value. CR_CSB, CKA_CSB and Vs_min are constants and need no notification.
        OnPropertyChanged(nameof(Ab_a));
        OnPropertyChanged(nameof(PI));
        OnPropertyChanged(nameof(PII));
        OnPropertyChanged(nameof(PIII));
        OnPropertyChanged(nameof(QR_Dr));
        OnPropertyChanged(nameof(QR_Dr_Spende));
        OnPropertyChanged(nameof(QT_aM_Spende));
        OnPropertyChanged(nameof(Af));
        OnPropertyChanged(nameof(QR_e));
        OnPropertyChanged(nameof(M));
        OnPropertyChanged(nameof(Ac_CSB));
        OnPropertyChanged(nameof(Ah));
        OnPropertyChanged(nameof(Xa));
        OnPropertyChanged(nameof(DI_Calc));
        OnPropertyChanged(nameof(Tau));
        OnPropertyChanged(nameof(Aa));
        OnPropertyChanged(nameof(Cb_CSB));
        OnPropertyChanged(nameof(BR_A_AFS63));
        OnPropertyChanged(nameof(AR_AFS63));
        OnPropertyChanged(nameof(Ce_CSB));
        OnPropertyChanged(nameof(E0));
        OnPropertyChanged(nameof(H1));
        OnPropertyChanged(nameof(H2));
        OnPropertyChanged(nameof(Vs));
        OnPropertyChanged(nameof(V));
    }

    #region UI visible PROPERTIES

    /// <summary>
    /// Origin getters read straight from _parameterDO. Whoever changes an origin must also raise
    /// the matching *_Origin notification.
    /// </summary>
    public EParameterOrigin HN_aM_Origin => _parameterDO.MittlJahresniederschlagshOrigin;

    public EParameterOrigin Ab_a_I_Origin => _parameterDO.AngeschlBefFlaechenBK1Origin;

    public EParameterOrigin Ab_a_II_Origin => _parameterDO.AngeschlBefFlaechenBK2Origin;

    public EParameterOrigin Ab_a_III_Origin => _parameterDO.AngeschlBefFlaechenBK3Origin;

    public EParameterOrigin FD_Origin => _parameterDO.AbminFaktorDurchlTeilflOrigin;

    public EParameterOrigin Tf_Origin => _parameterDO.LaengsteFliesszeitOrigin;

    public EParameterOrigin NGm_Origin => _parameterDO.MittlGelaendeneigGruppeOrigin;

    public EParameterOrigin DI_Origin => _parameterDO.ProduktDIOrigin;

    public EParameterOrigin QM_Origin => _parameterDO.MischwasserabflussOrigin;

    public EParameterOrigin QT_aM_Origin => _parameterDO.TWabflussMittelOrigin;

    public EParameterOrigin QT_h_max_Origin => _parameterDO.TWabflussStundenspitzeOrigin;

    public EParameterOrigin QR_Tr_Origin => _parameterDO.RegenabflussTrenngebieteOrigin;

    public EParameterOrigin CT_aM_CSB_Origin => _parameterDO.MittlereCSBKonzOrigin;

    /// <summary>
    /// [mittlere Jahresniederschlagshöhe für das Gebiet]
    /// </summary>
    public double HN_aM
    {
        get => _parameterDO.MittlJahresniederschlagshoehe;
        set
        {
            // An unchanged value returns early, so the origin keeps its current value and no
            // notifications are raised.
            if (_parameterDO.MittlJahresniederschlagshoehe == value)
                return;

            _parameterDO.MittlJahresniederschlagshoehe = value;
            // Any edit through this setter marks the value as manual. The Calculate commands write
            // _parameterDO directly instead, so their values get the origin BAUWERK.
            _parameterDO.MittlJahresniederschlagshOrigin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(HN_aM_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [angeschlossene undurchlässige Fläche der Belastungskategorie I]
    /// </summary>
    //F1_AFR_1_1
    public double Ab_a_I
    {
        get => _parameterDO.AngeschlBefFlaechenBK1;
        set
        {
            if (_parameterDO.AngeschlBefFlaechenBK1 == value)
                return;

            _parameterDO.AngeschlBefFlaechenBK1 = value;
            _parameterDO.AngeschlBefFlaechenBK1Origin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Ab_a_I_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [angeschlossene undurchlässige Fläche der Belastungskategorie II]
    /// </summary>
    //F1_AFR_1_1
    public double Ab_a_II
    {
        get => _parameterDO.AngeschlBefFlaechenBK2;
        set
        {
            if (_parameterDO.AngeschlBefFlaechenBK2 == value)
                return;

            _parameterDO.AngeschlBefFlaechenBK2 = value;
            _parameterDO.AngeschlBefFlaechenBK2Origin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Ab_a_II_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [angeschlossene undurchlässige Fläche der Belastungskategorie III]
    /// </summary>
    //F1_AFR_1_1
    public double Ab_a_III
    {
        get => _parameterDO.AngeschlBefFlaechenBK3;
        set
        {
            if (_parameterDO.AngeschlBefFlaechenBK3 == value)
                return;

            _parameterDO.AngeschlBefFlaechenBK3 = value;
            _parameterDO.AngeschlBefFlaechenBK3Origin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Ab_a_III_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [Abminderungsfaktor] für durchlässige Teilflächen [Wert zwischen 0.1 und 1.0]
    /// </summary>
    public double FD
    {
        get => _parameterDO.AbminFaktorDurchlTeilfl;
        set
        {
            if (_parameterDO.AbminFaktorDurchlTeilfl == value)
                return;

            _parameterDO.AbminFaktorDurchlTeilfl = value;
            _parameterDO.AbminFaktorDurchlTeilflOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(FD_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [längste Fließzeit]
    /// </summary>
    public double Tf
    {
        get => _parameterDO.LaengsteFliesszeit;
        set
        {
            if (_parameterDO.LaengsteFliesszeit == value)
                return;

            _parameterDO.LaengsteFliesszeit = value;
            _parameterDO.LaengsteFliesszeitOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(Tf_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [mittlere Geländeneigung für das Gebiet]
    /// </summary>
    public double NGm
    {
        get => _parameterDO.MittlGelaendeneigGruppe;
        set
        {
            if (_parameterDO.MittlGelaendeneigGruppe == value)
                return;

            _parameterDO.MittlGelaendeneigGruppe = value;
            _parameterDO.MittlGelaendeneigGruppeOrigin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(NGm_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// Produkt aus Durchmesser und Gefälle der Haltungen
    /// </summary>
    public double DI
    {
        get => _parameterDO.ProduktDI;
        set
        {
            if (_parameterDO.ProduktDI == value)
                return;

            _parameterDO.ProduktDI = value;
            _parameterDO.ProduktDIOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(DI_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// Mischwasserabfluss am Auslass des Einzugsgebietes
    /// </summary>
    public double QM
    {
        get => _parameterDO.Mischwasserabfluss;
        set
        {
            if (_parameterDO.Mischwasserabfluss == value)
                return;

            _parameterDO.Mischwasserabfluss = value;
            _parameterDO.MischwasserabflussOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(QM_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [(Mittlerer) Trockenwetterabfluss] am Auslass des Einzugsgebietes
    /// </summary>
    public double QT_aM
    {
        get => _parameterDO.TWabflussMittel;
        set
        {
            if (_parameterDO.TWabflussMittel == value)
                return;

            _parameterDO.TWabflussMittel = value;
            _parameterDO.TWabflussMittelOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(QT_aM_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// [(Max. Stundenspitze des) Trockenwetterabfluss] am Auslass des Einzugsgebietes
    /// </summary>
    public double QT_h_max
    {
        get => _parameterDO.TWabflussStundenspitze;
        set
        {
            if (_parameterDO.TWabflussStundenspitze == value)
                return;

            _parameterDO.TWabflussStundenspitze = value;
            _parameterDO.TWabflussStundenspitzeOrigin =
                EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(QT_h_max_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// Regenabfluss aus Trenngebieten
    /// </summary>
    public double QR_Tr
    {
        get => _parameterDO.RegenabflussTrenngebiete;
        set
        {
            if (_parameterDO.RegenabflussTrenngebiete == value)
                return;

            _parameterDO.RegenabflussTrenngebiete = value;
            _parameterDO.RegenabflussTrenngebieteOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(QR_Tr_Origin));
            NotifyCalculatedProperties();
        }
    }

    /// <summary>
    /// mittlere CSB-Konzentration in Trockenwetterabfluss
    /// </summary>
    public double CT_aM_CSB
    {
        get => _parameterDO.MittlereCSBKonz;
        set
        {
            if (_parameterDO.MittlereCSBKonz == value)
                return;

            _parameterDO.MittlereCSBKonz = value;
            _parameterDO.MittlereCSBKonzOrigin = EParameterOrigin.MANUAL;
            OnPropertyChanged();
            OnPropertyChanged(nameof(CT_aM_CSB_Origin));
            NotifyCalculatedProperties();
        }
    }

    #endregion UI visible PROPERTIES

    #region CALCULATED PROPERTIES

    // @formatter:off

    /// <summary>
    /// [angeschlossene undurchlässige Fläche [ha]] für das Gebiet = `Ab_a_I` + `Ab_a_II` + `Ab_a_III`
    /// </summary>
    public double Ab_a => Ab_a_I + Ab_a_II + Ab_a_III;

    /// <summary>
    /// [prozentueller Anteil der Belastungsfläche I an der Gesamtfläche] = `Ab_a_I` / `Ab_a` * 100.0 [%]
    /// </summary>
    public double PI => Ab_a > 0 ? Ab_a_I / Ab_a * 100.0 : 0.0;

    /// <summary>
    /// [prozentueller Anteil der Belastungsfläche II an der Gesamtfläche] = `Ab_a_II` / `Ab_a` * 100.0 [%]
    /// </summary>
    public double PII => Ab_a > 0 ? Ab_a_II / Ab_a * 100.0 : 0.0;

    /// <summary>
    /// [prozentueller Anteil der Belastungsfläche III an der Gesamtfläche] = `Ab_a_III` / `Ab_a` * 100.0 [%]
    /// </summary>
    public double PIII => Ab_a > 0 ? Ab_a_III / Ab_a * 100.0 : 0.0;

    /// <summary>
    /// CSB-Regenwasserkonzentration [mg/l] = 107 [mg/l]
    /// </summary>
    public double CR_CSB => 107;

    /// <summary>
    /// CSB-Konzentration [mg/l] [Abminderungswert im Kläranlagenabwasser] = 70 [mg/l]
    /// </summary>
    public double CKA_CSB => 70;

    /// <summary>
    /// Dränagewasserabfluss [m³/s] = `QM` - `QT_aM` - `QR_Tr` [m³/s]
    /// </summary>
    public double QR_Dr => QM - QT_aM - QR_Tr;

    /// <summary>
    /// [Dränagewasserabfluss pro Flächeneinheit] = `QR_Dr` / `Ab_a` [m³/d/ha]
    /// </summary>
    public double QR_Dr_Spende => Ab_a > 0 ? QR_Dr / Ab_a : 0.0;

    /// <summary>
    /// [Trockenwetterabfluss pro Flächeneinheit] = `QT_aM` / `Ab_a` [m/d/ha]
    /// </summary>
    public double QT_aM_Spende => Ab_a > 0 ? QT_aM / Ab_a : 0.0;

    /// <summary>
    /// Hilfsgröße [-] = max(0.885, 0.5 + 50 / (`Tf`+ 100))
    /// </summary>
    public double Af => Math.Max(0.885, 0.5 + 50.0 / (Tf + 100.0));

    /// <summary>
    /// Zusatzabfluss aus An- und Abschwemmung der Regenabflüsse an der Oberfläche (Die Proportionalität zur Niederschlagsmenge ist hier rein phänomenologisch begründet) [m³/s] =  <br/>
    /// `Af` * (3 * `Ab_a` * `FD` + 3.2 * `QR_Dr`)
    /// </summary>
    public double QR_e => Af * (3.0 * Ab_a * FD +
                                3.2 * QR_Dr);

    /// <summary>
    /// _Temporär vereinfachte_ Berechnung von _M_ nach A 128 mit Annahme 2.<br/>
    /// | _M_ [-] = (`QR_e` + `QR_Tr`) / `QT_aM`
    /// </summary>
    public double M =>
        QT_aM > 0
            ? (QR_e + QR_Tr) / QT_aM
            : 0.0;

    /// <summary>
    /// Hilfsgröße AcCSB | (`CT_aM_CSB` [mg/l]/ 600 [mg/l])<br/>
    /// | _Ac_ CSB [-] = max(1, `CT_aM_CSB` / 600)
    /// </summary>
    public double Ac_CSB => Math.Max(1.0, CT_aM_CSB / 600.0);

    /// <summary>
    /// Hilfsgröße Ah = min(max(`HN_aM` / 800 -1, -0.25), 0.25)
    /// </summary>
    public double Ah => MathCompat.Clamp(HN_aM / 800.0 - 1, -0.25, 0.25);

    /// <summary>
    /// Hilfsgröße Xa | [-] = 24 * `QT_aM` / `QT_h_max`
    /// </summary>
    public double Xa => QT_h_max > 0 ? 24.0 * QT_aM / QT_h_max : 0.0;

    /// <summary>
    /// _Temporär vereinfachte_ Berechnung von `DI_Calc` | = ([DI] fallback `DI_Geringst`)
    /// </summary>
    public double DI_Calc
    {
        get
        {
            // Any value not greater than zero, NaN included, falls back to the slope-group
            // estimate.
            if (!(DI > 0.0))
            {
                //Die Neigungsgruppe ist einer der Wert zwischen 1 und 4 mit [m/m] als Einheit
                const int diGeringst = 1; // Produkt aus Durchmesser und Gefälle des geringst geneigten Haltung im Kanalnetz tausendstel Meter (mm)
                // Example: NGm 1 gives 0.001 × 1 = 0.001, and NGm 4 gives 0.001 × 7 = 0.007.
                return (diGeringst * 0.001) * (1.0 + 2.0 * (NGm - 1));
            }

            return DI;
        }
    }

    /// <summary>
    /// Hilfsgröße [h] | = `Tau`
    /// </summary>
    public double Tau => FD > 0 ? 430 * Math.Pow(QT_aM_Spende / FD, 0.45) * DI_Calc : 0.0;

    /// <summary>
    /// Hilfsgröße Aa | = (24 / `Xa`)² * (2 - `Tau`) / 10
    /// </summary>
    public double Aa
    {
        get
        {
            // Negative results, which occur once Tau exceeds 2, are clamped to 0. Xa of 0, for
            // example a peak flow of 0, also gives 0. Example: QT_aM 10 and QT_h_max 20 give Xa
            // 12, so with Tau 0.5, Aa = (24/12)² × 1.5 / 10 = 0.6. With Ac_CSB 1 and Ah 0, Cb_CSB
            // becomes 600 × 1.6 = 960 mg/l.
            return Xa > 0.0
                ? Math.Max(0.0, Math.Pow(24.0 / Xa, 2.0) * (2.0 - Tau) / 10.0)
                : 0.0;
        }
    }

    /// <summary>
    /// Hilfsgröße CbCSB | (600 * (`Ac_CSB` + `Ah` + `Aa`))
    /// </summary>
    public double Cb_CSB => 600.0 * (Ac_CSB + Ah + Aa);

    /// <summary>
    /// Berechnung der Regenwasserkonzentration BR_A_AFS63-62 für (ffS>63μm )<br/>
    /// | _BR_A_AFS63_ [mg/l] = `PI` * 280 [mg/l] + `PII` * 530 [mg/l] + `PIII` * 760 [mg/l]
    /// / 100 [%]
    /// </summary>
    public double BR_A_AFS63
    {
        get
        {
            // The load-category concentrations are weighted by the area shares PI, PII and PIII.
            // These add up to 100 when Ab_a > 0 and are all 0 otherwise. Example: 2, 1 and 1 ha
            // give shares 50, 25 and 25, and (14000 + 13250 + 19000) × 0.01 = 462.5 mg/l. AR_AFS63
            // then clamps 462.5 / 478 up to 1. If all area is category III, 760 / 478 is clamped
            // down to 1.2.
            return (PI * 280 + PII * 530 + PIII * 760) *
                   0.01;
        }
    }

    /// <summary>
    /// Hilfsgröße AR_AFS63 |<br/>
    /// | _AR_AFS63_ [-] = min(max(`BR_A_AFS63` / 478, 1), 1.2)
    /// </summary>
    public double AR_AFS63 => MathCompat.Clamp(BR_A_AFS63 / 478.0, 1, 1.2);

    /// <summary>
    /// Berechnung des mittleren CSB-Gehaltes im Entlastungen der Mischwassermischung | <br/>
    /// | _Ce_CSB_ [mg/l] = (`CR_CSB` [mg/l] * `AR_AFS63` * `M` + `Cb_CSB` [mg/l]) / (`M` + 1 [-])
    /// </summary>
    public double Ce_CSB => (CR_CSB * AR_AFS63 * M + Cb_CSB) / (M + 1);

    /// <summary>
    /// Die emissionsseitige Reinigungsleistung des Mischsystems kann durch das Emissionsverhältnis E0 beschrieben werden.<br/>
    /// | _E0_ [%] = (`CR_CSB` [mg/l] - `CKA_CSB` [mg/l]) / (`Ce_CSB` [mg/l] - `CKA_CSB` [mg/l]) * 100
    /// </summary>
    public double E0
    {
        get
        {
            // CR_CSB and CKA_CSB are the constants 107 and 70, so the numerator is 37 and this
            // branch is not taken.
            if (CR_CSB - CKA_CSB == 0)
            {
                return 0;
            }

            // Example: Ce_CSB 144 gives 37 / (144 − 70) × 100 = 50.
            return (CR_CSB - CKA_CSB) / (Ce_CSB - CKA_CSB) * 100.0;
        }
    }

    /// <summary>
    /// Der maximale Schmutzfrachtabbaus (_Ts_ [%]) wird von der RiStWag durch einen Ansatz nach NEMEROW(vgl. [ATV-A 128, S. 54]) limitiert.<br/>
    /// | _H1_ [-] = (4000 + 25 * (`QR_Dr_Spende`/ `FD`)) / (0.551 + (`QR_Dr_Spende`/ `FD`))
    /// </summary>
    public double H1
    {
        get
        {
            // a is the drainage runoff per area divided by FD, and is 0 when FD is not positive.
            // With a = 0, H1 = 4000 / 0.551 ≈ 7259.5.
            var a = FD > 0 ? QR_Dr_Spende / FD : 0;
            return 0.551 + a != 0.0 ? (4000 + 25 * a) / (0.551 + a) : 0.0;
        }
    }

    /// <summary>
    /// H2 [-] = (36.8 + 13.5 * (`QR_Dr_Spende`/ `FD`)) / (0.5 + (`QR_Dr_Spende`/ `FD`))
    /// </summary>
    public double H2
    {
        get
        {
            // With a = 0, H2 = 36.8 / 0.5 = 73.6.
            var a = FD > 0 ? QR_Dr_Spende / FD : 0;
            return 0.5 + a != 0.0 ? (36.8 + 13.5 * a) / (0.5 + a) : 0.0;
        }
    }

    /// <summary>
    /// Es ergibt sich ein gegenüber dem Istzustand verbessertes Emissionsverhalten Vs [%] | <br/>
    /// Vs = `H1` / (`E0` + 6) - `H2`
    /// </summary>
    public double Vs_min => 5.0;
    /// <summary>
    /// Vs never falls below Vs_min = 5. Example: a = 0 and E0 = 50 give 7259.5 / 56 − 73.6 ≈ 56.0.
    /// V is then 56.0 × Ab_a × FD, which is 112 for 4 ha and FD 0.5.
    /// </summary>
    public double Vs => (E0 + 6) == 0.0 ? Vs_min : Math.Max(H1 / (E0 + 6) - H2, Vs_min);

    /// <summary>
    /// Kurzbezeichnung einer Berechnung, die EXTRAN 8 __nicht__ durchführt - siehe EXTRAN 8.4.0 Handbuch Kapitel 4.3, Seite 169 | <br/>
    /// V = Vs * `Ab_a` * `FD`
    /// </summary>
    public double V => Vs * Ab_a * FD;

    // @formatter:on

    #endregion CALCULATED PROPERTIES

    # region PARAMETER COMMANDS

    /// <summary>
    /// the Dwa-Neigungsgruppe(A -128)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateNeigungsgruppe()
    {
        try
        {
            var flaechen = GetAngeschlosseneElemente<FlaecheDO>();

            // With no areas the command only shows a message. NGm and its origin stay unchanged.
            if (!flaechen.Any())
            {
                MessageBox.Show(Properties.Resources.KeineFlaechenInEinzugsgebietenGefunden);
                return;
            }

            double result;

            // This is the area-weighted mean of each area's DWA slope group. Example: 2 ha in
            // group 1 and 6 ha in group 3 give 2.5. The result is rounded to two decimals before
            // it is stored.
            result = CalcWeightedAverage(flaechen, f => GetDwaNeigungsgruppe(f.Neigungsklasse),
                f => f.Groesse,
                Properties.Resources.GesamtflaecheDerFlaechenInDenEinzugsgebietenIsNull);

            result = Math.Round(result, 2);
            _parameterDO.MittlGelaendeneigGruppe = result;
            _parameterDO.MittlGelaendeneigGruppeOrigin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(NGm));
            OnPropertyChanged(nameof(NGm_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            // Errors, including the zero-weight exception from CalcWeightedAverage, are only shown
            // to the user. The stored value is assigned after the calculation, so it stays as it
            // was.
            MessageBox.Show(e.Message);
        }
    }

    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateFlaecheBelastungskategorie1()
    {
        try
        {
            // The backing field is written instead of Ab_a_I so the origin becomes BAUWERK rather
            // than MANUAL. The notifications the setter would raise are therefore raised here by
            // hand. The new value is always stored and notified, even when it equals the old one.
            _parameterDO.AngeschlBefFlaechenBK1 =
                CalculateAngeschlosseneFlaeche(EBelastungskategorie.Eins);

            _parameterDO.AngeschlBefFlaechenBK1Origin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(Ab_a_I));
            OnPropertyChanged(nameof(Ab_a_I_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateFlaecheBelastungskategorie2()
    {
        try
        {
            _parameterDO.AngeschlBefFlaechenBK2 =
                CalculateAngeschlosseneFlaeche(EBelastungskategorie.Zwei);

            _parameterDO.AngeschlBefFlaechenBK2Origin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(Ab_a_II));
            OnPropertyChanged(nameof(Ab_a_II_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateFlaecheBelastungskategorie3()
    {
        try
        {
            _parameterDO.AngeschlBefFlaechenBK3 =
                CalculateAngeschlosseneFlaeche(EBelastungskategorie.Drei);

            _parameterDO.AngeschlBefFlaechenBK3Origin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(Ab_a_III));
            OnPropertyChanged(nameof(Ab_a_III_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>Produkt aus Durchmesser und Gefälle der Haltungen</c> (DR350_3piL_mm*Sohlgefaelle_prom_DR200_2piL_pkt_001 = DR200_350_mm*Sohlgefaelle_prom_pkt_001)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateDI()
    {
        try
        {
            var haltungen = GetAngeschlosseneElemente<RohrDO>();

            if (!haltungen.Any())
            {
                MessageBox.Show(Properties.Resources
                    .KeineHaltungenInEinzugsgebietenGefunden);
                return;
            }

            double result;

            // This is the length-weighted mean of Geometrie1 × Gefaelle × 0.01 over the connected
            // pipes.
            result = CalcWeightedAverage(haltungen, h => h.Geometrie1 * h.Gefaelle * 0.01,
                h => h.Laenge,
                Properties.Resources.GesamtlängeDerHaltungenInDenEinzugsgebietenIsNull);

            // DI is rounded to four decimals before it is stored, so all dependent figures use the
            // rounded value.
            result = Math.Round(result, 4);
            _parameterDO.ProduktDI = result;
            _parameterDO.ProduktDIOrigin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(DI));
            OnPropertyChanged(nameof(DI_Origin));

            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>Mischwasserabfluss am Auslass des Einzugsgebietes</c> (MischwasserabflussZurKlaeranl_Ges_Ls = sum(MischwasserabflussZuKlaeranl)*1000)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateMischwasserabflussZurKlaeranlage()
    {
        try
        {
            // Only REGENUEBERLAUF structures among the selection and its linked structures
            // contribute.
            var qM = GetBauwerkeMitVorgaengern()
                .Where(b => b.ArtDWAA166 == EMWBauwerkArtDWAA166.REGENUEBERLAUF)
                .Sum(b => b.MischwasserabflussZuKlaeranl);

            qM *= 1000.0; //m³/s in (l/s)

            _parameterDO.Mischwasserabfluss = qM;
            _parameterDO.MischwasserabflussOrigin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(QM));
            OnPropertyChanged(nameof(QM_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>Trockenwetterabfluss (mittlerer) am Auslass des Einzugsgebietes</c> (TWAbfluss_Mittel)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateTrockenwetterabflussSumme()
    {
        try
        {
            // This is the mean dry-weather flow: model inflows are summed without time-pattern
            // factors, unlike the peak computed in CalculateTrockenwetterabflussMax.
            var qT_aM_Sum = GetAngeschlosseneElemente<EinzeleinleiterDO>()
                .Sum(e => e.ZuflussModell);

            // Only pipes assigned to a Teileinzugsgebiet contribute.
            qT_aM_Sum += GetAngeschlosseneElemente<RohrDO>(h => h.TeileinzugsgebietRef != null)
                    .Sum(h => h.KonstanterZuflussTezgLiter);

            _parameterDO.TWabflussMittel = qT_aM_Sum;
            _parameterDO.TWabflussMittelOrigin = EParameterOrigin.BAUWERK;
            OnPropertyChanged(nameof(QT_aM));
            OnPropertyChanged(nameof(QT_aM_Origin));

            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>Trockenwetterabfluss (Maximum der Stundenwerte) am Auslass des Einzugsgebietes</c> (TWAbfluss_Max_Stundenwert_max)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateTrockenwetterabflussMax()
    {
        try
        {
            // Angeschlossene Einzeleinleiter
            var einzeleinleiter = GetAngeschlosseneElemente<EinzeleinleiterDO>();

            // Haltungen des Einzugsgebietes
            var haltungen = GetAngeschlosseneElemente<RohrDO>(h => h.TeileinzugsgebietRef != null);

            // Berechnung des maximale Wert der Trockenwetterabflussmenge über alle Zeitintervalle
            var tWAbfluss_Max_Stundenwert_max = CalculateTrockenwetterabflussMax(einzeleinleiter, haltungen);

            // Setzen des neuen Wertes für den Auslass des Einzugsgebietes
            _parameterDO.TWabflussStundenspitze = tWAbfluss_Max_Stundenwert_max;
            _parameterDO.TWabflussStundenspitzeOrigin = EParameterOrigin.BAUWERK;

            OnPropertyChanged(nameof(QT_h_max));
            OnPropertyChanged(nameof(QT_h_max_Origin));

            // Benachrichtigung über Änderungen in den berechneten Eigenschaften
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>mittlere CSB-Konzentration in Trockenwetterabfluss</c> | (TWKonzentration_CSB_Mittel_mgl = sum(Konzentration de Einleiter für CSB * Einzeltzufluss) / sum(Einzeltzufluss)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateMittlereCSBKonzentration()
    {
        try
        {
            var csbStoff = _parameterDO.EvdaniaSystem.GetByName<StoffgroesseDO>(StoffNameCSB);

            // If there is no CSB substance, or the dry-weather flow is not positive, the command
            // returns without a message and keeps the previous value and origin.
            if (csbStoff == null)
                return;

            var einzeleinleiter = GetAngeschlosseneElemente<EinzeleinleiterDO>();

            var haltungen = GetAngeschlosseneElemente<RohrDO>(h => h.TeileinzugsgebietRef != null);

            var qT_aM_Sum = einzeleinleiter.Sum(e => e.ZuflussModell)
                            + haltungen.Sum(h => h.KonstanterZuflussTezgLiter);

            if (qT_aM_Sum <= 0)
                return;

            // Grouping before ToDictionary keeps duplicate references from throwing. Only the
            // first concentration per Einzeleinleiter is used; the same applies to Siedlungstyp
            // below.
            var konzentrationEinzeleinleiter = csbStoff.ListRefs
                .OfType<StoffEinzeleinleiterDO>()
                .Where(z => z.EinzeleinleiterRef != null)
                .GroupBy(z => z.EinzeleinleiterRef)
                .ToDictionary(g => g.Key,
                    g => g.First().Konzentration);

            var konzentrationSiedlungstyp = csbStoff.ListRefs
                .OfType<StoffSiedlungstypDO>()
                .Where(z => z.SiedlungstypRef != null)
                .GroupBy(z => z.SiedlungstypRef)
                .ToDictionary(g => g.Key,
                    g => g.First().Konzentration);

            // An Einzeleinleiter or pipe without a CSB entry contributes concentration 0, but its
            // flow stays in qT_aM_Sum and pulls the mean down. Example: 2 at 600 mg/l and 3 at 400
            // mg/l give (1200 + 1200) / 5 = 480. With the 400 entry missing the result is 1200 / 5
            // = 240.
            var sum = einzeleinleiter.Sum(e => konzentrationEinzeleinleiter.GetValueOrDefault(e) * e.ZuflussModell)
                      + haltungen.Sum(h => konzentrationSiedlungstyp.GetValueOrDefault(h.TeileinzugsgebietRef) *
                                           h.KonstanterZuflussTezgLiter);

            // The value is rounded to whole mg/l before it is stored.
            _parameterDO.MittlereCSBKonz = Math.Round(sum / qT_aM_Sum, 0);
            _parameterDO.MittlereCSBKonzOrigin = EParameterOrigin.BAUWERK;

            OnPropertyChanged(nameof(CT_aM_CSB));
            OnPropertyChanged(nameof(CT_aM_CSB_Origin));
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }


    /// <summary>
    /// the <c>Trockenwetter-Abfluss, maximal Stundenwert SM bzw. Trenngebiete [m3/s]</c> (SM_RInnen_Ls_max)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateTrockenwetterAbflussMaxSchmutwasserhaltungen()
    {
        try
        {
            // Alle Einzugsgebiete in der Liste der gewählten Bauwerke angeschlossenen Einzueinleiter, die zur Schmutzwasserkanalisation gehören
            var einzeleinleiter =
                GetAngeschlosseneElemente<EinzeleinleiterDO>(e => e.RohrRef.Kanalart == EKanalart.Schmutzwasser);

            // Alle Haltungen der im Voraus berechneten Einzugsgebiete (teilungsgebiete und Summe Zuflussmodell), die zur Schmutzwasserkanalisation gehören
            var haltungen = GetAngeschlosseneElemente<RohrDO>(h => h.TeileinzugsgebietRef != null &&
                                                            h.Kanalart == EKanalart.Schmutzwasser);

            // Berechnung des maximale Wert der Trockenwetterabflussmenge über alle Zeitintervalle
            var regenabflussTrenngebiete = CalculateTrockenwetterabflussMax(einzeleinleiter, haltungen);

            // Setzen des neuen Wertes für den Auslass des Einzugsgebietes
            _parameterDO.RegenabflussTrenngebiete = regenabflussTrenngebiete;
            _parameterDO.RegenabflussTrenngebieteOrigin = EParameterOrigin.BAUWERK;

            OnPropertyChanged(nameof(QR_Tr));
            OnPropertyChanged(nameof(QR_Tr_Origin));

            // Benachrichtigung über Änderungen in den berechneten Eigenschaften
            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    /// <summary>
    /// the <c>Abflussbeiwert (durchlässige Teilflächen)</c>: (DurchFlaechenAnteil = mean (FL_Abflussbeiwert_Ende)
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanOnlyExecuteWithSelectedBauwerk))]
    private void CalculateAbminFaktorDurchlTeilfl()
    {
        try
        {
            // Only paved areas with a defined load category enter the mean. It is weighted by area
            // and rounded to two decimals.
            var flaechen = GetAngeschlosseneElemente<FlaecheDO>(
                f => f.ParametersatzRef is { Typ: ETypFlaechenArt.Befestigt } &&
                     f.Belastungskategorie != EBelastungskategorie.Keine);

            if (!flaechen.Any())
            {
                MessageBox.Show(Properties.Resources.KeineBefestigtenFlaechenInEinzugsgebietenGefundenMitBelastungskategoie);
                return;
            }

            double result;

            result = CalcWeightedAverage(flaechen, f => f.ParametersatzRef.AbflussbeiwertEnde,
                f => f.Groesse,
                Properties.Resources.GesamtflaecheDerFlaechenInDenEinzugsgebietenIsNull);

            result = Math.Round(result, 2);
            _parameterDO.AbminFaktorDurchlTeilfl = result;
            _parameterDO.AbminFaktorDurchlTeilflOrigin = EParameterOrigin.BAUWERK;

            OnPropertyChanged(nameof(FD));
            OnPropertyChanged(nameof(FD_Origin));

            NotifyCalculatedProperties();
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
        }
    }

    # endregion PARAMETER COMMANDS

    #region COMMAND IMPLEMENTATIONS

    /// <summary>
    /// the <c>show Assistent for the longest flow time Tf</c>: max(Kanalisationszeit Entwaesserung bei Trockenwetter + Fliesszeit Regen) in min
    /// </summary>
    [RelayCommand]
    private void ShowAssistentFliesszeit()
    {
        EditorManager?.ShowAssistentFliesszeit();
    }

    #endregion COMMAND IMPLEMENTATIONS

    #region HELPER METHODES

    /// <summary>
    /// Calculates the weighted average.
    /// </summary>
    /// <typeparam name="T">Type</typeparam>
    /// <param name="elements">The elements.</param>
    /// <param name="valueSelector">The value selector.</param>
    /// <param name="weightSelector">The weight selector.</param>
    /// <param name="exceptionMessage">The exception message.</param>
    /// <returns><c>double</c> the weighted average.</returns>
    private double CalcWeightedAverage<T>(ICollection<T> elements, Func<T, double> valueSelector,
        Func<T, double> weightSelector, string exceptionMessage)
    {
        // A total weight of zero throws with the given message, which the calling command shows to
        // the user. Example: values 1 and 3 with weights 2 and 6 give (2 + 18) / 8 = 2.5.
        var sum = elements.Sum(weightSelector);

        if (sum == 0)
        {
            throw new InvalidOperationException(exceptionMessage);
        }

        double result =
            elements.Sum(e => valueSelector(e) * weightSelector(e)) / sum;

        return result;
    }

    /// <summary>
    /// Calculates the maximum value of dry weather flow based on the provided elements.
    /// </summary>
    /// <param name="einzeleinleiter">A collection of discharge points.</param>
    /// <param name="haltungen">A collection of drainage system pipes.</param>
    /// <returns>The maximum trockenwetterabfluss [m^3/s].</returns>
    private double CalculateTrockenwetterabflussMax(HashSet<EinzeleinleiterDO> einzeleinleiter,
        HashSet<RohrDO> haltungen)
    {
        double maxTWAbfluss = 0.0;

        // All 12 × 7 × 24 = 2016 combinations of month, weekday and hour are evaluated, and the
        // highest total is kept. The maximum starts at 0, so empty sets or totals that are never
        // positive give 0.
        for (var monat = 0; monat < 12; monat++)
        {
            for (var wochentag = 0; wochentag < 7; wochentag++)
            {
                for (var stunde = 0; stunde < 24; stunde++)
                {
                    var tWAbfluss = CalculateTrockenwetterabfluss(einzeleinleiter, haltungen, monat,
                        wochentag,
                        stunde);

                    if (tWAbfluss > maxTWAbfluss)
                        maxTWAbfluss = tWAbfluss;
                }
            }
        }

        return maxTWAbfluss;
    }

    private double CalculateTrockenwetterabfluss(HashSet<EinzeleinleiterDO> einzeleinleiter,
        HashSet<RohrDO> haltungen, int monat, int wochentag, int stunde)
    {
        var abflussEinzeleinleiter = einzeleinleiter
            .Sum(e => GetRunoff(e, monat, wochentag, stunde));


        var abflussHaltungen = haltungen
            .Sum(h => GetRunoff(h, monat, wochentag, stunde));

        return abflussEinzeleinleiter + abflussHaltungen;
    }

    /// <summary>
    /// Berechnet den Abfluss für einen Einzeleinleiter unter Berücksichtigung von Monat, Wochentag und Stunde
    /// </summary>
    /// <param name="einzeleinleiter">angeschlossener Einzelleiter</param>
    /// <param name="monat">Index des Monats (0 = Januar, 1 = Februar, ...)</param>
    /// <param name="wochentag">Index des wochentages</param>
    /// <param name="stunde">Index der Stunde</param>
    /// <returns>Abfluss </returns>
    private double GetRunoff(EinzeleinleiterDO einzeleinleiter, int monat, int wochentag, int stunde)
    {
        // Without a time pattern the inflow is constant, so it adds the same amount to every hour
        // and therefore to the peak.
        if (einzeleinleiter.ZeitmusterRef == null)
        {
            return einzeleinleiter.ZuflussModell;
        }

        double res = GetZeitmusterFaktor(einzeleinleiter.ZeitmusterRef, monat, wochentag, stunde);

        return einzeleinleiter.ZuflussModell * res;
    }

    /// <summary>
    /// Berechnet den Abfluss für eine Rohrleitung unter Berücksichtigung von Monat, Wochentag und Stunde
    /// </summary>
    /// <param name="haltung">angeschlossene Rohrleitung</param>
    /// <param name="monat">Index des Monats (0 = Januar, 1 = Februar, ...)</param>
    /// <param name="wochentag">Index des wochentages</param>
    /// <param name="stunde">Index der Stunde</param>
    /// <returns></returns>
    private double GetRunoff(RohrDO haltung, int monat, int wochentag, int stunde)
    {
        // Pipes without a catchment, or whose catchment has no time pattern, also count with their
        // constant inflow.
        if (haltung.TeileinzugsgebietRef == null || haltung.TeileinzugsgebietRef.ZeitmusterRef == null)
            return haltung.KonstanterZuflussTezgLiter;

        double res = GetZeitmusterFaktor(haltung.TeileinzugsgebietRef.ZeitmusterRef, monat, wochentag, stunde);

        return haltung.KonstanterZuflussTezgLiter * res;
    }

    /// <summary>
    /// Berechnet den Zeitmuster-Faktor für ein angeschlossenes Zeitmuster
    /// </summary>
    /// <param name="zeitmuster">angeschlossenes Zeitmuster</param>
    /// <param name="monat">Index des Monats (0 = Januar, 1 = Februar, ...)</param>
    /// <param name="wochentag">Index des wochentages (0 = Sonntag, 1 = Montag, ... )</param>
    /// <param name="stunde">Index der Stunde (0 - 23)</param>
    /// <returns></returns>
    private double GetZeitmusterFaktor(ZeitmusterDO zeitmuster, int monat, int wochentag, int stunde)
    {
        // A missing factor array counts as 1. Present arrays are indexed directly, so FaktorMonat
        // needs 12 entries, FaktorWochentag 7, and both hour arrays 24.
        double monatsFaktor = zeitmuster.FaktorMonat != null ? zeitmuster.FaktorMonat[monat] : 1;

        double wochentagsFaktor = zeitmuster.FaktorWochentag != null ? zeitmuster.FaktorWochentag[wochentag] : 1;

        // 0 = Sonntag, 6 = Samstag
        double stundenFaktor = wochentag switch
        {
            0 or 6 => zeitmuster.FaktorStundeWochenende != null
                ? zeitmuster.FaktorStundeWochenende[stunde]
                : 1,
            _ => zeitmuster.FaktorStunde != null ? zeitmuster.FaktorStunde[stunde] : 1
        };

        // Example: month 1.1, weekday 0.9 and hour 1.5 give 1.1 × 0.9 × 1.5 = 1.485.
        return monatsFaktor * wochentagsFaktor * stundenFaktor;
    }

    private bool CanOnlyExecuteWithSelectedBauwerk()
    {
        // An empty selection disables every parameter command. This state is refreshed only by the
        // CollectionChanged handler.
        return _gewaehlteBauwerke.Any();
    }

    /// <summary>
    /// Calculates the connected area of a given load category.<br /> |
    /// For each connected <see cref="FlaecheDO"/> the area [ha] is calculated if it has a
    /// <see cref="AbflussParameterDO"/> and the <see cref="EBelastungskategorie"/><br /> | <see cref="AbflussParameterDO.Typ"/>==
    /// <see cref="ETypFlaechenArt.Befestigt"/> and matches the provided load category.
    /// </summary>
    /// <param name="belastungskategorie">The load category</param>
    /// <returns>The cumulated area</returns>
    private double CalculateAngeschlosseneFlaeche(EBelastungskategorie belastungskategorie)
    {
        // Areas without a parameter set, with a non-paved type, or with another category are left
        // out. An area referenced by several pipes counts once because the elements come as a set.
        return GetAngeschlosseneElemente<FlaecheDO>(f =>
                f.ParametersatzRef is { Typ: ETypFlaechenArt.Befestigt } &&
                f.Belastungskategorie == belastungskategorie)
            .Sum(f => f.Groesse);
    }

    /// <summary>
    /// Returns connected elements
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="predicate"></param>
    /// <returns></returns>
    private HashSet<T> GetAngeschlosseneElemente<T>(Predicate<T> predicate = null)
        where T : EvdaniaObjektDO
    {
        var bauwerkeMitVorgaengern = GetBauwerkeMitVorgaengern();

        // Catchment groups are gathered in a set, so a catchment shared by several structures is
        // scanned once.
        var uniqueEinzZuflGruppen = new HashSet<GruppeDO>();

        foreach (var bauwerk in bauwerkeMitVorgaengern.Where(bauwerk => bauwerk.EinzugsgebietRef != null))
        {
            uniqueEinzZuflGruppen.Add(bauwerk.EinzugsgebietRef);
        }

        var elements = new HashSet<T>();
        // Pipes are de-duplicated as well, so a pipe that belongs to several groups contributes
        // once to every sum.
        var uniqueRohre = new HashSet<RohrDO>();

        foreach (var rohr in uniqueEinzZuflGruppen
                     .SelectMany(gruppe => gruppe.GetObjektListe<RohrDO>()))
        {
            uniqueRohre.Add(rohr);
        }

        // elements is a new HashSet<T>, so this test is true only when T is RohrDO. The pipes are
        // then filtered and returned directly, and the references they hold are not collected.
        if (elements is HashSet<RohrDO> rohrElements)
        {
            foreach (var rohr in uniqueRohre)
            {
                if (predicate == null || predicate((T)(object)rohr))
                {
                    rohrElements.Add(rohr);
                }
            }

            return elements;
        }

        foreach (var rohrDO in uniqueRohre)
        {
            // This collects the T objects referenced from each pipe and from the stormwater
            // treatment objects attached to it.
            AddConnectedElements(elements, rohrDO, predicate);

            foreach (var regenwasserbehandlung in rohrDO.ListRefs.OfType<RegenwasserbehandlungDO>())
            {
                AddConnectedElements(elements, regenwasserbehandlung, predicate);
            }
        }

        if (elements is HashSet<FlaecheDO> flaechen)
        {
            // Areas reached through other areas are added after the predicate has run, so the
            // predicate is applied once more to the whole set afterwards.
            AddAdditionalAreas(flaechen);

            if (predicate != null)
                flaechen.RemoveWhere(f => !predicate((T)(object)f));
        }

        return elements;
    }

    private void AddConnectedElements<T>(ICollection<T> elements, EvdaniaObjektDO target, Predicate<T> predicate = null)
        where T : EvdaniaObjektDO
    {
        foreach (var element in target.ListRefs.OfType<T>())
        {
            if (predicate == null || predicate(element))
            {
                elements.Add(element);
            }
        }
    }

    private void AddAdditionalAreas(HashSet<FlaecheDO> flaechen)
    {
        // Results go into a separate set because adding to flaechen while it is being enumerated
        // would make the enumerator throw InvalidOperationException.
        HashSet<FlaecheDO> additionalFlaechen = new HashSet<FlaecheDO>();

        foreach (FlaecheDO flaeche in flaechen)
        {
            additionalFlaechen.UnionWith(GetAnFlaechenAngeschlosseneFlaechenRekursiv(flaeche));
        }

        flaechen.UnionWith(additionalFlaechen);
    }

    private HashSet<FlaecheDO> GetAnFlaechenAngeschlosseneFlaechenRekursiv(FlaecheDO flaeche)
    {
        HashSet<FlaecheDO> flaechen = new HashSet<FlaecheDO>();

        foreach (FlaecheDO aFlaeche in flaeche.ListRefs.OfType<FlaecheDO>())
        {
            if (flaechen.Contains(aFlaeche))
                continue;

            flaechen.Add(aFlaeche);
            // The returned set holds every area reachable through area-to-area references,
            // collected depth first.
            CollectAngeschlosseneFlaechen(aFlaeche, flaechen);
        }

        return flaechen;
    }

    private void CollectAngeschlosseneFlaechen(FlaecheDO flaeche, HashSet<FlaecheDO> flaechen)
    {
        foreach (FlaecheDO aFlaeche in flaeche.ListRefs.OfType<FlaecheDO>())
        {
            if (flaechen.Add(aFlaeche))
                CollectAngeschlosseneFlaechen(aFlaeche, flaechen);
        }
    }

    private HashSet<BauwerkDO> GetBauwerkeMitVorgaengern()
    {
        // Every selected item must be a BauwerkDO. Otherwise Cast throws InvalidCastException, and
        // the calling command catches it and shows the message.
        var gewaehlteBauwerke = _gewaehlteBauwerke.Cast<BauwerkDO>().ToList();

        var result = new HashSet<BauwerkDO>();

        foreach (var gewaehltesBauwerk in gewaehlteBauwerke)
        {
            result.UnionWith(GetBauwerkeMitVorgaengernRekursiv(gewaehltesBauwerk));
        }

        // The selected structures are added themselves, so a selection without linked structures
        // still yields its own catchments.
        result.UnionWith(gewaehlteBauwerke);

        return result;
    }

    private HashSet<BauwerkDO> GetBauwerkeMitVorgaengernRekursiv(BauwerkDO bauwerk)
    {
        HashSet<BauwerkDO> bauwerke = new HashSet<BauwerkDO>();

        // Empty links and links back to the same structure are skipped. The result holds every
        // structure reachable through GetBauwerkVorgaengerNachfolgerDOs, not counting the starting
        // structure.
        foreach (var bauwerkVorgaengerNachfolgerDO in bauwerk.GetBauwerkVorgaengerNachfolgerDOs()
                     .Where(v => v.BauwerkVorgaengerNachfolgerRef != null && v.BauwerkVorgaengerNachfolgerRef != bauwerk))
        {
            BauwerkDO aBauwerk = bauwerkVorgaengerNachfolgerDO.BauwerkVorgaengerNachfolgerRef;

            if (aBauwerk == null)
                continue;

            if (bauwerke.Add(aBauwerk))
                CollectBauwerkeMitVorgaengern(aBauwerk, bauwerke);
        }

        bauwerke.Remove(bauwerk);

        return bauwerke;
    }

    private void CollectBauwerkeMitVorgaengern(BauwerkDO bauwerk, HashSet<BauwerkDO> bauwerke)
    {
        foreach (var link in bauwerk.GetBauwerkVorgaengerNachfolgerDOs()
                     .Where(v => v.BauwerkVorgaengerNachfolgerRef != null))
        {
            if (bauwerke.Add(link.BauwerkVorgaengerNachfolgerRef))
                CollectBauwerkeMitVorgaengern(link.BauwerkVorgaengerNachfolgerRef, bauwerke);
        }
    }

    /// <summary>
    /// Calculated the Dwa-Neigungsgruppe(A -128) from the Neigungsklasse of the <see cref="FlaecheDO"/>
    /// </summary>
    /// <param name="neigungsklasse">Neigungsklasse of the Area</param>
    /// <returns></returns>
    private int GetDwaNeigungsgruppe(ENeigungsklasse neigungsklasse)
    {
        // K5 maps to 4. Every other class uses its integer enum value as the group, so renumbering
        // ENeigungsklasse changes the result.
        if (neigungsklasse == ENeigungsklasse.fuenf)
            return 4;

        return (int)neigungsklasse;
    }

    #endregion HELPER METHODES
}
