/*
 * Registers BricsCAD commands that each forward a typed command name to one handler on a shared
 * MenuStarter, so the commands act like clicks on the program's own menus. Most commands run their
 * body inside a delegate passed to ResourceSwitcher.Use, first ask GipsManager.Manager whether a
 * project exists, and return silently when it does not. Some commands also stop early when
 * gips_Commands.DisableInGipsLight(true) returns true. Handlers receive either the class's static
 * sender and e fields or explicit nulls, never a real event source. A few commands set manager
 * state before the handler runs, and the help, licence and support commands skip the project check
 * altogether.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Teigha.Runtime;

namespace Evdania.Gips
{
    public class Evdania_Commands
    {
        /// <summary>
        /// Shared by every handler call that passes sender; being public and static, any code may
        /// set it, and every later command then forwards that value to its handler.
        /// </summary>
        public static object sender;
        /// <summary>
        /// Paired with sender and forwarded the same way; the commands never build their own
        /// EventArgs, so handlers get whatever this field holds at call time.
        /// </summary>
        public static EventArgs e;

        /// <summary>
        /// BricsCAD registers the string in the attribute as the command name; the method name
        /// plays no part, which is why a method name may differ from the command it serves.
        /// </summary>
        [CommandMethod("evdania_FileImportNetz")]
        public static void evdania_FileImportNetz()
        {
            // All work runs inside the delegate handed to ResourceSwitcher.Use, so any setup it
            // does around the call covers the import and the zoom together.
            ResourceSwitcher.Use(() =>
            {
                // Without a project the command ends here, before any saving or importing; this is
                // the same guard most other commands use.
                if (!GipsManager.Manager.CheckProjectExists()) { return; }
                // With a demo licence the project is saved first; with any other licence the
                // import starts straight away without this save.
                if (LizenzManager.Instance.IsDemo)
                {
                    GipsManager.Manager.SaveProject();
                }
                // Runs in both licence cases, after the optional save, so the saved project never
                // includes the data from this import.
                GipsManager.Manager.PostprocessedNetzimport();

                if (GipsManager.Manager != null)
                {
                    // Zooms to the net only after the import call has returned, so the view fits
                    // the freshly imported network.
                    GipsManager.Manager.ZoomNet();
                }
            });
        }

        [CommandMethod("evdania_FileImportHysPar")]
        public static void evdania_FileImportHysPar() => ResourceSwitcher.Use(() =>
        {
            // The usual pattern: the menu handler runs only when a project exists; otherwise the
            // command does nothing and reports nothing itself.
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportHysPar_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportExtPar")]
        public static void evdania_FileImportExtPar() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportExtPar_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportZebPar")]
        public static void evdania_FileImportZebPar() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportZebPar_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportSonderprofil")]
        public static void evdania_FileImportSonderprofil() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportSonderprofil_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportRegendatei")]
        public static void evdania_FileImportRegendatei() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportRegendatei_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportKostra")]
        public static void evdania_FileImportKostra() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportKostra_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileImportLZHB")]
        public static void evdania_FileImportLZHB() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileImportLZHB_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportMDB")]
        public static void evdania_FileExportMDB() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportMDB_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportNetzdatei")]
        public static void evdania_FileExportNetzdatei() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportNetzdatei_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportIsybau96K")]
        public static void evdania_FileExportIsybau96K() => ResourceSwitcher.Use(() =>
        {
            // The edition check comes before the project check, so in the light edition
            // CheckProjectExists is never called and the export handler never runs.
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportIsybau96K_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportIsy2006")]
        public static void evdania_FileExportIsy2006() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportIsy2006_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportIsy2013")]
        public static void evdania_FileExportIsy2013() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportIsy2013_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportIsy2017")]
        public static void evdania_FileExportIsy2017() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportIsy2017_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportIsy2024")]
        public static void evdania_FileExportIsy2024() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportIsy2024_Click(sender, e);
            }
        });

        /// <summary>
        /// Unlike its neighbours, this command calls the handler directly rather than inside
        /// ResourceSwitcher.Use, so whatever that wrapper sets up does not apply here.
        /// </summary>
        [CommandMethod("evdania_ExportTeilnetzAusGruppe")]
        public static void evdania_ExportTeilnetzAusGruppe() 
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                // The command name speaks of a partial net from a group, while the handler called
                // is the group export menu handler.
                starter.mnuFileExportGruppeIdbf_Click(sender, e);
            }
        }

        [CommandMethod("evdania_FileExportSWMM")]
        public static void evdania_FileExportSWMM() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportSWMM_Click(sender, e);
            }
        });


        [CommandMethod("evdania_FileExportSonderprofildatei")]
        public static void evdania_FileExportSonderprofildatei() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportSonderprofildatei_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportSonderprofilMDB")]
        public static void evdania_FileExportSonderprofilMDB() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportSonderprofilMDB_Click(sender, e);
            }
        });
        [CommandMethod("evdania_FileExportRegen")]
        public static void evdania_FileExportRegen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportRegen_Click(sender, e);
            }
        });
        [CommandMethod("evdania_FileExportLZHB")]
        public static void evdania_FileExportLZHB() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportLZHB_Click(sender, e);
            }
        });

        [CommandMethod("evdania_FileExportSchachtkoordinaten")]
        public static void evdania_FileExportSchachtkoordinaten() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuFileExportSchachtkoordinaten_Click(sender, e);
            }
        });

        /// <summary>
        /// UsePickSet lets the command see objects the user selected before starting it, so a
        /// multiple assignment can act on an existing selection.
        /// </summary>
        [CommandMethod("evdania_Mehrfachzuweisung", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public static void evdania_Mehrfachzuweisung() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                // Copies the viewer manager's current database list into a static property of
                // GipsRechenlaufDO before the handler runs, so the handler works on the list as it
                // stands at this moment.
                GipsRechenlaufDO.ViewerDatabaseList = GipsManager.Manager.ViewerManager.DatabaseList;
                // Set before the handler call, so the handler finds the modeless flag already on
                // when it opens its window.
                GipsManager.Manager.ShowModeless = true;
                starter.mnuMehrfachzuweisung_Click(sender, e);
            }
        });

        [CommandMethod("evdania_NetzansichtSuchen")]
        public static void evdania_NetzansichtSuchen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuNetzansichtSuchen_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AbflussKonzParameterAssistent")]
        public static void evdania_AbflussKonzParameterAssistent() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAbflussKonzParameterAssistent_Click(sender, e);
            }
        });

        /// <summary>
        /// Users type evdania_AssistentAbflussparameter; the differing method name has no effect on
        /// the command that is registered.
        /// </summary>
        [CommandMethod("evdania_AssistentAbflussparameter")]
        public static void evdania_ssistentAbflussparameter() => ResourceSwitcher.Use(() =>
        {
            // The light-edition gate runs first here as well, so in that edition the project check
            // is skipped entirely.
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentAbflussparameter_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentBodenklassen")]
        public static void evdania_AssistentBodenklassen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentBodenklassen_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentZeitschritt")]
        public static void evdania_AssistentZeitschritt() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentZeitschritt_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentFlaechen")]
        public static void evdania_AssistentFlaechen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentFlaechen_Click(sender, e);
            }
        });

        [CommandMethod("evdania_assisstentFliesszeit")]
        public static void evdania_assisstentFliesszeit()
        {
            // Here the edition check runs before and outside ResourceSwitcher.Use, and no project
            // check follows, so the assistant opens whenever the edition allows it, with or
            // without a project.
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            ResourceSwitcher.Use(() =>
            {
                starter.mnuAssistentFliesszeit(sender, e);
            });
        }

        [CommandMethod("evdania_AssistentenIndiKonzept")]
        public static void evdania_AssistentenIndiKonzept() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentenIndiKonzept_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentenKanalvolumen")]
        public static void evdania_AssistentenKanalvolumen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentKanalvolumen_Click(sender, e);
            }
        });

        /// <summary>
        /// UsePickSet lets the transformation assistant pick up objects that were selected before
        /// the command started.
        /// </summary>
        [CommandMethod("evdania_AssistentKoordTransform", CommandFlags.UsePickSet)]
        public static void evdania_AssistentKoordTransform()=> ResourceSwitcher.Use(() =>
        {
            // Checked before the project, as in the other gated assistants.
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentKoordTransform_Click(sender, e);
            }
        });

        [CommandMethod("evdania_ModellregenAssist")]
        public static void evdania_ModellregenAssist() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuModellregenAssist_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentSubnetz")]
        public static void evdania_AssistentSubnetz() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentSubnetz_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentEinzeleinleiter")]
        public static void evdania_AssistentEinzeleinleiter() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentEinzeleinleiter_Click(sender, e);
            }
        });

        [CommandMethod("evdania_assistentenEELZuordnung")]
        public static void evdania_assistentenEELZuordnung() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentEinzeleinleiterZuordnung_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentGruppen")]
        public static void evdania_AssistentGruppen() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                // The handler name uses a lowercase click suffix, unlike its neighbours; it is
                // still the group assistant's handler.
                starter.mnuAssistentGruppen_click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentVerdunstung")]
        public static void evdania_AssistentVerdunstung() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentVerdunstung_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentZeitmuster")]
        public static void evdania_AssistentZeitmuster() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentZeitmuster_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentWerkzeuge")]
        public static void evdania_AssistentWerkzeuge() => ResourceSwitcher.Use(() =>
        {
            if (gips_Commands.DisableInGipsLight(true)) { return; }
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuAssistentWerkzeuge_Click(sender, e);
            }
        });

        [CommandMethod("evdania_AssistentenTWEinzugsgebiet")]
        public static void evdania_AssistentenTWEinzugsgebiet() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                // The command refers to a catchment assistant and calls the handler of the same
                // name without the TW prefix.
                starter.mnuAssistentEinzugsgebiet_Click(sender, e);
            }
        });

        [CommandMethod("evdania_ExtrasMeldungen")]
        public static void evdania_ExtrasMeldungen() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuExtrasMeldungen_Click(sender, e);
            }
        });

        [CommandMethod("evdania_Uebersicht")]
        public static void evdania_Uebersicht() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuUebersicht_Click(sender, e);
            }
        });

        [CommandMethod("evdania_ExtrasPapierkorb")]
        public static void evdania_ExtrasPapierkorb() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuExtrasPapierkorb_Click(sender, e);
            }
        });

        [CommandMethod("evdania_ExtrasProblembericht")]
        public static void evdania_ExtrasProblembericht() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                starter.mnuExtrasProblembericht_Click(sender, e);
            }
        });

        /// <summary>
        /// Licence, help and homepage commands have no project check, so they also work when no
        /// project is open.
        /// </summary>
        [CommandMethod("evdania_ExtrasLizenzassistent")]
        public static void evdania_ExtrasLizenzassistent() => ResourceSwitcher.Use(() =>
        {
            starter.mnuExtrasLizenzassistent_Click(sender, e);
        });

        [CommandMethod("evdania_HilfeInhalt")]
        public static void evdania_HilfeInhalt() => ResourceSwitcher.Use(() =>
        {
            starter.mnuHilfeInhalt_Click(sender, e);
        });

        [CommandMethod("evdania_HilfeIndex")]
        public static void evdania_HilfeIndex() => ResourceSwitcher.Use(() =>
        {
            starter.mnuHilfeIndex_Click(sender, e);
        });

        [CommandMethod("evdania_HilfeSuchen")]
        public static void evdania_HilfeSuchen() => ResourceSwitcher.Use(() =>
        {
            starter.mnuHilfeSuchen_Click(sender, e);
        });

        [CommandMethod("evdania_HilfeHomepage")]
        public static void evdania_HilfeHomepage() => ResourceSwitcher.Use(() =>
        {
            starter.mnuHilfeHomepage_Click(sender, e);
        });

        [CommandMethod("evdania_HilfeRegendaten")]
        public static void evdania_HilfeRegendaten() => ResourceSwitcher.Use(() =>
        {
            starter.mnuHilfeRegendaten_Click(sender, e);
        });

        [CommandMethod("evdania_Einfaerben")]
        public static void evdania_Einfaerben() => ResourceSwitcher.Use(() =>
        {
            // Calls the manager directly instead of a menu handler and has no project check, so
            // the colouring form can open with no project loaded.
            GipsManager.Manager.ShowFrmEinfaerben();
        });

        [CommandMethod("evdania_AuswahlNachFarbe")]
        public static void evdania_AuswahlNachFarbe() => ResourceSwitcher.Use(() =>
        {
            // The && short-circuits: CheckNetzansichtActive is called only when a project exists,
            // and the handler runs only when both checks pass.
            if (GipsManager.Manager.CheckProjectExists() && GipsManager.Manager.CheckNetzansichtActive())
            {
                starter.mnuNetzansichtAuswahlNachFarbe_Click(sender, e);
            }
        });

        [CommandMethod("evdania_ExtrasModellpruefung")]
        public static void evdania_ExtrasModellpruefung() => ResourceSwitcher.Use(() =>
        {
            if (GipsManager.Manager.CheckProjectExists())
            {
                // This handler takes no arguments, so the static sender and e fields play no part
                // in this command.
                starter.mnuExtrasModellprüfung_Click();
            }
        });

		/// <summary>
		/// Calls the same handler as evdania_AbflussKonzParameterAssistent, but is also blocked in
		/// the light edition. Here the project check comes first, so a user without a project hears
		/// about the missing project before the edition.
		/// </summary>
		[CommandMethod("evdania_AbflusskonzparaGeomAssistent")]
		public static void evdania_AbflusskonzparaGeomAssistent()=> ResourceSwitcher.Use(() =>
		{
			if (GipsManager.Manager.CheckProjectExists() && !gips_Commands.DisableInGipsLight(true)) 
			{ 
				starter.mnuAbflussKonzParameterAssistent_Click(sender, e); 
			}
		});

		[CommandMethod("evdania_supportMail")]
		public static void evdania_supportMail()=> ResourceSwitcher.Use(() =>
		{
			// Builds the support mail helper from the assembly that contains this class;
			// GetExecutingAssembly below also resolves to that assembly, since the lambda is
			// compiled into it.
			SupportMail supportMail = new SupportMail(System.Reflection.Assembly.GetAssembly(typeof(Evdania_Commands)));
			// Reads the host's _Vernum system variable through the BricsCAD application API and
			// passes it on as text, so the mail records the CAD host version beside the plug-in's
			// assembly name.
			string verNum = Bricscad.ApplicationServices.Application.GetSystemVariable("_Vernum").ToString();
			// Start receives the target address, the product enum value for this product, the
			// plug-in assembly's short name and the host version read above, in that order.
			supportMail.Start("support@vendor.example", Evdania.Util.Core.Enums.E_Produkt.Gips, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, verNum);
		});
		/// <summary>
		/// The command is a single line only because it uses a combined guard; it runs the
		/// coordinate-system handler only when a project exists and the edition check allows it.
		/// </summary>
		[CommandMethod("evdania_kbs")]
		public static void evdania_kbs() => ResourceSwitcher.Use(() =>
		{
			// With || the edition check is skipped when no project exists, so a user without a
			// project never reaches the edition gate.
			if (!GipsManager.Manager.CheckProjectExists() || gips_Commands.DisableInGipsLight(true)) { return; }
			// Passes false and the method group GipsEntityReprojection.ReprojectEntities, so the
			// status-bar handler receives the reprojection routine as a callback instead of a
			// sender and event args.
			starter.statusBarKBSAuswahl_Click(false, GipsEntityReprojection.ReprojectEntities);
		});

		[CommandMethod("evdania_shapefiledatenuebernahme")]
        public static void evdania_shapefiledatenuebernahme() => ResourceSwitcher.Use(() =>
        {
            if (!GipsManager.Manager.CheckProjectExists())
                return;
            // From here on, commands pass explicit nulls rather than the static sender and e
            // fields, so these handlers always get null arguments.
            starter.mnuFileImportShapeDatenuebernahme_Click(null, null);
        });

		[CommandMethod("evdania_assistentezg")]
		public static void evdania_assistentezg() => ResourceSwitcher.Use(() =>
		{
			if (!GipsManager.Manager.CheckProjectExists())
				return;
			// Same guard and null arguments; the handler for the subgraph assistant is a plain
			// method name without a Click suffix.
			starter.mnuAssistentSubGraph(null, null);
		});

		[CommandMethod("evdania_exportnotes")]
		public static void evdania_exportnotes() => ResourceSwitcher.Use(() =>
		{
			if (!GipsManager.Manager.CheckProjectExists())
				return;
			// Notes export needs an open project; without one the command returns before the
			// handler is called.
			starter.mnuFileExportNotes_Click(null, null);
		});
		[CommandMethod("evdania_importnotes")]
		public static void evdania_importnotes() => ResourceSwitcher.Use(() =>
		{
			if (!GipsManager.Manager.CheckProjectExists())
				return;
			// Notes import mirrors the export above: project guard first, then the handler with
			// null arguments.
			starter.mnuFileImportNotes_Click(null, null);
		});

		[CommandMethod("evdania_assistentriskclasses")]
		public static void evdania_assistentriskclasses() => ResourceSwitcher.Use(() =>
		{
			if (!GipsManager.Manager.CheckProjectExists())
				return;
			// The risk-class assistant follows the same pattern and calls the second version of
			// the risk-class menu handler.
			starter.mnuBearbeitenSonstigeRisikoklassenv2_Click(null, null);
		});
        [CommandMethod("evdania_helpFAQ")]
        public static void evdania_helpFAQ() => ResourceSwitcher.Use(() =>
        {
            // No project check, so the FAQ opens even without a loaded project.
            starter.mnuHilfeFAQ_Click(null, null);
        });
        [CommandMethod("evdania_HBZAuswahl")]
        public static void evdania_HBZAuswahl() => ResourceSwitcher.Use(() =>
        {
            // Also unguarded: the HBZ selection handler runs whether or not a project exists, with
            // null arguments.
            starter.btnHBZAuswahl_Click(null,null);
        });
        /// <summary>
        /// Initialised once with the class's static fields, before any command first uses it, so
        /// every command shares this single MenuStarter and the new Form handed to its constructor.
        /// </summary>
        public static MenuStarter starter = new MenuStarter(new System.Windows.Forms.Form());
    }
}
