using System;
using Evdania.Gui.Forms;
using System.Windows.Forms;

using Gips.Interface;
#if !noAcad
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
#endif
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    class GipsOiHelp
    {
        private static Form secretHelpParentWindow;
        private static string helpfile;

        public static Form SecretHelpParentWindow
        {
            get {
                if (secretHelpParentWindow == null)
                {
                    secretHelpParentWindow = new Form();
                }
                return secretHelpParentWindow;
            }
        }

        public static string HelpFile
        {
            get { return helpfile; }
            set { helpfile = value; }
        }

        public static void ShowHelp(ResultBuffer args)
        {
            if (args == null)
            {
                return;
            }
            TypedValue[] tva = args.AsArray();

            if (tva == null)
            {
                return;
            }

            string sname = "";
            if (tva.Length != 2)
            {
                return;
            }
            if (tva[0].TypeCode == (int)LispDataType.Text)
            {
                sname = tva[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(sname))
            {
                return;
            }

            if (sname == "helpfile")
            {
                if (tva[1].TypeCode == (int)LispDataType.Text)
                {
                    sname = tva[1].Value as string;
                    HelpFile = sname;
                    return;
                }
            }
            if (sname == "context" && (tva[1].TypeCode == (int)LispDataType.Int32 || tva[1].TypeCode == (int)LispDataType.Int16))
            {
                if (EvdaniaHelp.CallExecutable) EvdaniaHelp.ShowHelp(HelpFile, HelpNavigator.TopicId, tva[1].Value.ToString());
                else Help.ShowHelp(SecretHelpParentWindow, HelpFile, HelpNavigator.TopicId, tva[1].Value.ToString());
                return;
            }
            if (sname == "inhalt")
            {
                if (EvdaniaHelp.CallExecutable) EvdaniaHelp.ShowHelp(HelpFile, HelpNavigator.TableOfContents, "");
                else Help.ShowHelp(SecretHelpParentWindow, HelpFile, HelpNavigator.TableOfContents);
                return;
            }
        }
    }
}
