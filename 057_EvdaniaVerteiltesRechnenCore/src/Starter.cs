/*
 * Runs queued jobs one at a time as hidden external processes on this machine. Run takes the next
 * runnable job from the shared InterneJobListe. It picks an executable by matching the job's
 * program version against the two versions set through SetHEVersions, then hands the command line
 * to StartProcess. When the process exits, proc_Exited records the result, clears currentJob and
 * calls Run again, so the queue drains on its own; the kill path ends the same way. currentJob and
 * proc are changed under syncRoot, and StatusChanged is raised while currentJob still refers to
 * the job concerned.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Threading;

using log4net;

namespace Evdania.VerteiltesRechnen.Core
{
	public class Starter
	{
		public event StatusChangedHandler StatusChanged;
		
		private Process proc;

		private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

		private InterneJobListe jobs; // Liste der internen Jobs
		private JobInfo currentJob;
		/// <summary>
		/// While true, Run starts nothing; Resume clears it and calls Run again.
		/// </summary>
		private bool suspended;
		/// <summary>
		/// Ends a pause early: PauseJob registers a timed wait on it, and resume, kill or delete
		/// set it so the wait callback runs at once and unregisters.
		/// </summary>
		private AutoResetEvent evPauseAbort;
		/// <summary>
		/// Monitor locks are reentrant, so Run can call StartProcess, and proc_Exited or
		/// KillCurrentJob can call Run, while the same thread already holds this lock.
		/// </summary>
		private readonly object syncRoot = new object();
		
		private string versionMachine;
		private string versionMachine2;
		
		public Starter(InterneJobListe jobs)
		{
			this.jobs = jobs;
			this.evPauseAbort = new System.Threading.AutoResetEvent(false);
		}
		
		/// <summary>
		/// Must be called before Run, since Run calls StartsWith on both values.
		/// </summary>
		public void SetHEVersions(string version1, string version2)
		{
			this.versionMachine = version1;
			this.versionMachine2 = version2;
		}

		public void Run()
		{		
			lock(this.syncRoot)
			{
			// Only one job runs at a time; the event still reports the current state to listeners.
			if(currentJob != null || suspended)
			{
				this.OnStatusChanged();
				// Bereits ein Job aktiv
				return;
			}
			
			JobInfo nxtJob = jobs.GetNextRunnableJob(true);
			if(nxtJob!=null)
			{			
				string reqVersion = nxtJob.ProgramVersion;
				if(string.IsNullOrEmpty(reqVersion))
				    reqVersion = "8.3"; // This may happen during update for jobs from the old database
				
				string fileName = null;
				// Prefix match: a required version "8.3" selects the first executable when
				// versionMachine is "8.3.1"; if both versions match, the first one wins.
				if(versionMachine.StartsWith(reqVersion))
				{
					fileName = GlobalSettings.Instance.GetHE7Path();
				}
				else if(versionMachine2.StartsWith(reqVersion))
				{
					fileName = GlobalSettings.Instance.GetHEPath2();
				}
						
				// If neither version matches, fileName stays null, nothing is started and no
				// status event is raised for this job.
				if(! string.IsNullOrEmpty(fileName))
				{				
					CommandLineCreator cl = new CommandLineCreator(nxtJob, fileName, GlobalSettings.Instance.Worker.ControlPath, false);
					nxtJob.Status = EJobState.InArbeit;
					nxtJob.ZeitpunktGestartet = DateTime.Now;
					nxtJob.ExitCode = -99; // still working
					currentJob = nxtJob; // currentJob must be set before OnStatusChanged()
					OnStatusChanged();
					
					string workingDir;

					if(GlobalSettings.Instance.IsLocalOnly)
					{
						workingDir = Path.GetDirectoryName(nxtJob.LocalIdbf);
					}
					else
					{
						workingDir = GlobalSettings.Instance.GetJobDirectory(nxtJob.GetDirectoryJobId());
					}
					log.Debug(string.Format("RunJob: {0} Version {1}", nxtJob.JobId, reqVersion));
                    StartProcess(cl.Programm, cl.Args, workingDir);
				}							
			}
			else
			{
			    OnStatusChanged();
			}
			}
		}
		
		public void Suspend()
		{
			suspended = true;
		}
		
		public void Resume()
		{
			suspended = false;
			Run();
		}
		
		public bool IsSuspended()
		{
			return suspended;
		}
		
		public void StartProcess(string filename, string args, string workingDir)
		{
			lock(this.syncRoot)
			{
			try
			{
				this.proc = new Process();
				this.proc.Exited += new System.EventHandler(this.proc_Exited);
				this.proc.StartInfo.FileName = filename;
				this.proc.StartInfo.Arguments = args;
				this.proc.StartInfo.CreateNoWindow = true;
				this.proc.StartInfo.WorkingDirectory = workingDir;
				this.proc.EnableRaisingEvents = true;
				this.proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				this.proc.Start();
				try
				{
					// Idle priority lets the computation run only when the machine has spare CPU
					// time.
					this.proc.PriorityClass = ProcessPriorityClass.Idle;
				}
				catch (InvalidOperationException)
				{
					// The process has already exited; proc_Exited finishes the job.
				}
				this.currentJob.ProcessId = proc.Id;

				log.DebugFormat("Process: Id={0} Filename='{1}' Args={2}'", proc.Id, filename, args); 
			}
			catch (Exception ex)
			{
				// Any failure to start marks the job with -98 and clears currentJob and proc, so
				// IsRunning returns false and a later Run can pick another job.
				log.Error(ex);
				// Mark current job as parked with error message
				this.currentJob.Status = EJobState.Geparkt;
				this.currentJob.ExitCode = -98;
				this.currentJob = null;
				this.proc = null;
			}
			}

		}

		public bool IsRunning()
		{
			return this.currentJob != null;
		}

		public bool IsJobPaused()
		{			
			if( this.currentJob != null && this.currentJob.Status == EJobState.Pause )
			{
				return true;	
			}
			return false;
		}
		
		public JobInfo GetCurrentJob()
		{
			return this.currentJob;
		}

		public void DeleteCurrentJob()
		{
			lock(this.syncRoot)
			{
			if( this.currentJob != null && this.proc != null )
			{
				log.Debug("DeleteCurrentJob");
				try
				{
					// Kill can throw if the process has already ended; the warning is logged and
					// cleanup goes on.
					this.proc.Kill();
				} 
				catch(Exception ex)
				{
					log.Warn("Cannot kill job: "+ex.Message);
				}
				this.proc.Close();
				// Setting the event wakes the registered pause wait, so it unregisters instead of
				// firing a later timeout on a job that is gone.
				if( this.currentJob.Status == EJobState.Pause )
				{
					this.evPauseAbort.Set();
				}
				// The job goes back to Neu with exit code -97, whereas KillCurrentJob parks it; no
				// next job is started here.
				this.currentJob.Status = EJobState.Neu;
				this.currentJob.ExitCode = -97;
				OnStatusChanged();
				this.currentJob = null;
				this.proc = null;
			}
			}
		}
		
		public void KillCurrentJob()
		{
			lock(this.syncRoot)
			{
			if( this.currentJob != null && this.proc != null )
			{
				log.Debug("KillCurrentJob");
				try
				{
					this.proc.Kill();
				} 
				catch(Exception ex)
				{
					log.Warn("Cannot kill job: "+ex.Message);
				}
				this.proc.Close();
				if( this.currentJob.Status == EJobState.Pause )
				{
					this.evPauseAbort.Set();
				}
				this.currentJob.Status = EJobState.Geparkt;
				this.currentJob.ExitCode = -97;
				OnStatusChanged();
				this.currentJob = null;
				this.proc = null;
				// Starts the next runnable job straight away.
				this.Run();
			}
			else
			{
				log.Debug("KillCurrentJob: No current job or no proc.");
			}
			}
		}

		public void PauseCurrentJob(int pauseMinutes)
		{
			if(this.currentJob != null)
			{
				this.PauseJob(this.currentJob.JobId, pauseMinutes);
			}
		}
		
		public void KillJob(Guid jobId)
		{
			// Only the running job can be killed; for any other id the request is just logged.
			if( this.currentJob != null && this.proc != null )
			{
				if (this.currentJob.JobId == jobId)
				{
					this.KillCurrentJob();
				}
				else
				{
					log.DebugFormat("Cannot kill job {0}, current job is {1}", jobId, this.currentJob.JobId);
				}
			}
			else
			{
				log.Debug("Cannot kill current job: no current or no process"); 
			}
		}
		
		private void proc_Exited(object sender, EventArgs e)
		{
			lock(this.syncRoot)
			{
			// A killed, deleted or failed process is already handled and no longer the current one.
			if( sender != this.proc || this.currentJob == null )
			{
				return;
			}
			this.currentJob.Status = EJobState.Fertig;
			this.currentJob.ExitCode = this.proc.ExitCode;
			this.currentJob.ZeitpunktFertig = DateTime.Now;
			if( File.Exists(this.currentJob.LocalResultIdbf))
			{
				long len = new FileInfo(this.currentJob.LocalResultIdbf).Length;
				// Size in MiB: a result file of 5,242,880 bytes gives 5,242,880 / 2^20 = 5.0.
				this.currentJob.FileSizeErgebnis = len / Math.Pow(2, 20);
			}
			this.OnStatusChanged();
			this.currentJob = null;
			this.proc.Close();
			this.proc = null;
            this.Run();
			}
        }
		
		public void PauseJob(Guid jobId, int pauseMinutes)
		{
			// Toggles the state: a paused job resumes and a running one is suspended; a jobId
			// other than the current job is ignored.
			if( this.currentJob != null && this.proc != null && this.currentJob.JobId == jobId )
			{
				if( this.currentJob.Status == EJobState.Pause )
				{
					// Continue processing
					ProcessExtension.Resume(this.proc);
					this.currentJob.Status = EJobState.InArbeit;
					this.evPauseAbort.Set();
				}
				else
				{
					// Stop processing
					ProcessExtension.Suspend(this.proc);
					this.currentJob.Status = EJobState.Pause;
					// Auf Zeitbegrenzung warten
					WaitOrTimerCallback waitProc = new WaitOrTimerCallback(this.CreateWaitProc().Invoke);
					PauseInfo param = new PauseInfo();
					param.Starter = this;
					// The timeout is in milliseconds, so pauseMinutes 10 gives 1000*60*10 =
					// 600,000. Because executeOnlyOnce is false, the callback unregisters the
					// handle itself.
					param.Handle = ThreadPool.RegisterWaitForSingleObject(this.evPauseAbort, waitProc, param, 1000 * 60 * pauseMinutes, false);
				}
				OnStatusChanged();
			}
		}
		
		private class PauseInfo
		{
			public RegisteredWaitHandle Handle;
			public Starter Starter;
		}
		
		/// <summary>
		/// currentJob can be null here, for example from Run when no job is runnable.
		/// </summary>
		protected virtual void OnStatusChanged()
		{
			if(StatusChanged != null)
				StatusChanged(this, this.currentJob);
		}
		
		private Action<object, bool> CreateWaitProc()
		{			
			Action<object, bool> waitProc = (object state, bool timedOut) =>
			{
				// This method is called on pauseMinutes timeout or when evPauseAbort is signaled (WaitHandle)
				PauseInfo wrp = (PauseInfo )state;
				// On timeout, a job that is still paused is toggled back to running through
				// PauseCurrentJob. The minutes argument only matters when pausing, so DauerPause
				// has no effect on this call. If evPauseAbort was set instead, timedOut is false
				// and only the unregister runs.
				if(timedOut && wrp.Starter.IsJobPaused())
				{
					// Timeout: continue processing
					wrp.Starter.PauseCurrentJob(GlobalSettings.Instance.Worker.DauerPause);
				}
				if(wrp.Handle != null)
				{
					wrp.Handle.Unregister(null);
				}
			};

			return waitProc;
		}

		public delegate void StatusChangedHandler(object sender, JobInfo job);
	}
}
