// Client of the hub backend's REST interface (written from the hub, which calls these methods;
// the generated client library of the backend is not in the tree). Answers are JSON.
using System.Net.Http;
using Newtonsoft.Json;

namespace evdania.Hub.Service;

public partial class HubClient
{
    private readonly string _baseUrl;
    private readonly HttpClient _httpClient;

    public HubClient(string baseUrl, HttpClient httpClient)
    {
        _baseUrl = baseUrl.TrimEnd('/');
        _httpClient = httpClient;
    }

    public Task<ICollection<EvdaniaProductInfoDto>> ProductListAsync(string language) =>
        GetAsync<ICollection<EvdaniaProductInfoDto>>($"api/products?language={Uri.EscapeDataString(language ?? "")}");

    public Task<SignatureUpdateDto> GetNewSignatureAsync(int keyId) =>
        GetAsync<SignatureUpdateDto>($"api/signature/{keyId}");

    public Task<StringResponseDto> GetBiddingFormAsync(string language) =>
        GetAsync<StringResponseDto>($"api/biddingform?language={Uri.EscapeDataString(language ?? "")}");

    public Task<StringResponseDto> GetHubUrlAsync() => GetAsync<StringResponseDto>("api/hub/url");

    public Task<EvdaniaHubVersionDto> GetHubVersionAsync(int? currentBuild) =>
        GetAsync<EvdaniaHubVersionDto>($"api/hub/version?currentBuild={currentBuild}");

    public Task<EvdaniaUpdateRequestResponseDto> GetNewVersionsAsync(string product, string installedVersion, string language, int channel) =>
        GetAsync<EvdaniaUpdateRequestResponseDto>(
            $"api/updates?product={Uri.EscapeDataString(product)}&version={Uri.EscapeDataString(installedVersion ?? "")}" +
            $"&language={Uri.EscapeDataString(language ?? "")}&channel={channel}");

    private async Task<T> GetAsync<T>(string relativeUrl)
    {
        using var response = await _httpClient.GetAsync($"{_baseUrl}/{relativeUrl}").ConfigureAwait(false);
        response.EnsureSuccessStatusCode();
        var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        return JsonConvert.DeserializeObject<T>(json)!;
    }
}
