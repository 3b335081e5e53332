/*
 * Lists the six license states that pick the dialog texts and links.
 */
namespace GrapeCity.Common
{
    internal enum ActivationState
    {
        NoLicense, 
        InvalidLicense, 
        ProductActivated, 
        ProductExpired, 
        TrialActivated, 
        TrialExpired
    }
}
