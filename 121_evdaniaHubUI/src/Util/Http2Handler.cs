using System.Net;
using System.Net.Http;

namespace evdania.Hub.UI.Util;

/// <summary>The hub's HTTP handler: asks for HTTP/2.</summary>
public class Http2Handler : HttpClientHandler
{
    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        request.Version = HttpVersion.Version20;
        request.VersionPolicy = HttpVersionPolicy.RequestVersionOrLower;
        return base.SendAsync(request, cancellationToken);
    }
}
