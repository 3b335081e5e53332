using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PelraRo.Properties;

using Evdania.Langzeit;

namespace PelraRo.Assistent
{
  /// <summary>
  /// Zusammenfassung für ucAssistPageEnd.
  /// </summary>
  public class ucAssistPageEnd : PelraRo.Assistent.ucPageBase
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox txtResumee;

    /// Initialisiert die ucAssistPageEnd-Klasse.
		public ucAssistPageEnd()
		{
			// Erforderlich zur Unterstützung des Anwendungsdesigner-Features
			InitializeComponent();
		}

	  /// <summary>
	  /// Initialisierung der Userform
	  /// </summary>
	  public override void Init()
	  {
		  base.Init();

		  s_form.Anweisung  = Resource.AnweisungPageEnd;
		  s_form.Titel      = Resource.TitelPageEnd;
		  s_form.NextButton.Text = Resource.AnweisungPageNext;

		  // The summary is rebuilt each time the page is initialised, so it reflects changes made
		  // on earlier pages after going back.
		  GenerateResumee();
	  }

		/// <summary>
		/// Zusammenfassung der vorgenommenen Einstellungen für die Erstellung der Regenreihe
		/// </summary>
	  private void GenerateResumee()
	  {
		  System.Text.StringBuilder resumee = new System.Text.StringBuilder();

		  resumee.AppendLine(string.Format(Resource.ResumeeName, s_form.PageStart.RegenreiheName));
		  resumee.AppendLine(string.Format(Resource.ResumeeBegin, s_form.PageDauer.AnfangZeitraum));
		  resumee.AppendLine(string.Format(Resource.ResumeeEnde, s_form.PageDauer.EndeZeitraum));
		  resumee.AppendLine(string.Format(Resource.ResummeeVerteilung, s_form.PageVerteilung.GetVerteilungDescription()));

	      // The amount line is written only for Euler distributions, whichever amount method they
	      // use; the design-rainfall method adds its dataset lines below.
	      if (s_form.PageVerteilung.rbEuler1.Checked || s_form.PageVerteilung.rbEuler2.Checked)
	      {
		      resumee.AppendLine(string.Format(Resource.ResumeeMenge, s_form.PageMenge.GetResumeeDescription()));
	      }

	      if (s_form.PageMenge.rbKostra.Checked)
	      {
		      // Without a dataset name only the type name is shown, otherwise "dataset (type)".
		      if (string.IsNullOrEmpty(s_form.PageKostra.KostraDatensatz))
		      {
			      resumee.AppendLine(s_form.PageKostra.KostraTypName);
		      }
		      else
		      {
			      resumee.AppendLine(s_form.PageKostra.KostraDatensatz + " (" + s_form.PageKostra.KostraTypName + ")");
		      }

		      if (s_form.PageKostra.KostraTyp == Evdania.Extran.Data.DataObjects.EKostraTyp.Kostra2020)
		      {
			      resumee.AppendLine(Resource.ZuschlagDIN1986 + " : " + s_form.PageDIN1986.GetZuschlagBeschr());
		      }
	      }

		  txtResumee.Text = resumee.ToString();
	  }

	  /// <summary>
	  /// Gibt die Anmerkung zur Regenreihe aus dem Textfeld zurück (höchstens 200 Zeichen)
	  /// </summary>
	  public string GetKommentar()
	  {
		  // Returns at most the first 200 characters of the summary; longer text is cut without a
		  // marker, so the tail (for example the DIN 1986 surcharge line) can be lost.
		  if (txtResumee.Text.Length > 200)
		  {
			  return txtResumee.Text.Substring(0, 200);
		  }

		  return txtResumee.Text;
	  }

		#region Button-Funktionen
		/// <summary>
		/// Weiterschaltung per ok-Button
		/// mit Erstellung der Regenreihe
		/// </summary>
		public override bool Next()
	  {
		  // Creating the series happens here, on confirmation from the last page, not while the
		  // page is shown.
		  s_form.ErstelleRegenreihe();
		  return true;
	  }

    /// <summary>
    /// Rückschaltung per Zurück-Button
    /// auf die je nach gewählter Verteilung bzw. Menge vorhergehende Seite
    /// </summary>
    public override bool Previous()
    {
	    // Button states are restored before leaving, since this page relabels the next button.
	    RestoreButtonStates();

	    // Block, standard and DVWK distributions skip the amount and design-rainfall pages, so
	    // going back lands directly on the distribution page.
	    if (s_form.PageVerteilung.rbBlock.Checked ||
		    s_form.PageVerteilung.rbStandard.Checked ||
		    s_form.PageVerteilung.rbDVWK.Checked)
	    {
		    ShowPage(s_form.PageVerteilung);
	    }
	    else if( s_form.PageMenge.rbKostra.Checked )
	    {
		    // Only the DWA dataset type has the DIN 1986 surcharge page after the design-rainfall
		    // page, so it is the step back from here; other types return to the design-rainfall
		    // page.
		    if (s_form.PageKostra.KostraTyp != Evdania.Extran.Data.DataObjects.EKostraTyp.Kostra2020)
		    {
			    ShowPage(s_form.PageKostra);
		    }
		    else
		    {
			    ShowPage(s_form.PageDIN1986);
		    }
	    }
	    else
	    {
		    // Any remaining case (not one of the three distributions and no design-rainfall
		    // amount) goes back to the Zebev page.
		    ShowPage(s_form.PageZebev);
	    }

    	return true;
    }
		#endregion Button-Funktionen

	  /// <summary>
	  /// Die verwendeten Ressourcen bereinigen.
	  /// </summary>
	  protected override void Dispose(bool disposing)
	  {
		  if (disposing && components != null)
		  {
			  components.Dispose();
		  }
		  base.Dispose(disposing);
	  }

	  #region Vom Komponenten-Designer generierter Code

	  /// <summary>
	  /// Die zum Designer gehörende Methode - Inhalt wird nicht
	  /// vom Code-Editor geändert.
	  /// </summary>
	  private void InitializeComponent()
	  {
		  this.txtResumee = new System.Windows.Forms.TextBox();
		  this.SuspendLayout();
		  // 
		  // txtResumee
		  // 
		  this.txtResumee.Location = new System.Drawing.Point(93, 23);
		  this.txtResumee.Multiline = true;
		  this.txtResumee.Name = "txtResumee";
		  this.txtResumee.ReadOnly = true;
		  this.txtResumee.Size = new System.Drawing.Size(333, 178);
		  this.txtResumee.TabIndex = 0;
		  // 
		  // ucAssistPageEnd
		  // 
		  this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		  this.Controls.Add(this.txtResumee);
		  this.Name = "ucAssistPageEnd";
		  this.ResumeLayout(false);
		  this.PerformLayout();

	  }
		#endregion - Code nicht vom Codeeditor ändern -
  }
}
