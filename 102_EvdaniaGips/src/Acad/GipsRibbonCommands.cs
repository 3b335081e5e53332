// Written for the build from its caller GipsRibbonTooltip (no part held it): the tooltip texts of the GIPS ribbon's
// commands, found by the command id a tooltip names in brackets.
using System.Collections.Generic;

namespace Evdania.Gips.Acad
{
    public class GipsRibbonCommands
    {
        public List<GipsRibbonCommand> GipsRibbonCommand { get; set; } = new List<GipsRibbonCommand>();
    }

    public class GipsRibbonCommand
    {
        /// <summary>The command id, as "GIPS_ZOOM" in "Zoom ( GIPS_ZOOM )".</summary>
        public string Id { get; set; }
        public string Command { get; set; }
        public string Contend { get; set; }
        /// <summary>The extended tooltip: a text, an image from the Images folder and a second text (each optional).</summary>
        public GipsRibbonExpandedContend ExpandedContend { get; set; }
    }

    public class GipsRibbonExpandedContend
    {
        public string Text1 { get; set; }
        public string Image { get; set; }
        public string Text2 { get; set; }
    }
}
