/*
 * Client-side WCF duplex proxy for the local worker service: each method passes its arguments
 * unchanged to the channel that DuplexClientBase creates, and returns the service's answer. The
 * InstanceContext given to a constructor holds the callback object for calls coming back from the
 * service. No method adds checks, retries or error handling, so communication faults from the
 * channel reach the caller directly.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core
{
	/// <summary>
	/// Proxy Klasse für den Zugriff auf den WCF Service von aussen.
	/// </summary>
	public class WorkerClient : DuplexClientBase<ILocalWorker>, ILocalWorker, IJobList
	{
          /// <summary>
          /// With this base constructor, DuplexClientBase takes the binding and address from the
          /// client endpoint configuration.
          /// </summary>
          public WorkerClient(InstanceContext callbackInstance) : 
        base(callbackInstance)
        {
        }

    /// <summary>
    /// Uses the given binding and address instead of configuration, for callers that build the
    /// endpoint in code.
    /// </summary>
    public WorkerClient(InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
        base(callbackInstance, binding, remoteAddress)
        {
        }
    
    /// <summary>
    /// Arguments go to the service in the order they are declared.
    /// </summary>
    public void CreateJob(Guid parentJobId, Guid jobId, string database, EParameterTyp parameterTyp, string parametersatz, string user, string auswertungResultIdbf, string resultIdbf, string controlPar, System.Collections.Generic.List<string> moreFiles, bool local, short priority, string programVersion, string twAusgabedatei) {
        base.Channel.CreateJob(parentJobId, jobId, database, parameterTyp, parametersatz, user, auswertungResultIdbf, resultIdbf, controlPar, moreFiles, local, priority, programVersion, twAusgabedatei);
    }
    
    public bool RestartJob(System.Guid jobId) {
        return base.Channel.RestartJob(jobId);
    }

	/// <summary>
	/// The parameter order differs from CreateJob: parameterTyp comes after local, nr is extra and
	/// twAusgabedatei is absent. Arguments must not be passed in CreateJob's order.
	/// </summary>
	public void CreateLZJob(Guid lzJobId, Guid jobId, string database, string parametersatz, int nr, string user, string auswertungResultIdbf, string resultIdbf, string controlPar, System.Collections.Generic.List<string> moreFiles, bool local, EParameterTyp parameterTyp, short priority, string programVersion) {
        base.Channel.CreateLZJob(lzJobId, jobId, database, parametersatz, nr, user, auswertungResultIdbf, resultIdbf, controlPar, moreFiles, local, parameterTyp, priority, programVersion);
    }
    
    public System.Collections.Generic.List<JobInfo> GetJobList() {
        return base.Channel.GetJobList();
    }
    
    public bool SuspendJob(System.Guid jobId) {
        return base.Channel.SuspendJob(jobId);
    }
    
    public bool ResumeJob(System.Guid jobId) {
        return base.Channel.ResumeJob(jobId);
    }
    
    public void PrioInc(System.Guid jobId) {
        base.Channel.PrioInc(jobId);
    }
    
    public void PrioDec(System.Guid jobId) {
        base.Channel.PrioDec(jobId);
    }
    
    public bool DeleteJob(System.Guid jobId) {
        return base.Channel.DeleteJob(jobId);
    }

    /// <summary>
    /// Returns the service's result; the proxy itself does not check whether the job exists.
    /// </summary>
    public bool KillJob(System.Guid jobId) {
        return base.Channel.KillJob(jobId);
    }

    /// <summary>
    /// Takes no duration, unlike PauseCurrentJob, so none is sent with this call.
    /// </summary>
    public void PauseJob(System.Guid jobId) {
        base.Channel.PauseJob(jobId);
    }
    
    public void SuspendService() {
        base.Channel.SuspendService();
    }
    
    public void ResumeService() {
        base.Channel.ResumeService();
    }
    
    public bool IsServiceSuspended() {
        return base.Channel.IsServiceSuspended();
    }
    
    public void KillCurrentJob() {
        base.Channel.KillCurrentJob();
    }
    
    public void PauseCurrentJob(int pauseMinutes) {
        base.Channel.PauseCurrentJob(pauseMinutes);
    }
    
    public JobInfo GetCurrentJob() {
        return base.Channel.GetCurrentJob();
    }
    
    public bool IsJobRunning() {
        return base.Channel.IsJobRunning();
    }
    
    public bool IsJobPaused() {
        return base.Channel.IsJobPaused();
    }
    
    /// <summary>
    /// The duplex channel delivers any later callbacks to the object in the InstanceContext given
    /// at construction.
    /// </summary>
    public bool Subscribe() {
        return base.Channel.Subscribe();
    }
    
    public bool Unsubscribe() {
        return base.Channel.Unsubscribe();
    }
    
    public System.Collections.Generic.List<string> GetFileList(System.Guid jobId) {
        return base.Channel.GetFileList(jobId);
    }
    
    /// <summary>
    /// These getters return whatever the service reports; the proxy caches nothing, so each call is
    /// a separate round trip.
    /// </summary>
    public string GetHE7Path() {
        return base.Channel.GetHE7Path();
    }
    
    public string GetHEPath2() {
        return base.Channel.GetHEPath2();
    }
    
    public string GetControlPath() {
        return base.Channel.GetControlPath();
    }

    public string GetHE7Version() {
        return base.Channel.GetHE7Version();
    }
    
    public string GetHEVersion2() {
        return base.Channel.GetHEVersion2();
    }
    
    public string GetControlVersion() {
        return base.Channel.GetControlVersion();
    }

    public string GetStagePath() {
        return base.Channel.GetStagePath();
    }
    
    public void RunLZJob(System.Guid lzJobId) {
        base.Channel.RunLZJob(lzJobId);
    }
    
    public System.Collections.Generic.List<WorkerInfo> GetMachineList() {
        return base.Channel.GetMachineList();
    }
    
    /// <summary>
    /// machineName is forwarded exactly as given.
    /// </summary>
    public void RemoveMachine(string machineName) {
        base.Channel.RemoveMachine(machineName);
    }
    
    public void RestartMachine(string machineName) {
        base.Channel.RestartMachine(machineName);
    }
    
    public bool IsAdmin(string user) {
        return base.Channel.IsAdmin(user);
    }
    
    public EMachineState GetMachineState() {
        return base.Channel.GetMachineState();
    }

    public bool LangzeitAuswertenJob(System.Guid langzeitJobGroupId)
    {
        return base.Channel.LangzeitAuswertenJob(langzeitJobGroupId);
    }

    public void LangzeitErgebnisseLoeschen(System.Guid langzeitJobGroupId)
    {
        base.Channel.LangzeitErgebnisseLoeschen(langzeitJobGroupId);
    }
}
}
