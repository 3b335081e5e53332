/*
 * Adds a global ToolTipOpened handler that rewrites GIPS ribbon tooltips when they open. The
 * handler takes the id from the last bracketed part of the tooltip text, keeps only ids with the
 * gips_ or evdania_ prefix, and looks up the matching GipsRibbonCommand. A RibbonToolTip gets its
 * command, short text and an expanded panel, while a plain string tooltip gets only the short
 * text.
 */
using System;
using System.IO;
using Autodesk.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Replaces tooltips of ribbon items whose id begins with gips_ or evdania_ by text from the
    /// supplied command list.
    /// </summary>
    internal class GipsRibbonTooltip
    {
        GipsRibbonCommands commands;
        /// <summary>
        /// Images are loaded from startUpPath + "Images\\" by plain concatenation, so startUpPath
        /// must end with a directory separator.
        /// </summary>
        string startUpPath = "";

        public GipsRibbonTooltip(GipsRibbonCommands cmds, string startUpPath)
        {
            commands = cmds;
            this.startUpPath = startUpPath;
        }

        public void AppendToolTip()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Every AppendToolTip call subscribes another handler to
            // ComponentManager.ToolTipOpened, so it should be called once.
            Editor editor = acDoc.Editor; Autodesk.Windows.ComponentManager.ToolTipOpened +=
         new EventHandler((object s, EventArgs e) =>
         {
             Autodesk.Internal.Windows.ToolTip tt = s as Autodesk.Internal.Windows.ToolTip;
             if (tt != null)
             {

                 RibbonToolTip rtt = tt.Content as RibbonToolTip;
                 if (rtt != null)
                 {


                     // Only string content is examined; a RibbonToolTip with any other content is
                     // left unchanged.
                     string content = rtt.Content as string;
                     if (content != null)
                     {
                         // The Macro is stored in round brackets
                         string id = GetGipsId(content);
                         if (StartsWithPrefix(id))
                         {

                             // The prefix test ignores case, but Find compares ids exactly and
                             // takes the first command whose Id matches.
                             GipsRibbonCommand command = commands.GipsRibbonCommand.Find(c => c.Id == id);
                             if (command != null)
                             {
                                 SetRibbonToolTip(rtt, command);
                             }
                         }
                     }



                 }
                 else if (tt.Content is string)
                 {
                     // Plain string tooltips have no expanded area, so only the short text Contend
                     // replaces them.
                     string content = (string)tt.Content;
                     string id = GetGipsId(content);
                     if (StartsWithPrefix(id))
                     {
                         GipsRibbonCommand command = commands.GipsRibbonCommand.Find(c => c.Id == id);
                         if (command != null)
                         {
                             tt.Content = command.Contend;
                         }
                     }
                 }

             }
         });


        }

        private bool StartsWithPrefix(string content)
        {
            // Lower-cased before comparing, so GIPS_ and Evdania_ match as well.
            return (content.ToLower().StartsWith("gips_") | content.ToLower().StartsWith("evdania_"));
        }

        /// <summary>
        /// Example: "Linie zeichnen (gips_line)" gives start 15 and end 25, so Substring(16, 9)
        /// returns "gips_line". Text that does not end with ")" gives "", which fails the prefix
        /// test. Text with ")" but no "(" gives start -1, so the id is everything before the ")".
        /// </summary>
        private string GetGipsId(string contend)
        {
            string id = "";
            contend = contend.Trim();
            if (contend.EndsWith(")"))
            {
                int start = contend.LastIndexOf("(");
                int end = contend.LastIndexOf(")");
                id = contend.Substring(start + 1, end - start - 1);
                id = id.Trim();
            }
            return id;
        }

        private void SetRibbonToolTip(RibbonToolTip rtt, GipsRibbonCommand ribbonCommand)
        {
            Image image = null;

            // The RibbonToolTip has a couple of different
            // properties we need to populate.
            rtt.Command = ribbonCommand.Command;
            rtt.Content = ribbonCommand.Contend;

            // Only commands with ExpandedContend get an expanded panel, stacked in the order
            // Text1, image, Text2 and the help label.
            if (ribbonCommand.ExpandedContend != null)
            {
                // As the expanded content, we'll create
                // a panel with texts, an optional image and a help label
                StackPanel sp = new StackPanel();
                if (ribbonCommand.ExpandedContend.Text1 != null)
                {
                    TextBlock tblExpTxt = new TextBlock();
                    tblExpTxt.Text = ribbonCommand.ExpandedContend.Text1;
                    sp.Children.Add(tblExpTxt);
                }
                if (ribbonCommand.ExpandedContend.Image != null)
                {
                    string path = startUpPath + "Images\\" + ribbonCommand.ExpandedContend.Image;
                    if (File.Exists(path))
                    {

                        image = new Image();
                        BitmapImage tooltftLogo = new BitmapImage();
                        tooltftLogo.BeginInit();
                        tooltftLogo.UriSource = new Uri(path);
                        tooltftLogo.EndInit();
                        image.Source = tooltftLogo;
                        sp.Children.Add(image);
                    }
                    else
                    {
                        // A missing image file shows this message box each time the tooltip opens.
                        MessageBox.Show("File " + path + " doesn't exist.");
                    }
                }
                if (ribbonCommand.ExpandedContend.Text2 != null)
                {
                    TextBlock tblExpTxt = new TextBlock();
                    tblExpTxt.Text = ribbonCommand.ExpandedContend.Text2;
                    sp.Children.Add(tblExpTxt);
                }
                // The "GIPS-Hilfe" label is always appended to the panel in blue, with no click
                // handling attached here.
                TextBlock tblHilfe = new TextBlock();
                tblHilfe.Text = "GIPS-Hilfe";
                tblHilfe.Foreground = Brushes.Blue;
                sp.Children.Add(tblHilfe);

                rtt.ExpandedContent = sp;

            }

        }
    }
}
