/*
 * Defines five named process phases, from Idle through Stopped, as an internal enum.
 */
namespace C1.Win.C1TrueDBGrid
{
  internal enum ProcessPhase
  {
    Idle,
    Starting,
    Running,
    Stopping,
    Stopped,
  }
}
