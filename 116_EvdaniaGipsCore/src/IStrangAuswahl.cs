using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core;

/// <summary>
/// Die Auswahl eines Strangs in den Strang-Dialogen: der Dialog übergibt seine Schaltflächen,
/// das Pfad-Label und den Tooltip, die Auswahl führt die Klicks aus und hält den gewählten Strang.
/// </summary>
internal interface IStrangAuswahl
{
    List<RohrDO> Haltungen { get; }

    NetzStrang Strang { get; }

    Button btnStrangWaehlen { set; }

    Button btnPickStartEnd { set; }

    Button btnDiscard { set; }

    Button btnOK { set; }

    Label lblPath { set; }

    ToolTip toolTip1 { set; }

    Form form { set; }

    void SetPathLabel(bool ok);

    void btnPickStartEnd_Click(object sender, EventArgs e);

    void btnStrangWaehlen_Click(object sender, EventArgs e);

    void btnDiscard_Click(object sender, EventArgs e);
}
