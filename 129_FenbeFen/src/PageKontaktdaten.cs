using System.Windows.Forms;

namespace FenbeFen
{
	/// <summary>
	/// Contact page of the licence request: customer number, licence number, telephone and e-mail,
	/// which the send page puts into the request. FrmMain fills the fields from Lizenznummer.txt
	/// and KundenInfo.txt when they exist.
	/// </summary>
	public class PageKontaktdaten : BasisSeite
	{
		private System.ComponentModel.IContainer components = null;

		private Label lblKundennummer;
		private Label lblLizenznummer;
		private Label lblTelefon;
		private Label lblEmail;
		internal TextBox txtKundennummer;
		internal TextBox txtLizenz;
		internal TextBox txtTelefon;
		internal TextBox txtEmail;

		public PageKontaktdaten()
		{
			InitializeComponent();
		}

		public override bool Previous()
		{
			ShowPage(form.pageCodeFestlegen);
			return true;
		}

		public override bool Next()
		{
			ShowPage(form.pageDatenSenden);
			return true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageKontaktdaten));
			lblKundennummer = new Label();
			txtKundennummer = new TextBox();
			lblLizenznummer = new Label();
			txtLizenz = new TextBox();
			lblTelefon = new Label();
			txtTelefon = new TextBox();
			lblEmail = new Label();
			txtEmail = new TextBox();
			SuspendLayout();
			resources.ApplyResources(lblKundennummer, "lblKundennummer");
			lblKundennummer.Name = "lblKundennummer";
			resources.ApplyResources(txtKundennummer, "txtKundennummer");
			txtKundennummer.Name = "txtKundennummer";
			resources.ApplyResources(lblLizenznummer, "lblLizenznummer");
			lblLizenznummer.Name = "lblLizenznummer";
			resources.ApplyResources(txtLizenz, "txtLizenz");
			txtLizenz.Name = "txtLizenz";
			resources.ApplyResources(lblTelefon, "lblTelefon");
			lblTelefon.Name = "lblTelefon";
			resources.ApplyResources(txtTelefon, "txtTelefon");
			txtTelefon.Name = "txtTelefon";
			resources.ApplyResources(lblEmail, "lblEmail");
			lblEmail.Name = "lblEmail";
			resources.ApplyResources(txtEmail, "txtEmail");
			txtEmail.Name = "txtEmail";
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(txtEmail);
			Controls.Add(lblEmail);
			Controls.Add(txtTelefon);
			Controls.Add(lblTelefon);
			Controls.Add(txtLizenz);
			Controls.Add(lblLizenznummer);
			Controls.Add(txtKundennummer);
			Controls.Add(lblKundennummer);
			Header = "Kontaktdaten";
			Name = "PageKontaktdaten";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
