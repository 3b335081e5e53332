// Missing from the first commit, written from its callers: the table dialogs of 049 register their
// entities with it (INetzansichtOwner.GetEntityPendingChangedEventHandling), 056 implements it.
namespace Evdania.Business.Framework
{
    public interface IEntityPendingChangeEventHandling
    {
        void AddEntityChangePending(object sender, BusinessEntity entity);

        void RemoveEntityChangePending(object sender, BusinessEntity entity);
    }
}
