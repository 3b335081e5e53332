/*
 * Provides a sorted drop-down-list combo box of hatch pattern names. The container constructor
 * fills it from GetHatchPatternsFromFile, which reads pattern names out of default.pat in the
 * folder of the MENUNAME system variable. It then selects the first item and widens the drop-down
 * to the longest name. The parameterless constructor only applies the style settings and leaves
 * the list empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evdania.Acad;
using Bricscad.ApplicationServices;
using Application = Bricscad.ApplicationServices.Application;
using ComboBox = System.Windows.Forms.ComboBox;

namespace Evdania.Acad
{
    /// <summary>
    /// Diese Klasse stellt eine Combobox dar
    /// </summary>
    public class HatchComboBox : ComboBox
    {
        private IContainer components = null;
        /// <summary>
        /// Konstructor
        /// </summary>
        public HatchComboBox()
        {
            InitializeComponent();
        }

        //Konstructor
        public HatchComboBox(IContainer container)
        {
            // Adding itself to the container lets the container dispose the combo box along with
            // its other components.
            container.Add(this);

            InitializeComponent();
            FillComboBox(Application.DocumentManager.MdiActiveDocument);

            // Sorted is set in InitializeComponent before filling, so this selects the first name
            // in sort order; an empty list leaves nothing selected.
            if (this.Items.Count > 0)
                SelectedItem = this.Items[0];

            DropDownWidthAnpassen();
        }

        private List<string> GetHatchPatterns()
        {
            var result = new List<string>();

            result = GetHatchPatternsFromFile();

            return result;

        }

        /// <summary>
        /// Static, so the pattern list can be read without creating a combo box.
        /// </summary>
        public static List<string> GetHatchPatternsFromFile()
        {

            List<string> result = new List<string>();

            // MENUNAME holds a path; everything up to and including its last backslash is wrapped
            // in a FileInfo so that its Directory can be searched.
            string GipsCadMgdPath = ((string)Application.GetSystemVariable("MENUNAME")).ToString();
            FileInfo DiGipsCadMgd = new FileInfo(GipsCadMgdPath.Substring(0, GipsCadMgdPath.LastIndexOf("\\") + 1));
            if (DiGipsCadMgd.Directory != null)
            {
                // Only a file named exactly default.pat in that folder is read.
                foreach (FileInfo file in DiGipsCadMgd.Directory.GetFiles("default.pat"))
                {
                    using (StreamReader sr = File.OpenText((file.FullName)))
                    {
                    string line = sr.ReadLine();
                    // A read error ends reading of that file, and the names collected so far are
                    // kept.
                    try
                    {
                        do
                        {
                            // Pattern header lines start with '*'. Splitting on '*' and ',' leaves
                            // an empty first part, so index 1 is the name; for example,
                            // *BRICK,text gives BRICK.
                            if (!String.IsNullOrEmpty(line) && line.StartsWith("*"))
                            {
                                char[] delimiterChars = { '*', ',' };
                                line = line.Split(delimiterChars)[1];
                                result.Add(line);
                            }
                            line = sr.ReadLine();
                        }
                        while (sr.EndOfStream == false);
                    }
                    catch (Exception)
                    {
                    }
                    }
                }
            }
            return result;
        }

        public void FillComboBox(Document doc)
        {
            foreach (string sTyp in GetHatchPatterns())
            {
                this.Items.Add(sTyp);
            }
        }

        /// <summary>
        /// Diese methode berechnet die breite der Dropdown box
        /// </summary>
        private void DropDownWidthAnpassen()
        {
            // The drop-down width is the widest item text, measured in the control's font, plus 10
            // pixels. A widest name of 93.6 gives 93 + 10 = 103, and an empty list gives 10.
            Graphics g = this.CreateGraphics();
            float newWidth;
            float oldWidth = 0;
            foreach (object objlTypes in this.Items)
            {
                newWidth = g.MeasureString((string)objlTypes, this.Font).Width;
                if (newWidth > oldWidth)
                    oldWidth = newWidth;
            }
            DropDownWidth = (int)oldWidth + 10;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// initialisiert die combobox
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Sorted = true;
            this.ResumeLayout(false);
        }
    }
}
