using System.Runtime.Serialization;

namespace Evdania.VerteiltesRechnen.Core;

/// <summary>
/// One calculation job: its input database, parameter set, result file and state. It travels over
/// WCF between client, distributor and worker and is stored in the job list (InterneJobListe).
/// A member of a long-term group carries the group's id as ParentJobId and shares its folder.
/// </summary>
[Serializable]
[DataContract]
public class JobInfo
{
    [DataMember] public Guid JobId { get; set; }
    [DataMember] public Guid ParentJobId { get; set; }
    [DataMember] public EJobState Status { get; set; }
    [DataMember] public EParameterTyp ParameterTyp { get; set; }
    [DataMember] public string Parametersatz { get; set; }

    /// <summary>
    /// For long-term jobs the number of the event (-lzevent).
    /// </summary>
    [DataMember] public string ParametersatzZusatz { get; set; }
    [DataMember] public string User { get; set; }

    /// <summary>
    /// The input database where the calculating machine reads it.
    /// </summary>
    [DataMember] public string LocalIdbf { get; set; }

    /// <summary>
    /// The name of the result database as the client wants it.
    /// </summary>
    [DataMember] public string ResultIdbf { get; set; }
    [DataMember] public string LangzeitAuswertungAusgabeIdbf { get; set; }
    [DataMember] public string ControlPar { get; set; }
    [DataMember] public List<string> MoreFiles { get; set; } = new List<string>();
    [DataMember] public bool Local { get; set; }
    [DataMember] public short Priority { get; set; }
    [DataMember] public string ProgramVersion { get; set; }
    [DataMember] public string TwAusgabedatei { get; set; }
    [DataMember] public int ExitCode { get; set; }
    [DataMember] public DateTime ZeitpunktErstellt { get; set; }
    [DataMember] public DateTime ZeitpunktGestartet { get; set; }
    [DataMember] public DateTime ZeitpunktFertig { get; set; }

    /// <summary>
    /// Size of the result database in MiB.
    /// </summary>
    [DataMember] public double FileSizeErgebnis { get; set; }
    [DataMember] public string ExecutingMachine { get; set; }
    [DataMember] public int ProcessId { get; set; }
    [DataMember] public bool UserMailNotificationAlreadySent { get; set; }
    [DataMember] public bool ReminderSent { get; set; }

    /// <summary>
    /// The file name of the input database.
    /// </summary>
    public string Idbf
    {
        get { return Path.GetFileName(LocalIdbf ?? string.Empty); }
    }

    /// <summary>
    /// The result database beside the input database.
    /// </summary>
    public string LocalResultIdbf
    {
        get
        {
            if (string.IsNullOrEmpty(ResultIdbf))
            {
                return null;
            }
            return Path.Combine(Path.GetDirectoryName(LocalIdbf ?? string.Empty), Path.GetFileName(ResultIdbf));
        }
    }

    /// <summary>
    /// A finished job (or evaluated long-term group) whose result was not deleted (exit code -100).
    /// </summary>
    public bool IsErgebnisAbholbar
    {
        get { return (Status == EJobState.Fertig || Status == EJobState.LangzeitAuswertungFertig) && ExitCode != -100; }
    }

    /// <summary>
    /// The id that names the job's folder: the group's for a long-term member, else its own.
    /// </summary>
    public Guid GetDirectoryJobId()
    {
        return ParentJobId != Guid.Empty ? ParentJobId : JobId;
    }
}
