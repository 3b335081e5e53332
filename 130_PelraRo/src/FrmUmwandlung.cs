/*
 * Lets the user apply one conversion at a time to a measurement series held in a MessdatenDO: a
 * unit conversion, failure-value limits, a value offset, a time offset, or, for Laufzeit series, a
 * sinus interpolation. Assigning Messdaten shows or hides options to match the series type. On
 * Load the dialog clears its top-level radio buttons and re-selects the operation last stored in
 * Helper.MessdatenUmwandlung, refilling that operation's inputs. btnRun_Click runs the checked
 * operation on the data object, writes the operation and its inputs back into that shared helper
 * state, and refreshes the read-only offset fields. Messdaten must be set before the form is
 * shown, because Load reads its type.
 */
#region Using-Direktiven

using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using PelraRo.Properties;


#endregion

namespace PelraRo;

/// <summary>
/// Dialog zum Umwandeln der Messdaten einer Zeitreihe.
/// </summary>
public class FrmUmwandlung : Evdania.Gui.Controls.FrmBasis
{
    #region Felder

    /// <summary>
    /// The series the dialog works on; every conversion and reset is applied by calling methods on
    /// this object itself.
    /// </summary>
    private MessdatenDO daten;
    /// <summary>
    /// Designer container; toolTip1 is created with it, so Dispose releases the tooltip through
    /// this field.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region Properties

