/*
 * Runs a step-by-step license wizard. The content panel holds the current page, and the Next,
 * Previous, Help, Abort and Remove buttons pass their clicks on to that page. A left panel shows
 * up to five small squares as progress: AnzahlSchritte decides how many are visible, and
 * AktuellerSchritt colors them green for done, yellow for current and red for upcoming. When the
 * form is first shown it copies configuration into the shared program state, prepares the license,
 * decides whether a reset is allowed and prefills contact fields from two text files.
 * Program.retCode decides whether closing the window asks for confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using FenbeFen.Properties;

namespace FenbeFen;

public class FrmMain : Form
{
	/// <summary>
	/// One progress square: its fill color and whether it is painted in that color or in the panel
	/// background.
	/// </summary>
	private class Rect
	{
		public Color Farbe;

		public bool Sichtbar;
	}

	/// <summary>
	/// Target of every button handler; the handlers use it without a null check, so it must be set
	/// before the user can click.
	/// </summary>
	internal BasisSeite currentPage;

	private int anzahlSchritte;

	private int aktuellerSchritt;

	private List<Rect> rechteckListe;

	private Bitmap hintergrund;

	/// <summary>
	/// Set in FrmMain_Shown: true when configuration always allows reset, otherwise only when the
	/// license status is LizenzFehlerhaft.
	/// </summary>
	internal bool resetMoeglich = false;

	internal bool useLicLocation = false;

	internal PageStart pageStart = new PageStart();

	internal PageLizenzAnfordern pageLizenzAnfordern = new PageLizenzAnfordern();

	internal PageLizenzVerwenden pageLizenzVerwenden = new PageLizenzVerwenden();

	internal PageLizenzinformation pageLizenzinformation = new PageLizenzinformation();

	internal PageCodeFestlegen pageCodeFestlegen = new PageCodeFestlegen();

	internal PageKontaktdaten pageKontaktangaben = new PageKontaktdaten();

	internal PageDatenSenden pageDatenSenden = new PageDatenSenden();

	internal PageAktivierung pageAktivierung = new PageAktivierung();

	internal PageEnde pageEnde = new PageEnde();

	internal PageReset pageReset = new PageReset();

	internal string pfadLizenzdatei = "";

	private IContainer components;

	private Panel panelLinks;

	private Panel panelButtons;

	private Button btnHelp;

	internal Button btnNext;

	internal Button btnPrevious;

	private Panel panelTop;

	internal Label lblHeader;

	internal Panel panelInhalt;

	private PictureBox pictureEvdania;

	private Label lblVersion;

	internal ToolTip toolTip1;

	internal Button btnAbort;

	internal Button btnRemove;

	internal Label lblStatus;

	internal int AnzahlSchritte
	{
		get
		{
			return anzahlSchritte;
		}
		set
		{
			// Squares whose zero-based index is below the count become visible, so 3 shows the
			// first three and hides the last two; the redraw then happens at once instead of
			// waiting for a Paint.
			anzahlSchritte = value;
			int index = 0;
			foreach (Rect item in rechteckListe)
			{
				if (index < anzahlSchritte)
				{
					item.Sichtbar = true;
				}
				else
				{
					item.Sichtbar = false;
				}
				index++;
			}
			RedrawStep(panelLinks.CreateGraphics());
		}
	}

	internal int AktuellerSchritt
	{
		get
		{
			return aktuellerSchritt;
		}
		set
		{
			aktuellerSchritt = value;
			// Steps are one-based: with AktuellerSchritt = 3, squares 1 and 2 turn green, square 3
			// yellow, and squares 4 and 5 red, though red squares appear only if AnzahlSchritte
			// made them visible.
			int schritt = 1;
			foreach (Rect item in rechteckListe)
			{
				if (schritt < aktuellerSchritt)
				{
					item.Farbe = Color.Green;
				}
				else
				{
					item.Farbe = ((schritt != aktuellerSchritt) ? Color.Red : Color.Yellow);
				}
				schritt++;
			}
			// Drawing errors are swallowed so the step value still changes; panelLinks_Paint
			// repaints the squares on the next Paint.
			try
			{
				RedrawStep(panelLinks.CreateGraphics());
			}
			catch (Exception)
			{
			}
		}
	}

	public FrmMain()
	{
		InitializeComponent();
		Text = $"{Text} - {Program.configreader.ProgrammBezeichnung}  {Program.configreader.ProgrammVersion}";
		pageStart.Formular = this;
		bool erstes = true;
		hintergrund = new Bitmap(panelLinks.Width, panelLinks.Height - pictureEvdania.Height);
		lblVersion.Text = Help.Version();
		// Exactly five squares are created, and only the first starts visible and green.
		rechteckListe = new List<Rect>(5);
		rechteckListe.Add(new Rect());
		rechteckListe.Add(new Rect());
		rechteckListe.Add(new Rect());
		rechteckListe.Add(new Rect());
		rechteckListe.Add(new Rect());
		foreach (Rect item in rechteckListe)
		{
			if (erstes)
			{
				item.Farbe = Color.Green;
				erstes = false;
				item.Sichtbar = true;
			}
			else
			{
				item.Sichtbar = false;
			}
		}
		panelInhalt.Controls.Add(pageStart);
	}

	private void btnNext_Click(object sender, EventArgs e)
	{
		// The counter moves only when the page accepts the move; the page itself performs the
		// navigation.
		if (currentPage.Next())
		{
			AktuellerSchritt++;
		}
	}

	private void btnAbort_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show(Resources.Abbruch, Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			// Setting 10 before Close makes FormClosing see a value other than -1, so the user is
			// not asked a second time.
			Program.retCode = 10;
			Close();
		}
	}

	private void btnPrevious_Click(object sender, EventArgs e)
	{
		if (currentPage.Previous())
		{
			AktuellerSchritt--;
		}
	}

	private void btnHelp_Click(object sender, EventArgs e)
	{
		currentPage.Help();
	}

	private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
	{
		// -1 means no outcome has been recorded yet: answering No cancels the close, Yes records
		// 10. Other values close without a prompt.
		if (Program.retCode == -1)
		{
			if (MessageBox.Show(Resources.Abbruch, Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				e.Cancel = true;
			}
			else
			{
				Program.retCode = 10;
			}
		}
		else if (Program.retCode == -99)
		{
			e.Cancel = false;
		}
	}

	private void FrmMain_Shown(object sender, EventArgs e)
	{
		// Begin with only the first square visible and marked as current.
		AnzahlSchritte = 1;
		AktuellerSchritt = 1;
		try
		{
			// Language comes from the UI culture's two-letter name. Any exception logs the license
			// path and file, shows the message, sets exit code 12 and closes, so nothing below
			// runs.
			if (Program.configreader != null)
			{
				Program.State.NameLizenzdatei = Program.configreader.NameLizenzdatei;
				Program.State.ProgrammBezeichnung = Program.configreader.ProgrammBezeichnung;
				Program.State.ProgrammVersion = Program.configreader.ProgrammVersion;
				Program.Lizenz.Init(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
				Program.Lizenz.Status = Program.State;
			}
			Program.State.Refresh();
		}
		catch (Exception ex)
		{
			Program.DebugMeldungen.Add("Lizenzpfad: " + Program.State.Lizenzpfad);
			Program.DebugMeldungen.Add("Lizenzdatei: " + Program.State.Lizenzdatei);
			Program.DebugMeldungen.Add(string.Format(Resources.FehlerLizenzDll, ex.Message));
			MessageBox.Show(string.Format(Resources.FehlerLizenzDll, ex.Message), Resources.UeberschriftMeldungen);
			Program.retCode = 12;
			Close();
			return;
		}
		string text = string.Empty;
		// Prepare returns an empty string on success and a localized message otherwise; the
		// message is suppressed when a license reset was requested.
		text = Program.Lizenz.Prepare();
		if (text.Length > 0 && !Program.resetLizenz)
		{
			MessageBox.Show(text, Resources.UeberschriftMeldungen);
			Program.DebugMeldungen.Add(text);
		}
		if (Program.configreader.ResetImmerZulassen)
		{
			resetMoeglich = true;
		}
		else
		{
			resetMoeglich = Program.State.Status == CheckStatus.EStatus.LizenzFehlerhaft;
		}
		pageStart.Init();
		// Lizenzpfad is joined to the file name without a separator, so it must already end with
		// one. The second line is used as the license number only when the first line equals the
		// expected header. Read errors are only logged.
		FileInfo fileInfo = new FileInfo(Program.State.Lizenzpfad + "Lizenznummer.txt");
		if (fileInfo.Exists)
		{
			using StreamReader streamReader = fileInfo.OpenText();
			try
			{
				string kopfzeile = streamReader.ReadLine();
				if (kopfzeile == "EVDANIA Lizenznummer")
				{
					pageKontaktangaben.txtLizenz.Text = streamReader.ReadLine();
				}
			}
			catch (Exception ex2)
			{
				Program.DebugMeldungen.Add("Lizenznummer.txt: " + ex2.Message);
			}
		}
		// The customer file lives in the per-user application data folder. After the header check,
		// the next three lines are read in fixed order: customer number, email, phone.
		FileInfo fileInfo2 = new FileInfo(Application.UserAppDataPath + "\\KundenInfo.txt");
		if (!fileInfo2.Exists)
		{
			return;
		}
		using StreamReader streamReader2 = fileInfo2.OpenText();
		try
		{
			string kopfzeileKunde = streamReader2.ReadLine();
			if (kopfzeileKunde == "EVDANIA Kundeninformation")
			{
				pageKontaktangaben.txtKundennummer.Text = streamReader2.ReadLine();
				pageKontaktangaben.txtEmail.Text = streamReader2.ReadLine();
				pageKontaktangaben.txtTelefon.Text = streamReader2.ReadLine();
			}
		}
		catch (Exception ex3)
		{
			Program.DebugMeldungen.Add("KundenInfo.txt: " + ex3.Message);
		}
	}

	private void RedrawStep(Graphics g)
	{
		// Squares are 10×10 at x 39, starting at y 68 and 50 pixels apart, so the fifth one sits
		// at y 268. Hidden squares are filled with the background color, which erases any earlier
		// drawing.
		int x = 39;
		int y = 68;
		int abstand = 50;
		int width = 10;
		foreach (Rect item in rechteckListe)
		{
			Brush brush = ((!item.Sichtbar) ? new SolidBrush(panelLinks.BackColor) : new SolidBrush(item.Farbe));
			g.FillRectangle(brush, x, y, width, width);
			y += abstand;
		}
	}

	private void panelLinks_Paint(object sender, PaintEventArgs e)
	{
		RedrawStep(e.Graphics);
	}

	private void panelTop_Paint(object sender, PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		Pen pen = new Pen(Color.DarkBlue);
		graphics.DrawLine(pen, 5, 32, 521, 32);
	}

	private void btnRemove_Click(object sender, EventArgs e)
	{
		currentPage.Entfernen();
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
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
		panelLinks = new Panel();
		pictureEvdania = new PictureBox();
		panelButtons = new Panel();
		btnRemove = new Button();
		btnHelp = new Button();
		btnAbort = new Button();
		btnNext = new Button();
		btnPrevious = new Button();
		panelTop = new Panel();
		lblStatus = new Label();
		lblVersion = new Label();
		lblHeader = new Label();
		panelInhalt = new Panel();
		toolTip1 = new ToolTip(components);
		panelLinks.SuspendLayout();
		((ISupportInitialize)pictureEvdania).BeginInit();
		panelButtons.SuspendLayout();
		panelTop.SuspendLayout();
		SuspendLayout();
		panelLinks.BackColor = SystemColors.Control;
		resources.ApplyResources(panelLinks, "panelLinks");
		panelLinks.Controls.Add(pictureEvdania);
		panelLinks.Name = "panelLinks";
		panelLinks.Paint += panelLinks_Paint;
		pictureEvdania.BackColor = SystemColors.Control;
		resources.ApplyResources(pictureEvdania, "pictureEvdania");
		pictureEvdania.Image = Resources.logo_50_86_transp;
		pictureEvdania.Name = "pictureEvdania";
		pictureEvdania.TabStop = false;
		panelButtons.Controls.Add(btnRemove);
		panelButtons.Controls.Add(btnHelp);
		panelButtons.Controls.Add(btnAbort);
		panelButtons.Controls.Add(btnNext);
		panelButtons.Controls.Add(btnPrevious);
		resources.ApplyResources(panelButtons, "panelButtons");
		panelButtons.Name = "panelButtons";
		resources.ApplyResources(btnRemove, "btnRemove");
		btnRemove.Name = "btnRemove";
		toolTip1.SetToolTip(btnRemove, resources.GetString("btnRemove.ToolTip"));
		btnRemove.UseVisualStyleBackColor = true;
		btnRemove.Click += btnRemove_Click;
		resources.ApplyResources(btnHelp, "btnHelp");
		btnHelp.Name = "btnHelp";
		toolTip1.SetToolTip(btnHelp, resources.GetString("btnHelp.ToolTip"));
		btnHelp.UseVisualStyleBackColor = true;
		btnHelp.Click += btnHelp_Click;
		resources.ApplyResources(btnAbort, "btnAbort");
		btnAbort.Name = "btnAbort";
		toolTip1.SetToolTip(btnAbort, resources.GetString("btnAbort.ToolTip"));
		btnAbort.UseVisualStyleBackColor = true;
		btnAbort.Click += btnAbort_Click;
		resources.ApplyResources(btnNext, "btnNext");
		btnNext.Name = "btnNext";
		toolTip1.SetToolTip(btnNext, resources.GetString("btnNext.ToolTip"));
		btnNext.UseVisualStyleBackColor = true;
		btnNext.Click += btnNext_Click;
		resources.ApplyResources(btnPrevious, "btnPrevious");
		btnPrevious.Name = "btnPrevious";
		toolTip1.SetToolTip(btnPrevious, resources.GetString("btnPrevious.ToolTip"));
		btnPrevious.UseVisualStyleBackColor = true;
		btnPrevious.Click += btnPrevious_Click;
		panelTop.Controls.Add(lblStatus);
		panelTop.Controls.Add(lblVersion);
		panelTop.Controls.Add(lblHeader);
		resources.ApplyResources(panelTop, "panelTop");
		panelTop.Name = "panelTop";
		panelTop.Paint += panelTop_Paint;
		resources.ApplyResources(lblStatus, "lblStatus");
		lblStatus.Name = "lblStatus";
		resources.ApplyResources(lblVersion, "lblVersion");
		lblVersion.Name = "lblVersion";
		resources.ApplyResources(lblHeader, "lblHeader");
		lblHeader.Name = "lblHeader";
		resources.ApplyResources(panelInhalt, "panelInhalt");
		panelInhalt.Name = "panelInhalt";
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(panelInhalt);
		Controls.Add(panelTop);
		Controls.Add(panelButtons);
		Controls.Add(panelLinks);
		FormBorderStyle = FormBorderStyle.Fixed3D;
		Name = "FrmMain";
		SizeGripStyle = SizeGripStyle.Hide;
		FormClosing += FrmMain_FormClosing;
		Shown += FrmMain_Shown;
		panelLinks.ResumeLayout(false);
		((ISupportInitialize)pictureEvdania).EndInit();
		panelButtons.ResumeLayout(false);
		panelTop.ResumeLayout(false);
		panelTop.PerformLayout();
		ResumeLayout(false);
	}
}
