using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core;

[ServiceContract]
public interface IDistributor
{
    [OperationContract]
    void LogOn(string workerName, string he7version, string controlversion, string heVersion2);

    [OperationContract]
    void LogOff(string workerName);

    /// <summary>
    /// One-way: the worker gets no reply or fault back, so a failed state report goes unnoticed.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ReportState(string workerName, EMachineState state);

    [OperationContract(IsOneWay = true)]
    void ReportJobState(JobInfo job);
}
