/*
 * Lets the user pick a shapefile in a modal file dialog, checks that its .shx and .dbf companion
 * files sit next to it, and opens it through the DotSpatial default data manager.
 * GetFeatureSetFromUser runs the three private steps in order and stops at the first one that
 * fails. Each outcome is wrapped in a FeatureSetResult inside an already completed task, so all
 * the work happens synchronously on the calling thread.
 */
namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DotSpatial.Data;
    using Evdania.HE_Editor.Core.Properties;

    internal class DefaultFeatureSetProvider : IFeatureSetProvider
    {
        /// <summary>
        /// There are three outcomes. Cancelling gives Success false with no message. A failed check
        /// gives Success false with whatever message the check set, which may be null. Only a
        /// passed check gives Success true together with the path and the feature set.
        /// </summary>
        public Task<IFeatureSetProviderResult> GetFeatureSetFromUser()
        {
            string filePath = DoGetFilePathFromUser();

            if (filePath == null)
            {
                return Task.FromResult<IFeatureSetProviderResult>(new FeatureSetResult(false, null, null, null));
            }

            string message;
            if (!DoValidateFilePath(filePath, out message))
            {
                return Task.FromResult<IFeatureSetProviderResult>(new FeatureSetResult(false, message, null, null));
            }

            IFeatureSet featureSet = DoGetFeautureSet(filePath);

            return Task.FromResult<IFeatureSetProviderResult>(new FeatureSetResult(true, null, filePath, featureSet));
        }

        private string DoGetFilePathFromUser()
        {
            // ShowDialog is modal, so this has to be called on the UI thread.
            OpenFileDialog openFileDialog = new OpenFileDialog
                                            {
                                                DefaultExt = "shp",
                                                Filter = Resources.Shapedateien + "(*.shp)|*.shp"
                                            };

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return openFileDialog.FileName;
        }

        private bool DoValidateFilePath(string filePath, out string message)
        {
            message = null;

            // The extension check ignores case, so a file ending in ".SHP" is accepted.
            if (string.IsNullOrEmpty(filePath) || !string.Equals(Path.GetExtension(filePath), ".shp", System.StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath))
            {
                // An empty path, a wrong extension or a missing .shp file fails here while message
                // is still null, so the caller gets no text to show.
                return false;
            }

            // For data\roads.shp the companions checked are data\roads.shx and data\roads.dbf;
            // both paths go into the message whichever of them is missing.
            string shxFile = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".shx");
            string dbfFile = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".dbf");

            if (!File.Exists(shxFile) || !File.Exists(dbfFile))
            {
                message = string.Format(Resources.ShpMissingFile, shxFile, dbfFile);
                return false;
            }

            return true;
        }

        private IFeatureSet DoGetFeautureSet(string filePath)
        {
            // The as cast yields null when the opened data is not a feature set, so a result with
            // Success true can still carry a null FeatureSet.
            return ((DataManager.DefaultDataManager.OpenFile(filePath)) as IFeatureSet);
        }

        private class FeatureSetResult : IFeatureSetProviderResult
        {
            public FeatureSetResult(bool success, string message, string filePath, IFeatureSet featureSet)
            {
                Success = success;
                Message = message;
                FeatureSet = featureSet;
                FilePath = filePath;
            }

            public bool Success { get; }
            public string Message { get; }
            public string FilePath { get; }
            public IFeatureSet FeatureSet { get; }
        }
    }
}
