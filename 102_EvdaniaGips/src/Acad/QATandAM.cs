// Written for the build from its caller GuiIntegration (no part held it): GIPS's items in the host's quick access
// toolbar (the palette button, the messages button) and application menu (open, help, delete the workspace), put there
// by Init; it is also the message button, whose tooltip tells the model's error state (no icons for the states are in
// the tree).
using System.Linq;
using System.Windows.Input;
using Autodesk.Windows;
using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    public class QATandAM : IMessageButton
    {
        private readonly ICommand helpCommandHandler;
        private RibbonButton ribbonButtonMessages;

        /// <summary>The palette and messages buttons run the plug-in's commands, which reach the integration through
        /// the plug-in's manager.</summary>
        public QATandAM(GuiIntegration guiIntegration, ICommand helpCommandHandler)
        {
            this.helpCommandHandler = helpCommandHandler;
        }

        public RibbonButton RibbonButtonPalette { get; private set; }

        /// <summary>The error state last set (keineAngabe until one is).</summary>
        public GuiIntegration.eError ErrorState { get; private set; } = GuiIntegration.eError.keineAngabe;

        /// <summary>Adds the items that are not there yet; items already there are taken over.</summary>
        public void Init()
        {
            RibbonItemCollection qat = ComponentManager.QuickAccessToolBar.Items;
            RibbonButtonPalette = Item(qat, "gips_qat_palette", Resources.GIPSPalette, new GipsPaletteCommandHandler());
            ribbonButtonMessages = Item(qat, "gips_qat_meldungen", "Meldungen", new GipsMessageDialogCommandHandler());
            RibbonItemCollection am = ComponentManager.ApplicationMenu.MenuContent;
            Item(am, "gips_am_open", "GIPS-Projekt öffnen", new GipsOpenCommandHandler());
            if (helpCommandHandler != null)
                Item(am, "gips_am_help", "GIPS-Hilfe", helpCommandHandler);
            Item(am, "gips_am_deleteworkspace", "GIPS-Arbeitsbereich löschen", new GipsDeleteWorkspaceItemCommandHandler());
            SetErrorImage(ErrorState);
        }

        private static RibbonButton Item(RibbonItemCollection items, string id, string text, ICommand handler)
        {
            RibbonButton button = items.FirstOrDefault(i => i.Id == id) as RibbonButton;
            if (button == null)
            {
                button = new RibbonButton { Id = id, Text = text, ToolTip = text, CommandHandler = handler };
                items.Add(button);
            }
            return button;
        }

        public void SetErrorImage(GuiIntegration.eError aError)
        {
            ErrorState = aError;
            if (ribbonButtonMessages == null)
                return;
            switch (aError)
            {
                case GuiIntegration.eError.Ok:
                    ribbonButtonMessages.ToolTip = "Meldungen: keine Fehler oder Warnungen";
                    break;
                case GuiIntegration.eError.Warnings:
                    ribbonButtonMessages.ToolTip = "Meldungen: Warnungen im Modell";
                    break;
                case GuiIntegration.eError.Errors:
                    ribbonButtonMessages.ToolTip = "Meldungen: Fehler im Modell";
                    break;
                default:
                    ribbonButtonMessages.ToolTip = "Meldungen: kein Projekt geöffnet";
                    break;
            }
        }
    }
}
