/*
 * Keeps a duplex subscription to the local worker service and turns its status callbacks into a
 * StatusChanged event. Instance must be opened before GetCurrentJob is used. Open connects and
 * subscribes, and Close unsubscribes before closing a healthy channel or aborts a faulted one.
 */
using System;

using System.ServiceModel;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.VerteiltesRechnen.Client
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Listener : IStatusCallback, IDisposable
    {
        static private readonly log4net.ILog log = log4net.LogManager.GetLogger("VRClient");
        private WorkerClient localWorker = null;
        private static Listener theListener = null;

        public delegate void StatusChangedHandler(object sender, JobInfo job);

        public event StatusChangedHandler StatusChanged;

        public static Listener Instance
        {
            get
            {
                if (theListener == null)
                {
                    theListener = new Listener();
                }
                return theListener;
            }
        }

        private Listener()
        {
        }

        /// <summary>
        /// The service invokes this for status changes after Subscribe. Handlers run on whatever
        /// thread WCF delivers the callback on, and with Multiple concurrency these calls may
        /// overlap.
        /// </summary>
        void IStatusCallback.OnStatusChanged(JobInfo job)
        {
            log.Debug("Listener OnStatusChanged");
            if (StatusChanged != null)
            {
                StatusChanged.Invoke(this, job);
            }
        }


        /// <summary>
        /// Does nothing if already open. If Open or Subscribe fails, the channel is aborted and the
        /// exception rethrown, leaving localWorker null so a later call can retry.
        /// </summary>
        public void Open()
        {
            if (localWorker == null)
            {
                var address = Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/LocalWorker");
                var binding = new NetTcpBinding(SecurityMode.Transport);
                binding.MaxBufferSize = 10000000;
                binding.MaxReceivedMessageSize = 10000000;

                var context = new InstanceContext(this);
                var worker = new WorkerClient(context, binding, address);
                try
                {
                    worker.Open();
                    worker.Subscribe();
                }
                catch
                {
                    worker.Abort();
                    throw;
                }
                localWorker = worker;
            }
        }

        /// <summary>
        /// Requires a prior Open; until then localWorker is null.
        /// </summary>
        public JobInfo GetCurrentJob()
        {
            return localWorker.GetCurrentJob();
        }

        public void Close()
        {
            if (localWorker != null)
            {
                // A faulted channel is aborted without Unsubscribe, since calls on it would throw.
                if (localWorker.State == CommunicationState.Faulted)
                {
                    localWorker.Abort();
                }
                else
                {
                    localWorker.Unsubscribe();
                    localWorker.Close();
                }
                localWorker = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
