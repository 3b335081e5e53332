namespace Evdania.VerteiltesRechnen.Core;

/// <summary>
/// Priorities of a job in the distributed computing queue (0 to 10, as the new-job dialog offers them). Written from
/// its caller (056's AuswahlAktionTabelleVR); NORMAL is the new-job dialog's default priority.
/// </summary>
public enum JobPrioritaeten : short
{
    NORMAL = 5
}
