/*
 * Queries a report server's ReportService2005.asmx SOAP endpoint through a WCF ChannelFactory.
 * SetConnectionOptions replaces the factory under a lock on this object, and Dispose aborts it.
 * Each call opens a channel scope from the current factory and treats a missing factory as
 * cancellation. ListChildren and GetItemType issue Begin/End calls and block in WaitForCompletion
 * until the reply arrives or the cancellation token fires. Message-security failures are rethrown
 * as SecurityException carrying the server URL combined with the item path.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using C1.ImportServices.ReportingService4;

namespace C1.Ssrs
{
    public class ServerConnection : ConnectionBase
    {
        /// <summary>
        /// Read and replaced only under lock(this); it stays null until SetConnectionOptions runs.
        /// </summary>
        private ChannelFactory<ReportingService2005SoapChannel> _channelFactory;

        public override void Dispose()
        {
            lock (this)
            {
                AbortChannelFactory(ref _channelFactory);
            }
        }

        private ChannelScope<ReportingService2005SoapChannel> CreateChannelScope()
        {
            lock (this)
            {
                // With no factory, the scope holds a null channel, which ListChildren and
                // GetItemType turn into OperationCanceledException.
                if (_channelFactory == null)
                    return new ChannelScope<ReportingService2005SoapChannel>(null);
                return new ChannelScope<ReportingService2005SoapChannel>(_channelFactory.CreateChannel());
            }
        }

        public override void SetConnectionOptions(string reportServer, ConnectionOptions connectionOptions)
        {
            base.SetConnectionOptions(reportServer, connectionOptions);
            lock (this)
            {
                // The previous factory is aborted before the new one is built, so later channels
                // use the new server address, binding and credentials.
                AbortChannelFactory(ref _channelFactory);
                Binding binding = CreateBinding(reportServer);
                var address = new EndpointAddress(Combine(reportServer, "ReportService2005.asmx"));
                _channelFactory = new ChannelFactory<ReportingService2005SoapChannel>(binding, address);
                ApplyCredentials(_channelFactory.Credentials);
            }
        }

        public Task<CatalogItem[]> ListChildrenAsync(string path, bool recursive, CancellationToken cancellationToken)
        {
            // Runs the synchronous call on a started task. Cancellation is honored only through
            // the token passed into ListChildren, not through the Task constructor.
            var task = new Task<CatalogItem[]>(() => ListChildren(path, recursive, cancellationToken));
            task.Start();
            return task;
        }

        public CatalogItem[] ListChildren(string path, bool recursive, CancellationToken cancellationToken)
        {
            using (ChannelScope<ReportingService2005SoapChannel> scope = CreateChannelScope())
            {
                if (scope.avg == null)
                    throw new OperationCanceledException();
                try
                {
                    using (CreateOperationScope(scope.avg))
                    {
                        var request = new ListChildrenRequest();
                        request.Item = path;
                        request.Recursive = recursive;
                        IAsyncResult result = scope.avg.BeginListChildren(request, null, null);
                        WaitForCompletion(scope, result, cancellationToken);
                        return scope.avg.EndListChildren(result).CatalogItems;
                    }
                }
                catch (Exception ex)
                {
                    // Only message-security failures are wrapped, with the server URL combined
                    // with the path; every other exception propagates unchanged.
                    if (IsMessageSecurityException(ex))
                        throw new SecurityException(Combine(ReportServer, path), ex);
                    throw;
                }
            }
        }

        public ItemTypeEnum GetItemType(string path, CancellationToken cancellationToken)
        {
            using (ChannelScope<ReportingService2005SoapChannel> scope = CreateChannelScope())
            {
                if (scope.avg == null)
                    throw new OperationCanceledException();
                try
                {
                    using (CreateOperationScope(scope.avg))
                    {
                        var request = new GetItemTypeRequest();
                        request.Item = path;
                        IAsyncResult result = scope.avg.BeginGetItemType(request, null, null);
                        WaitForCompletion(scope, result, cancellationToken);
                        return scope.avg.EndGetItemType(result).Type;
                    }
                }
                catch (Exception ex)
                {
                    if (IsMessageSecurityException(ex))
                        throw new SecurityException(Combine(ReportServer, path), ex);
                    throw;
                }
            }
        }

        private static void WaitForCompletion(ChannelScope<ReportingService2005SoapChannel> scope, IAsyncResult result, CancellationToken cancellationToken)
        {
            // A call that completed synchronously needs no wait.
            if (result.CompletedSynchronously)
                return;
            // WaitAny returns the lowest signaled index, so if the reply and the cancellation are
            // both signaled, the reply wins. Index 1 means only the token fired; m_b is then
            // called on the scope before OperationCanceledException is thrown.
            if (WaitHandle.WaitAny(new WaitHandle[] { result.AsyncWaitHandle, cancellationToken.WaitHandle }) == 1)
            {
                scope.m_b();
                throw new OperationCanceledException();
            }
        }
    }
}
