/*
 * Read-only view of license data for one product type, covering key, edition, trial, validity and
 * expiry state.
 */
using System;

/// <summary>
/// Because the parameter is covariant, an instance typed for a derived TProduct can be used where
/// the base type is expected.
/// </summary>
internal interface ILicenseInfo<out TProduct>
    where TProduct : dd, new()
{
    TProduct Product { get; }

    di Edition { get; }
    string LicenseKey { get; }
    bool IsTrial { get; }
    string CustomerName { get; }
    string ProductCode { get; }
    string VersionText { get; }
    string Description { get; }
    string Publisher { get; }
    bool IsValid { get; }
    /// <summary>
    /// IsActivated is the only settable member.
    /// </summary>
    bool IsActivated { get; set; }
    bool IsExpired { get; }
    DateTime BaseDate { get; }

    int GetRemainingDays();

    void GetEditionInfo(out di edition, out string info);
}
