/*
 * A wizard page that reads an activation key, checks that it has the expected shape, and passes it
 * to Program.Lizenz. Prepare, ApplyActivation and Quit are called in that order, and a non-empty
 * error text stops the page. On success the key field is cleared, the Next button's label is
 * restored, and the wizard moves to the license information page.
 */
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FenbeFen
{
	public class PageAktivierung : BasisSeite
	{

		private System.ComponentModel.IContainer components = null;

		private Label label1;
		private TextBox txtActivation;

		public PageAktivierung()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void Init()
		{
			base.Init();
			SetButtonNext(Properties.Resources.Aktivieren, Properties.Resources.TooltipAktivieren);
		}

		public override bool Previous()
		{
			ResetButtonNext();
			ShowPage(form.pageStart);
			return true;
		}

		public override bool Next()
		{
			// The key must be six groups of exactly five word characters joined by hyphens, such
			// as "ABCDE-12345-FGHIJ-67890-KLMNO-PQRST". Anything else is rejected before the
			// license object is touched.
			Regex aktivierungKeyFormat = new Regex(@"^\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}\-\w{5,5}$");
			if(!aktivierungKeyFormat.Match(txtActivation.Text).Success)
			{
				MessageBox.Show(Properties.Resources.IllegalerActivationKey, Properties.Resources.UeberschriftMeldungen);
				return false;
			}

			Program.Lizenz.Prepare();
			string fehlermeldung = Program.Lizenz.ApplyActivation(txtActivation.Text);
			// An empty string from ApplyActivation means the activation succeeded.
			if(fehlermeldung.Length>0)
			{
				MessageBox.Show(fehlermeldung, Properties.Resources.UeberschriftMeldungen);
				return false;
			}
			Program.Lizenz.Quit();

			txtActivation.Text = "";
			ResetButtonNext();
			ShowPage(form.pageLizenzinformation);
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageAktivierung));
			label1 = new Label();
			txtActivation = new TextBox();
			SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// txtActivation
			// 
			resources.ApplyResources(txtActivation, "txtActivation");
			txtActivation.Name = "txtActivation";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(txtActivation);
			Controls.Add(label1);
			HelpId = 1030;
			Name = "PageAktivierung";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
