/// <summary>
/// Defines license severity levels, license states and numbered license status codes.
/// </summary>
internal enum LicenseSeverity
{
    ErrorCritical = 0,
    Error = 1,
    WarningMinor = 2,
    /// <summary>
    /// Values jump from 2 to 5 and from 5 to 10, so they are not contiguous and cannot index an
    /// array directly.
    /// </summary>
    Warning = 5,
    Information = 10,
}

internal enum LicenseState
{
    Design = 0,
    Runtime = 1,
    Invalid = 2,
}

/// <summary>
/// Codes come in families at multiples of 1000, e.g. Runtime0 to Runtime9 at 1000–1009; None is 0
/// and Unknown is 65535, the largest 16-bit unsigned value.
/// </summary>
internal enum LicenseStatusCode
{
    None = 0,
    Runtime0 = 1000,
    Runtime1 = 1001,
    Runtime2 = 1002,
    Runtime3 = 1003,
    Runtime4 = 1004,
    Runtime5 = 1005,
    Runtime6 = 1006,
    Runtime7 = 1007,
    Runtime8 = 1008,
    Runtime9 = 1009,
    Design0 = 2000,
    Design1 = 2001,
    Design2 = 2002,
    Design3 = 2003,
    Design4 = 2004,
    Key0 = 3000,
    Key1 = 3001,
    Key2 = 3002,
    Key3 = 3003,
    Key4 = 3004,
    Version0 = 4000,
    Version1 = 4001,
    Version2 = 4002,
    Version3 = 4003,
    Version4 = 4004,
    Server0 = 5000,
    Server1 = 5001,
    Server2 = 5002,
    Trial0 = 6000,
    Trial1 = 6001,
    Trial2 = 6002,
    Trial3 = 6003,
    Trial4 = 6004,
    Subscription0 = 7000,
    Subscription1 = 7001,
    Subscription2 = 7002,
    Subscription3 = 7003,
    Subscription4 = 7004,
    Subscription5 = 7005,
    Subscription6 = 7006,
    Unknown = 65535,
}
