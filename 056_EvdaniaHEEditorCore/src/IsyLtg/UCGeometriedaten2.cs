/*
 * Shows and edits the geometry of three kinds of sewer objects in one WinForms user control. Each
 * InitGeometriedaten overload stores its entity in a shared field, hides the controls whose Tag
 * does not belong to that kind ("Punkt", "Umring", "Kante"), and fills the coordinate boxes or
 * status labels. The click handlers cast the shared field back to the type they need and return if
 * it does not match. They then run a CAD interaction and write the result back or refresh the
 * status label, so an Init overload must be called before any button does anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using NetTopologySuite.Geometries;

using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using Evdania.HE_Editor.Core.IsyLtg;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.IsyLtg
{
  public class UCGeometriedaten2 : UserControl
  {
    /// <summary>
    /// Set by whichever InitGeometriedaten overload was called last; the click handlers read it
    /// only through type casts.
    /// </summary>
    private IsyAbwassertechnischeAnlageDO _abwassertechnischeAnlage;

    private IContainer components;
    private Button buttonPunktSuchen;
    private TextBox textPunkthoehe;
    private TextBox textHochwert;
    private TextBox textRechtswert;
    private Label lblPunkthoehe;
    private Label lblHochwert;
    private Label lblRechtswert;
    private Label lblVorhanden;
    private Button btnUmringPolylinieWaehlen;
    private Label lblUmring;
    private Label lblPolylinieDesObjektsVorhanden;
    private Label lblPolylinieDesObjekts;
    private Button btnKnickpunkteBearbeiten;

    public UCGeometriedaten2()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initialisiert die Geometriedaten des Isy Anschlusspunkts.
    /// </summary>
    /// <param name="entity">Isy Anschlusspunkt</param>
    public void InitGeometriedaten(IsyAnschlusspunktDO entity)
    {
      _abwassertechnischeAnlage = entity;

      //Alle Controls ausblenden, die nicht mit dem Punkt zu tun haben
      foreach (Control ctrl in Controls)
      {
        // A control with no Tag gives null here, which also differs from "Punkt", so untagged
        // controls are hidden too.
        if ((ctrl.Tag as string) != "Punkt")
        {
          ctrl.Enabled = ctrl.Visible = false;
        }
      }

      // Unlike the Bauwerk overload, there is no null check here, so a null entity throws when
      // Geometry is read.
      SetPoint(entity.Geometry);
    }

    /// <summary>
    /// Initialisiert die Geometriedaten des Isy Bauwerks.
    /// </summary>
    /// <param name="entity">Isy Bauwerk</param>
    public void InitGeometriedaten(IsyBauwerkDO entity)
    {
      _abwassertechnischeAnlage = entity;

      //Alle Controls ausblenden, die mit der Leitung zu tun haben
      foreach (Control ctrl in Controls)
      {
        // Only the "Kante" row is hidden, so both the "Punkt" fields and the "Umring" row stay
        // visible for a structure.
        if ((ctrl.Tag as string) == "Kante")
        {
          ctrl.Enabled = ctrl.Visible = false;
        }
      }

      // With a null entity the controls are already hidden, but the text boxes keep whatever an
      // earlier call wrote into them.
      if (entity != null)
      {
        SetPoint(entity.Geometry);
        SetLblVorhanden(entity);
      }
    }

    /// <summary>
    /// Setzt den Punkt
    /// </summary>
    /// <param name="point">Punkt</param>
    private void SetPoint(Point point)
    {
      if (point != null)
      {
        textRechtswert.Text = point.X.ToString();
        textHochwert.Text = point.Y.ToString();
        // A point with no height has Z = NaN. In that case the height box is neither filled nor
        // cleared, so it keeps its previous text.
        if (point.Z.ToString().ToUpper() != "NAN")
        {
          textPunkthoehe.Text = point.Z.ToString();
        }
      }
      else
      {
        textRechtswert.Text = string.Empty;
        textHochwert.Text = string.Empty;
        textPunkthoehe.Text = string.Empty;
      }
    }


    /// <summary>
    /// Initialisiert die Geometriedaten für isyLtg Kante
    /// </summary>
    /// <param name="entity">IsyLeitung</param>
    public void InitGeometriedaten(IsyLeitungDO entity)
    {
      _abwassertechnischeAnlage = entity;

      // Soll das Beginn - Ende - Control versetzt angezeigt werden: 
      // nicht versetzt = 0; versetzt = Differenz zwischen dem Knickpunkteeditor und dem Beginn - Ende - Control.
      int diffKnickEditorKoordinate = 0;

      // The whole Point is compared, so an X difference alone is enough. With the designer layout,
      // (25,126) vs (24,6) gives 126 − 6 = 120, which moves the label to y 6 and the button from
      // 153 to 33. A later call finds equal Y values and shifts by 0, so repeated calls do not
      // move the row further.
      if (lblPolylinieDesObjekts.Location != lblRechtswert.Location)
      {
        diffKnickEditorKoordinate = lblPolylinieDesObjekts.Location.Y - lblRechtswert.Location.Y;
      }

      //Alle Controls ausblenden, die nicht mit der Leitung zu tun haben
      foreach (Control ctrl in Controls)
      {
        if ((ctrl.Tag as string) != "Kante")
        {
          ctrl.Enabled = ctrl.Visible = false;
        }
        else
        {
          if (diffKnickEditorKoordinate != 0)
          {
            ctrl.Location = new System.Drawing.Point(ctrl.Location.X, ctrl.Location.Y - diffKnickEditorKoordinate);
          }
        }
      }

      SetLblVorhanden(entity);
    }

    #region Controls Methoden

    /// <summary>
    /// Methode für Button Click
    /// Benutzer kann eine Polylinie des Bauwerks( Umring) wählen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnUmringPolylinieWaehlen_Click(object sender, EventArgs e)
    {
      IsyBauwerkDO bauwerk = _abwassertechnischeAnlage as IsyBauwerkDO;
      if (bauwerk == null)
      {
        return;
      }

      // The outline dialog runs only when EditorManager.Manager.IsAcad is true; otherwise the
      // click has no effect.
      if (!EditorManager.Manager.IsAcad)
      {
        return;
      }

      // Dialog für Auswahl von Baumwerkumring
      IsyBauwerkTakePolyline isyDialog = new(ParentForm);
      isyDialog.Go(bauwerk);

      // Update Panel Geometriedaten
      Validate();
      // Reads Geometry2 again after the dialog, so the label reflects whatever outline was chosen.
      SetLblVorhanden(bauwerk);
    }

    /// <summary>
    /// Methode für setzen der Label lblVorhanden
    /// Label lblVorhanden wird gesetzt als vorhanden, wenn das Bauwerk schon einen Umring hat. Ansonsten wird
    /// Label lblVorhanden gesetzt als nicht vorhanden
    /// </summary>
    /// <param name="bauwerk"></param>
    private void SetLblVorhanden(IsyBauwerkDO bauwerk)
    {
      if (bauwerk == null)
      {
        return;
      }

      MultiPolygon umring = bauwerk.Geometry2;

      // An empty MultiPolygon counts the same as a missing one, e.g. zero polygons gives
      // NichtVorhanden.
      bool istVerhanden = (umring != null && umring.Count > 0);
      lblVorhanden.Text = istVerhanden ? Resources.Vorhanden : Resources.NichtVorhanden;
    }

    /// <summary>
    /// Methode für setzen der Label lblPolylinieDesObjektsVorhanden
    /// Label lblPolylinieDesObjektsVorhanden wird gesetzt als vorhanden, wenn die Leitung schon Knickpunkte
    /// hat. Ansonsten wird Label lblPolylinieDesObjektsVorhanden gesetzt als nicht vorhanden.
    /// </summary>
    /// <param name="entity"></param>
    private void SetLblVorhanden(IsyLeitungDO entity)
    {
      if (entity == null)
      {
        return;
      }

      LineString knickpunkte = entity.Geometry;

      // A line with only its start and end point (two points) counts as having no polyline. At
      // least one bend point is needed, e.g. three points gives Vorhanden.
      bool istVerhanden = (knickpunkte != null
        && knickpunkte.Count > 0
        && knickpunkte.NumPoints > 2);
      lblPolylinieDesObjektsVorhanden.Text = istVerhanden ? Resources.Vorhanden : Resources.NichtVorhanden;
    }

    /// <summary>
    /// Oeffnet den Knickpunkteeditor und verwaltet die Knickpunkte einer Leitung.
    /// Über den NetzansichtOwner wird die Geometrieänderung angestossen.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnKnickpunkteBearbeiten_Click(object sender, EventArgs e)
    {
      IsyLeitungDO leitung = _abwassertechnischeAnlage as IsyLeitungDO;
      if (leitung == null)
      {
        return;
      }

      HelperClassDialog.GipsCallingFormHelper guiHelper = new(ParentForm);
      // NetzplanAktion(true) and NetzplanAktion(false) bracket the geometry edit, with the Gips
      // resource switch active in between.
      guiHelper.NetzplanAktion(true);
      {
        using (new ResourceSwitcherGips())
        {
          // The button stays disabled during the edit. If NetzansichtOwner is not an IGipsManager,
          // the ?. skips the call and only the label is refreshed.
          btnKnickpunkteBearbeiten.Enabled = false;
          (EditorManager.Manager.NetzansichtOwner as IGipsManager)?.UserChangeGeometry(leitung);
          btnKnickpunkteBearbeiten.Enabled = true;
        }
      }
      guiHelper.NetzplanAktion(false);

      SetLblVorhanden(leitung);
    }
    /// <summary>
    /// Oeffnet das Cad entsprechend der Hoch- und Rechtswerte
    /// Waehlt anschliessend einen neuen Punkt aus.
    /// </summary>
    /// <param name="sender">Objekt, von dem das Ereignis ausgeloest wurde</param>
    /// <param name="e">Ereignisargument</param>
    private void buttonPunktSuchen_Click(object sender, EventArgs e)
    {
      IsyStammKnotenTypeDO knoten = _abwassertechnischeAnlage as IsyStammKnotenTypeDO;
      if (knoten == null)
      {
        return;
      }

      // Outside the IsAcad case the point search does nothing.
      if (EditorManager.Manager.IsAcad)
      {
        HelperClassDialog.GipsCallingFormHelper guiHelper = new(ParentForm);
        guiHelper.NetzplanAktion(true);
        {
          using (new ResourceSwitcherGips())
          {
            double? xWert = knoten.Rechts;
            double? yWert = knoten.Hoch;
            // The stored Rechts/Hoch values are passed as the starting position.
            // GetMouseClickCoord receives the result as its callback.
            EditorManager.MainWindow.GetCoords(GetMouseClickCoord, ParentForm, xWert, yWert);
          }
        }
        guiHelper.NetzplanAktion(false);
      }
    }

    /// <summary>
    /// Setzen der Koordinaten
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void GetMouseClickCoord(object sender, EventArgs e)
    {
      IsyStammKnotenTypeDO knoten = _abwassertechnischeAnlage as IsyStammKnotenTypeDO;
      if (knoten == null)
      {
        return;
      }

      // EventArgs of any other type, or a result with OK false, leave the node unchanged.
      if (e is TransactionResultArgs resultArgs)
      {
        if (!resultArgs.OK)
        {
          return;
        }
        // The comparison uses the unrounded click values. A click that matches the stored position
        // in both values therefore skips the update, and so does a result missing either value.
        if ((resultArgs.xWert.HasValue && resultArgs.yWert.HasValue) &&
          (resultArgs.xWert != knoten.Rechts || resultArgs.yWert != knoten.Hoch))
        {
          // Rounds to four decimals before storing, e.g. 3512345.123456 becomes 3512345.1235.
          double xWert = Math.Round(resultArgs.xWert.Value, 4);
          double yWert = Math.Round(resultArgs.yWert.Value, 4);
          // The current Hoehe is passed explicitly, so only X and Y change.
          knoten.SetCoordinates(xWert, yWert, knoten.Hoehe); //sonst bleibt Z-Wert erhalten
          List<EvdaniaObjektDO> editedEntities = new() { knoten };
          // Only the edited node is sent to the network view owner, wrapped in a one-element list.
          EditorManager.Manager.NetzansichtOwner.UpdateEntities(editedEntities, true);
        }
      }
    }
    #endregion

    /// <summary>
    /// Disposes of this instance and its components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(UCGeometriedaten2));
      buttonPunktSuchen = new Button();
      textPunkthoehe = new TextBox();
      textHochwert = new TextBox();
      textRechtswert = new TextBox();
      lblPunkthoehe = new Label();
      lblHochwert = new Label();
      lblRechtswert = new Label();
      lblVorhanden = new Label();
      btnUmringPolylinieWaehlen = new Button();
      lblUmring = new Label();
      lblPolylinieDesObjektsVorhanden = new Label();
      lblPolylinieDesObjekts = new Label();
      btnKnickpunkteBearbeiten = new Button();
      SuspendLayout();
      // 
      // buttonPunktSuchen
      // 
      buttonPunktSuchen.Image = (System.Drawing.Image)resources.GetObject("buttonPunktSuchen.Image");
      buttonPunktSuchen.ImeMode = ImeMode.NoControl;
      buttonPunktSuchen.Location = new System.Drawing.Point(214, 32);
      buttonPunktSuchen.Margin = new Padding(0);
      buttonPunktSuchen.Name = "buttonPunktSuchen";
      buttonPunktSuchen.Size = new System.Drawing.Size(28, 20);
      buttonPunktSuchen.TabIndex = 43;
      buttonPunktSuchen.Tag = "Punkt";
      buttonPunktSuchen.UseVisualStyleBackColor = true;
      buttonPunktSuchen.Click += buttonPunktSuchen_Click;
      // 
      // textPunkthoehe
      // 
      textPunkthoehe.Location = new System.Drawing.Point(90, 58);
      textPunkthoehe.Name = "textPunkthoehe";
      textPunkthoehe.Size = new System.Drawing.Size(100, 20);
      textPunkthoehe.TabIndex = 39;
      textPunkthoehe.Tag = "Punkt";
      // 
      // textHochwert
      // 
      textHochwert.Location = new System.Drawing.Point(90, 32);
      textHochwert.Name = "textHochwert";
      textHochwert.Size = new System.Drawing.Size(100, 20);
      textHochwert.TabIndex = 38;
      textHochwert.Tag = "Punkt";
      // 
      // textRechtswert
      // 
      textRechtswert.Location = new System.Drawing.Point(90, 6);
      textRechtswert.Name = "textRechtswert";
      textRechtswert.Size = new System.Drawing.Size(100, 20);
      textRechtswert.TabIndex = 37;
      textRechtswert.Tag = "Punkt";
      // 
      // lblPunkthoehe
      // 
      lblPunkthoehe.AutoSize = true;
      lblPunkthoehe.ImeMode = ImeMode.NoControl;
      lblPunkthoehe.Location = new System.Drawing.Point(24, 61);
      lblPunkthoehe.Name = "lblPunkthoehe";
      lblPunkthoehe.Size = new System.Drawing.Size(59, 13);
      lblPunkthoehe.TabIndex = 42;
      lblPunkthoehe.Tag = "Punkt";
      lblPunkthoehe.Text = "Punkthöhe";
      // 
      // lblHochwert
      // 
      lblHochwert.AutoSize = true;
      lblHochwert.ImeMode = ImeMode.NoControl;
      lblHochwert.Location = new System.Drawing.Point(24, 35);
      lblHochwert.Name = "lblHochwert";
      lblHochwert.Size = new System.Drawing.Size(33, 13);
      lblHochwert.TabIndex = 41;
      lblHochwert.Tag = "Punkt";
      lblHochwert.Text = "Hoch";
      // 
      // lblRechtswert
      // 
      lblRechtswert.AutoSize = true;
      lblRechtswert.ImeMode = ImeMode.NoControl;
      lblRechtswert.Location = new System.Drawing.Point(24, 6);
      lblRechtswert.Name = "lblRechtswert";
      lblRechtswert.Size = new System.Drawing.Size(41, 13);
      lblRechtswert.TabIndex = 40;
      lblRechtswert.Tag = "Punkt";
      lblRechtswert.Text = "Rechts";
      // 
      // lblVorhanden
      // 
      lblVorhanden.AutoSize = true;
      lblVorhanden.ImeMode = ImeMode.NoControl;
      lblVorhanden.Location = new System.Drawing.Point(136, 91);
      lblVorhanden.Name = "lblVorhanden";
      lblVorhanden.Size = new System.Drawing.Size(140, 13);
      lblVorhanden.TabIndex = 46;
      lblVorhanden.Tag = "Umring";
      lblVorhanden.Text = "vorhanden/nicht vorhanden";
      // 
      // btnUmringPolylinieWaehlen
      // 
      btnUmringPolylinieWaehlen.Image = (System.Drawing.Image)resources.GetObject("btnUmringPolylinieWaehlen.Image");
      btnUmringPolylinieWaehlen.ImeMode = ImeMode.NoControl;
      btnUmringPolylinieWaehlen.Location = new System.Drawing.Point(91, 91);
      btnUmringPolylinieWaehlen.Margin = new Padding(0);
      btnUmringPolylinieWaehlen.Name = "btnUmringPolylinieWaehlen";
      btnUmringPolylinieWaehlen.Size = new System.Drawing.Size(28, 20);
      btnUmringPolylinieWaehlen.TabIndex = 45;
      btnUmringPolylinieWaehlen.Tag = "Umring";
      btnUmringPolylinieWaehlen.UseVisualStyleBackColor = true;
      btnUmringPolylinieWaehlen.Click += btnUmringPolylinieWaehlen_Click;
      // 
      // lblUmring
      // 
      lblUmring.AutoSize = true;
      lblUmring.ImeMode = ImeMode.NoControl;
      lblUmring.Location = new System.Drawing.Point(25, 91);
      lblUmring.Name = "lblUmring";
      lblUmring.Size = new System.Drawing.Size(40, 13);
      lblUmring.TabIndex = 44;
      lblUmring.Tag = "Umring";
      lblUmring.Text = "Umring";
      // 
      // lblPolylinieDesObjektsVorhanden
      // 
      lblPolylinieDesObjektsVorhanden.AutoSize = true;
      lblPolylinieDesObjektsVorhanden.ImeMode = ImeMode.NoControl;
      lblPolylinieDesObjektsVorhanden.Location = new System.Drawing.Point(144, 126);
      lblPolylinieDesObjektsVorhanden.Name = "lblPolylinieDesObjektsVorhanden";
      lblPolylinieDesObjektsVorhanden.Size = new System.Drawing.Size(140, 13);
      lblPolylinieDesObjektsVorhanden.TabIndex = 49;
      lblPolylinieDesObjektsVorhanden.Tag = "Kante";
      lblPolylinieDesObjektsVorhanden.Text = "vorhanden/nicht vorhanden";
      // 
      // lblPolylinieDesObjekts
      // 
      lblPolylinieDesObjekts.AutoSize = true;
      lblPolylinieDesObjekts.ImeMode = ImeMode.NoControl;
      lblPolylinieDesObjekts.Location = new System.Drawing.Point(25, 126);
      lblPolylinieDesObjekts.Name = "lblPolylinieDesObjekts";
      lblPolylinieDesObjekts.Size = new System.Drawing.Size(104, 13);
      lblPolylinieDesObjekts.TabIndex = 48;
      lblPolylinieDesObjekts.Tag = "Kante";
      lblPolylinieDesObjekts.Text = "Polylinie des Objekts";
      // 
      // btnKnickpunkteBearbeiten
      // 
      btnKnickpunkteBearbeiten.ImeMode = ImeMode.NoControl;
      btnKnickpunkteBearbeiten.Location = new System.Drawing.Point(28, 153);
      btnKnickpunkteBearbeiten.Name = "btnKnickpunkteBearbeiten";
      btnKnickpunkteBearbeiten.Size = new System.Drawing.Size(186, 23);
      btnKnickpunkteBearbeiten.TabIndex = 47;
      btnKnickpunkteBearbeiten.Tag = "Kante";
      btnKnickpunkteBearbeiten.Text = "Knickpunkte bearbeiten";
      btnKnickpunkteBearbeiten.UseVisualStyleBackColor = true;
      btnKnickpunkteBearbeiten.Click += btnKnickpunkteBearbeiten_Click;
      // 
      // UCGeometriedaten2
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.None;
      Controls.Add(lblPolylinieDesObjektsVorhanden);
      Controls.Add(lblPolylinieDesObjekts);
      Controls.Add(btnKnickpunkteBearbeiten);
      Controls.Add(lblVorhanden);
      Controls.Add(btnUmringPolylinieWaehlen);
      Controls.Add(lblUmring);
      Controls.Add(buttonPunktSuchen);
      Controls.Add(textPunkthoehe);
      Controls.Add(textHochwert);
      Controls.Add(textRechtswert);
      Controls.Add(lblPunkthoehe);
      Controls.Add(lblHochwert);
      Controls.Add(lblRechtswert);
      Name = "UCGeometriedaten2";
      Size = new System.Drawing.Size(450, 249);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion
  }
}
