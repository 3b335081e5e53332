/*
 * Abstract factory with a settable static `Instance`; subclasses supply the model generator task
 * provider.
 */
namespace Evdania.HE_Editor.Core.Modellgenerierung
{
    public abstract class ModelgeneratorFactory
    {
        public abstract IModelgeneratorTaskProvider GetTaskProvider();

        public static ModelgeneratorFactory Instance
        { get; set; }

        protected ModelgeneratorFactory()
        { }
    }
}
