using Bricscad.EditorInput;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Lets callers update the error button without depending on its concrete type.
    /// </summary>
    public interface IMessageButton
    {
        /// <summary>
        /// Set error symbol in the Error/Inconsistencies button
        /// </summary>
        /// <param name="aError"></param>
        void SetErrorImage(GuiIntegration.eError aError);
    }
}
