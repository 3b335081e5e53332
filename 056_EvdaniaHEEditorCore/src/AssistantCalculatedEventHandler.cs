using System;

namespace Evdania.HE_Editor.Core
{
    public delegate void AssistantCalculatedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Carries the import result in its own event args type rather than plain EventArgs.
    /// </summary>
    public delegate void NetzimportFinishedEventHandler(object sender, NetzImportFinishedEventArgs args);

    public delegate void HintergrundbildStartEditEventHandler(Evdania.Extran.Data.DataObjects.HintergrundbildDO bildObj);
    public delegate void HintergrundbildStopEditEventHandler();

    /// <summary>
    /// Without arguments; it only signals that an entity was validated.
    /// </summary>
    public delegate void EntityValidated();
}
