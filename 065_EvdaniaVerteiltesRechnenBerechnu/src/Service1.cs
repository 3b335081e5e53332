/*
 * Runs LocalWorker as a WCF service inside a Windows service and ties its lifetime to service
 * control events. The constructor makes the service accept preshutdown notifications. OnStart logs
 * environment details and opens the host. Preshutdown closes LocalWorker early. OnStop and
 * OnShutdown close the host and clear the field, so a later stop skips closing it again.
 */
using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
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
        private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
        /// <summary>
        /// Created in OnStart; set back to null by OnStop and OnShutdown.
        /// </summary>
        private ServiceHost host = null;

        /// <summary>
        /// Windows SERVICE_ACCEPT_PRESHUTDOWN flag, which ServiceBase exposes no property for.
        /// </summary>
        private const int SERVICE_ACCEPT_PRESHUTDOWN = 0x100;
        private const int SERVICE_CONTROL_PRESHUTDOWN = 0xf;

        public Service1()
        {
            this.InitializeComponent();

            // Adds the flag to ServiceBase's private acceptedCommands field so the control manager
            // sends preshutdown notifications; if the field is missing, the service runs without
            // them.
            var acceptedCommandsFieldInfo = typeof(ServiceBase).GetField(
                "acceptedCommands", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (acceptedCommandsFieldInfo != null)
            {
                var value = (int)acceptedCommandsFieldInfo.GetValue(this);
                acceptedCommandsFieldInfo.SetValue(this, value | SERVICE_ACCEPT_PRESHUTDOWN);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                log.Debug("Starting CalculationService ");

                log.Debug($"Path: {System.Reflection.Assembly.GetExecutingAssembly().Location}");

                log.Debug($"Version: {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}");
                
                log.Debug($"Machine: {Environment.MachineName}");
                log.Debug($"User: {Environment.UserDomainName}/{Environment.UserName}");

                LogHelper.SetFilePermissions();

                // Keeps a host left over from an earlier call instead of creating another.
                if (host == null)
                {
                    host = new ServiceHost(typeof(LocalWorker));
                }

                host.Open();


            }
            catch (Exception ex)
            {
                // Errors with an InvalidDataException inside skip logging; every error is
                // rethrown, so the start fails.
                if (ex.InnerException is InvalidDataException)
                {
                }
                else
                {
                    log.Error(ex);
                }

                throw;
            }
        }

        public void StopDebug()
        {
            this.OnStop();
        }

        protected override void OnStop()
        {
            log.Debug("Stopping CalculationService ");
            if (host != null)
            {
                LocalWorker.Close();
                host.Close();
                host = null;
            }

            // Flushes and closes the log4net appenders, even when no host was open.
            LogManager.GetLogger("VerteiltesRechnen").Logger.Repository.Shutdown();
        }


        protected override void OnCustomCommand(int command)
        {
            // 0xf is the Windows preshutdown control code.
            if (command == SERVICE_CONTROL_PRESHUTDOWN) // PRESHUTDOWN.
            {
                log.Debug("Shutdown CalculationService ");
                LocalWorker.Close();
            }
            else
            {
                log.DebugFormat("Custom command {0}", command);
            }
            
            base.OnCustomCommand(command);
        }

        protected override void OnShutdown()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }

            base.OnShutdown();
        }
    }
}
