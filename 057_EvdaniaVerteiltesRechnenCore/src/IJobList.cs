/*
 * Defines the WCF contract for managing distributed computation jobs: creating them, alone or
 * grouped under an lzJobId that RunLZJob takes, then listing, suspending, resuming, deleting,
 * killing, pausing and changing their priority. IStatusCallback declares the notification that
 * carries a JobInfo when a job's status changes.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core;

[ServiceContract]
public interface IJobList
{
    [OperationContract]
    void CreateJob(Guid parentJobId, Guid jobId, string database, EParameterTyp parameterTyp, string parametersatz, string user, string auswertungResultIdbf, string resultIdbf, string controlPar, List<string> moreFiles, bool local, short priority, string programVersion, string twAusgabedatei);

    [OperationContract]
    bool RestartJob(Guid jobId);

    [OperationContract]
    void CreateLZJob(Guid lzJobId, Guid jobId, string database, string parametersatz, int nr, string user, string auswertungResultIdbf, string resultIdbf, string controlPar, List<string> moreFiles, bool local, EParameterTyp parameterTyp, short priority, string programVersion);

    [OperationContract]
    void RunLZJob(Guid lzJobId);

    [OperationContract]
    List<JobInfo> GetJobList();

    [OperationContract]
    bool SuspendJob(Guid jobId);

    [OperationContract]
    bool ResumeJob(Guid jobId);

    [OperationContract]
    bool DeleteJob(Guid jobId);

    [OperationContract]
    bool KillJob(Guid jobId);

    [OperationContract]
    void PauseJob(Guid jobId);

    [OperationContract]
    void PrioInc(Guid jobId);

    [OperationContract]
    void PrioDec(Guid jobId);
}

public interface IStatusCallback
{
    /// <summary>
    /// IsOneWay means the sender does not wait for the receiver to handle the notification, which
    /// is why the method must return void.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void OnStatusChanged(JobInfo job);
}
