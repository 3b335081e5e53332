/*
 * Lists ten action kinds, with implicit ordinal values counting up from zero.
 */
namespace evdania.Hub.UI.Util;

public enum CommonActionType
{
    Youtube,
    Install,
    Faq,
    Changelog,
    Information,
    DownloadAndInstall,
    Download,
    ProductSite,
    BiddingRequest,
    RunParameter
}
