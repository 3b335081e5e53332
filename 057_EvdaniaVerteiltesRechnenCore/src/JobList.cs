/*
 * Extends the job contract with operations on one worker service. These suspend and resume the
 * service, control its current job, manage status subscriptions, report paths and versions, handle
 * the machine list and its state, and evaluate or delete the results of a job group. ILocalWorker
 * names IStatusCallback as its callback contract, so clients exchange status pushes with it over a
 * duplex channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core;

/// <summary>
/// A callback contract needs a duplex-capable binding, and clients must supply a matching callback
/// implementation when they connect.
/// </summary>
[ServiceContract(CallbackContract = typeof(IStatusCallback))]
public interface ILocalWorker : IJobList
{
    [OperationContract]
    void SuspendService();

    [OperationContract]
    void ResumeService();

    [OperationContract]
    bool IsServiceSuspended();

    [OperationContract]
    void KillCurrentJob();

    [OperationContract]
    void PauseCurrentJob(int pauseMinutes);

    [OperationContract]
    JobInfo GetCurrentJob();

    [OperationContract]
    bool IsJobRunning();

    [OperationContract]
    bool IsJobPaused();

    [OperationContract]
    bool Subscribe();

    [OperationContract]
    bool Unsubscribe();

    [OperationContract]
    List<string> GetFileList(Guid jobId);

    [OperationContract]
    string GetHE7Path();

    [OperationContract]
    string GetHEPath2();

    [OperationContract]
    string GetControlPath();

    [OperationContract]
    string GetHE7Version();

    [OperationContract]
    string GetHEVersion2();

    [OperationContract]
    string GetControlVersion();

    [OperationContract]
    string GetStagePath();

    [OperationContract]
    List<WorkerInfo> GetMachineList();

    [OperationContract]
    void RemoveMachine(string machineName);

    [OperationContract]
    void RestartMachine(string machineName);

    [OperationContract]
    bool IsAdmin(string user);

    [OperationContract]
    EMachineState GetMachineState();

    [OperationContract]
    bool LangzeitAuswertenJob(Guid langzeitJobGroupId);

    [OperationContract]
    void LangzeitErgebnisseLoeschen(Guid langzeitJobGroupId);
}

public interface ILocalWorkerCallback
{
    /// <summary>
    /// The explicit Action matches the callback messages of the ILocalWorker contract, so a client
    /// can receive OnStatusChanged through this interface.
    /// </summary>
    [OperationContract(IsOneWay = true, Action = "http://tempuri.org/ILocalWorker/OnStatusChanged")]
    void OnStatusChanged(JobInfo job);
}
