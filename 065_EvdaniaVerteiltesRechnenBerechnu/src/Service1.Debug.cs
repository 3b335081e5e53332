/*
 * Starts the service from ordinary code for debugging, and can first switch the shared
 * GlobalSettings to local-only mode before the normal startup runs.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using Evdania.VerteiltesRechnen.Core;
using Evdania.VerteiltesRechnen.Worker;
using log4net;

namespace Evdania.VerteiltesRechnen.BerechnungService
{
    public partial class Service1 : ServiceBase
    {
        public void StartDebug(bool local)
        {
            if (local)
            {
                GlobalSettings.Instance.Distributor.Name = string.Empty;
                GlobalSettings.Instance.IsLocalOnly = true;
                GlobalSettings.Instance.Worker.HE7Path = string.Empty;
                GlobalSettings.Instance.Worker.HEPath2 = string.Empty;
            }

            // OnStart never reads its arguments, so null is enough.
            this.OnStart(null);
        }
    }
}
