// Stand-in for CoreWCF, the WCF server for .NET, which no registry here serves. It holds only the
// members the distributed calculation calls (057 ServiceBaseImpl, 126 Service). It does not speak
// the net.tcp protocol: UseServiceModel accepts the services and endpoints a host asks for, and no
// socket is opened. OperationContext.Current is null outside an operation, as in the real library; in the
// .NET Framework build, where 065 hosts the service with WCF (System.ServiceModel), it hands on to WCF's.
using System;

namespace CoreWCF
{
    public enum CommunicationState
    {
        Created,
        Opening,
        Opened,
        Closing,
        Closed,
        Faulted
    }

    public interface ICommunicationObject
    {
        CommunicationState State { get; }
    }

    public enum SecurityMode
    {
        None,
        Transport,
        Message,
        TransportWithMessageCredential
    }

    public enum TransferMode
    {
        Buffered,
        Streamed
    }

    /// <summary>
    /// The context of the operation running on this thread; null when none runs.
    /// </summary>
    public sealed class OperationContext
    {
        [ThreadStatic]
        private static OperationContext current;

        private readonly object callbackChannel;

        public OperationContext(object callbackChannel)
        {
            this.callbackChannel = callbackChannel;
        }

#if NETFRAMEWORK
        private OperationContext(System.ServiceModel.OperationContext wcf) : this(wcf.GetCallbackChannel<object>())
        {
            wcf.OperationCompleted += (sender, args) => Complete();
        }
#endif

        public static OperationContext Current
        {
#if NETFRAMEWORK
            get { return current ?? (System.ServiceModel.OperationContext.Current == null ? null : new OperationContext(System.ServiceModel.OperationContext.Current)); }
#else
            get { return current; }
#endif
            set { current = value; }
        }

        public event EventHandler OperationCompleted;

        public T GetCallbackChannel<T>()
        {
            return (T)callbackChannel;
        }

        /// <summary>
        /// Ends the operation, as a host does once the reply is sent (this stand-in runs none).
        /// </summary>
        public void Complete()
        {
            OperationCompleted?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NetTcpBinding : Channels.Binding
    {
        public NetTcpBinding() : this(SecurityMode.Transport)
        {
        }

        public NetTcpBinding(SecurityMode securityMode)
        {
        }

        public long MaxReceivedMessageSize { get; set; } = 65536;
        public int MaxBufferSize { get; set; } = 65536;
        public TransferMode TransferMode { get; set; } = TransferMode.Buffered;
    }
}

namespace CoreWCF.Channels
{
    public abstract class Binding
    {
    }
}

namespace CoreWCF.Configuration
{
    public interface IServiceBuilder
    {
        IServiceBuilder AddService<TService>() where TService : class;
        IServiceBuilder AddServiceEndpoint<TService, TContract>(Channels.Binding binding, string address) where TService : class;
    }

    /// <summary>
    /// Takes the services and endpoints that the host configures; with no transport, none is served.
    /// </summary>
    public class ServiceBuilder : IServiceBuilder
    {
        public IServiceBuilder AddService<TService>() where TService : class
        {
            return this;
        }

        public IServiceBuilder AddServiceEndpoint<TService, TContract>(Channels.Binding binding, string address) where TService : class
        {
            return this;
        }
    }

#if NET
    public static class ServiceModelExtensions
    {
        public static Microsoft.Extensions.DependencyInjection.IServiceCollection AddServiceModelServices(this Microsoft.Extensions.DependencyInjection.IServiceCollection services)
        {
            Microsoft.Extensions.DependencyInjection.ServiceCollectionServiceExtensions.AddSingleton<ServiceBuilder>(services);
            return services;
        }

        public static Microsoft.AspNetCore.Hosting.IWebHostBuilder UseNetTcp(this Microsoft.AspNetCore.Hosting.IWebHostBuilder builder, int port)
        {
            return builder.UseSetting("CoreWCF:NetTcpPort", port.ToString());
        }

        public static Microsoft.AspNetCore.Builder.IApplicationBuilder UseServiceModel(this Microsoft.AspNetCore.Builder.IApplicationBuilder app, Action<IServiceBuilder> configure)
        {
            var builder = (ServiceBuilder)app.ApplicationServices.GetService(typeof(ServiceBuilder));
            configure(builder);
            return app;
        }
    }
#endif
}
