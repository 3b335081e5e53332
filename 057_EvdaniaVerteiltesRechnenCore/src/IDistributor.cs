/*
 * Defines the service contract workers use to register with the distributor, unregister and report
 * machine and job state, plus a client that forwards each call over a channel.
 */
using System.ServiceModel;

namespace Evdania.VerteiltesRechnen.Core
{
    [ServiceContract]
    public interface IDistributor
	{
		[OperationContract]
        void LogOn(string workerName, string he7version, string controlversion, string heVersion2);
		[OperationContract]
		void LogOff(string workerName);
        /// <summary>
        /// One-way: the caller does not wait for a reply and receives no fault from the service, as
        /// with ReportJobState below.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReportState(string workerName, EMachineState state);
        [OperationContract(IsOneWay = true)]
        void ReportJobState(JobInfo job);
	}

    /// <summary>
    /// Each method passes its arguments unchanged to the channel that ClientBase creates from the
    /// given binding and address.
    /// </summary>
    public class DistributorClient : ClientBase<IDistributor>, IDistributor
    {
        public DistributorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public void LogOn(string workerName, string he7version, string controlversion, string heVersion2)
        {
            this.Channel.LogOn(workerName, he7version, controlversion, heVersion2);
        }

        public void LogOff(string workerName)
        {
            this.Channel.LogOff(workerName);
        }

        public void ReportState(string workerName, EMachineState state)
        {
            this.Channel.ReportState(workerName, state);
        }

        public void ReportJobState(JobInfo job)
        {
            this.Channel.ReportJobState(job);
        }
    }
}
