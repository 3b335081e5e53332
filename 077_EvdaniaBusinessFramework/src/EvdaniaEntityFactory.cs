namespace Evdania.Business.Framework
{
    /// <summary>
    /// Erzeugt Geschäftsobjekte über ihren öffentlichen parameterlosen Konstruktor.
    /// </summary>
    public static class EvdaniaEntityFactory
    {
        public static T Create<T>() where T : BaseEntity
        {
            return BaseEntity.CreateEntity<T>();
        }
    }
}
