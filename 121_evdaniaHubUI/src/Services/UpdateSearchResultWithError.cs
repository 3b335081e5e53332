/*
 * Pairs an UpdateSearchResult with a success flag and an optional exception, null by default.
 */
#region

using System;

#endregion

namespace evdania.Hub.UI.Services;

internal record UpdateSearchResultWithError(bool Successful, UpdateSearchResult Result, Exception? Exception = null);
