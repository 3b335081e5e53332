namespace Evdania.Business.Framework
{
    /// <summary>
    /// Geschäftsobjekt eines EvdaniaSystem (BusinessEntity): Id, Name, System, Verweise und Datensatzzustand.
    /// </summary>
    public interface IBusinessEntity
    {
        int Id { get; set; }

        string Name { get; set; }

        EvdaniaSystem EvdaniaSystem { get; set; }

        IEntityList<IBusinessEntity> ListRefs { get; }

        bool IsNew();

        void SetCreated();

        void SetModified();

        void SetDeleted();

        void Delete();

        void CheckReferences();

        bool Validate();
    }
}
