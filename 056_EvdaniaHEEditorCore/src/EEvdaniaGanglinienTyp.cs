namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Selects which curves are drawn: both, only Max, or only Trocken.
  /// </summary>
  public enum EEvdaniaGanglinienTyp
  {
    /// <summary>
    /// Beide Ganglinen
    /// </summary>
    Beide,

    /// <summary>
    /// Nur Max Ganglinie
    /// </summary>
    Max,

    /// <summary>
    /// Nur Trocken Ganglinie
    /// </summary>
    Trocken
  }
}
