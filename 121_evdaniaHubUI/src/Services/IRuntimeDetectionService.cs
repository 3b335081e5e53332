/*
 * Declares a single check that takes a required Version and returns whether a desktop runtime is
 * installed.
 */
using System;

namespace evdania.Hub.UI.Services;

public interface IRuntimeDetectionService
{
    bool IsDesktopRuntimeInstalled(Version requiredVersion);
}
