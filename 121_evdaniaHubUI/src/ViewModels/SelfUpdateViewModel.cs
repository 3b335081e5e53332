/*
 * Holds read-only data for the self-update view: the new build, whether a runtime install is
 * needed, and runtime info text.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.ViewModels;

internal class SelfUpdateViewModel(int newBuild, bool runtimeInstallRequired, Version? requiredRuntimeVersion) : ObservableObject
{
    public int NewBuild { get; } = newBuild;

    public bool RuntimeInstallRequired { get; } = runtimeInstallRequired;

    /// <summary>
    /// ToString(2) keeps major and minor only, so 8.0.1 shows as 8.0; with no version, the text is
    /// empty.
    /// </summary>
    public string RuntimeInfoText { get; } = requiredRuntimeVersion is not null
        ? string.Format(Resources.SelfUpdateView_RuntimeInfo, requiredRuntimeVersion.ToString(2))
        : string.Empty;
}
