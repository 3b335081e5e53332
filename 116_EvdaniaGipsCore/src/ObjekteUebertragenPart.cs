/*
 * Describes one checkable transfer item with its error state, message and tooltip. The pipe
 * variant mirrors every change of Checked into a dictionary keyed by transfer part, which can be
 * shared with other code.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace Evdania.Gips.Core;

// ReSharper disable once InconsistentNaming
public class ObjekteUebertragenPart : ICheckedPart
{
    public int Kennung { get; set; }

    public virtual bool Checked { get; set; }

    public string DisplayName { get; set; }

    public EError Error { get; set; }

    public string Message { get; set; }

    public string TooltipText { get; set; }
}

public class ObjekteUebertragenPart_Haltung : ObjekteUebertragenPart
{
    public override bool Checked
    {
        get => base.Checked;
        set
        {
            base.Checked = value;
            // Writes through on every set, even when the value does not change.
            SetChecked(value);
        }
    }

    /// <summary>
    /// The base Kennung as the transfer part it stands for.
    /// </summary>
    public new ETransferParts_Haltung Kennung
    {
        get => (ETransferParts_Haltung)base.Kennung;
        set => base.Kennung = (int)value;
    }

    public Dictionary<ETransferParts_Haltung, bool> transferPartsHaltung { get; set; }

    public void SetChecked(bool value)
    {
        // Only updates existing entries. A null dictionary or a part that is not already a key
        // leaves everything unchanged.
        if (transferPartsHaltung == null || !transferPartsHaltung.ContainsKey(Kennung))
        {
            return;
        }

        transferPartsHaltung[Kennung] = value;
    }
}
