/*
 * Declares what a form must offer: creating series or single runs, labelling, result display and
 * name checking.
 */
namespace Evdania.HE_Editor.Core
{
    public interface IFrmLangzeitParametersatz
    {
        void DoSerieErzeugen();
        void DoEinzelErzeugen();
        void SetInfoLabelSimulationsart(string art);
    
        void InitErgebnisanzeige();
        bool CheckEntityName();
    }
}
