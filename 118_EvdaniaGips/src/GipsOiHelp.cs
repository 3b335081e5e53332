/*
 * Shows help for object-interface calls through static state shared by all callers. A ("helpfile",
 * path) call stores the help file path. Later ("context", topic id) and ("inhalt", any value)
 * calls open that file at a topic or at its table of contents. EvdaniaHelp.CallExecutable decides
 * whether display goes through EvdaniaHelp.ShowHelp or through WinForms Help.ShowHelp with a
 * lazily created parent form.
 */
using System;
using System.Windows.Forms;

using Teigha.DatabaseServices;
using Teigha.Runtime;

using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    class GipsOiHelp
    {
        /// <summary>
        /// Created on first access to SecretHelpParentWindow and reused afterwards; this code never
        /// shows it.
        /// </summary>
        private static Form secretHelpParentWindow;

        public static Form SecretHelpParentWindow
        {
            get
            {
                if (secretHelpParentWindow == null)
                {
                    secretHelpParentWindow = new Form();
                }
                return secretHelpParentWindow;
            }
        }


        /// <summary>
        /// Stays null until a "helpfile" call sets it, so "context" or "inhalt" calls made before
        /// that pass a null path.
        /// </summary>
        static string helpfile;
        public static string HelpFile
        {
            get { return helpfile; }
            set { helpfile = value; }
        }


        /// <summary>
        /// Needs exactly two values with a text command first; anything else returns silently, as
        /// do unknown commands. For "inhalt" the second value must be present but is not used.
        /// </summary>
        public static void ShowHelp(ResultBuffer args)
        {
            if (args == null) return;
            TypedValue[] values = args.AsArray();
            if (values == null) return;

            string what = "";
            if (values.Length != 2) return;

            if (values[0].TypeCode == (int)LispDataType.Text)
            {
                what = values[0].Value as string;
            }
            if (string.IsNullOrWhiteSpace(what)) return;

            switch (what)
            {
                case ("helpfile"):
                    {
                        if (values[1].TypeCode == (int)LispDataType.Text)
                            HelpFile = what = values[1].Value as string;
                        break;
                    }
                case ("context"):
                    {
                        // The topic id may be Int16 or Int32 and is passed on as its string form,
                        // so 42 becomes "42"; any other type does nothing.
                        if (values[1].TypeCode == (int)LispDataType.Int32 ||
                            values[1].TypeCode == (int)LispDataType.Int16)
                        {
                                      if (EvdaniaHelp.CallExecutable)
                                      {
                          Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(HelpFile, HelpNavigator.TopicId, values[1].Value.ToString());
                                      }
                                      else
                                      {
                                          Help.ShowHelp(SecretHelpParentWindow, HelpFile, HelpNavigator.TopicId, values[1].Value.ToString());
                                      }
                        }
                        break;
                    }
                case ("inhalt"):
                    {
                                if (EvdaniaHelp.CallExecutable)
                                {
                                    // The executable route takes an empty topic string for the
                                    // table of contents.
                                    Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(HelpFile, HelpNavigator.TableOfContents, "");
                                }
                                else
                                {
                                    Help.ShowHelp(SecretHelpParentWindow, HelpFile, HelpNavigator.TableOfContents);
                                }
                        break;
                    }
            }
        }
    }
}
