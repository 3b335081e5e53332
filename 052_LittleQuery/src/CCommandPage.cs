/*
 * Builds a tab page whose only content is a multiline, non-wrapping command text box that fills
 * the page, with its font size taken from the application settings.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LittleQuery.Properties;

namespace LittleQuery
{

    class CCommandPage : TabPage
    {
        private TextBox txtCommand;

        public CCommandPage(String caption) : base(caption)
        {
            this.txtCommand = new TextBox();
            // AcceptsReturn and AcceptsTab keep Enter and Tab inside the box as text, so they do
            // not trigger a form's accept button or move focus.
            this.txtCommand.AcceptsReturn = true;
            this.txtCommand.AcceptsTab = true;
            this.txtCommand.AllowDrop = true;
            this.txtCommand.Dock = DockStyle.Fill;
            this.txtCommand.Font = new Font("Courier New", Settings.Default.FontSize, FontStyle.Regular, GraphicsUnit.Point,
               0);
            this.txtCommand.Location = new System.Drawing.Point(3, 3);
            this.txtCommand.Margin = new Padding(20);
            this.txtCommand.Multiline = true;
            this.txtCommand.Name = caption;
            this.txtCommand.ScrollBars = ScrollBars.Both;
            this.txtCommand.Size = new System.Drawing.Size(973, 172);
            this.txtCommand.TabIndex = 1;
            this.txtCommand.WordWrap = false;
            Controls.Add(this.txtCommand);
        }
    }
}
