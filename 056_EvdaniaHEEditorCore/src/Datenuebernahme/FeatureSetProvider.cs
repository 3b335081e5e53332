using DotSpatial.Data;
using Evdania.Gis.UI;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// Interface for providing a FeatureSet by showing a <see cref="SelectShapeDialog"/> to the user.
    /// </summary>
    public interface IFeatureSetProvider
    {
        /// <summary>
        /// Gets the feature set from user.
        /// </summary>
        /// <returns>The resulting <see cref="IFeatureSetProviderResult"/>.</returns>
        System.Threading.Tasks.Task<IFeatureSetProviderResult> GetFeatureSetFromUser(); //Encapsulated from Ribbon to be used by all methods requiring shapefile import
    }

    /// <summary>
    /// Represents the result of the process of getting a FeatureSet from the user.
    /// </summary>
    public interface IFeatureSetProviderResult
    {
        /// <summary>
        /// Gets a value indicating whether the process of getting a FeatureSet from the user was successful.
        /// </summary>
        bool Success { get; }

        /// <summary>
        /// Gets a message describing the reason why the process was not successful.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Gets the file path to the choosen file containing the FeatureSet.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Gets the actual feature set.
        /// </summary>
        IFeatureSet FeatureSet { get; }
    }
}
