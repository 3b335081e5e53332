/*
 * Immutable record holding separate counts of available service and function updates.
 */
#region


#endregion

namespace evdania.Hub.UI.Services;

internal record UpdateSearchResult(int ServiceUpdatesAvailable, int FunctionUpdatesAvailable);
