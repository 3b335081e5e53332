using System.Xml.Serialization;
using log4net;
using Evdania.VerteiltesRechnen.Core.Properties;

namespace Evdania.VerteiltesRechnen.Core;

/// <summary>
/// The jobs a distributor or worker holds. A persistent list is read from the stage folder when it
/// is made and written back there on Dispose, so jobs outlive a restart of the service. Callers
/// lock the list object itself around each call.
/// </summary>
public class InterneJobListe : IDisposable
{
    private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

    private readonly List<JobInfo> jobs = new List<JobInfo>();
    private readonly bool persistent;

    public InterneJobListe(bool persistent)
    {
        this.persistent = persistent;
        if (persistent)
        {
            Load();
        }
    }

    /// <summary>
    /// The file the list is kept in.
    /// </summary>
    public static string FileName
    {
        get { return Path.Combine(GlobalSettings.Instance.StageDirectory, Resources.jobListDirectory, "JobList.xml"); }
    }

    private void Load()
    {
        if (!File.Exists(FileName))
        {
            return;
        }
        try
        {
            using (var stream = File.OpenRead(FileName))
            {
                jobs.AddRange((List<JobInfo>)new XmlSerializer(typeof(List<JobInfo>)).Deserialize(stream));
            }
        }
        catch (Exception ex)
        {
            log.ErrorFormat(Resources.jobListError, FileName, ex.Message);
        }
    }

    private void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FileName));
        using (var stream = File.Create(FileName))
        {
            new XmlSerializer(typeof(List<JobInfo>)).Serialize(stream, jobs);
        }
    }

    public void CreateJob(Guid parentJobId, Guid jobId, string idbf, EParameterTyp parameterTyp, string parametersatz,
                          string user, string auswertungResultIdbf, string resultIdbf, List<string> moreFiles,
                          string parametersatzZusatz, string controlPar, bool local, short priority,
                          string programVersion, string twAusgabedatei)
    {
        jobs.Add(new JobInfo
        {
            ParentJobId = parentJobId,
            JobId = jobId,
            LocalIdbf = idbf,
            ParameterTyp = parameterTyp,
            Parametersatz = parametersatz,
            ParametersatzZusatz = parametersatzZusatz,
            User = user,
            LangzeitAuswertungAusgabeIdbf = auswertungResultIdbf,
            ResultIdbf = resultIdbf,
            MoreFiles = moreFiles ?? new List<string>(),
            ControlPar = controlPar,
            Local = local,
            Priority = priority,
            ProgramVersion = programVersion,
            TwAusgabedatei = twAusgabedatei,
            Status = EJobState.Neu,
            ZeitpunktErstellt = DateTime.Now
        });
    }

    /// <summary>
    /// A member of the long-term group parentJobId; nr is its event number.
    /// </summary>
    public void CreateLZJob(Guid parentJobId, Guid jobId, string idbf, string parametersatz, int nr, string user,
                            string auswertungResultIdbf, string resultIdbf, List<string> moreFiles, string controlPar,
                            bool local, EParameterTyp parameterTyp, short priority, string programVersion)
    {
        CreateJob(parentJobId, jobId, idbf, parameterTyp, parametersatz, user, auswertungResultIdbf, resultIdbf,
                  moreFiles, nr.ToString(), controlPar, local, priority, programVersion, null);
    }

    public JobInfo GetJob(Guid jobId)
    {
        return jobs.FirstOrDefault(j => j.JobId == jobId);
    }

    public List<JobInfo> GetJobList()
    {
        return new List<JobInfo>(jobs);
    }

    /// <summary>
    /// The members of a long-term group.
    /// </summary>
    public List<JobInfo> GetJobList(Guid parentJobId)
    {
        return jobs.Where(j => j.ParentJobId == parentJobId).ToList();
    }

    public List<JobInfo> GetJobList(Func<JobInfo, bool> predicate)
    {
        return jobs.Where(predicate).ToList();
    }

    /// <summary>
    /// The new jobs in the order they are to run: higher priority first, then the older first.
    /// </summary>
    public List<JobInfo> GetRunList()
    {
        return jobs.Where(j => j.Status == EJobState.Neu)
                   .OrderByDescending(j => j.Priority)
                   .ThenBy(j => j.ZeitpunktErstellt)
                   .ToList();
    }

    /// <summary>
    /// The job to run next, or null. With byPriority the priority counts before the age.
    /// </summary>
    public JobInfo GetNextRunnableJob(bool byPriority)
    {
        if (byPriority)
        {
            return GetRunList().FirstOrDefault();
        }
        return jobs.FirstOrDefault(j => j.Status == EJobState.Neu);
    }

    /// <summary>
    /// The files in the job's folder.
    /// </summary>
    public List<string> GetFileList(Guid jobId)
    {
        JobInfo job = GetJob(jobId) ?? jobs.FirstOrDefault(j => j.ParentJobId == jobId);
        string dir = job == null ? null : Path.GetDirectoryName(job.LocalIdbf);
        if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
        {
            return new List<string>();
        }
        return Directory.GetFiles(dir).ToList();
    }

    /// <summary>
    /// Parks a job that waits, so that it is not started.
    /// </summary>
    public bool SuspendJob(Guid jobId)
    {
        JobInfo job = GetJob(jobId);
        if (job == null || job.Status != EJobState.Neu)
        {
            return false;
        }
        job.Status = EJobState.Geparkt;
        return true;
    }

    public bool ResumeJob(Guid jobId)
    {
        JobInfo job = GetJob(jobId);
        if (job == null || job.Status != EJobState.Geparkt)
        {
            return false;
        }
        job.Status = EJobState.Neu;
        return true;
    }

    /// <summary>
    /// Queues a job that no longer runs once more.
    /// </summary>
    public bool RestartJob(Guid jobId)
    {
        JobInfo job = GetJob(jobId);
        if (job == null || job.Status == EJobState.Neu || job.Status == EJobState.InArbeit || job.Status == EJobState.Pause)
        {
            return false;
        }
        job.Status = EJobState.Neu;
        job.ExitCode = 0;
        return true;
    }

    /// <summary>
    /// Removes the job, or all members of the group jobId. Unless the files lie where the user put
    /// them (localOnly), the job's folder in the stage goes too.
    /// </summary>
    public bool DeleteJob(Guid jobId, bool localOnly)
    {
        List<JobInfo> toDelete = jobs.Where(j => j.JobId == jobId || j.ParentJobId == jobId).ToList();
        if (toDelete.Count == 0)
        {
            return false;
        }
        foreach (JobInfo job in toDelete)
        {
            jobs.Remove(job);
            string dir = Path.GetDirectoryName(job.LocalIdbf ?? string.Empty);
            if (!localOnly && !string.IsNullOrEmpty(dir) && Directory.Exists(dir) && !jobs.Any(j => j.GetDirectoryJobId() == job.GetDirectoryJobId()))
            {
                try
                {
                    Directory.Delete(dir, true);
                }
                catch (Exception ex)
                {
                    log.Warn(ex);
                }
            }
        }
        return true;
    }

    public void Dispose()
    {
        if (persistent)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
