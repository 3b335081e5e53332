/*
 * Declares signature checks for a raw payload or several DTO types, each returning a bool, plus
 * signature-key updates and a settable initialized flag.
 */
using evdania.Hub.Service;

namespace evdania.Hub.UI.Services;

internal interface ISignatureService
{
    bool IsInitialized { get; set; }
    bool Verify(string payload, string signature);
    void UpdateSignatureKey(SignatureUpdateDto dto);
    bool Verify(EvdaniaProductInfoDto product);
    bool Verify(EvdaniaUpdateRequestResponseDto updateInfo);
    bool Verify(StringResponseDto stringResponseDto);
    bool Verify(EvdaniaHubVersionDto evdaniaHubVersionDto);
}
