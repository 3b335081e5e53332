/*
 * Tracks one remote worker machine, including its state, its program versions and the job it is
 * running, and talks to it over two net.tcp channels. RunJob hands the job to a background thread
 * that uploads the input files and creates the job on the worker. JobReady later downloads the
 * result database and other output files into the local job directory, then deletes the job on the
 * worker. Every WorkerOpen waits on openWorkerMutex and every WorkerClose releases it, so the
 * calls must be paired on the same thread; this serializes use of the worker channel per machine.
 * Open builds the endpoints and bindings once per instance. Job updates pass through
 * OnStatusChanged to the StatusChanged event.
 */
using System;
using System.Threading;
using log4net;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Evdania.VerteiltesRechnen.Core.Properties;


namespace Evdania.VerteiltesRechnen.Core
{
	/// <summary>
	/// Description of Machine.
	/// </summary>
	[Serializable]
	[DataContract]
	[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class WorkerInfo : IStatusCallback, IDisposable
	{
		/// <summary>
		/// The job passed to handlers is always this instance's currentJob, after OnStatusChanged
		/// has copied the reported fields into it.
		/// </summary>
		public delegate void StatusChangedHandler(object sender, JobInfo job);
		
		[NonSerialized]
		static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
		/// <summary>
		/// Non-null only between a successful WorkerOpen and the matching WorkerClose; it is
		/// rebuilt for every operation.
		/// </summary>
		[NonSerialized]
		private WorkerClient worker;
		/// <summary>
		/// Streamed channel, opened and closed around each upload or download batch; it is not
		/// guarded by the mutex.
		/// </summary>
		[NonSerialized]
		private FileTransferClient fileTransfer;
		
		/// <summary>
		/// Set by RunJob and cleared by JobReady, or by CheckState when the machine drops out while
		/// the job is InArbeit.
		/// </summary>
		[NonSerialized]
		private JobInfo currentJob;
		
		/// <summary>
		/// Endpoint, binding and callback context are built once by Open and reused for every later
		/// worker channel; a null address means they are not built yet.
		/// </summary>
		[NonSerialized]
		private EndpointAddress addressWorker = null;
		[NonSerialized]
		private NetTcpBinding bindingWorker;
		[NonSerialized]
		private InstanceContext context = null;
		
		/// <summary>
		/// Built by Open alongside the worker endpoint; streamed transfer needs its own binding
		/// with larger limits.
		/// </summary>
		[NonSerialized]
		private EndpointAddress addressFileTransfer = null;
		[NonSerialized]
		private NetTcpBinding bindingFileTransfer;
		
		// **********************************
		// ** properties

		[DataMember]
		public string MachineName {get;set;}

		[DataMember]
		public EMachineState MachineState {get;set;}

		[DataMember]
		public DateTime LogOnTime {get;set;}

		[DataMember]
		public DateTime LogOffTime {get;set;}

		[DataMember]
		public DateTime StatusTime {get;set;}

		[DataMember]
		public string VersionHE7 {get;set;}

		[DataMember]
		public string Version2HE { get; set; }

		/// <summary>
		/// Clearing the flag sets Offline rather than restoring the earlier state, so a resumed
		/// machine must log on again to become Connected.
		/// </summary>
		public bool IsSuspended
        {
			get
            {
				return this.MachineState == EMachineState.Suspended;
            }
			set
            {
				if (value)
                {
					this.MachineState = EMachineState.Suspended;
                }
                else
                {
					this.MachineState = EMachineState.Offline;
                }
            }
        }

		[DataMember]
		public string VersionControl {get;set;}
		
		/// <summary>
		/// The handler list is excluded from serialization. WorkerListe attaches and detaches its
		/// handler, and CheckState clears the whole list.
		/// </summary>
		[field: NonSerialized]
		public event StatusChangedHandler StatusChanged;
		
		// **********************************
		// ** constructors
				
		[NonSerialized]
		private Mutex openWorkerMutex = new Mutex();
		
		/// <summary>
		/// Close only tries the mutex without waiting, so the finalizer cannot block on a thread
		/// that holds it.
		/// </summary>
		~WorkerInfo()
		{
			Close();
		}
		
		/// <summary>
		/// XmlSerializer in WorkerListe needs this parameterless constructor; every machine starts
		/// Offline until LogOn.
		/// </summary>
		public WorkerInfo()
		{
			MachineState = EMachineState.Offline;
		}
		public WorkerInfo(string machineName)
		{
			MachineName = machineName;
			MachineState = EMachineState.Offline;
		}
		
		// **********************************
		// ** public functions
		
		public void LogOn()
		{
			// Only Offline moves to Connected; a machine that logs on again while Ready or Working
			// keeps its state and only its times are refreshed.
			if(MachineState == EMachineState.Offline)
            {
				MachineState = EMachineState.Connected;
			}
			
			LogOnTime = DateTime.Now;
			StatusTime = LogOnTime;
			
			// A job still InArbeit goes back to Neu and is reported; OnStatusChanged raises the
			// event here because the job is currentJob itself.
			if(currentJob != null)
			{
				if(currentJob.Status == EJobState.InArbeit)
				{
					currentJob.Status = EJobState.Neu;
					OnStatusChanged(currentJob);
				}
			}
		}
		
		public void LogOff()
		{
			// Offline is set whatever the previous state was, and an InArbeit job returns to Neu
			// exactly as in LogOn.
			MachineState = EMachineState.Offline;
			
			LogOffTime = DateTime.Now;
			StatusTime = LogOffTime;
			
			if(currentJob != null)
			{
				if(currentJob.Status == EJobState.InArbeit)
				{
					currentJob.Status = EJobState.Neu;
					OnStatusChanged(currentJob);
				}
			}
		}
		
		/// <summary>
		/// Thread entry started by RunJob with the WorkerInfo as argument; every failure is caught
		/// and logged at the end, so nothing escapes the thread.
		/// </summary>
		private static void UploadJob(object wi)
		{
			// The 2-second pause runs after RunJob has already set the job InArbeit and raised the
			// event on the calling thread.
			Thread.Sleep(2000);
				
			try
			{
				WorkerInfo info = wi as WorkerInfo;
				if(info == null)
				{
					throw new NullReferenceException("UploadJob - WorkerInfo is NULL");
				}
				
				log.Debug("UploadJob to " + info.MachineName);
				
				// WorkerOpen takes the mutex, so the finally block must run WorkerClose on this
				// same thread, even when the worker channel could not be opened.
				info.FileTransferOpen();
				info.WorkerOpen();
				try
				{
					if(info.worker != null)
					{
						JobInfo job = info.currentJob;
						if(job == null)
						{
							throw new NullReferenceException("UploadJob - currentJob is NULL");
						}
						// Uploads are keyed by the directory job id, while the create calls below
						// pass ParentJobId and JobId.
						Guid jobId = job.GetDirectoryJobId();

						log.Debug($"UploadJob {jobId} {job.ParameterTyp}");
						
						// Extra files and the control parameter are resolved against the folder of
						// LocalIdbf: with LocalIdbf "C:\jobs\a\x.idbf" and a missing relative
						// "y.dat", UploadFile sends "C:\jobs\a\y.dat".
						info.UploadFile(jobId, job.LocalIdbf);
						if(job.MoreFiles != null)
						{
							foreach(string filename in job.MoreFiles)
							{
								info.UploadFile(jobId, filename, job.LocalIdbf);
							}
						}
						
						if(!string.IsNullOrEmpty(job.ControlPar))
						{
							info.UploadFile(jobId, job.ControlPar, job.LocalIdbf);
						}

						// These four types use CreateLZJob followed by RunLZJob, which need
						// ParametersatzZusatz as an integer; int.Parse throws FormatException on
						// non-numeric text, and the outer catch logs it.
						if (job.ParameterTyp == EParameterTyp.Langzeit || job.ParameterTyp == EParameterTyp.ControlLangzeit || job.ParameterTyp == EParameterTyp.OtterKoeniger || job.ParameterTyp == EParameterTyp.ControlOtterKoeniger)
						{
							log.Debug("Job additional parameter " + job.ParametersatzZusatz);
							if (!string.IsNullOrEmpty(job.ParametersatzZusatz))
							{
								int parameterTemperaturerandbedingung = int.Parse(job.ParametersatzZusatz);

								info.worker.CreateLZJob(job.ParentJobId, job.JobId, job.LocalIdbf, job.Parametersatz,
									parameterTemperaturerandbedingung, job.User, job.LangzeitAuswertungAusgabeIdbf, job.ResultIdbf, job.ControlPar, job.MoreFiles, false, job.ParameterTyp, job.Priority, job.ProgramVersion);
								info.worker.RunLZJob(job.ParentJobId);
							} else
                            {
								log.Error("No additional parameter. Cannot start LZ/OK job.");
                            }
						} else
						{
							// All other types are created in one call, with no separate run call.
							info.worker.CreateJob(job.ParentJobId, job.JobId, job.LocalIdbf, job.ParameterTyp, job.Parametersatz, job.User, job.LangzeitAuswertungAusgabeIdbf, job.ResultIdbf, job.ControlPar, job.MoreFiles, false, job.Priority, job.ProgramVersion, job.TwAusgabedatei);
						}

					} else
					{
						// Without a worker channel, an Offline machine puts the job back to Neu
						// directly, without raising StatusChanged.
						if(info.MachineState == EMachineState.Offline)
						{
							info.currentJob.Status = EJobState.Neu;
						}
						log.Debug("No info.worker!");
					}
				} finally
				{
					info.FileTransferClose();
					info.WorkerClose();
				}
			} catch(Exception ex)
			{
				log.Error(ex);
			}
		}
		
		/// <summary>
		/// Only an InArbeit job is parked; in any other status, or with no job, the call does
		/// nothing.
		/// </summary>
		public void ChangeStateGeparkt()
		{
			if(currentJob != null)
			{
				if(currentJob.Status == EJobState.InArbeit)
				{
					currentJob.Status = EJobState.Geparkt;
					OnStatusChanged(currentJob);
				}
			}
		}

		/// <summary>
		/// Thread entry started by KillJob(JobInfo); if no worker channel can be opened, the job is
		/// parked locally instead of killed.
		/// </summary>
		private static void KillJob(object wi)
		{
			WorkerInfo info = wi as WorkerInfo;
			if(info == null)
			{
				return;
			}
			
			try
			{
			info.WorkerOpen();
			try
			{
				if(info.worker != null)
				{
					Guid jobId = info.currentJob.JobId;
					info.worker.KillJob(jobId);
				} else
				{
					info.ChangeStateGeparkt();
				}
			} finally
			{
				info.WorkerClose();
			}
			} catch(Exception ex)
			{
				log.Error(ex);
			}
		}
		
		/// <summary>
		/// currentJob is set before the thread starts so UploadJob can read it; the method returns
		/// at once, with the job marked InArbeit and reported before any file is uploaded.
		/// </summary>
		public void RunJob(JobInfo job)
		{
			currentJob = null;

			log.DebugFormat($"RunJob: {job.JobId} as {job.ParameterTyp} on {this.MachineName} with HE-Version {job.ProgramVersion}");
			// The state stays FileTransfer until the worker reports a new one through
			// WorkerListe.ReportState.
			MachineState = EMachineState.FileTransfer;
			job.ExecutingMachine = MachineName;
			this.currentJob = job;
			job.Local = false;
			Thread t = new Thread(UploadJob);
			t.Start(this);
			job.Status = EJobState.InArbeit;
			OnStatusChanged(job);
		}

		/// <summary>
		/// Called by WorkerListe.ReportState when a Working machine reports Ready or Suspended; it
		/// runs the whole download on the caller's thread.
		/// </summary>
		public void JobReady()
		{
			log.Debug("Job ready: " + MachineName);
			
			if(currentJob != null)
			{
				// Parked and Neu jobs are not downloaded; in that case only currentJob is cleared
				// below.
				if(currentJob.Status != EJobState.Geparkt && currentJob.Status != EJobState.Neu)
				{
				try
				{
					log.DebugFormat("DownloadResultIdbf {0} {1} {2}", currentJob.JobId, currentJob.Status, currentJob.ExitCode);
					
					FileTransferOpen();
					WorkerOpen();
					// If either channel failed to open, nothing is downloaded and the job stays on
					// the worker.
					if ((fileTransfer != null) && (worker != null))
					{
						Stream downloadStream;
						// The result database is fetched first; its name is used below to skip it
						// in the file list.
						string outputFileToDownload = fileTransfer.DownloadResultIdbf(currentJob.JobId, out downloadStream);
						string downloadedFile = WriteFile(outputFileToDownload, downloadStream);
						downloadStream = null;
						
						//Download other results:
						//Search for all remaining output files:
						
						var fileList = worker.GetFileList(currentJob.JobId);
											
						if(currentJob.MoreFiles != null && currentJob.MoreFiles.Any())
						{
							log.Info("Morefiles contains...");
							log.Info(string.Join(", ", currentJob.MoreFiles));
						}
						
						// Each name is compared in lower case without its path: with Idbf "Netz"
						// and result "Netz.idbf", the files "netz.bak", "Netz.idbm" and
						// "Netz.idbf" are skipped, and any other output such as "netz.log" is
						// downloaded.
						foreach(var fileNameOnWorker in fileList)
						{
							//Sicher sind .bak- und .vor-Dateien nicht für uns interessant.
							//Also skippen wir diese.
							var extension = Path.GetExtension(fileNameOnWorker).ToLower();
							if(extension == ".bak" || extension == ".vor")
							{
								continue;
							}
							
							//Pfade interessieren uns nicht beim Abgleich, daher GetFileName
							var fileName = Path.GetFileName(fileNameOnWorker).ToLower();

							
							//Werte IDBF nicht erneut herunterladen, da dieses schon einmal heruntergelanden wurde!
							if(fileName == outputFileToDownload.ToLower())
							{
								continue;
							}
							
							//Parameter ebenfalls nicht herunter laden
							if(!(currentJob.ControlPar is null) && fileName == currentJob.ControlPar.ToLower())
							{
								continue;
							}
							
							//Datein, welche einen anderen Worker zur Erstellung haben, sollen nicht herunter geladen werden.
							if(fileName.ToLower() == (currentJob.Idbf.ToLower() + ".idbm"))
							{
								continue;
							}

							// Matches only MoreFiles entries equal to the bare file name, ignoring
							// case; these are the inputs UploadJob sent.
							if(currentJob.MoreFiles != null && currentJob.MoreFiles.Select(mf => mf.ToLower()).Contains(fileName))
							{
								continue;
							}

							log.Info("Downloading " + Path.GetFileName(fileNameOnWorker) + ", because it is not contained in the list of excluded files.");

							//Downloade die Datei und schreibe diese in das Ausgabe-Verzeichnis:
							string outFile = fileTransfer.DownloadFile(fileName, currentJob.JobId, out downloadStream);
							outFile = WriteFile(outFile, downloadStream);
							downloadStream = null;
						}
						
						// WriteFile returns null for an empty download or a name outside the job
						// directory, and then the job is left on the worker instead of being
						// deleted.
						if (downloadedFile != null) 
						{
							log.Debug("Call DeleteJob on " + MachineName);
							worker.DeleteJob(currentJob.JobId);
						} else 
						{
							log.Error(Resources.errErgebnisdatenbank);
						}
					}
				} catch(Exception ex)
				{
					log.Error(ex);
				}
				finally
				{
					FileTransferClose();
					WorkerClose();
				}
				}
			}
			log.Debug("JobReady " + MachineName + " finished");
			// currentJob is cleared on every path, including skipped and failed downloads.
			currentJob = null;
		}
		
		/// <summary>
		/// Deserializers that skip constructors leave the mutex null. WorkerListe.LoadFromFile and
		/// Close call this before the mutex is used.
		/// </summary>
		public void InitMutex()
		{
			if(openWorkerMutex == null)
			{
				openWorkerMutex = new Mutex();
			}
		}
		
		// **********************************
		// ** internal functions
		
		private void WorkerOpen()
		{
			// The wait lasts up to 45 minutes. The mutex is reentrant for its owner, so the nested
			// WorkerOpen made by Open on first use adds one to the hold count and the WorkerClose
			// after it takes that one away.
			openWorkerMutex.WaitOne(new TimeSpan(0,45,0));
			
			// On first use, Open also probes the worker; false means the probe failed and no
			// channel is created.
			if(Open())
			{
				try
				{
					// The context makes this instance the callback target, and
					// ConcurrencyMode.Multiple lets callbacks arrive while other calls are
					// running.
					worker = new WorkerClient(context, bindingWorker, addressWorker);
					worker.Open();
				} catch(Exception ex)
				{
					// A failed channel is aborted and dropped, and the Offline state keeps the
					// machine out of GetReadyWorker and NextWorker.
					worker?.Abort();
					worker = null;
					MachineState = EMachineState.Offline;
					log.ErrorFormat(Resources.errWorkerOpen, ex.Message);
				}
			}
		}
		
		private void WorkerClose()
		{
			if(worker != null)
			{
				// Close on a Faulted channel throws, so Abort is used to tear it down without the
				// closing handshake.
				if(worker.State == CommunicationState.Faulted)
				{
					worker.Abort();
				} else
				{
					worker.Close();
				}
				worker = null;
			}
			// Releases the mutex even when no channel was opened. The calling thread must
			// therefore have acquired it, normally through WorkerOpen.
			openWorkerMutex.ReleaseMutex();
		}
		
		/// <summary>
		/// Open is called only to build the endpoint and binding. A failure leaves fileTransfer
		/// null, which UploadFile and JobReady check.
		/// </summary>
		private void FileTransferOpen()
		{
			Open();
			try
			{
				fileTransfer = new FileTransferClient(bindingFileTransfer, addressFileTransfer);
				fileTransfer.Open();
			} catch(Exception ex)
			{
				fileTransfer = null;
				MachineState = EMachineState.Offline;
				log.ErrorFormat(Resources.errFileTransferOpen, ex.Message);
			}
		}
		
		private void FileTransferClose()
		{
			if(fileTransfer != null)
			{
				if(fileTransfer.State == CommunicationState.Faulted)
				{
					fileTransfer.Abort();
				} else
				{
					fileTransfer.Close();
				}
				fileTransfer = null;
			}
		}
		
		/// <summary>
		/// Builds each endpoint only while its address is null, so after the first call this does
		/// no network work and returns true.
		/// </summary>
		public bool Open()
		{
			bool retVal = true;
			
			if(addressWorker == null)
			{
				try
				{
					string baseUri = string.Format("net.tcp://{0}:{1}/tcp/LocalWorker", MachineName, GlobalSettings.Instance.Worker.Port);
					
					addressWorker = GlobalSettings.CreateEndpoint(baseUri);
					bindingWorker = new NetTcpBinding(SecurityMode.Transport);
					bindingWorker.MaxBufferSize = 10000000;
					bindingWorker.MaxReceivedMessageSize = 10000000;

					// The callback context is created before the probe below, because WorkerOpen
					// passes it to the new WorkerClient.
					context = new InstanceContext(this);
					
					// The version probe below uses 5-second timeouts; the longer values set
					// afterwards apply to channels created later.
					bindingWorker.OpenTimeout = new TimeSpan(0,0,5);
					bindingWorker.ReceiveTimeout = new TimeSpan(0,0,5);
					bindingWorker.SendTimeout = new TimeSpan(0,0,5);
					WorkerOpen();
					
					bindingWorker.OpenTimeout = new TimeSpan(0,0,30);
					bindingWorker.ReceiveTimeout = new TimeSpan(0,10,0);
					bindingWorker.SendTimeout = new TimeSpan(0,1,0);

					// WorkerClose releases the nested mutex hold. The address stays set, so later
					// Open calls skip the probe and return true.
					if(worker == null)
					{
						WorkerClose();
						log.Warn(Resources.warnOpenWorker);
						return false;
					} else
					{
						try
						{
							// These versions are read at first connection; WorkerListe.LogOn also
							// overwrites them with the values given at logon.
							VersionHE7 = worker.GetHE7Version();
							Version2HE = worker.GetHEVersion2();
							VersionControl = worker.GetControlVersion();
							log.Debug($"Worker {MachineName} opened - HE7Version: {VersionHE7} or {Version2HE} - ControlVersion: {VersionControl}");
						} finally
						{
							WorkerClose();
						}
					}
				} catch(Exception ex)
				{
					log.Error(ex);
					worker = null;
					retVal = false;
				}
			}
			if(addressFileTransfer == null)
			{
				try
				{
					string baseUri = string.Format("net.tcp://{0}:{1}/tcp/FileTransfer", MachineName, GlobalSettings.Instance.Worker.Port);
					addressFileTransfer = GlobalSettings.CreateEndpoint(baseUri);
					bindingFileTransfer = new NetTcpBinding(SecurityMode.Transport);
					// Streamed mode lets large result files pass without being buffered whole; the
					// received-message limit of 4294967294 bytes is 2^32 minus 2.
					bindingFileTransfer.TransferMode = TransferMode.Streamed;
					bindingFileTransfer.MaxBufferSize = 256000;
					bindingFileTransfer.MaxReceivedMessageSize = 4294967294;
					bindingFileTransfer.SendTimeout = new TimeSpan(0,5,0);
					bindingFileTransfer.ReceiveTimeout = new TimeSpan(0,20,0);
					bindingFileTransfer.OpenTimeout = new TimeSpan(0,0,30);
				} catch(Exception ex)
				{
					log.Error(ex);
					fileTransfer = null;
					retVal = false;
				}
			}
			
			return retVal;
		}
		
		public void Close()
		{
			InitMutex();
			// Called by the finalizer, which must not wait: the channels are closed only when no
			// other thread holds the mutex.
			if(openWorkerMutex.WaitOne(0))
			{
				WorkerClose();
			}
			// The file-transfer channel does not depend on the mutex, so it is closed whether or
			// not the mutex could be taken.
			FileTransferClose();
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Returns silently when there is no file name or no open file-transfer channel; a missing
		/// file is only logged.
		/// </summary>
		public void UploadFile(Guid jobId, string filename, string relativFilename = null)
		{
			if(string.IsNullOrEmpty(filename)) { return; }
			if(fileTransfer == null) { return; }
			
			//If the input filename is not existent and not rooted, the presumption is that the filename is relative.
			if(!File.Exists(filename) && !Path.IsPathRooted(filename) && relativFilename != null)
			{
				// Only a name that does not exist as given, is not rooted and has a reference file
				// is resolved against that file's folder.
				filename = Path.Combine(Path.GetDirectoryName(relativFilename), filename);
			}
			
			if(File.Exists(filename))
			{
				log.Debug("UploadFile: " + filename + " to " + MachineName);
				
				FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				
				// The worker receives only the bare file name, so files from different folders
				// with the same name would share one name on the worker.
				fileTransfer.UploadFile(Path.GetFileName(filename), jobId, stream);
				
				stream.Close();
			} else
			{
					log.DebugFormat("UploadFile '{0}' not found.", filename);
			}
		}

		string WriteFile(string filename, Stream downloadStream)
		{
			string outFile = null;
			// The target folder comes from currentJob, so this must only run while a job is
			// assigned.
			string jobDirectory = string.IsNullOrEmpty(filename) ? null : GlobalSettings.Instance.GetJobDirectory(currentJob.GetDirectoryJobId());
			// A name such as "..\x.idbf" resolves outside the job directory and is rejected, but
			// the stream is still closed below.
			if(!string.IsNullOrEmpty(filename) && !IsInsideDirectory(jobDirectory, Path.Combine(jobDirectory, filename)))
			{
				log.Error($"Download file: {filename} from {MachineName} is outside of the job directory and is not written.");
			}
			else if(!string.IsNullOrEmpty(filename))
			{
				outFile = Path.Combine(jobDirectory, filename);
				
				log.Debug($"Download file: {filename} from {MachineName} as {outFile}");
				
				int count = 0;
				
				using (FileStream writeStream = new FileStream(outFile, FileMode.Create))
				{
					// Copies in 250000-byte chunks until Read returns 0, counting the bytes for
					// the empty check.
					byte[] buffer = new Byte[250000];
					int bytesRead = downloadStream.Read(buffer, 0, 250000);
					while (bytesRead > 0)
					{
						count = count + bytesRead;
						writeStream.Write(buffer, 0, bytesRead);
						bytesRead = downloadStream.Read(buffer, 0, 250000);
					}
				}

				// A zero-byte download leaves no file and yields null, which JobReady treats as a
				// missing result.
				if(count == 0) { 
					File.Delete(outFile);
					outFile = null;
					log.Debug("Empty file from download.");
				}
			}
			
			
			// The stream is closed on every path, including a rejected or empty name.
			if(downloadStream != null)
			{
				downloadStream.Close();
				downloadStream.Dispose();
			}
			
			return outFile;
		}

		/// <summary>
		/// Resolves both paths and compares them as prefixes, ignoring case; an empty directory
		/// stands for the current directory.
		/// </summary>
		private static bool IsInsideDirectory(string directory, string path)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
			// The trailing separator stops "C:\jobs\a" from matching "C:\jobs\ab\x".
			if(!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basePath += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Ignores reports for any job other than currentJob, and also ignores them when no job is
		/// assigned.
		/// </summary>
		public void OnStatusChanged(JobInfo job)
		{
			if (job != null)
			{
				if (currentJob != null)
				{
					if (job.JobId == currentJob.JobId)
					{
						log.Debug($"JobStatus changed to {job.Status}");

						// The reported values are copied into currentJob, so handlers receive the
						// tracked instance rather than the argument.
						currentJob.Status = job.Status;
						currentJob.ZeitpunktGestartet = job.ZeitpunktGestartet;
						currentJob.ZeitpunktFertig = job.ZeitpunktFertig;
						currentJob.FileSizeErgebnis = job.FileSizeErgebnis;
						currentJob.ExitCode = job.ExitCode;
						
						StatusTime = DateTime.Now;
						
						if(StatusChanged != null)
						{
							StatusChanged(this, currentJob);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true as soon as the kill thread starts; the worker call itself runs
		/// asynchronously, and its failures are only logged.
		/// </summary>
		public bool KillJob(JobInfo job)
		{
			if (currentJob != null)
			{
				if (job != null)
				{
					if (job.JobId == currentJob.JobId)
					{
						Thread t = new Thread(KillJob);
						t.Start(this);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Blocks on the mutex like any other worker call; nothing is sent when the channel cannot
		/// be opened.
		/// </summary>
		public void RestartMachine()
		{
			WorkerOpen();
			try
			{
				if(worker != null)
				{
					worker.RestartMachine(this.MachineName);
				}
			} finally
			{
				WorkerClose();
			}
		}

		/// <summary>
		/// Only Working and FileTransfer machines are probed; every other state returns true
		/// without network traffic.
		/// </summary>
		public bool CheckState()
		{
			var state = MachineState;

			switch(state)
			{
				case EMachineState.Working:
				case EMachineState.FileTransfer:
					
					WorkerOpen();
					try
					{
						if (worker != null)
						{
							try
							{
								// A channel still in Opening is not probed, and it counts as
								// alive.
								if(worker.State != CommunicationState.Opening)
								{
									// The returned state is not used; the call only checks that
									// the machine answers, and an exception marks it Offline.
									worker.GetMachineState();
								}
							} catch(Exception ex)
							{
								log.Debug(ex);
								log.Debug("Set " + MachineName + " Offline");
								MachineState = EMachineState.Offline;
							}
						} else
						{
							log.Debug("No worker for " + MachineName);
							MachineState = EMachineState.Offline;
						}
					} finally
					{
						WorkerClose();
					}
					// The job is released only when it was still InArbeit; the method returns
					// false only in this case.
					if(MachineState == EMachineState.Offline)
					{
						if (currentJob != null && currentJob.Status == EJobState.InArbeit)
						{
							log.Debug($"Setting machine state to offline:  {MachineName} {state} {currentJob.JobId} {currentJob.Status}");
							currentJob.Status = EJobState.Neu;
							StatusChanged?.Invoke(this, currentJob);

							currentJob = null;

                            LogOffTime = DateTime.Now;
							StatusTime = LogOffTime;

                            // Removing all handlers also detaches WorkerListe; its LogOn attaches
                            // a handler again because the machine is now Offline.
                            StatusChanged = null;
							return false;
                        }
					}
					break;
				default:
					return true;
			}

			return true;
		}
	}
}
