/*
 * Holds the known worker machines keyed by machine name and keeps them as an XML list in
 * WorkerList.xml under the stage directory, loaded by the constructor and written by SaveToFile.
 * LogOn, LogOff and ReportState drive each WorkerInfo's state. ReportState starts the result
 * download when a Working machine reports Ready or Suspended. Job status events from every machine
 * are forwarded through JobStatusChanged, and the selection helpers return Ready machines.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using log4net;
using System.IO;
using System.Collections.Concurrent;
using Evdania.VerteiltesRechnen.Core.Properties;

namespace Evdania.VerteiltesRechnen.Core
{
	/// <summary>
	/// Description of WorkerListe.
	/// </summary>
	/// 
	[Serializable]
	public class WorkerListe : IDisposable
	{
		public delegate void JobStatusChangedHandler(object sender, JobInfo job);
		
		[NonSerialized]
		static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
		/// <summary>
		/// Keys use the default ordinal comparer, so "pc1" and "PC1" are separate machines.
		/// </summary>
		[NonSerialized]
		private ConcurrentDictionary<string, WorkerInfo> workerList = new ConcurrentDictionary<string, WorkerInfo>();
		[NonSerialized]
		private string dateiname;
		
		public event JobStatusChangedHandler JobStatusChanged;
		
		public WorkerListe()
		{
			// With StageDirectory "D:\stage" the file is "D:\stage\WorkerList.xml"; the backslash
			// separator is fixed.
			dateiname = GlobalSettings.Instance.StageDirectory + @"\WorkerList.xml";
			LoadFromFile();
		}

		~WorkerListe()
		{
			Dispose();
		}
		
		public void LoadFromFile()
		{
			log.Debug("Load WorkerList from " + dateiname);
			
			// The old entries are dropped before reading; a missing or unreadable file leaves the
			// list empty, and a failure partway keeps the machines added so far.
			workerList = new ConcurrentDictionary<string, WorkerInfo>();
			if(File.Exists(dateiname))
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(typeof(List<WorkerInfo>));
					using (FileStream fs = new FileStream(dateiname, FileMode.Open, FileAccess.Read))
					{
						if(!(serializer.Deserialize(fs) is List<WorkerInfo> workers))
						{
							log.Error(Resources.errWorkerList);
						} else
						{
							foreach(WorkerInfo info in workers)
							{
								// Deserialized machines need their mutex restored before any
								// channel call; for duplicate names TryAdd keeps the first entry.
								info.InitMutex();
								workerList.TryAdd(info.MachineName, info);
							}
						}
					}				
				}catch(Exception ex)
				{
					log.Error(ex);
				}
			}
		}
		
		public void SaveToFile()
		{
			log.Debug("Save WorkerList to " + dateiname);
			
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<WorkerInfo>));
				// FileMode.Create truncates an existing file, and a failed write is only logged.
				using (FileStream fs = new FileStream(dateiname, FileMode.Create))
				{
					List<WorkerInfo> workers = new List<WorkerInfo>();
					foreach(KeyValuePair<string, WorkerInfo> pair in workerList)
					{
						workers.Add(pair.Value);
					}
					
					serializer.Serialize(fs, workers);
				}
			}catch(Exception ex)
			{
				log.Error(ex);
			}
		}

		public void Dispose()
		{
		}
		
		// **********************************
		// ** public functions
		
		public WorkerInfo LogOn(string machineName, string he7Version, string controlVersion, string heVersion2)
		{
			// An unknown name creates a new Offline machine on first logon.
			if(!workerList.TryGetValue(machineName, out WorkerInfo info))
			{
				info = new WorkerInfo(machineName);
				workerList.TryAdd(machineName, info);
			}
			// A handler is attached only from Offline, so a machine that logs on again while
			// connected does not get a second handler.
			if(info.MachineState == EMachineState.Offline)
			{
				info.StatusChanged += info_StatusChanged;
			}
			info.VersionControl = controlVersion;
			info.VersionHE7 = he7Version;
			info.Version2HE = heVersion2;
			// Moves Offline to Connected; SetToReady promotes it to Ready later.
			info.LogOn();
			
			return info;
		}
		
		void info_StatusChanged(object sender, JobInfo job)
		{
			OnStatusChanged(job);
		}
		
		public void LogOff(string machineName)
		{
			if(workerList.TryGetValue(machineName, out WorkerInfo info))
			{
				// Detaching before LogOff means the job reset made by LogOff is not forwarded
				// through JobStatusChanged.
				info.StatusChanged -= info_StatusChanged;
				info.LogOff();
			}
		}

		public void Remove(string machineName)
		{
			// Only the entry is removed; the machine's handler and any running job are left as
			// they are.
			workerList.TryRemove(machineName, out _);
		}
		
		public void ReportState(string machineName, EMachineState state)
		{
			if(workerList.TryGetValue(machineName, out WorkerInfo info))
			{
				var oldState = info.MachineState;
				info.MachineState = state;
				// Only the change from Working to Ready or Suspended starts JobReady, which
				// downloads the results synchronously on this thread.
				if(oldState == EMachineState.Working)
				{
					if(state == EMachineState.Ready || state == EMachineState.Suspended)
					{
						info.JobReady();
					}
				}
			}
		}

		public List<WorkerInfo> GetReadyWorker()
		{
			List<WorkerInfo> workerInfo = new List<WorkerInfo>();
			
			foreach(var info in workerList.Values)
			{
				if(info.MachineState == EMachineState.Ready)
				{
					workerInfo.Add(info);
				}
			}
			
			return workerInfo;
		}
		
		/// <summary>
		/// Returns the first Ready machine in dictionary order, which is unspecified, or null when
		/// none is Ready.
		/// </summary>
		public WorkerInfo NextWorker()
		{
			foreach(var info in workerList.Values)
			{
				if(info.MachineState == EMachineState.Ready)
				{
					return info;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Connected machines become Ready; those in any other state are left alone.
		/// </summary>
		public void SetToReady()
		{
			foreach(var info in workerList.Values)
			{
				if(info.MachineState == EMachineState.Connected)
				{
					info.MachineState = EMachineState.Ready;
				}
			}
		}
		
		public void OnStatusChanged(JobInfo job)
		{
			if (job != null)
			{
				if (JobStatusChanged != null)
				{
					JobStatusChanged(this, job);
				}
			}
		}
		
		public List<WorkerInfo> GetMachineList()
		{
			// Returns a copy, so callers can enumerate it while machines log on or off.
			return new List<WorkerInfo>(workerList.Values);
		}

		public List<WorkerInfo> GetWorkingMachineList()
		{
			var workingMachines = new List<WorkerInfo>();

			foreach(var wrkr in workerList.Values)
            {
				if(wrkr.MachineState == EMachineState.Working)
                {
					workingMachines.Add(wrkr);
                }
            }

			return workingMachines;
		}

		public WorkerInfo GetMachine(string name)
		{
			// Returns null for an unknown name.
			if(workerList.TryGetValue(name, out WorkerInfo retVal))
			{
				return retVal;
			}
			
			return null;
		}
	}
}
