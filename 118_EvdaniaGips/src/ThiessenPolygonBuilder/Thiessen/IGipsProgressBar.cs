namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
  /// <summary>
  /// Progress reporting contract for long or parallel calculations, with a fixed maximum and steps
  /// toward it.
  /// </summary>
  public interface IGipsProgressBar
  {
    void Initialize(string message, double max);
    void Update(string message, double max);
    string Message { get; set; }
    double Maximum { get; }
    void CoverRest();
    void Hide();

    void SetPosition(double position);
    void Step(double delta);
    void Step();

    double Position { get; }

    /// <summary>
    /// Definiert, dass unter den parallelen Berechnung Schritte um 1 verteilt werden
    /// </summary>
    /// <param name="tasksCount">Anzahl der parallen Berechnungen</param>
    void PrepareSimpleTaskSharing(int tasksCount);

    /// <summary>
    /// Counterpart of PrepareSimpleTaskSharing, taking one weight per parallel calculation.
    /// </summary>
    void PrepareWeightedTaskSharing(params int[] weights);
  }
}
