using System.IO;
using System.Drawing;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using C1.Win.SuperTooltip;
using FenbeFen.Properties;

namespace FenbeFen
{
	/// <summary>
	/// Base class for the wizard pages. The static form must be assigned through Formular before
	/// any page calls Init, ShowPage or the button helpers.
	/// </summary>
	public class BasisSeite : UserControl
	{
		/// <summary>Gemeinsames Formular zu allen abgeleiteten BasisSeite-Objekten (von der statischen Eigenschaft Formular indiziert)
		/// Wird für den Aufruf der Methoden zum Zeigen von Seiten benötigt</summary>
		protected static FrmMain form;

		private C1SuperTooltip m_ToolTip;

		private IContainer components = null;

		private string btnNextText = string.Empty;

		private string btnNextTooltip = string.Empty;

		private string btnPreviousText = string.Empty;

		private string btnPreviousTooltip = string.Empty;

		protected string m_Header = "";

		private int m_HelpId = -1;

		public BasisSeite()
		{
			InitializeComponent();
		}

		public FrmMain Formular
		{
			set
			{
				// form is static, so assigning it on one page sets it for every page.
				form = value;
			}
		}

		public virtual bool Next()
		{
			// Ruft die nächste Seite auf. Muss in der davon abgeleiteten Seite überschrieben werden
			return false;
		}

		public virtual bool Previous()
		{
			// Ruft die vorherige Seite auf. Muss in der davon abgeleiteten Seite überschrieben werden
			return false;
		}

		public virtual bool Entfernen()
		{
			// Entfernt das UserControl. Muss in der davon abgeleiteten Seite überschrieben werden
			return false;
		}

		protected void SetButtonNext(string caption, string tooltip)
		{
			// The original caption is captured only on the first call. Later calls still restore
			// the text seen the first time, or the one captured by Init.
			if (btnNextText.Length == 0)
			{
				btnNextText = form.btnNext.Text;
			}
			form.btnNext.Text = caption;
			if (btnNextTooltip.Length == 0)
			{
				btnNextTooltip = form.toolTip1.GetToolTip(form.btnNext);
			}
			form.toolTip1.SetToolTip(form.btnNext, tooltip);
		}

		protected void ResetButtonNext()
		{
			form.btnNext.Text = btnNextText;
			form.toolTip1.SetToolTip(form.btnNext, btnNextTooltip);
		}

		protected void SetButtonPrevious(string caption, string tooltip)
		{
			// The current state is captured on every call. Calling this twice before
			// ResetButtonPrevious restores the first caption set here, not the form's original.
			btnPreviousText = form.btnPrevious.Text;
			form.btnPrevious.Text = caption;
			btnPreviousTooltip = form.toolTip1.GetToolTip(form.btnPrevious);
			form.toolTip1.SetToolTip(form.btnPrevious, tooltip);
		}

		protected void ResetButtonPrevious()
		{
			form.btnPrevious.Text = btnPreviousText;
			form.toolTip1.SetToolTip(form.btnPrevious, btnPreviousTooltip);
		}

		public virtual void Init()
		{
			form.lblHeader.Text = m_Header;
			form.currentPage = this;
			// Re-captures the Next caption each time a page is shown, so ResetButtonNext returns
			// to the caption present at that moment.
			btnNextText = form.btnNext.Text;
		}

		protected void ShowPage(BasisSeite page)
		{
			form.SuspendLayout();
			// The page is removed before the next one is added, and Init runs only after the add.
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(page);
			//-- Init aufrufen, weil die Seite in die Controlliste aufgenommen wird, datt aber nicht sichergestellt ist,
			//-- dass bei der Zuweisung die ganze Initialisierung durchgeführt wird, muss das expressis verbis geschehen
			page.Init();
			form.ResumeLayout();
		}

		protected void ShowEnde(string text)
		{
			form.SuspendLayout();
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(form.pageEnde);
			//-- Init aufrufen, weil die Seite in die Controlliste aufgenommen wird, datt aber nicht sichergestellt ist,
			//-- dass bei der Zuweisung die ganze Initialisierung durchgeführt wird, muss das expressis verbis geschehen
			form.pageEnde.Init();
			// The summary is set after Init so that Init cannot overwrite it.
			form.pageEnde.txtSummary.Text = text;
			form.ResumeLayout();
		}

		protected void ShowEnde(string text, bool mitBrowser)
		{
			form.SuspendLayout();
			form.panelInhalt.Controls.Remove(this);
			form.panelInhalt.Controls.Add(form.pageEnde);
			//-- Init aufrufen, weil die Seite in die Controlliste aufgenommen wird, datt aber nicht sichergestellt ist,
			//-- dass bei der Zuweisung die ganze Initialisierung durchgeführt wird, muss das expressis verbis geschehen
			form.pageEnde.Init();
			if (mitBrowser)
			{
				form.pageEnde.txtSummary.Visible = false;
				form.pageEnde.browser.Visible = true;
				// The text is passed to the browser as UTF-8 bytes. Navigation is disabled after
				// the document is assigned.
				MemoryStream document = new(new UTF8Encoding().GetBytes(text));
				form.pageEnde.browser.DocumentStream = document;
				form.pageEnde.browser.AllowNavigation = false;
			}
			else
			{
				form.pageEnde.txtSummary.Visible = true;
				form.pageEnde.browser.Visible = false;
				form.pageEnde.txtSummary.Text = text;
			}
			form.ResumeLayout();
		}

		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual string Header
		{
			get
			{
				return m_Header;
			}
			set
			{
				m_Header = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual int HelpId
		{
			get
			{
				return m_HelpId;
			}
			set
			{
				m_HelpId = value;
			}
		}

		protected void ShowToolTip(string strText, Control ctl)
		{
			// Default display time is 4000 ms.
			ShowToolTip(strText, ctl, 4000);
		}

		protected void ShowToolTip(string strText, Control ctl, int iDuration)
		{
			try
			{
				// The tooltip is created once per page. An open tooltip is hidden before the next
				// one is shown.
				if (m_ToolTip == null)
				{
					m_ToolTip = new C1SuperTooltip
					{
						RoundedCorners = true,
						UseFading = true
					};
				}
				else
				{
					m_ToolTip.Hide();
				}
				m_ToolTip.Show(strText, ctl, iDuration);
			}
			catch (Exception)
			{
				// irgendwelche Object sind nicht erreichbar
			}
		}

		public void Help()
		{
			try
			{
				// -1 means no topic is set, so the help index opens instead.
				if (m_HelpId != -1)
				{
					FenbeFen.Help.ShowHelp(this, HelpNavigator.TopicId, m_HelpId.ToString());
				}
				else
				{
					FenbeFen.Help.ShowHelp(this, HelpNavigator.Index);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.UeberschriftMeldungen, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// AbstrakteSeite
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "AbstrakteSeite";
			Size = new Size(204, 77);
			ResumeLayout(false);
		}
	}
}
