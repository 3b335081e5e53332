using System.Net;
using System.Net.Http;

namespace evdania.Hub.UI.Util;

/// <summary>The hub's HTTP handler: asks for HTTP/2 and takes the proxy's credentials.</summary>
public class Http2Handler : HttpClientHandler
{
    public ICredentials? ServerCredentials
    {
        get => Credentials;
        set => Credentials = value;
    }

    protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        request.Version = HttpVersion.Version20;
        request.VersionPolicy = HttpVersionPolicy.RequestVersionOrLower;
        return base.SendAsync(request, cancellationToken);
    }
}
