namespace Evdania.Gis.Editor.Flaechenplan
{
    /// <summary>
    /// Die Einstellungen, mit denen ein Flächenplan erzeugt wird: nur Flächen ohne Geometrie
    /// berücksichtigen, Flächen ohne Abflusszuweisung hervorheben.
    /// </summary>
    internal class FlaechenplanCalculator
    {
        public FlaechenplanCalculator(bool nurFlaechenOhneGeometrie, bool highlightFlaechenOhneAbfluss)
        {
            NurFlaechenOhneGeometrie = nurFlaechenOhneGeometrie;
            HighlightFlaechenOhneAbfluss = highlightFlaechenOhneAbfluss;
        }

        public bool NurFlaechenOhneGeometrie { get; }

        public bool HighlightFlaechenOhneAbfluss { get; }
    }
}
