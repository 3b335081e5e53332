using Evdania.VerteiltesRechnen;
using log4net;
using System.Collections.Generic;
using System.IO;
using System;
using CoreWCF;
#if NETFRAMEWORK
using CommunicationState = System.ServiceModel.CommunicationState; // 065 hosts the service with WCF
using ICommunicationObject = System.ServiceModel.ICommunicationObject;
#endif

namespace Evdania.VerteiltesRechnen.Core
{
    public class ServiceBaseImpl : IFileTransfer
    {
        [NonSerialized]
        static readonly List<IStatusCallback> subscribers = new List<IStatusCallback>();

        [NonSerialized]
        static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
        [NonSerialized]
        protected static InterneJobListe liste;

        public ServiceBaseImpl()
        {
        }

        public bool Subscribe()
        {
            try
            {
                var callback = CoreWCF.OperationContext.Current.GetCallbackChannel<IStatusCallback>();
                lock (subscribers)
                {
                    if (!subscribers.Contains(callback))
                    {
                        subscribers.Add(callback);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        public bool Unsubscribe()
        {
            try
            {
                var callback = CoreWCF.OperationContext.Current.GetCallbackChannel<IStatusCallback>();
                lock (subscribers)
                {
                    if (subscribers.Contains(callback))
                    {
                        subscribers.Remove(callback);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        public virtual void OnStatusChanged(JobInfo job)
        {
            if (job != null)
            {
                log.DebugFormat($"Job: {job.JobId} Status: {job.Status}  ExitCode: {job.ExitCode}");
            }
            List<IStatusCallback> loeschliste = new List<IStatusCallback>();
            List<IStatusCallback> kopie;
            lock (subscribers)
            {
                kopie = new List<IStatusCallback>(subscribers);
            }
            kopie.ForEach(delegate (IStatusCallback callback)
            {
                if (((ICommunicationObject)callback).State == CommunicationState.Opened)
                {
                    try
                    {
                        callback.OnStatusChanged(job);
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                else
                {
                    log.Debug("Remove subscriber");
                    loeschliste.Add(callback);
                }
            });
            lock (subscribers)
            {
                foreach (IStatusCallback cb in loeschliste)
                {
                    subscribers.Remove(cb);
                }
            }
        }

        public void UploadFile(FileUploadMessage fileMessage)
        {
            using (FileStream stream = new FileStream(GlobalSettings.Instance.CreateLocalFilename(fileMessage.JobId, Path.GetFileName(fileMessage.Filename)), FileMode.Create))
            {
                byte[] buffer = new byte[250000];
                int bytesRead = fileMessage.FileByteStream.Read(buffer, 0, 250000);
                while (bytesRead > 0)
                {
                    stream.Write(buffer, 0, bytesRead);
                    bytesRead = fileMessage.FileByteStream.Read(buffer, 0, 250000);
                }
            }
        }

        protected JobInfo GetJob(Guid jobId)
        {
            JobInfo job = null;
            lock (liste)
            {
                job = liste.GetJob(jobId);
            }
            return job;
        }

        private List<JobInfo> GetChildsJobs(Guid parentJobId)
        {
            List<JobInfo> jobs;
            lock (liste)
            {
                jobs = liste.GetJobList(parentJobId);
            }
            return jobs;
        }

        public FileDownloadReturnMessage DownloadResultIdbf(ResultIdbfDownloadMessage request)
        {
            log.Debug($"DownloadResultIdbr for job {request.JobId}");
            JobInfo job = GetJob(request.JobId);
            if (job != null)
            {
                string filename = job.LocalResultIdbf;
                try
                {
                    Stream fs = null;
                    if (File.Exists(filename))
                    {
                        // Versuche 24 mal mit fünf Sekunden Pause die Datei zu öffnen.
                        bool ok = false;
                        int cnt = 24;
                        string sMsg = string.Empty;
                        do
                        {
                            try
                            {
                                cnt--;
                                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                                ok = true;
                            }
                            catch (Exception ex)
                            {
                                sMsg = ex.Message;
                                System.Threading.Thread.Sleep(5000);
                            }
                        }
                        while (!ok && cnt > 0);

                        if(!ok)
                        {
                            fs = new MemoryStream();
                            log.ErrorFormat("Download {0} {1}  Count={2}: {3}", "idbr", filename, cnt, sMsg);
                        }
                        else if (!string.IsNullOrEmpty(sMsg))
                        {
                            log.WarnFormat("Download {0} {1}  Count={2}: {3}", "idbr", filename, cnt, sMsg);
                        }
                    }
                    else
                    {
                        fs = new MemoryStream();
                    }

                    CoreWCF.OperationContext.Current.OperationCompleted += (sender, args) =>
                    {
                        if(fs != null)
                            fs.Dispose();
                    };

                    return new FileDownloadReturnMessage(job.ResultIdbf, fs);                    

                }
                catch (Exception e)
                {
                    log.Error(e);
                }
            }
            return null;
        }



        public FileDownloadReturnMessage DownloadFile(FileDownloadMessage request)
        {
            log.Debug($"DownloadFile {request.Filename} for job {request.JobId}");
            string sPath = string.Empty;
            JobInfo job = GetJob(request.JobId);
            if (job != null)
            {
                sPath = Path.GetDirectoryName(job.LocalResultIdbf);
            }
            else
            {
                List<JobInfo> childs = GetChildsJobs(request.JobId);

                if (!childs.Any())
                {
                    return null;
                }

                sPath = Path.GetDirectoryName(childs.First().LocalResultIdbf);
            }
            string filename = Path.Combine(sPath, Path.GetFileName(request.Filename));
            try
            {
                Stream fs = null;
                if (File.Exists(filename))
                {
                    fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                }
                else
                {
                    fs = new MemoryStream();
                }
                
                CoreWCF.OperationContext.Current.OperationCompleted += (sender, args) => fs?.Dispose();

                return new FileDownloadReturnMessage(request.Filename, fs);                
            }
            catch (Exception e)
            {
                log.Error(e);
            }
            return null;
        }

        public List<string> GetFileList(Guid jobId)
        {
            log.Debug("GetFileList: " + jobId.ToString());
            List<string> files = null;
            lock (liste)
            {
                files = liste.GetFileList(jobId);
            }
            return files;
        }

        public virtual void CreateJob(Guid parentJobId, Guid jobId, string idbf, EParameterTyp parameterTyp,
                                  string parametersatz, string user, string auswertungResultIdbf, string resultIdbf,
                                  string controlPar, List<string> moreFiles, bool local, short priority, string programVersion,
                                  string twAusgabedatei)
        {
            idbf = GlobalSettings.Instance.CreateLocalFilename(jobId, idbf);

            lock (liste)
            {
                liste.CreateJob(parentJobId, jobId, idbf, parameterTyp, parametersatz, user, auswertungResultIdbf, resultIdbf,
                                moreFiles, null, controlPar, local, priority, programVersion, twAusgabedatei);
            }
        }
        public virtual void CreateLZJob(Guid parentJobId, Guid jobId, string idbf, string parametersatz, int nr,
                                    string user, string auswertungResultIdbf, string resultIdbf, string controlPar,
                                    List<string> moreFiles, bool local, EParameterTyp parameterTyp, short priority,
                                    string programVersion)
        {
            log.Debug("CreateLZJob");

            idbf = GlobalSettings.Instance.CreateLocalFilename(parentJobId, idbf);

            lock (liste)
            {
                liste.CreateLZJob(parentJobId, jobId, idbf, parametersatz, nr, user, auswertungResultIdbf, resultIdbf,
                                  moreFiles, controlPar, local, parameterTyp, priority, programVersion);
            }
        }

        public List<JobInfo> GetJobList()
        {
            log.Debug("GetJobList");
            return GetJobListInternal();
        }

        protected List<JobInfo> GetJobListInternal()
        {
            List<JobInfo> list = null;
            lock (liste)
            {
                list = liste.GetJobList();
            }
            return list;
        }

        public bool SuspendJob(Guid jobId)
        {
            log.Debug("SuspendJob: " + jobId.ToString());
            return liste.SuspendJob(jobId);
        }

        public virtual bool ResumeJob(Guid jobId)
        {
            log.Debug("ResumeJob: " + jobId.ToString());
            bool retval = false;
            lock (liste)
            {
                retval = liste.ResumeJob(jobId);
            }
            return retval;
        }

        public virtual bool RestartJob(Guid jobId)
        {
            log.Debug("RestartJob: " + jobId.ToString());
            bool retval = false;
            lock (liste)
            {
                retval = liste.RestartJob(jobId);
            }
            return retval;
        }

        public bool DeleteJob(Guid jobId)
        {
            log.Debug("DeleteJob: " + jobId.ToString());
            bool retval = false;
            lock (liste)
            {
                retval = liste.DeleteJob(jobId, GlobalSettings.Instance.IsLocalOnly);
            }
            return retval;
        }
        public string GetStagePath()
        {
            return GlobalSettings.Instance.StageDirectory;
        }

        public virtual void RunLZJob(Guid lzJobId)
        {
        }

        public virtual void RemoveMachine(string machineName)
        {
        }
        
        public virtual void RestartMachine(string machineName)
        {
        }
        
        public virtual bool IsAdmin(string user)
        {
            return false;
        }
    }
}
