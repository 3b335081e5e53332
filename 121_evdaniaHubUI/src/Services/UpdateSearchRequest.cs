/*
 * Immutable request record carrying a product name, a version string and a Force flag.
 */
#region

using System;

#endregion

namespace evdania.Hub.UI.Services;

internal record UpdateSearchRequest(string ProductName, string Version, bool Force);
