using System.Collections.Generic;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    /// <summary>
    /// repository for longitudinal section definitions
    /// </summary>
    internal interface ILaengsschnittDefinitionRepository
    {
        /// <summary>
        /// fetch all definitions
        /// </summary>
        /// <returns></returns>
        IList<LaengsschnittDefinition> Load();

        /// <summary>
        /// save the given definition
        /// </summary>
        /// <param name="definition"></param>
        /// <param name="insert"></param>
        void Save(LaengsschnittDefinition definition, bool insert);

        /// <summary>
        /// delete the given definition
        /// </summary>
        /// <param name="definition"></param>
        void Delete(LaengsschnittDefinition definition);

        /// <summary>
        /// Save and Delete are finished by Commit or discarded by Rollback.
        /// </summary>
        void Commit();

        void Rollback();
    }
}
