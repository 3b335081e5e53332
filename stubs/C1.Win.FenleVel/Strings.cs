// Stand-in for the preview's string table (outside code, no part holds it): the resource manager the program
// points the preview's texts at.
using System.Resources;

namespace C1.Win.FenleVel.Localization
{
    public static class Strings
    {
        public static ResourceManager ResourceManager { get; set; }
    }
}
