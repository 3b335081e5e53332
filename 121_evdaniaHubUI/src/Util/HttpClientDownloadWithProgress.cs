using System.Net;
using System.Net.Http;

namespace evdania.Hub.UI.Util;

/// <summary>
/// Downloads a file through the hub's proxy settings and reports its progress: the total size (when
/// the server sends it), the bytes so far and the percentage.
/// </summary>
public class HttpClientDownloadWithProgress : IDisposable
{
    public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);

    private readonly string _downloadUrl;
    private readonly string _destinationFilePath;
    private readonly CancellationToken _cancellationToken;
    private readonly HttpClient _httpClient;

    public event ProgressChangedHandler? ProgressChanged;

    public HttpClientDownloadWithProgress(string downloadUrl, string destinationFilePath, CancellationToken cancellationToken,
        ProxySettings proxySettings)
    {
        _downloadUrl = downloadUrl;
        _destinationFilePath = destinationFilePath;
        _cancellationToken = cancellationToken;
        var handler = new Http2Handler { AutomaticDecompression = DecompressionMethods.All };
        if (proxySettings.UseProxy)
            handler.Proxy = new WebProxy(new Uri($"{proxySettings.Url}:{proxySettings.Port}"));
        if (handler.Proxy != null && !string.IsNullOrEmpty(proxySettings.UserName) && !string.IsNullOrEmpty(proxySettings.Password))
            handler.Proxy.Credentials = new NetworkCredential(proxySettings.UserName, proxySettings.Password);
        _httpClient = new HttpClient(handler) { Timeout = TimeSpan.FromHours(1) };
    }

    public async Task StartDownload()
    {
        using var response = await _httpClient.GetAsync(_downloadUrl, HttpCompletionOption.ResponseHeadersRead, _cancellationToken);
        response.EnsureSuccessStatusCode();
        var totalBytes = response.Content.Headers.ContentLength;
        await using var contentStream = await response.Content.ReadAsStreamAsync(_cancellationToken);
        await using var fileStream = new FileStream(_destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true);
        var buffer = new byte[8192];
        long totalRead = 0;
        int read;
        while ((read = await contentStream.ReadAsync(buffer, _cancellationToken)) > 0)
        {
            await fileStream.WriteAsync(buffer.AsMemory(0, read), _cancellationToken);
            totalRead += read;
            ProgressChanged?.Invoke(totalBytes, totalRead,
                totalBytes is > 0 ? Math.Round((double)totalRead / totalBytes.Value * 100, 2) : null);
        }
    }

    public void Dispose() => _httpClient.Dispose();
}
