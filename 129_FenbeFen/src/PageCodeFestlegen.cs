/*
 * A wizard page that sets which kind of installation code to request and generates it. Init reads
 * the request page's network option into netzwerklizenz, which decides the shown controls, the
 * texts and the code numbers used. For a network license, Next first checks the directory,
 * rewrites it to its universal name and records the license location. It then asks for
 * confirmation if a full license already exists there. Next then generates the chosen code and its
 * replacement between Prepare and Quit, stores them in internal fields, and goes on to the contact
 * page.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using C1.Win.SuperTooltip;

namespace FenbeFen
{

	public class PageCodeFestlegen : BasisSeite
	{

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only in Init, from form.pageLizenzAnfordern.rbNetzwerk.
		/// </summary>
		private bool netzwerklizenz = false;
		/// <summary>
		/// The numbers passed to GetInstallationCode, set in Next. Standard gives 2 with
		/// replacement 1 for a single seat, or 5 with replacement 6 for a network. Alternative
		/// swaps each pair.
		/// </summary>
		internal int CodeArt = 0;
		internal int CodeArtErsatz = 0;
		internal string Code;
		internal string CodeErsatz;

		private Label lblNetzwerklizenz;
		internal TextBox txtNetzwerklizenz;
		private Button btnNetzwerklizenz;
		internal RadioButton rbStandardCode;
		internal RadioButton rbAlternativCode;
		private FolderBrowserDialog folderBrowserDialog1;
		private Label lblVorhanden;
		private Button cmdTTdef2;
		private C1.Win.SuperTooltip.C1SuperTooltip c1SuperTooltip1;
		private Label lblHeader;
		private Panel panelCodes;

		public PageCodeFestlegen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override bool Next()
		{
			// The checks run in this order: empty text, then universal-name conversion (which
			// rewrites the text box), then directory existence. The first failure keeps the user
			// on the page.
			if(netzwerklizenz)
			{
				if(txtNetzwerklizenz.Text.Length==0)
				{
					MessageBox.Show(Properties.Resources.NetzwerkpfadEingeben, Properties.Resources.UeberschriftMeldungen);
					return false;
				}

				// UniversellenNamen für UNC liefern:
				if(!CheckNetzwerkPfad())
					return false;

				// Sicherstellen, daß der Pfad gültig ist
				DirectoryInfo dirInfo = new DirectoryInfo(txtNetzwerklizenz.Text);
				if(!dirInfo.Exists)
				{
					MessageBox.Show(string.Format(Properties.Resources.VerzeichnisExistiertNicht, txtNetzwerklizenz.Text), Properties.Resources.UeberschriftMeldungen);
					return false;
				}
			}

			if(rbStandardCode.Checked)
			{
				if(netzwerklizenz)
				{
					CodeArt = 5;
					CodeArtErsatz = 6;
				}
				else
				{
					CodeArt = 2;
					CodeArtErsatz = 1;
				}
			}
			else
			{
				if(netzwerklizenz)
				{
					CodeArt = 6;
					CodeArtErsatz = 5;
				}
				else
				{
					CodeArt = 1;
					CodeArtErsatz = 2;
				}
			}

			// Pfad in die Registry schreiben
			string lickey = Path.Combine(txtNetzwerklizenz.Text, Program.configreader.NameLizenzdatei);
			// A failure to record the location aborts before any code is generated.
			if(netzwerklizenz)
			{
				try
				{
					Program.State.WriteLicLocation(lickey, true);
				}
				catch(Exception ex)
				{
					MessageBox.Show(string.Format(Properties.Resources.FehlerLicLocation, ex.Message), Properties.Resources.UeberschriftMeldungen);
					return false;
				}
			}

			// Nachfragen, falls Lizenzwechsel.
			if(lblVorhanden.Visible)
				if(MessageBox.Show(string.Format(Properties.Resources.Lizenzwechsel, lickey), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo)==DialogResult.No)
					return false;


			// Installationscode generieren
			Program.Lizenz.Prepare();
			// Only the main code is tested. An empty result counts as failure, and the message
			// shows the CodeArt number that was requested.
			Code = Program.Lizenz.GetInstallationCode(CodeArt);
			CodeErsatz = Program.Lizenz.GetInstallationCode(CodeArtErsatz);
			if(Code.Length==0)
			{
				MessageBox.Show(string.Format(Properties.Resources.CodeBestimmungFehlerhaft, CodeArt), Properties.Resources.UeberschriftMeldungen);
				return false;
			}
			Program.Lizenz.Quit();

			ShowPage(form.pageKontaktangaben);
			return true;
		}

		public override bool Previous()
		{
			// When the configuration allows only single-seat licenses, the request page is skipped
			// in both directions.
			if(!Program.configreader.NurEinzelplatz)
				ShowPage(form.pageLizenzAnfordern);
			else
				ShowPage(form.pageStart);
			return true;
		}

		public override void Init()
		{
			base.Init();
			// This is re-read every time the page is shown, so a changed choice on the request
			// page takes effect here.
			netzwerklizenz = form.pageLizenzAnfordern.rbNetzwerk.Checked;
			lblNetzwerklizenz.Visible = netzwerklizenz;
			txtNetzwerklizenz.Visible = netzwerklizenz;
			btnNetzwerklizenz.Visible = netzwerklizenz;
			rbStandardCode.Enabled = true;
			rbAlternativCode.Enabled = true;
			cmdTTdef2.Enabled = true;

			if(netzwerklizenz)
			{
				rbStandardCode.Text = Properties.Resources.CodeNetzwerkStandard;
				rbAlternativCode.Text = Properties.Resources.CodeNetzwerkAlternativ;
				lblHeader.Text = Properties.Resources.HeaderCodeFestlegenNetz;
				// The network controls sit at the label's spot, so in network mode the code panel
				// is moved 60 pixels below it. In single-seat mode the controls are hidden and the
				// panel takes their place.
				panelCodes.Location = new Point(lblNetzwerklizenz.Location.X, lblNetzwerklizenz.Location.Y + 60);
			}
			else
			{
				rbStandardCode.Text = Properties.Resources.CodeEinzelplatzStandard;
				rbAlternativCode.Text = Properties.Resources.CodeEinzelplatzAlternativ;
				lblHeader.Text = Properties.Resources.HeaderCodeFestlegenEinzel;
				panelCodes.Location = lblNetzwerklizenz.Location;
			}

			if(netzwerklizenz)
			{
				txtNetzwerklizenz.Text = Program.State.ReadNetzwerkDirectory();
				// The handler is not attached to the TextChanged event in InitializeComponent.
				// This direct call is therefore what refreshes the radio buttons and lblVorhanden
				// for the stored directory.
				txtNetzwerklizenz_TextChanged(this, null);
			}
		}

		// UniversellenNamen für UNC liefern:
		private bool CheckNetzwerkPfad()
		{
			try
			{
				// Any exception from the conversion is treated as "not a network path", and the
				// text is left as typed.
				txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(txtNetzwerklizenz.Text, true);
			}
			catch(Exception)
			{
				MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, txtNetzwerklizenz.Text), Properties.Resources.UeberschriftMeldungen);
				return false;
			}
			return true;
		}

		private void txtNetzwerklizenz_TextChanged(object sender, EventArgs e)
		{
			// The radio buttons are re-enabled only for an existing directory. lblVorhanden is
			// shown only when the license file exists and CheckLizenzstatus reports it as not
			// Demo. Every other case hides it.
			if(txtNetzwerklizenz.Text.Length>0)
			{
				if(Directory.Exists(txtNetzwerklizenz.Text))
				{
					rbAlternativCode.Enabled = true;
					rbStandardCode.Enabled = true;
					// Prüfen, ob im angegebenen Verzeichnis schon ein Lizenz vorhanden ist
					string licpath = txtNetzwerklizenz.Text + "\\" + Program.configreader.NameLizenzdatei;
					if(File.Exists(licpath))
					{
						if(!Program.Lizenz.CheckLizenzstatus(licpath).Demo)
						{
							// Im angegebenen Netzwerkpfad gibt es schon eine Lizenz.
							lblVorhanden.Visible=true;
							return;
						}
					}
					lblVorhanden.Visible=false;
					return;
				}
			}
			lblVorhanden.Visible=false;
		}

		private void btnNetzwerklizenz_Click(object sender, EventArgs e)
		{
			if(folderBrowserDialog1.ShowDialog()==DialogResult.OK)
			{
				// UniversellenNamen für UNC liefern:
				try
				{
					// If the conversion throws, the text box keeps its previous value and only a
					// message is shown.
					txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(folderBrowserDialog1.SelectedPath, true);
				}
				catch(Exception)
				{
					MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, folderBrowserDialog1.SelectedPath), Properties.Resources.UeberschriftMeldungen);
				}
			}
		}

		private void txtNetzwerklizenz_DragOver(object sender, DragEventArgs e)
		{
			// The Link effect is offered only for file drops onto an enabled text box whose source
			// allows linking. Otherwise the effect stays as the event supplied it.
			if(e.Data.GetDataPresent(DataFormats.FileDrop) && txtNetzwerklizenz.Enabled && (e.AllowedEffect & DragDropEffects.Link)!=0)
			{
				e.Effect = DragDropEffects.Link;
			}
		}

		private void txtNetzwerklizenz_DragDrop(object sender, DragEventArgs e)
		{
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				var data = e.Data.GetData(DataFormats.FileDrop);
				var names = (string[]) data;
				// UniversellenNamen für UNC liefern:
				try
				{
					// Only the first dropped item is used, and only when it is a directory.
					// Dropped files are ignored.
					if(Directory.Exists(names[0]))
						txtNetzwerklizenz.Text = CheckStatus.GetUniversalName(names[0], true);
				}
				catch(Exception)
				{
					MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, names[0]), Properties.Resources.UeberschriftMeldungen);
				}
			}
		}

		private void cmdTTdef2_MouseHover(object sender, EventArgs e)
		{
			if(!netzwerklizenz)
				ShowToolTip(Properties.Resources.PageCodeFestlegenTTNotebook, cmdTTdef2);
			else
			{
                ShowToolTip(Properties.Resources.PageCodeFestlegenTTNetz, cmdTTdef2);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// c1SuperTooltip1 is created with components as its container, so it is disposed
				// here.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageCodeFestlegen));
			folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			c1SuperTooltip1 = new C1.Win.SuperTooltip.C1SuperTooltip(components);
			cmdTTdef2 = new System.Windows.Forms.Button();
			lblVorhanden = new System.Windows.Forms.Label();
			rbAlternativCode = new System.Windows.Forms.RadioButton();
			rbStandardCode = new System.Windows.Forms.RadioButton();
			btnNetzwerklizenz = new System.Windows.Forms.Button();
			txtNetzwerklizenz = new System.Windows.Forms.TextBox();
			lblNetzwerklizenz = new System.Windows.Forms.Label();
			lblHeader = new System.Windows.Forms.Label();
			panelCodes = new System.Windows.Forms.Panel();
			panelCodes.SuspendLayout();
			SuspendLayout();
			// 
			// folderBrowserDialog1
			// 
			folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// c1SuperTooltip1
			// 
			c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
			c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			// 
			// cmdTTdef2
			// 
			cmdTTdef2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(cmdTTdef2, "cmdTTdef2");
			cmdTTdef2.Name = "cmdTTdef2";
			cmdTTdef2.UseVisualStyleBackColor = true;
			cmdTTdef2.MouseHover += new System.EventHandler(cmdTTdef2_MouseHover);
			// 
			// lblVorhanden
			// 
			resources.ApplyResources(lblVorhanden, "lblVorhanden");
			lblVorhanden.Name = "lblVorhanden";
			// 
			// rbAlternativCode
			// 
			resources.ApplyResources(rbAlternativCode, "rbAlternativCode");
			rbAlternativCode.Name = "rbAlternativCode";
			rbAlternativCode.TabStop = true;
			rbAlternativCode.UseVisualStyleBackColor = true;
			// 
			// rbStandardCode
			// 
			resources.ApplyResources(rbStandardCode, "rbStandardCode");
			rbStandardCode.Checked = true;
			rbStandardCode.Name = "rbStandardCode";
			rbStandardCode.TabStop = true;
			rbStandardCode.UseVisualStyleBackColor = true;
			// 
			// btnNetzwerklizenz
			// 
			resources.ApplyResources(btnNetzwerklizenz, "btnNetzwerklizenz");
			btnNetzwerklizenz.Name = "btnNetzwerklizenz";
			btnNetzwerklizenz.UseVisualStyleBackColor = true;
			btnNetzwerklizenz.Click += new System.EventHandler(btnNetzwerklizenz_Click);
			// 
			// txtNetzwerklizenz
			// 
			txtNetzwerklizenz.AllowDrop = true;
			resources.ApplyResources(txtNetzwerklizenz, "txtNetzwerklizenz");
			txtNetzwerklizenz.Name = "txtNetzwerklizenz";
			txtNetzwerklizenz.DragDrop += new System.Windows.Forms.DragEventHandler(txtNetzwerklizenz_DragDrop);
			txtNetzwerklizenz.DragOver += new System.Windows.Forms.DragEventHandler(txtNetzwerklizenz_DragOver);
			// 
			// lblNetzwerklizenz
			// 
			resources.ApplyResources(lblNetzwerklizenz, "lblNetzwerklizenz");
			lblNetzwerklizenz.Name = "lblNetzwerklizenz";
			// 
			// lblHeader
			// 
			resources.ApplyResources(lblHeader, "lblHeader");
			lblHeader.Name = "lblHeader";
			// 
			// panelCodes
			// 
			panelCodes.Controls.Add(rbStandardCode);
			panelCodes.Controls.Add(cmdTTdef2);
			panelCodes.Controls.Add(rbAlternativCode);
			resources.ApplyResources(panelCodes, "panelCodes");
			panelCodes.Name = "panelCodes";
			// 
			// PageCodeFestlegen
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelCodes);
			Controls.Add(lblHeader);
			Controls.Add(lblVorhanden);
			Controls.Add(btnNetzwerklizenz);
			Controls.Add(txtNetzwerklizenz);
			Controls.Add(lblNetzwerklizenz);
			HelpId = 1012;
			Name = "PageCodeFestlegen";
			panelCodes.ResumeLayout(false);
			panelCodes.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
