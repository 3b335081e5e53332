using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Evdania.Basestructures;
using Teigha.Geometry;
using System.Runtime.InteropServices;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Utility class to fetch coordinates for Brx
    /// </summary>
    public class FrmGetCoords : Form
    {
        public EventHandler eventhandler;
        public Form window;
        public double? xCoord, yCoord;

        private IContainer components;
        private Button button1;

        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmGetCoords()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Start method gets called when the Button is clicked
        /// It creats a result args object and gets the current editor
        /// </summary>
        public void Start()
        {
            TransactionResultArgs Args = new TransactionResultArgs();

            var ed = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptPointOptions pr = new PromptPointOptions(
                "\n" + Evdania.Gips.Acad.Properties.Resources.PositionFuerPunktWaehlen);
            //set up the point result values and dialog window
            if (xCoord.HasValue && yCoord.HasValue)
            {
                // Only when both coordinates are set, the previous point becomes the base point at
                // z 0, so the prompt draws a rubber band from it.
                pr.BasePoint = new Point3d(xCoord.Value, yCoord.Value, 0);
                pr.UseBasePoint = true;
            }

            PromptPointResult ppr = null;
            // Lets the editor take the pick while this form is open; ended before the caller gets
            // focus back.
            EditorUserInteraction  uia =
                Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.StartUserInteraction(this);
            // Moves keyboard focus to the main CAD window so input reaches the prompt.
            SetFocus(Bricscad.ApplicationServices.Application.MainWindow.Handle);
            ppr = ed.GetPoint(pr);
            uia.End();
            window?.Focus();

            //set arg values
            Args.OK = ppr.Status == PromptStatus.OK;
            if (Args.OK)
            {
                // ToString uses the current culture: 12.5 and 3 give "12.5;3" or "12,5;3"
                // depending on the decimal separator.
                Args.TransactionResult = ppr.Value.X.ToString() + ";" + ppr.Value.Y.ToString() ;
                Args.xWert = ppr.Value.X;
                Args.yWert = ppr.Value.Y;
            }

            // Also raised on cancel, with OK false and no coordinates.
            if (eventhandler != null)
                eventhandler(this, Args);
        }

        /// <summary>
        /// Actions/Methods to run when a button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Start blocks until the pick ends, so closing and showing the caller happen
            // afterwards.
            Start();
            this.Close();
            window?.Show();
        }

        /// <summary>
        /// Actions/methods to run on Form and init form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            //autoadjust form
            this.Size = button1.Size;
            //hide the window while point is chosen by the user
            window?.Hide();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGetCoords));
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = SystemColors.Control;
            this.button1.ForeColor = Color.Blue;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FrmGetCoords
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.button1);
            this.ForeColor = SystemColors.ControlText;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmGetCoords";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
    }
}
