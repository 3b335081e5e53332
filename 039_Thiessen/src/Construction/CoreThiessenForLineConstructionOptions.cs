/*
 * Carries the cancel checker and the auxiliary progress bar on top of the simplified
 * line-construction options, and copies both from another instance. It can also fill in whatever
 * is still null with do-nothing defaults.
 */
using Thiessen.Definition;
using Thiessen.Utilities;

namespace Thiessen.Construction
{
    public class CoreThiessenForLineConstructionOptions : SimplifiedThiessenForLineConstructionOptions, IThiessenForLineConstructionOptions
    {
        public IUserCancelValidator UserCancelValidator { get; set; }
        public IThiessenProgressBar AuxiliaryProgressBar { get; set; }

        public override void AssignFrom(ISimplifiedThiessenForLineConstructionOptions otherOptions)
        {
            // The cast runs before base.AssignFrom, so an options object of any other type throws
            // before anything is copied.
            var otherCoreOptions = (CoreThiessenForLineConstructionOptions)otherOptions;

            base.AssignFrom(otherOptions);

            UserCancelValidator = otherCoreOptions.UserCancelValidator;
            AuxiliaryProgressBar = otherCoreOptions.AuxiliaryProgressBar;
        }

        /// <summary>
        /// Called by CoreThiessenPolygonBuilderForLines after validation and before either member
        /// is used. Existing values are kept, and only nulls are replaced.
        /// </summary>
        public override void InitializeMissingItemsWithDefaults()
        {
            if (UserCancelValidator == null)
            {
                // One dummy type fills both roles, so callers can use ValidateCanceled and the
                // progress members without null checks.
                UserCancelValidator = new DummyThiessenProgressBar();
            }
            if (AuxiliaryProgressBar == null)
            {
                AuxiliaryProgressBar = new DummyThiessenProgressBar();
            }
        }
    }
}