    /// <summary>
    /// Gets und Sets das Objekt Messdaten.
    /// </summary>
    public MessdatenDO Messdaten
    {
        get
        {
            return daten;
        }
        // Besides storing the series, configures the options the series type allows, so this must
        // run before Load, which reads daten.Typ.
        set
        {
            daten = value;
            if (daten != null)
            {
                btnRun.Enabled = true;
                rbSinusInterpolation.Visible = false;
                panelSinusInterpolation.Visible = false;

                // rbBedeutungFlexibel gets a per-type label and conversion: Wasserstand uses mm to
                // m, Durchfluss l/s to m³/s, Zufluss m³/s to l/s. Any type not listed falls to
                // default and keeps whatever visibility an earlier assignment left.
                switch (daten.Typ)
                {
                    case EZeitreihe.Wasserstand:
                        rbmNN.Visible = true;
                        rbCm2m.Visible = true;
                        rbBedeutungFlexibel.Visible = true;
                        rbBedeutungFlexibel.Text = Resource.mm2m;
                        break;

                    case EZeitreihe.Durchfluss:
                        rbmNN.Visible = false;
                        rbCm2m.Visible = false;
                        rbBedeutungFlexibel.Visible = true;
                        rbBedeutungFlexibel.Text = Resource.l_s2cbm_s;
                        break;

                    case EZeitreihe.Zufluss:
                        rbmNN.Visible = false;
                        rbCm2m.Visible = false;
                        rbBedeutungFlexibel.Visible = true;
                        rbBedeutungFlexibel.Text = Resource.cbm_s2l_s;
                        break;

                    case EZeitreihe.Temperatur:
                        rbmNN.Visible = false;
                        rbCm2m.Visible = false;
                        rbBedeutungFlexibel.Visible = false;
                        break;

                    case EZeitreihe.Laufzeit:
                        rbmNN.Visible = false;
                        rbCm2m.Visible = false;
                        rbBedeutungFlexibel.Visible = false;
                        rbSinusInterpolation.Visible = true;
                        panelSinusInterpolation.Visible = true;
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // A null series only disables the run button; option visibility stays as it was.
                btnRun.Enabled = false;
            }
        }
    }

    #endregion

    #region Konstruktoren

    /// <summary>
    /// Standard-Konstruktor.
    /// </summary>
    public FrmUmwandlung()
    {
        InitializeComponent();
    }

    #endregion

    #region Methoden (YCRI)

    /// <summary>
    /// Restores the last operation the user ran, across dialog instances, from the shared
    /// Helper.MessdatenUmwandlung state.
    /// </summary>
    private void FrmUmwandlung_Load(object sender, EventArgs e)
    {
        // Controls holds only the form's direct children, so this also clears rbmNN, which the
        // designer checks by default, but leaves the interval buttons inside
        // panelSinusInterpolation untouched.
        foreach (var rb in Controls.OfType<RadioButton>())
        {
            rb.Checked = false;
        }

        // Unit conversions are re-selected only when the stored operation matches the series type,
        // so an option hidden for this type is never pre-checked. The failure-value and offset
        // operations are restored for any type.
        switch (Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation)
        {
            case Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_mSohle2mNN:
            {
                if (daten.Typ == EZeitreihe.Wasserstand)
                {
                    rbmNN.Checked = true;
                }

                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_mm2m:
            {
                if (daten.Typ == EZeitreihe.Wasserstand)
                {
                    rbBedeutungFlexibel.Checked = true;
                }
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_cm2m:
            {
                if (daten.Typ == EZeitreihe.Wasserstand)
                {
                    rbCm2m.Checked = true;
                }
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.DurchflussConvert_ls2cbms:
            {
                if (daten.Typ == EZeitreihe.Durchfluss)
                {
                    rbBedeutungFlexibel.Checked = true;
                }
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.ZuflussConvert_cbms2ls:
            {
                if (daten.Typ == EZeitreihe.Zufluss)
                {
                    rbBedeutungFlexibel.Checked = true;
                }
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.Ausfallwerte:
            {
                rbAusfall.Checked = true;
                // The limits were stored as the raw texts the user typed, so they reappear exactly
                // as entered, including empty fields.
                txtUnten.Text = Helper.MessdatenUmwandlung.AusfallkennungUnten;
                txtOben.Text = Helper.MessdatenUmwandlung.AusfallkennungOben;
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.OffsetMessdaten:
            {
                rbOffsetMessdaten.Checked = true;
                txtOffsetMessdaten.Text = Helper.MessdatenUmwandlung.OffsetMessdaten.ToString();
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.OffsetZeitpunkt:
            {
                rbOffsetZeitpunkte.Checked = true;
                // The stored TimeSpan is split back into the three up-down controls; seconds,
                // which the dialog never sets, are not shown.
                nudOffsetZeitpunkteTage.Value = Helper.MessdatenUmwandlung.OffsetZeitpunkt.Days;
                nudOffsetZeitpunkteStunden.Value = Helper.MessdatenUmwandlung.OffsetZeitpunkt.Hours;
                nudOffsetZeitpunkteMinuten.Value = Helper.MessdatenUmwandlung.OffsetZeitpunkt.Minutes;
                break;
            }

            case Helper.MessdatenUmwandlung.Umwandlungsoperation.SinusInterpolation:
            {
                // The interval, coordinates and checkbox are refilled even when the series is not
                // Laufzeit; only the main option stays unchecked then.
                rbSinusInterpolation.Checked = daten.Typ == EZeitreihe.Laufzeit;
                switch (Helper.MessdatenUmwandlung.InterpolationIntervallMin)
                {
                    case 15:
                        rbSinus15min.Checked = true;
                        break;

                    case 30:
                        rbSinus30min.Checked = true;
                        break;

                    case 60:
                        rbSinus60min.Checked = true;
                        break;

                    // An interval other than 15, 30 or 60 leaves the panel buttons as they are,
                    // which on a new form means rbSinus15min from the designer.
                    default:
                        break;
                }

                chkNeueDatenreiheAnlegen.Checked = Helper.MessdatenUmwandlung.InterpolationNeueDatenreiheAnlegen;

                // These doubles were read from the same controls in btnRun_Click, so they fit the
                // controls' Minimum and Maximum when cast back to decimal.
                numLaengengrad.Value = (decimal) Helper.MessdatenUmwandlung.LongitudeDegrees;
                numBreitengrad.Value = (decimal) Helper.MessdatenUmwandlung.LatitudeDegrees;
                numStandardmeridian.Value = (decimal)Helper.MessdatenUmwandlung.SMDegrees;
                break;
            }

            default:
            {
                break;
            }
        }

        // Update GUI mit Offset-Werten:
        UpdateDisplayOffsetValues();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Checks each option in turn. The top-level radio buttons share the form as their container,
    /// so WinForms lets at most one of them be checked and at most one branch runs per click.
    /// </summary>
    private void btnRun_Click(object sender, System.EventArgs e)
    {
        if (rbBedeutungFlexibel.Checked)
        {
            // rbBedeutungFlexibel is visible only for these three types, and this guard keeps a
            // stale checked state from converting another type.
            if (daten.Typ == EZeitreihe.Wasserstand ||
                daten.Typ == EZeitreihe.Durchfluss ||
                daten.Typ == EZeitreihe.Zufluss)
            {
                switch (daten.Typ)
                {
                    case EZeitreihe.Durchfluss:
                        daten.MessdatenUmwandeln_Durchfluss_ls2cbms();
                        Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.DurchflussConvert_ls2cbms;
                        break;
                    case EZeitreihe.Wasserstand:
                        daten.MessdatenUmwandeln_Wasserstand_mm2m();
                        Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_mm2m;
                        break;
                    case EZeitreihe.Zufluss:
                        daten.MessdatenUmwandeln_Zufluss_cbms2ls();
                        Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.ZuflussConvert_cbms2ls;
                        break;
                    default:
                        Debug.Assert(false, "Durchfluss; Wasserstand, Zufluss ist~der falsche Typ.");
                        break;
                }

                // Marks the series as changed so the rest of the program can see it differs from
                // what was loaded.
                daten.SetModified();

                // Disabling and unchecking the option stops the same unit conversion from being
                // applied again while this dialog stays open.
                rbBedeutungFlexibel.Enabled = false;
                rbBedeutungFlexibel.Checked = false;
            }
        }

        if (rbCm2m.Checked)
        {
            daten.MessdatenUmwandeln_Wasserstand_cm2m();
            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_cm2m;

            daten.SetModified();

            rbCm2m.Enabled = false;
            rbCm2m.Checked = false;
        }

        if (rbmNN.Checked)
        {
            daten.MessdatenUmwandeln_Wasserstand_mSohle2mNN();

            rbmNN.Enabled = false;
            rbmNN.Checked = false;
            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.WasserstandConvert_mSohle2mNN;
        }

        if (rbAusfall.Checked)
        {
            // Both limits are parsed before anything changes, so a bad entry in either box shows a
            // message and leaves the series untouched. An empty box yields null and is passed on
            // as a missing limit.
            double? unten = null;
            double? oben = null;

            if (!Parse(txtUnten.Text, out unten))
            {
                MessageBox.Show(string.Format(Resource.KeineZahl, txtUnten.Text));
                return;
            }
            if (!Parse(txtOben.Text, out oben))
            {
                MessageBox.Show(string.Format(Resource.KeineZahl, txtOben.Text));
                return;
            }

            // The upper limit comes first in this call, the reverse of the parsing order above.
            daten.MessdatenUmwandeln_Ausfallgrenzwerte(oben, unten);

            rbAusfall.Enabled = false;
            rbAusfall.Checked = false;

            // The texts, not the parsed numbers, are kept, so Load can show them verbatim next
            // time.
            Helper.MessdatenUmwandlung.AusfallkennungUnten = txtUnten.Text;
            Helper.MessdatenUmwandlung.AusfallkennungOben = txtOben.Text;

            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.Ausfallwerte;
        }

        if (rbOffsetMessdaten.Checked)
        {
            double? offset = null;
            if (!Parse(txtOffsetMessdaten.Text, out offset))
            {
                MessageBox.Show(string.Format(Resource.KeineZahl, txtOffsetMessdaten.Text));
                return;
            }

            // Parse accepts an empty box as null, which would be valid for failure limits; an
            // offset needs a number, so empty input is rejected here.
            if (!offset.HasValue)
            {
                MessageBox.Show(Resource.OffsetFehlt);
                return;
            }

            this.daten.MessdatenUmwandeln_OffsetMessdaten(offset.Value);
            PelraRo.Helper.MessdatenUmwandlung.OffsetMessdaten = offset;

            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.OffsetMessdaten;
        }

        if (rbOffsetZeitpunkte.Checked)
        {
            // The three values are combined into one TimeSpan and each control also accepts
            // negatives, so signs may mix: 1 day, -2 hours, 30 minutes gives 22:30:00.
            var tage = Convert.ToInt32(nudOffsetZeitpunkteTage.Value);
            var stunden = Convert.ToInt32(nudOffsetZeitpunkteStunden.Value);
            var minuten = Convert.ToInt32(nudOffsetZeitpunkteMinuten.Value);
            var zeit = new TimeSpan(tage, stunden, minuten, 0);

            this.daten.MessdatenUmwandeln_OffsetZeitpunkte(zeit);

            PelraRo.Helper.MessdatenUmwandlung.OffsetZeitpunkt = zeit;
            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.OffsetZeitpunkt;
        }

        if (rbSinusInterpolation.Checked)
        {
            // If none of the interval buttons is checked, the value stored from an earlier run is
            // used unchanged.
            if (rbSinus15min.Checked)
            {
                PelraRo.Helper.MessdatenUmwandlung.InterpolationIntervallMin = 15;
            }
            else if (rbSinus30min.Checked)
            {
                PelraRo.Helper.MessdatenUmwandlung.InterpolationIntervallMin = 30;
            }
            else if (rbSinus60min.Checked)
            {
                PelraRo.Helper.MessdatenUmwandlung.InterpolationIntervallMin = 60;
            }

            PelraRo.Helper.MessdatenUmwandlung.InterpolationNeueDatenreiheAnlegen = chkNeueDatenreiheAnlegen.Checked;

            PelraRo.Helper.MessdatenUmwandlung.LongitudeDegrees = (double) numLaengengrad.Value;
            PelraRo.Helper.MessdatenUmwandlung.LatitudeDegrees = (double) numBreitengrad.Value;
            PelraRo.Helper.MessdatenUmwandlung.SMDegrees = (double) numStandardmeridian.Value;

            // The operation and its parameters are recorded before the call, so they are
            // remembered for the next Load even when the interpolation throws.
            Helper.MessdatenUmwandlung.LetzteUmwandlungsoperation = Helper.MessdatenUmwandlung.Umwandlungsoperation.SinusInterpolation;

            try
            {
                this.daten.MessdatenUmwandeln_SinusInterpolation(
                    PelraRo.Helper.MessdatenUmwandlung.InterpolationIntervallMin, 
                    PelraRo.Helper.MessdatenUmwandlung.LongitudeDegrees,
                    PelraRo.Helper.MessdatenUmwandlung.LatitudeDegrees, 
                    PelraRo.Helper.MessdatenUmwandlung.SMDegrees,
                    PelraRo.Helper.MessdatenUmwandlung.InterpolationNeueDatenreiheAnlegen
                    );
            }
            catch (System.IO.InvalidDataException invalidDataException)
            {
                // Only InvalidDataException is reported; the return skips the offset refresh
                // below, and any other exception leaves this handler.
                MessageBox.Show(invalidDataException.Message);
                return;
            }
        }

        // Update GUI mit Offset-Werten:
        UpdateDisplayOffsetValues();
    }

    /// <summary>
    /// Returns false only for text that is not a number; blank or whitespace text succeeds with a
    /// null result, so callers must decide whether a missing value is acceptable.
    /// </summary>
    private bool Parse(string text, out double? result)
    {
        result = null;

        if (string.IsNullOrWhiteSpace(text))
        {
            return true; //der Text ist leer, aber kein Fehler!
        }

        double d;
        // double.TryParse uses the current culture, so the decimal separator expected here follows
        // the user's regional settings.
        if (double.TryParse(text, out d))
        {
            result = d;
            return true;
        }
        else
        {
            return false;
        }
    }

    private void rbAusfall_CheckedChanged(object sender, EventArgs e)
    {
        // One assignment chain enables both limit boxes and their labels exactly while the
        // failure-value option is checked.
        txtUnten.Enabled = txtOben.Enabled = lblUnten.Enabled = lblOben.Enabled = rbAusfall.Checked;
    }

    private void rbOffset_CheckedChanged(object sender, EventArgs e)
    {
        this.txtOffsetMessdaten.Enabled = rbOffsetMessdaten.Checked;
    }

    private void rbOffsetZeitpunkte_CheckedChanged(object sender, EventArgs e)
    {
        this.nudOffsetZeitpunkteTage.Enabled = rbOffsetZeitpunkte.Checked;
        this.nudOffsetZeitpunkteStunden.Enabled = rbOffsetZeitpunkte.Checked;
        this.nudOffsetZeitpunkteMinuten.Enabled = rbOffsetZeitpunkte.Checked;
    }

    /// <summary>
    /// Klick-Handler, setzt den Messdatenoffset-Wert zurück.
    /// </summary>
    private void btnOffsetMessdatenReset_Click(object sender, EventArgs e)
    {
        // Resets the value offset on the data object and then refreshes the read-only field so it
        // shows the new state.
        this.daten.ResetOffsetMessdaten();
        UpdateDisplayOffsetValues();
    }

    /// <summary>
    /// Klick-Handler, setzt den Zeitpunkt-Offset-Wert zurück.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        // Counterpart to btnOffsetMessdatenReset_Click for the time offset held by the series.
        this.daten.ResetOffsetZeitpunkte();
        UpdateDisplayOffsetValues();
    }
    
    /// <summary>
    /// Aktualisiert die Anzeigefelder für die Offset-Werte.
    /// </summary>
    private void UpdateDisplayOffsetValues()
    {
        // The fields show the offsets the series currently holds, read back from daten after each
        // run or reset rather than taken from the input boxes.
        this.txtBestehenderOffsetMessdaten.Text = this.daten.OffsetMessdaten.ToString("N4");
        this.txtBestehenderOffsetZeit.Text = this.daten.OffsetZeit.ToString("N0");
    }

    /// <summary>
    /// Die hier aufgeführten Ressourcen werden freigegeben.
    /// </summary>
    /// <param name="disposing">True, falls verwaltete Ressourcen freigegebene werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        // Only on an explicit dispose are the container's components released; the base class then
        // disposes the form and its controls.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Diese Methode ist für die Unterstützung des Designers erforderlich.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
        {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUmwandlung));
            cmdCancel = new System.Windows.Forms.Button();
            rbmNN = new System.Windows.Forms.RadioButton();
            rbBedeutungFlexibel = new System.Windows.Forms.RadioButton();
            btnRun = new System.Windows.Forms.Button();
            rbAusfall = new System.Windows.Forms.RadioButton();
            lblUnten = new System.Windows.Forms.Label();
            txtUnten = new System.Windows.Forms.TextBox();
            txtOben = new System.Windows.Forms.TextBox();
            lblOben = new System.Windows.Forms.Label();
            rbOffsetMessdaten = new System.Windows.Forms.RadioButton();
            txtOffsetMessdaten = new System.Windows.Forms.TextBox();
            rbOffsetZeitpunkte = new System.Windows.Forms.RadioButton();
            lblOffsetZeitpunkteStunden = new System.Windows.Forms.Label();
            lblOffsetZeitpunkteTage = new System.Windows.Forms.Label();
            lblOffsetZeitpunkteMinuten = new System.Windows.Forms.Label();
            nudOffsetZeitpunkteTage = new System.Windows.Forms.NumericUpDown();
            nudOffsetZeitpunkteStunden = new System.Windows.Forms.NumericUpDown();
            nudOffsetZeitpunkteMinuten = new System.Windows.Forms.NumericUpDown();
            lbOffsetMessdaten = new System.Windows.Forms.Label();
            txtBestehenderOffsetMessdaten = new System.Windows.Forms.TextBox();
            btnOffsetMessdatenReset = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            txtBestehenderOffsetZeit = new System.Windows.Forms.TextBox();
            lbOffsetZeit = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            rbSinusInterpolation = new System.Windows.Forms.RadioButton();
            panelSinusInterpolation = new System.Windows.Forms.Panel();
            chkNeueDatenreiheAnlegen = new System.Windows.Forms.CheckBox();
            numStandardmeridian = new System.Windows.Forms.NumericUpDown();
            label4 = new System.Windows.Forms.Label();
            numBreitengrad = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            numLaengengrad = new System.Windows.Forms.NumericUpDown();
            lblSinusInterpolationAufloesung = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            rbSinus60min = new System.Windows.Forms.RadioButton();
            rbSinus30min = new System.Windows.Forms.RadioButton();
            rbSinus15min = new System.Windows.Forms.RadioButton();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            rbCm2m = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteTage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteStunden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteMinuten)).BeginInit();
            panelSinusInterpolation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numStandardmeridian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numBreitengrad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numLaengengrad)).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            // 
            // rbmNN
            // 
            resources.ApplyResources(rbmNN, "rbmNN");
            rbmNN.Checked = true;
            rbmNN.Name = "rbmNN";
            rbmNN.TabStop = true;
            rbmNN.UseVisualStyleBackColor = true;
            // 
            // rbBedeutungFlexibel
            // 
            resources.ApplyResources(rbBedeutungFlexibel, "rbBedeutungFlexibel");
            rbBedeutungFlexibel.Name = "rbBedeutungFlexibel";
            rbBedeutungFlexibel.UseVisualStyleBackColor = true;
            // 
            // btnRun
            // 
            resources.ApplyResources(btnRun, "btnRun");
            btnRun.Name = "btnRun";
            btnRun.UseVisualStyleBackColor = true;
            btnRun.Click += btnRun_Click;
            // 
            // rbAusfall
            // 
            resources.ApplyResources(rbAusfall, "rbAusfall");
            rbAusfall.Name = "rbAusfall";
            rbAusfall.UseVisualStyleBackColor = true;
            rbAusfall.CheckedChanged += rbAusfall_CheckedChanged;
            // 
            // lblUnten
            // 
            resources.ApplyResources(lblUnten, "lblUnten");
            lblUnten.Name = "lblUnten";
            // 
            // txtUnten
            // 
            resources.ApplyResources(txtUnten, "txtUnten");
            txtUnten.Name = "txtUnten";
            // 
            // txtOben
            // 
            resources.ApplyResources(txtOben, "txtOben");
            txtOben.Name = "txtOben";
            // 
            // lblOben
            // 
            resources.ApplyResources(lblOben, "lblOben");
            lblOben.Name = "lblOben";
            // 
            // rbOffsetMessdaten
            // 
            resources.ApplyResources(rbOffsetMessdaten, "rbOffsetMessdaten");
            rbOffsetMessdaten.Name = "rbOffsetMessdaten";
            rbOffsetMessdaten.UseVisualStyleBackColor = true;
            rbOffsetMessdaten.CheckedChanged += rbOffset_CheckedChanged;
            // 
            // txtOffsetMessdaten
            // 
            resources.ApplyResources(txtOffsetMessdaten, "txtOffsetMessdaten");
            txtOffsetMessdaten.Name = "txtOffsetMessdaten";
            // 
            // rbOffsetZeitpunkte
            // 
            resources.ApplyResources(rbOffsetZeitpunkte, "rbOffsetZeitpunkte");
            rbOffsetZeitpunkte.Name = "rbOffsetZeitpunkte";
            rbOffsetZeitpunkte.UseVisualStyleBackColor = true;
            rbOffsetZeitpunkte.CheckedChanged += rbOffsetZeitpunkte_CheckedChanged;
            // 
            // lblOffsetZeitpunkteStunden
            // 
            resources.ApplyResources(lblOffsetZeitpunkteStunden, "lblOffsetZeitpunkteStunden");
            lblOffsetZeitpunkteStunden.Name = "lblOffsetZeitpunkteStunden";
            // 
            // lblOffsetZeitpunkteTage
            // 
            resources.ApplyResources(lblOffsetZeitpunkteTage, "lblOffsetZeitpunkteTage");
            lblOffsetZeitpunkteTage.Name = "lblOffsetZeitpunkteTage";
            // 
            // lblOffsetZeitpunkteMinuten
            // 
            resources.ApplyResources(lblOffsetZeitpunkteMinuten, "lblOffsetZeitpunkteMinuten");
            lblOffsetZeitpunkteMinuten.Name = "lblOffsetZeitpunkteMinuten";
            // 
            // nudOffsetZeitpunkteTage
            // 
            resources.ApplyResources(nudOffsetZeitpunkteTage, "nudOffsetZeitpunkteTage");
            nudOffsetZeitpunkteTage.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            nudOffsetZeitpunkteTage.Minimum = new decimal(new int[] { 365, 0, 0, int.MinValue });
            nudOffsetZeitpunkteTage.Name = "nudOffsetZeitpunkteTage";
            // 
            // nudOffsetZeitpunkteStunden
            // 
            resources.ApplyResources(nudOffsetZeitpunkteStunden, "nudOffsetZeitpunkteStunden");
            nudOffsetZeitpunkteStunden.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            nudOffsetZeitpunkteStunden.Minimum = new decimal(new int[] { 23, 0, 0, int.MinValue });
            nudOffsetZeitpunkteStunden.Name = "nudOffsetZeitpunkteStunden";
            // 
            // nudOffsetZeitpunkteMinuten
            // 
            resources.ApplyResources(nudOffsetZeitpunkteMinuten, "nudOffsetZeitpunkteMinuten");
            nudOffsetZeitpunkteMinuten.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            nudOffsetZeitpunkteMinuten.Minimum = new decimal(new int[] { 59, 0, 0, int.MinValue });
            nudOffsetZeitpunkteMinuten.Name = "nudOffsetZeitpunkteMinuten";
            // 
            // lbOffsetMessdaten
            // 
            resources.ApplyResources(lbOffsetMessdaten, "lbOffsetMessdaten");
            lbOffsetMessdaten.Name = "lbOffsetMessdaten";
            // 
            // txtBestehenderOffsetMessdaten
            // 
            resources.ApplyResources(txtBestehenderOffsetMessdaten, "txtBestehenderOffsetMessdaten");
            txtBestehenderOffsetMessdaten.Name = "txtBestehenderOffsetMessdaten";
            txtBestehenderOffsetMessdaten.ReadOnly = true;
            // 
            // btnOffsetMessdatenReset
            // 
            resources.ApplyResources(btnOffsetMessdatenReset, "btnOffsetMessdatenReset");
            btnOffsetMessdatenReset.Name = "btnOffsetMessdatenReset";
            btnOffsetMessdatenReset.UseVisualStyleBackColor = true;
            btnOffsetMessdatenReset.Click += btnOffsetMessdatenReset_Click;
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // txtBestehenderOffsetZeit
            // 
            resources.ApplyResources(txtBestehenderOffsetZeit, "txtBestehenderOffsetZeit");
            txtBestehenderOffsetZeit.Name = "txtBestehenderOffsetZeit";
            txtBestehenderOffsetZeit.ReadOnly = true;
            // 
            // lbOffsetZeit
            // 
            resources.ApplyResources(lbOffsetZeit, "lbOffsetZeit");
            lbOffsetZeit.Name = "lbOffsetZeit";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // rbSinusInterpolation
            // 
            resources.ApplyResources(rbSinusInterpolation, "rbSinusInterpolation");
            rbSinusInterpolation.Name = "rbSinusInterpolation";
            rbSinusInterpolation.UseVisualStyleBackColor = true;
            // 
            // panelSinusInterpolation
            // 
            panelSinusInterpolation.Controls.Add(chkNeueDatenreiheAnlegen);
            panelSinusInterpolation.Controls.Add(numStandardmeridian);
            panelSinusInterpolation.Controls.Add(label4);
            panelSinusInterpolation.Controls.Add(numBreitengrad);
            panelSinusInterpolation.Controls.Add(label3);
            panelSinusInterpolation.Controls.Add(numLaengengrad);
            panelSinusInterpolation.Controls.Add(lblSinusInterpolationAufloesung);
            panelSinusInterpolation.Controls.Add(label1);
            panelSinusInterpolation.Controls.Add(rbSinus60min);
            panelSinusInterpolation.Controls.Add(rbSinus30min);
            panelSinusInterpolation.Controls.Add(rbSinus15min);
            resources.ApplyResources(panelSinusInterpolation, "panelSinusInterpolation");
            panelSinusInterpolation.Name = "panelSinusInterpolation";
            // 
            // chkNeueDatenreiheAnlegen
            // 
            resources.ApplyResources(chkNeueDatenreiheAnlegen, "chkNeueDatenreiheAnlegen");
            chkNeueDatenreiheAnlegen.Name = "chkNeueDatenreiheAnlegen";
            chkNeueDatenreiheAnlegen.UseVisualStyleBackColor = true;
            //
            // numStandardmeridian
            //
            numStandardmeridian.DecimalPlaces = 3;
            numStandardmeridian.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            resources.ApplyResources(numStandardmeridian, "numStandardmeridian");
            numStandardmeridian.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            numStandardmeridian.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            numStandardmeridian.Name = "numStandardmeridian";
            //
            // label4
            //
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            toolTip1.SetToolTip(label4, resources.GetString("label4.ToolTip"));
            //
            // numBreitengrad
            //
            numBreitengrad.DecimalPlaces = 3;
            numBreitengrad.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            resources.ApplyResources(numBreitengrad, "numBreitengrad");
            numBreitengrad.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            numBreitengrad.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            numBreitengrad.Name = "numBreitengrad";
            //
            // label3
            //
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // numLaengengrad
            // 
            numLaengengrad.DecimalPlaces = 3;
            numLaengengrad.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            resources.ApplyResources(numLaengengrad, "numLaengengrad");
            numLaengengrad.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            numLaengengrad.Minimum = new decimal(new int[] { 360, 0, 0, -2147483648 });
            numLaengengrad.Name = "numLaengengrad";
            // 
            // lblSinusInterpolationAufloesung
            // 
            resources.ApplyResources(lblSinusInterpolationAufloesung, "lblSinusInterpolationAufloesung");
            lblSinusInterpolationAufloesung.Name = "lblSinusInterpolationAufloesung";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // rbSinus60min
            // 
            resources.ApplyResources(rbSinus60min, "rbSinus60min");
            rbSinus60min.Name = "rbSinus60min";
            rbSinus60min.UseVisualStyleBackColor = true;
            // 
            // rbSinus30min
            // 
            resources.ApplyResources(rbSinus30min, "rbSinus30min");
            rbSinus30min.Name = "rbSinus30min";
            rbSinus30min.UseVisualStyleBackColor = true;
            // 
            // rbSinus15min
            // 
            resources.ApplyResources(rbSinus15min, "rbSinus15min");
            rbSinus15min.Checked = true;
            rbSinus15min.Name = "rbSinus15min";
            rbSinus15min.TabStop = true;
            rbSinus15min.UseVisualStyleBackColor = true;
            // 
            // rbCmM
            // 
            resources.ApplyResources(rbCm2m, "rbCmM");
            rbCm2m.Name = "rbCmM";
            rbCm2m.UseVisualStyleBackColor = true;
            // 
            // FrmUmwandlung
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(rbCm2m);
            Controls.Add(panelSinusInterpolation);
            Controls.Add(rbSinusInterpolation);
            Controls.Add(label2);
            Controls.Add(button1);
            Controls.Add(txtBestehenderOffsetZeit);
            Controls.Add(lbOffsetZeit);
            Controls.Add(btnOffsetMessdatenReset);
            Controls.Add(txtBestehenderOffsetMessdaten);
            Controls.Add(lbOffsetMessdaten);
            Controls.Add(nudOffsetZeitpunkteMinuten);
            Controls.Add(nudOffsetZeitpunkteStunden);
            Controls.Add(nudOffsetZeitpunkteTage);
            Controls.Add(lblOffsetZeitpunkteMinuten);
            Controls.Add(lblOffsetZeitpunkteTage);
            Controls.Add(lblOffsetZeitpunkteStunden);
            Controls.Add(rbOffsetZeitpunkte);
            Controls.Add(txtOffsetMessdaten);
            Controls.Add(rbOffsetMessdaten);
            Controls.Add(txtOben);
            Controls.Add(lblOben);
            Controls.Add(txtUnten);
            Controls.Add(lblUnten);
            Controls.Add(rbAusfall);
            Controls.Add(btnRun);
            Controls.Add(rbBedeutungFlexibel);
            Controls.Add(rbmNN);
            Controls.Add(cmdCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "FrmUmwandlung";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += FrmUmwandlung_Load;
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteTage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteStunden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nudOffsetZeitpunkteMinuten)).EndInit();
            panelSinusInterpolation.ResumeLayout(false);
            panelSinusInterpolation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numStandardmeridian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numBreitengrad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numLaengengrad)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

#endregion

    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.RadioButton rbmNN;
    private System.Windows.Forms.RadioButton rbBedeutungFlexibel;
    private System.Windows.Forms.Button btnRun;
    private System.Windows.Forms.RadioButton rbAusfall;
    private System.Windows.Forms.Label lblUnten;
    private System.Windows.Forms.TextBox txtUnten;
    private System.Windows.Forms.TextBox txtOben;
    private System.Windows.Forms.Label lblOben;
    private System.Windows.Forms.RadioButton rbOffsetMessdaten;
    private System.Windows.Forms.TextBox txtOffsetMessdaten;
    private System.Windows.Forms.RadioButton rbOffsetZeitpunkte;
    private System.Windows.Forms.Label lblOffsetZeitpunkteStunden;
    private System.Windows.Forms.Label lblOffsetZeitpunkteTage;
    private System.Windows.Forms.Label lblOffsetZeitpunkteMinuten;
    /// <summary>
    /// Days, hours and minutes of the time offset; btnRun_Click builds one TimeSpan from them and
    /// Load splits the stored TimeSpan back into them.
    /// </summary>
    private System.Windows.Forms.NumericUpDown nudOffsetZeitpunkteTage;
    private System.Windows.Forms.NumericUpDown nudOffsetZeitpunkteStunden;
    private System.Windows.Forms.NumericUpDown nudOffsetZeitpunkteMinuten;
    private System.Windows.Forms.Label lbOffsetMessdaten;
    private System.Windows.Forms.TextBox txtBestehenderOffsetMessdaten;
    private System.Windows.Forms.Button btnOffsetMessdatenReset;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtBestehenderOffsetZeit;
        private System.Windows.Forms.Label lbOffsetZeit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbSinusInterpolation;
        /// <summary>
        /// Holds the interval buttons, coordinates and new-series checkbox; as a separate container
        /// its radio buttons form their own group, independent of the form's options.
        /// </summary>
        private System.Windows.Forms.Panel panelSinusInterpolation;
        private System.Windows.Forms.Label lblSinusInterpolationAufloesung;
        private System.Windows.Forms.RadioButton rbSinus60min;
        private System.Windows.Forms.RadioButton rbSinus30min;
        private System.Windows.Forms.RadioButton rbSinus15min;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numLaengengrad;
        private System.Windows.Forms.NumericUpDown numStandardmeridian;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Created with components, so it is released together with that container.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.NumericUpDown numBreitengrad;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkNeueDatenreiheAnlegen;
        /// <summary>
        /// Its resource entries are applied under the key "rbCmM", not under the field name.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCm2m;
}
