// Written for the build from its callers in 056 and its implementation (119's GipsManager): the GIPS
// project in the CAD program as the editor core sees it, when the core runs inside the CAD add-in.
namespace Evdania.HE_Editor.Core
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.HE_Editor.Core.Coloring;
    using global::Gips.Interface;

    public interface IGipsManager
    {
        /// <summary>Culture of the GIPS project.</summary>
        CultureInfo GipsCultureInfo { get; }

        /// <summary>Culture in use before the GIPS culture was set, restored afterwards.</summary>
        CultureInfo PrevCultureInfo { get; set; }

        GipsMassstab GipsMassstab { get; }

        /// <summary>Result database of the project.</summary>
        Evdania.Extran.Database.ResultDatabase ResultDb { get; }

        /// <summary>Closes the project without asking to save (demo limit exceeded).</summary>
        void CloseProjectWithoutSaving();

        void OpenTextstilDialog(Form callingForm);

        void DifferenzflaechenFlurstuecke(int idFlurstueck = -1);

        /// <summary>The user changes the geometry of the pipe in the drawing.</summary>
        bool UserChangeGeometry(KanteDO kante);

        bool UserChangeGeometry(IsyLeitungDO leitung);

        double? DoGelaendehoehenInterpolation(KnotenDO fuerSchacht);

        double? GetDHAndDHFromDEM(KnotenDO fuerSchacht);

        Dictionary<string, string> GetContentDict(Gips7Classes objekttyp, string contentType);

        string GetTreeViewName(string fileName);

        IGridSetterFactory GetGridSetterFactory();

        /// <summary>The calculation runs of the project whose results can be shown.</summary>
        List<GipsResultWrapper> GetGipsResultInfo();
    }
}
