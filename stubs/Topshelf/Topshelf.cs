// Stand-in for Topshelf, the Windows service host, which no registry here serves. It holds only the
// members 126 Program calls. HostFactory.Run runs the service in the console, as Topshelf does when
// started without "install": it builds the service, calls WhenStarted, waits for Ctrl+C (SIGINT) or
// SIGTERM, then calls WhenStopped. Service installation settings (account, start mode, recovery,
// description) and WhenShutdown (a Windows shutdown) have no effect, since nothing is installed.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Topshelf
{
    public enum TopshelfExitCode
    {
        Ok = 0,
        AbnormalExit = 1067
    }

    public static class HostFactory
    {
        public static TopshelfExitCode Run(Action<HostConfigurator> configure)
        {
            var configurator = new HostConfigurator();
            configure(configurator);
            return configurator.RunInConsole();
        }
    }

    public class HostConfigurator
    {
        private IServiceRunner runner;
        private Action<Exception> onException;
        private string serviceName;

        public void RunAsNetworkService() { }
        public void StartManually() { }
        public void SetDescription(string description) { }
        public void SetDisplayName(string displayName) { }
        public void SetServiceName(string serviceName) { this.serviceName = serviceName; }
        public void OnException(Action<Exception> handler) { onException = handler; }

        public void EnableServiceRecovery(Action<ServiceRecoveryConfigurator> configure)
        {
            configure(new ServiceRecoveryConfigurator());
        }

        public void Service<T>(Action<ServiceConfigurator<T>> configure) where T : class
        {
            var service = new ServiceConfigurator<T>();
            configure(service);
            runner = service;
        }

        internal TopshelfExitCode RunInConsole()
        {
            var stop = new ManualResetEventSlim(false);
            ConsoleCancelEventHandler cancel = (s, e) => { e.Cancel = true; stop.Set(); };
            PosixSignalRegistration term = null;
            try
            {
                Console.CancelKeyPress += cancel;
                term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); });
                runner.Start(serviceName);
                Console.WriteLine("The {0} service is now running, press Control+C to exit.", serviceName);
                stop.Wait();
                Console.WriteLine("Control+C detected, attempting to stop service.");
                runner.Stop();
                Console.WriteLine("The {0} service has stopped.", serviceName);
                return TopshelfExitCode.Ok;
            }
            catch (Exception e)
            {
                onException?.Invoke(e);
                return TopshelfExitCode.AbnormalExit;
            }
            finally
            {
                Console.CancelKeyPress -= cancel;
                term?.Dispose();
            }
        }
    }

    internal interface IServiceRunner
    {
        void Start(string name);
        void Stop();
    }

    public class ServiceConfigurator<T> : IServiceRunner where T : class
    {
        private Func<string, T> factory;
        private Action<T> started, stopped;
        private T service;

        public void ConstructUsing(Func<string, T> factory) { this.factory = factory; }
        public void WhenStarted(Action<T> action) { started = action; }
        public void WhenStopped(Action<T> action) { stopped = action; }
        public void WhenShutdown(Action<T> action) { }

        void IServiceRunner.Start(string name)
        {
            service = factory(name);
            started?.Invoke(service);
        }

        void IServiceRunner.Stop()
        {
            stopped?.Invoke(service);
        }
    }

    public class ServiceRecoveryConfigurator
    {
        public void RestartService(int delayInMinutes) { }
        public void RestartService(TimeSpan delay) { }
        public void OnCrashOnly() { }
        public void SetResetPeriod(int days) { }
    }
}
