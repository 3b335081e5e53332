/*
 * Lets the user build a table that maps heights of a Hoehenmodell to colours and hands it back as
 * a HoehenmodellColorLUT. A palette in colorList is drawn as a strip in pictureBox1, and
 * CreateSteps splits the model's exaggerated height range into grid rows that each hold a palette
 * index and a from/to height. The palette can be replaced from the gradient stops of an SVG file,
 * which redraws the strip and rebuilds the rows. On render, each row is copied into a new LUT,
 * whose lookup methods return the colour of the first range that holds a height.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
	/// <summary>
	/// Description of FrmHoehenmodellRender.
	/// </summary>
	public class FrmHoehenmodellRender : Form
	{
		/// <summary>
		/// Width in pixels of each palette entry in the 254-pixel strip, found by integer division:
		/// 127 colours give 2 pixels each, filling all 254, while 100 colours also give 2 and leave
		/// the right 54 pixels blank.
		/// </summary>
		private int pixelPerColor;
		/// <summary>
		/// Truncated to int; the designer sets its minimum to 1. CreateSteps multiplies both the
		/// minimum height and the height range by it.
		/// </summary>
		public int UeberhoehungsFaktor { get { return (int)numericUpDown1.Value; } }

		/// <summary>
		/// Set by the constructor before Init runs, because CreateSteps reads its HoehenmodellZMin
		/// and HoehenmodellDeltaZ.
		/// </summary>
		private Hoehenmodell _hoehenmodell;

		/// <summary>
		/// The palette that row colour indexes point into. It must not be empty when the strip is
		/// drawn or the rows are built, since both divide by its count.
		/// </summary>
		List<Color> colorList = new List<Color>();


		/// <summary>
		/// Replaced on every render click and read by the caller once the dialog returns OK.
		/// </summary>
		public HoehenmodellColorLUT lut = new HoehenmodellColorLUT();

		PictureBox pictureBox1;
		DataGridView dataGridView1;
		Button button1;
		private Button btnRender;
		private Button btnHelp;
		Button btnCancel;
		private NumericUpDown numericUpDown1;
		private Label label1;
		private Button button5;
		private Label label2;
		private Label label3;
		private Label label4;
		private NumericUpDown numericUpDown2;
		private DataGridViewTextBoxColumn Farbindex;
		private DataGridViewTextBoxColumn VonHoehe;
		private DataGridViewTextBoxColumn BisWert;
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#region Windows Forms Designer generated code
		/// <summary>
		/// The model is stored before Init, which builds the first rows from it.
		/// </summary>
		public FrmHoehenmodellRender(Hoehenmodell hoehenmodell)
		{
			_hoehenmodell = hoehenmodell;
			InitializeComponent();
			Init();
		}


		/// <summary>
		/// Redraws the strip from the current palette into a fresh bitmap of fixed width, whatever
		/// the colour count.
		/// </summary>
		private void InitFromRgb()
		{
			Bitmap bitmap = new Bitmap(254, 36);
			pixelPerColor = 254 / colorList.Count;
			int offs = 0;
			foreach (Color cl in colorList)
			{
				FillRect(offs++ * pixelPerColor, pixelPerColor, bitmap, cl);
			}
			pictureBox1.Image = bitmap;
		}

		/// <summary>
		/// Loads the built-in palette of 127 entries, most of them listed twice in a row, draws the
		/// strip and builds the rows for the step count shown in numericUpDown2.
		/// </summary>
		private void Init()
		{
			colorList.Add(Color.FromArgb(255,112,153, 89));
			colorList.Add(Color.FromArgb(255, 112,153, 89));
			colorList.Add(Color.FromArgb(255, 116,156, 92));
			colorList.Add(Color.FromArgb(255, 116,156, 92));
			colorList.Add(Color.FromArgb(255, 121,161, 95));
			colorList.Add(Color.FromArgb(255, 121,161, 95));
			colorList.Add(Color.FromArgb(255, 125,163, 98));
			colorList.Add(Color.FromArgb(255, 125,163, 98));
			colorList.Add(Color.FromArgb(255, 129,168,101));
			colorList.Add(Color.FromArgb(255, 129,168,101));
			colorList.Add(Color.FromArgb(255, 132,171,103));
			colorList.Add(Color.FromArgb(255, 132,171,103));
			colorList.Add(Color.FromArgb(255, 138,176,107));
			colorList.Add(Color.FromArgb(255, 138,176,107));
			colorList.Add(Color.FromArgb(255, 141,179,109));
			colorList.Add(Color.FromArgb(255, 141,179,109));
			colorList.Add(Color.FromArgb(255, 146,184,114));
			colorList.Add(Color.FromArgb(255, 146,184,114));
			colorList.Add(Color.FromArgb(255, 152,189,117));
			colorList.Add(Color.FromArgb(255, 152,189,117));
			colorList.Add(Color.FromArgb(255, 155,191,119));
			colorList.Add(Color.FromArgb(255, 155,191,119));
			colorList.Add(Color.FromArgb(255, 161,196,124));
			colorList.Add(Color.FromArgb(255, 161,196,124));
			colorList.Add(Color.FromArgb(255, 163,199,125));
			colorList.Add(Color.FromArgb(255, 163,199,125));
			colorList.Add(Color.FromArgb(255, 170,204,131));
			colorList.Add(Color.FromArgb(255, 170,204,131));
			colorList.Add(Color.FromArgb(255, 175,209,134));
			colorList.Add(Color.FromArgb(255, 175,209,134));
			colorList.Add(Color.FromArgb(255, 177,212,135));
			colorList.Add(Color.FromArgb(255, 177,212,135));
			colorList.Add(Color.FromArgb(255, 184,217,141));
			colorList.Add(Color.FromArgb(255, 184,217,141));
			colorList.Add(Color.FromArgb(255, 187,219,143));
			colorList.Add(Color.FromArgb(255, 187,219,143));
			colorList.Add(Color.FromArgb(255, 193,224,146));
			colorList.Add(Color.FromArgb(255, 193,224,146));
			colorList.Add(Color.FromArgb(255, 198,230,151));
			colorList.Add(Color.FromArgb(255, 198,230,151));
			colorList.Add(Color.FromArgb(255, 202,232,153));
			colorList.Add(Color.FromArgb(255, 202,232,153));
			colorList.Add(Color.FromArgb(255, 208,237,157));
			colorList.Add(Color.FromArgb(255, 208,237,157));
			colorList.Add(Color.FromArgb(255, 210,237,157));
			colorList.Add(Color.FromArgb(255, 210,237,157));
			colorList.Add(Color.FromArgb(255, 212,237,154));
			colorList.Add(Color.FromArgb(255, 212,237,154));/* 2 */
			colorList.Add(Color.FromArgb(255, 215,237,154));
			colorList.Add(Color.FromArgb(255, 215,237,154));
			colorList.Add(Color.FromArgb(255, 217,237,152));
			colorList.Add(Color.FromArgb(255, 217,237,152));
			colorList.Add(Color.FromArgb(255, 220,237,152));
			colorList.Add(Color.FromArgb(255, 220,237,152));
			colorList.Add(Color.FromArgb(255, 224,237,149));
			colorList.Add(Color.FromArgb(255, 224,237,149));
			colorList.Add(Color.FromArgb(255, 227,237,149));
			colorList.Add(Color.FromArgb(255, 227,237,149));
			colorList.Add(Color.FromArgb(255, 228,237,147));
			colorList.Add(Color.FromArgb(255, 228,237,147));
			colorList.Add(Color.FromArgb(255, 233,237,147));
			colorList.Add(Color.FromArgb(255, 233,237,147));
			colorList.Add(Color.FromArgb(255, 236,237,145));
			colorList.Add(Color.FromArgb(255, 236,237,145));
			colorList.Add(Color.FromArgb(255, 240,238,144));
			colorList.Add(Color.FromArgb(255, 240,238,144));
			colorList.Add(Color.FromArgb(255, 240,235,144));
			colorList.Add(Color.FromArgb(255, 240,235,144));
			colorList.Add(Color.FromArgb(255, 240,232,141));
			colorList.Add(Color.FromArgb(255, 240,232,141));
			colorList.Add(Color.FromArgb(255, 240,228,141));
			colorList.Add(Color.FromArgb(255, 240,228,141));
			colorList.Add(Color.FromArgb(255, 240,225,139));
			colorList.Add(Color.FromArgb(255, 240,225,139));
			colorList.Add(Color.FromArgb(255, 240,221,139));
			colorList.Add(Color.FromArgb(255, 240,221,139));
			colorList.Add(Color.FromArgb(255, 240,216,137));
			colorList.Add(Color.FromArgb(255, 240,216,137));

			colorList.Add(Color.FromArgb(255, 240,212,137));/* 4 */
			colorList.Add(Color.FromArgb(255, 240,212,137));
			colorList.Add(Color.FromArgb(255, 240,210,134));
			colorList.Add(Color.FromArgb(255, 240,210,134));
			colorList.Add(Color.FromArgb(255, 240,205,134));
			colorList.Add(Color.FromArgb(255, 240,205,134));
			colorList.Add(Color.FromArgb(255, 240,203,134));
			colorList.Add(Color.FromArgb(255, 240,203,134));
			colorList.Add(Color.FromArgb(255, 237,197,133));
			colorList.Add(Color.FromArgb(255, 237,197,133));
			colorList.Add(Color.FromArgb(255, 232,191,130));
			colorList.Add(Color.FromArgb(255, 232,191,130));
			colorList.Add(Color.FromArgb(255, 230,188,131));
			colorList.Add(Color.FromArgb(255, 230,188,131));
			colorList.Add(Color.FromArgb(255, 227,183,129));
			colorList.Add(Color.FromArgb(255, 227,183,129));
			colorList.Add(Color.FromArgb(255, 224,180,130));
			colorList.Add(Color.FromArgb(255, 224,180,130));
			colorList.Add(Color.FromArgb(255, 219,173,127));
			colorList.Add(Color.FromArgb(255, 219,173,127));
			colorList.Add(Color.FromArgb(255, 217,170,126));
			colorList.Add(Color.FromArgb(255, 217,170,126));
			colorList.Add(Color.FromArgb(255, 214,166,126));
			colorList.Add(Color.FromArgb(255, 214,166,126));
			colorList.Add(Color.FromArgb(255, 212,162,125));
			colorList.Add(Color.FromArgb(255, 212,162,125));
			colorList.Add(Color.FromArgb(255, 207,158,124));
			colorList.Add(Color.FromArgb(255, 207,158,124));
			colorList.Add(Color.FromArgb(255, 204,154,122));
			colorList.Add(Color.FromArgb(255, 204,154,122));
			colorList.Add(Color.FromArgb(255, 201,150,121));
			colorList.Add(Color.FromArgb(255, 201,150,121));
			colorList.Add(Color.FromArgb(255, 196,145,120));
			colorList.Add(Color.FromArgb(255, 196,145,120));
			colorList.Add(Color.FromArgb(255, 194,142,118));
			colorList.Add(Color.FromArgb(255, 194,142,118));
			colorList.Add(Color.FromArgb(255, 191,139,117));
			colorList.Add(Color.FromArgb(255, 191,139,117));
			colorList.Add(Color.FromArgb(255, 189,136,117));
			colorList.Add(Color.FromArgb(255, 189,136,117));

			colorList.Add(Color.FromArgb(255, 184,131,114));/* 6 */
			colorList.Add(Color.FromArgb(255, 184,131,114));
			colorList.Add(Color.FromArgb(255, 181,129,114));
			colorList.Add(Color.FromArgb(255, 181,129,114));
			colorList.Add(Color.FromArgb(255, 179,126,112));
			colorList.Add(Color.FromArgb(255, 179,126,112));
			colorList.Add(Color.FromArgb(255, 176,123,111));
			colorList.Add(Color.FromArgb(255, 176,123,111));
			colorList.Add(Color.FromArgb(255, 176,123,111));

			// Same drawing as InitFromRgb; with these 127 colours each entry gets 2 pixels.
			Bitmap bitmap = new Bitmap(254, 36);
			pixelPerColor = 254 / colorList.Count;
			int offs = 0;
			foreach (Color cl in colorList)
			{
				FillRect(offs++ * pixelPerColor, pixelPerColor, bitmap, cl);
			}
			pictureBox1.Image = bitmap;

			CreateSteps((int)numericUpDown2.Value);
		}
		/// <summary>
		/// Rebuilds every row from scratch, so colour indexes edited by hand are lost. Example:
		/// ZMin 100, DeltaZ 50, factor 1, 5 steps give rows 100–110, 110.01–120, 120.01–130,
		/// 130.01–140 and 140.01–150.
		/// </summary>
		private void CreateSteps(int stepNum)
		{
			dataGridView1.Rows.Clear();
			if (stepNum < 1)
				return;

			double von = _hoehenmodell.HoehenmodellZMin*UeberhoehungsFaktor;
			double dz = (_hoehenmodell.HoehenmodellDeltaZ * UeberhoehungsFaktor);
			double schritt;
			// The division is done on ints before widening, so 127 colours and 5 steps give 25,
			// not 25.4, and rows use indexes 0, 25, 50, 75 and 100. With more steps than colours
			// it is 0 and every row gets the first colour.
			double lutschritt = colorList.Count / stepNum; // Schrittweite des LUT

			schritt = dz / stepNum;
			for (int i = 0; i < stepNum; i++)
			{
				if (i == 0)
				{
					AddRow(0, Math.Round(von, 2), Math.Round(von + schritt, 2));
				}
				else if (i == stepNum - 1)
				{
					// The previous end is read from the Tag, which holds the stored double rather
					// than the text formatted with N2.
					DataGridViewRow row = GetRow(i - 1);
					double dbl = GetVonBisForRow(row).Item2;
					// The last row ends exactly at the top of the exaggerated range, so rounding
					// carried through earlier rows cannot cut off the highest heights.
					AddRow((int)(lutschritt * i), Math.Round(dbl + 0.01, 2), Math.Round(von + _hoehenmodell.HoehenmodellDeltaZ * UeberhoehungsFaktor, 2));
				}
				else
				{
					DataGridViewRow row = GetRow(i - 1);
					double dbl = GetVonBisForRow(row).Item2;
					// Each row starts 0.01 above the previous end. Because the LUT rounds heights
					// to 2 decimals before comparing, neighbouring ranges never share a value.
					AddRow((int)(lutschritt * i), Math.Round(dbl + 0.01, 2), Math.Round(dbl + schritt, 2));
				}
			}
		}
		/// <summary>
		/// Stores the heights both as cell values, which the render step reads, and as Tags, which
		/// CreateSteps reads. The indexer throws if colorIdx is outside the palette.
		/// </summary>
		private void AddRow(int colorIdx, double von, double bis)
		{
			int rowIdx = dataGridView1.Rows.Add(colorIdx, von, bis);
			dataGridView1.Rows[rowIdx].Cells[1].Tag = von;
			dataGridView1.Rows[rowIdx].Cells[2].Tag = bis;
			dataGridView1.Rows[rowIdx].DefaultCellStyle.BackColor = colorList[colorIdx];
		}
		private DataGridViewRow GetRow(int idx)
		{
			return dataGridView1.Rows[idx];
		}
		/// <summary>
		/// The casts only succeed for rows made by AddRow, whose Tags are boxed doubles.
		/// </summary>
		private Tuple<double, double> GetVonBisForRow(DataGridViewRow row)
		{
			return new Tuple<double, double>((double)row.Cells[1].Tag, (double)row.Cells[2].Tag);
		}

		/// <summary>
		/// Colours a vertical band from xOffset up to, but not including, xOffset + width over the
		/// full bitmap height. SetPixel throws if the band passes the bitmap's right edge.
		/// </summary>
		private void FillRect(int xOffset, int width, Bitmap bmp, Color color)
		{
			for (int iy = 0; iy < bmp.Height; iy++)
				for (int ix = xOffset; ix < xOffset + width; ix++)
					bmp.SetPixel(ix, iy, color);
		}

		/// <summary>
		/// Loads a new palette from the stop-color attributes of an SVG linear gradient, taking the
		/// stops in document order.
		/// </summary>
		void Button1Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "SVG Gradient |*.svg";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				XmlSchema schema = new XmlSchema();
				// XPath 1.0 only matches namespaced elements through a prefix, so "def" is bound
				// to the SVG namespace here and in nsmgr below.
				schema.Namespaces.Add("def", "http://www.w3.org/2000/svg");
				settings.Schemas.Add(schema);
				XmlReader reader = XmlReader.Create(openFileDialog.FileName, settings);
				XmlDocument doc = new XmlDocument();
				var nsmgr = new XmlNamespaceManager(doc.NameTable);
				nsmgr.AddNamespace("def", "http://www.w3.org/2000/svg");
				doc.Schemas.Add(schema);
				doc.Load(reader);
				// Search through doc for desired element
				XmlNodeList nList = doc.SelectNodes("/def:svg/def:g/def:defs/def:linearGradient/*/@stop-color", nsmgr);
				// The path only matches a gradient inside svg, then g, then defs; a file with any
				// other layout ends here with the format message.
				if (nList == null || nList.Count == 0)
				{
					MessageBox.Show(Resources.UngueltigesFormat);
					return;
				}
				// Colours are gathered in a separate list so one bad stop leaves colorList
				// untouched.
				var newColors = new List<Color>();
				try
				{
					foreach (XmlNode xn in nList)
					{
						// Expects stop-color in the form "rgb(r,g,b)". Substring drops the leading
						// "rgb(" and the trailing ")", so "rgb(10,20,30)" becomes "10,20,30". Any
						// other form is rejected and the current scale is kept.
						var col = xn.Value.Substring(4, xn.Value.Length - 4 - 1).Split(',');
						// A non-numeric part makes Int32.Parse throw, fewer than three parts gives
						// an index error, and a component outside 0–255 makes Color.FromArgb
						// throw; the catch below handles all of them.
						newColors.Add(Color.FromArgb(255, Int32.Parse(col[0]), Int32.Parse(col[1]), Int32.Parse(col[2])));
					}
				}
				catch (Exception)
				{
					MessageBox.Show(Resources.UngueltigesFormat);
					return;
				}
				// The rows are rebuilt after the swap because old colour indexes may not exist in
				// the new palette.
				colorList.Clear();
				dataGridView1.Rows.Clear();
				colorList.AddRange(newColors);
				InitFromRgb();
				CreateSteps((int)numericUpDown2.Value);
			}
		}


		/// <summary>
		/// With no rows, a render gives an empty LUT in which every lookup returns the fallback
		/// colour.
		/// </summary>
		void Button5Click(object sender, EventArgs e)
		{
			dataGridView1.Rows.Clear();
		}

		/// <summary>
		/// Builds the LUT in row order, which is also the order the lookup tries ranges, so the
		/// first matching row wins.
		/// </summary>
		void BtnRenderClick(object sender, EventArgs e)
		{
			lut = new HoehenmodellColorLUT();

			for (int i = 0; i < dataGridView1.Rows.Count; i++)
			{
				var row = dataGridView1.Rows[i];
				// Cell 0 holds the colour index, a boxed int from AddRow or text after an edit.
				// Cells 1 and 2 hold boxed doubles.
				int color;
				// An invalid index ends the click without setting DialogResult, so the dialog
				// stays open.
				if (!Int32.TryParse(Convert.ToString(row.Cells[0].Value), out color) || color < 0 || color >= colorList.Count)
				{
					MessageBox.Show(Resources.UngueltigesFormat);
					return;
				}
				lut.AddColor(colorList[color]);
				// The colour and the step are appended as a pair, so index i in both LUT lists
				// belongs to grid row i.
				lut.AddColorstep(0, (double)row.Cells[1].Value, (double)row.Cells[2].Value);
			}
			// Setting DialogResult closes the modal dialog, and the caller then reads lut.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// btnCancel also has DialogResult.Cancel set by the designer, so a modal caller sees
		/// Cancel.
		/// </summary>
		void BtnCancelClick(object sender, EventArgs e)
		{
			Close();
		}
		void Label1Click(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// A new exaggeration factor moves every height, so the rows are rebuilt and hand edits are
		/// lost.
		/// </summary>
		void NumericUpDown1ValueChanged(object sender, EventArgs e)
		{
			CreateSteps((int)numericUpDown2.Value);
		}
		void NumericUpDown2ValueChanged(object sender, EventArgs e)
		{
			CreateSteps((int)numericUpDown2.Value);
		}

		void BtnHelpClick(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHoehenmodellRender);
		}

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout, texts and positions come from the form's resources. Only the colour index column
		/// can be edited; the two height columns are read-only, so their values stay the doubles
		/// AddRow stored.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHoehenmodellRender));
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			this.pictureBox1 = new PictureBox();
			this.dataGridView1 = new DataGridView();
			this.Farbindex = new DataGridViewTextBoxColumn();
			this.VonHoehe = new DataGridViewTextBoxColumn();
			this.BisWert = new DataGridViewTextBoxColumn();
			this.button1 = new Button();
			this.btnRender = new Button();
			this.btnHelp = new Button();
			this.btnCancel = new Button();
			this.numericUpDown1 = new NumericUpDown();
			this.label1 = new Label();
			this.button5 = new Button();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.numericUpDown2 = new NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = SystemColors.ButtonFace;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
				this.Farbindex,
				this.VonHoehe,
				this.BisWert});
			resources.ApplyResources(this.dataGridView1, "dataGridView1");
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			// 
			// Farbindex
			// 
			this.Farbindex.Frozen = true;
			resources.ApplyResources(this.Farbindex, "Farbindex");
			this.Farbindex.Name = "Farbindex";
			this.Farbindex.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// VonHoehe
			// 
			dataGridViewCellStyle1.Format = "N2";
			dataGridViewCellStyle1.NullValue = null;
			this.VonHoehe.DefaultCellStyle = dataGridViewCellStyle1;
			this.VonHoehe.Frozen = true;
			resources.ApplyResources(this.VonHoehe, "VonHoehe");
			this.VonHoehe.Name = "VonHoehe";
			this.VonHoehe.ReadOnly = true;
			this.VonHoehe.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// BisWert
			// 
			dataGridViewCellStyle2.Format = "N2";
			dataGridViewCellStyle2.NullValue = null;
			this.BisWert.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.BisWert, "BisWert");
			this.BisWert.Name = "BisWert";
			this.BisWert.ReadOnly = true;
			this.BisWert.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1Click);
			// 
			// btnRender
			// 
			resources.ApplyResources(this.btnRender, "btnRender");
			this.btnRender.Name = "btnRender";
			this.btnRender.UseVisualStyleBackColor = true;
			this.btnRender.Click += new EventHandler(this.BtnRenderClick);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.BtnHelpClick);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.BtnCancelClick);
			// 
			// numericUpDown1
			// 
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown1.ValueChanged += new EventHandler(this.NumericUpDown1ValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.label1.Click += new EventHandler(this.Label1Click);
			// 
			// button5
			// 
			resources.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.Button5Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// numericUpDown2
			// 
			resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Value = new decimal(new int[] {
				5,
				0,
				0,
				0});
			this.numericUpDown2.ValueChanged += new EventHandler(this.NumericUpDown2ValueChanged);
			// 
			// FrmHoehenmodellRender
			// 
			this.AcceptButton = this.btnRender;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnRender);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.pictureBox1);
			this.Name = "FrmHoehenmodellRender";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}


	/// <summary>
	/// Color Lookup Table for the Hoehenmodell
	/// </summary>
	public class HoehenmodellColorLUT
	{
		public List<Tuple<Tuple<double, double>, Color>> ColorLUT1;

		/// <summary>
		/// _colors and _colorssteps are parallel lists; entry i of one belongs with entry i of the
		/// other.
		/// </summary>
		private List<Color> _colors = new List<Color>();
		private List<Tuple<double, double>> _colorssteps = new List<Tuple<double, double>>();

		public void AddColor(Color color)
		{
			_colors.Add(color);
		}
		public void AddColorstep(int colornum, double von, double bis)
		{
			_colorssteps.Add(new Tuple<double, double>(von, bis));
		}

		/// <summary>
		/// Rounds the height to 2 decimals and scans ranges with both ends inclusive. With the rows
		/// 100–110 and 110.01–120, 110.004 rounds to 110.00 and gets the first colour, while
		/// 110.006 rounds to 110.01 and gets the second. A value below or above every range falls
		/// through.
		/// </summary>
		public Color GetColorForValue(double value)
		{
			int i = 0;
			foreach (Tuple<double, double> step in _colorssteps)
			{
				if (Math.Round(value, 2) <= step.Item2 && Math.Round(value, 2) >= step.Item1)
				{
					break;
				}
				i++;
			}
			// The scan ends with i equal to the number of ranges when nothing matched; the form
			// adds colours and ranges in pairs, so that count equals _colors.Count.
			if (i == _colors.Count)
				return Color.DeepPink;
			return _colors[i];
		}
		/// <summary>
		/// Same lookup as GetColorForValue, but it returns the colour packed as 0xAARRGGBB, with
		/// its own fixed value when no range matches.
		/// </summary>
		public uint GetColorUintForValue(double value)
		{
			int i = 0;
			foreach (Tuple<double, double> step in _colorssteps)
			{
				var val = Math.Round(value, 2);
				if (val <= step.Item2 && val >= step.Item1)
				{
					break;
				}
				i++;
			}
			if (i == _colors.Count)
				return 0xffff69b4;
			// Example: A 255, R 16, G 32, B 48 pack to 0xFF102030. The int result is negative once
			// A is 128 or more, and the uint cast keeps the same 32 bits.
			return (uint)(_colors[i].A << 24 | _colors[i].R << 16 | _colors[i].G << 8 | _colors[i].B);
		}
	}
}
