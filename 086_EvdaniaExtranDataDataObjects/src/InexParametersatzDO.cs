/*
 * Holds one parameter set as a data object: the strings NamedPipeLesen and NamedPipeSchreiben, the
 * double LaengeZeitschritt and five string lists, each backed by a current field and an "Old"
 * snapshot field. Every property setter writes only when the value differs, then calls SetModified
 * and raises the started, changed and finished notifications in that order. Copy2Old snapshots the
 * current fields plus the inherited Name and Kommentar, and CopyFromOld restores them through the
 * setters, so a rollback raises notifications too. ExecuteDbCommand picks one of two writer
 * methods by attribute type; both fill the same named parameters from the properties and then run
 * the command.
 */
using Evdania.Business.Framework;

using System;
using System.Collections.Generic;
using System.ComponentModel;

using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects;

/// <summary>
/// InexParametersatz
/// <para></para>
/// </summary>
[Serializable]
[ResultOutput("InexParametersatz", true)]
[DBModel("InexParametersatz", true)]
[Description("")]
public class InexParametersatzDO : EvdaniaObjektDO
{
    /// <see cref="NamedPipeLesen"/>
    protected string m_NamedPipeLesen;

    /// <see cref="NamedPipeLesen"/>
    protected string m_NamedPipeLesenOld;

    /// <see cref="NamedPipeSchreiben"/>
    protected string m_NamedPipeSchreiben;

    /// <see cref="NamedPipeSchreiben"/>
    protected string m_NamedPipeSchreibenOld;

    /// <see cref="LaengeZeitschritt"/>
    protected double m_LaengeZeitschritt;

    /// <see cref="LaengeZeitschritt"/>
    protected double m_LaengeZeitschrittOld;

    /// <see cref="ListeSchacht"/>
    protected List<string> m_ListeSchacht;

    /// <see cref="ListeSchacht"/>
    protected List<string> m_ListeSchachtOld;

    /// <see cref="ListeElement"/>
    protected List<string> m_ListeElement;

    /// <see cref="ListeElement"/>
    protected List<string> m_ListeElementOld;

    /// <see cref="ListeAuslass"/>
    protected List<string> m_ListeAuslass;

    /// <see cref="ListeAuslass"/>
    protected List<string> m_ListeAuslassOld;

    /// <see cref="ListeSchachtGOK"/>
    protected List<string> m_ListeSchachtGOK;

    /// <see cref="ListeSchachtGOK"/>
    protected List<string> m_ListeSchachtGOKOld;

    /// <see cref="ListeAuslassWS"/>
    protected List<string> m_ListeAuslassWS;

    /// <see cref="ListeAuslassWS"/>
    protected List<string> m_ListeAuslassWSOld;

    /// <summary>
    /// Constructor
    /// <para></para>
    /// </summary>
    public InexParametersatzDO()
    {
        // Assigning through the setters rather than the fields means every new object starts with
        // five distinct empty lists instead of null; because each field is still null, every
        // assignment counts as a change, so SetModified is called and notifications fire during
        // construction.
        ListeAuslass = new List<string>();

        ListeAuslassWS = new List<string>();

        ListeElement = new List<string>();

        ListeSchacht = new List<string>();

        ListeSchachtGOK = new List<string>();
    }

    /// <summary>
    /// <seealso cref="EvdaniaObjektDO.GetHelpId"/>
    /// <para></para>
    /// </summary>
    public override int GetHelpId() => default;

    /// <summary>
    /// Gets or sets NamedPipeLesen
    /// <para></para>
    /// NamedPipeLesen
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_NamedPipeLesen", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("string")]
    [DBModel("string")]
    [Description("")]
    public string NamedPipeLesen
    {
        // Returns the stored field itself, so a caller reading the value sees exactly what the
        // last setter call stored.
        get => m_NamedPipeLesen;

        set
        {
            // The flag is set only inside the change branch, so assigning the value already held
            // neither calls SetModified nor raises any notification.
            bool notify = false;

            // For strings, != compares text, so a different instance with the same characters is
            // not a change, while null versus "" is a change.
            if (value != m_NamedPipeLesen)
            {
                // SetModified runs before the field is written, so the object is flagged as
                // modified even though the new value is stored only in the following step.
                SetModified();

                m_NamedPipeLesen = value;

                notify = true;
            }

            if (notify)
            {
                // Started is raised after the field already holds the new value, so a handler
                // reading the property at this point sees the new value, not the old one.
                NotifyPropertyChangedStarted(nameof(NamedPipeLesen));
            }

            if (notify)
            {
                // Changed and Finished follow Started in this fixed order, all three driven by the
                // same flag.
                NotifyPropertyChanged(nameof(NamedPipeLesen));
                NotifyPropertyChangedFinished(nameof(NamedPipeLesen));
            }
        }
    }

    /// <summary>
    /// Gets or sets NamedPipeSchreiben
    /// <para></para>
    /// NamedPipeSchreiben
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_NamedPipeSchreiben", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("string")]
    [DBModel("string")]
    [Description("")]
    public string NamedPipeSchreiben
    {
        get => m_NamedPipeSchreiben;

        set
        {
            bool notify = false;

            if (value != m_NamedPipeSchreiben)
            {
                SetModified();

                m_NamedPipeSchreiben = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(NamedPipeSchreiben));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(NamedPipeSchreiben));
                NotifyPropertyChangedFinished(nameof(NamedPipeSchreiben));
            }
        }
    }

    /// <summary>
    /// Gets or sets LaengeZeitschritt
    /// <para></para>
    /// LaengeZeitschritt
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_LaengeZeitschritt", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    public double LaengeZeitschritt
    {
        get => m_LaengeZeitschritt;

        set
        {
            bool notify = false;

            // Double comparison has edge cases: setting NaN while NaN is stored counts as a change
            // every time because NaN != NaN is true, while replacing 0.0 with -0.0 counts as no
            // change because they compare equal.
            if (value != m_LaengeZeitschritt)
            {
                SetModified();

                m_LaengeZeitschritt = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(LaengeZeitschritt));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(LaengeZeitschritt));
                NotifyPropertyChangedFinished(nameof(LaengeZeitschritt));
            }
        }
    }

    /// <summary>
    /// Gets or sets ListeSchacht
    /// <para></para>
    /// ListeSchacht
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_ListeSchacht", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("List<string>")]
    [DBModel("List<string>")]
    [Description("")]
    public List<string> ListeSchacht
    {
        get => m_ListeSchacht;

        set
        {
            bool notify = false;

            // For lists, != compares references, so assigning the same list instance after editing
            // its contents is not a change; Add or Remove on the list returned by the getter
            // bypasses this setter entirely, so SetModified is not called.
            if (value != m_ListeSchacht)
            {
                SetModified();

                // Only the reference is stored, so the caller and this object share one list
                // instance from here on.
                m_ListeSchacht = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(ListeSchacht));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(ListeSchacht));
                NotifyPropertyChangedFinished(nameof(ListeSchacht));
            }
        }
    }

    /// <summary>
    /// Gets or sets ListeElement
    /// <para></para>
    /// ListeElement
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_ListeElement", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("List<string>")]
    [DBModel("List<string>")]
    [Description("")]
    public List<string> ListeElement
    {
        get => m_ListeElement;

        set
        {
            bool notify = false;

            if (value != m_ListeElement)
            {
                SetModified();

                m_ListeElement = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(ListeElement));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(ListeElement));
                NotifyPropertyChangedFinished(nameof(ListeElement));
            }
        }
    }

    /// <summary>
    /// Gets or sets ListeAuslass
    /// <para></para>
    /// ListeAuslass
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_ListeAuslass", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("List<string>")]
    [DBModel("List<string>")]
    [Description("")]
    public List<string> ListeAuslass
    {
        get => m_ListeAuslass;

        set
        {
            bool notify = false;

            if (value != m_ListeAuslass)
            {
                SetModified();

                m_ListeAuslass = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(ListeAuslass));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(ListeAuslass));
                NotifyPropertyChangedFinished(nameof(ListeAuslass));
            }
        }
    }

    /// <summary>
    /// Gets or sets ListeSchachtGOK
    /// <para></para>
    /// ListeSchachtGOK
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_ListeSchachtGOK", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("List<string>")]
    [DBModel("List<string>")]
    [Description("")]
    public List<string> ListeSchachtGOK
    {
        get => m_ListeSchachtGOK;

        set
        {
            bool notify = false;

            if (value != m_ListeSchachtGOK)
            {
                SetModified();

                m_ListeSchachtGOK = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(ListeSchachtGOK));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(ListeSchachtGOK));
                NotifyPropertyChangedFinished(nameof(ListeSchachtGOK));
            }
        }
    }

    /// <summary>
    /// Gets or sets ListeAuslassWS
    /// <para></para>
    /// ListeAuslassWS
    /// <para></para>
    /// </summary>
    [EvdaniaMetaData("InexParametersatzDO_ListeAuslassWS", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("List<string>")]
    [DBModel("List<string>")]
    [Description("")]
    public List<string> ListeAuslassWS
    {
        get => m_ListeAuslassWS;

        set
        {
            bool notify = false;

            if (value != m_ListeAuslassWS)
            {
                SetModified();

                m_ListeAuslassWS = value;

                notify = true;
            }

            if (notify)
            {
                NotifyPropertyChangedStarted(nameof(ListeAuslassWS));
            }

            if (notify)
            {
                NotifyPropertyChanged(nameof(ListeAuslassWS));
                NotifyPropertyChangedFinished(nameof(ListeAuslassWS));
            }
        }
    }

    /// <see cref="Classes.EvdaniaDOBase.ResultOutput"/>
    protected override bool ResultOutput => true;

    /// <see cref="Classes.EvdaniaDOBase.ResultTable"/>
    protected override string ResultTable => "InexParametersatz";

    /// <see cref="Classes.EvdaniaDOBase.ExecuteDbCommandResult(System.Data.Common.DbCommand)"/>
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
        // The three scalar properties go in as they are, while each list is turned into a single
        // value by BLOBConverter.ToBLOB before it is bound.
        command.Parameters["@NamedPipeLesen"].Value = NamedPipeLesen;
        command.Parameters["@NamedPipeSchreiben"].Value = NamedPipeSchreiben;
        command.Parameters["@LaengeZeitschritt"].Value = LaengeZeitschritt;
        command.Parameters["@ListeSchacht"].Value = BLOBConverter.ToBLOB(ListeSchacht);
        command.Parameters["@ListeElement"].Value = BLOBConverter.ToBLOB(ListeElement);
        command.Parameters["@ListeAuslass"].Value = BLOBConverter.ToBLOB(ListeAuslass);
        command.Parameters["@ListeSchachtGOK"].Value = BLOBConverter.ToBLOB(ListeSchachtGOK);
        command.Parameters["@ListeAuslassWS"].Value = BLOBConverter.ToBLOB(ListeAuslassWS);

        // Name, Id, Kommentar and LastModified are inherited members. LastModified is converted
        // through EvdaniaDateTimeConverter, which is also given the command.
        command.Parameters["@Name"].Value = Name;
        command.Parameters["@Id"].Value = Id;
        command.Parameters["@Kommentar"].Value = Kommentar;
        command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

        // IndexOf returns -1 when a parameter is absent, so @Original_Id is optional: commands
        // that declare it receive the current Id, and commands that do not skip this step. Every
        // other parameter here is looked up unconditionally, so the command must declare all of
        // them.
        if (command.Parameters.IndexOf("@Original_Id") >= 0)
        {
            command.Parameters["@Original_Id"].Value = Id;
        }

        // The affected-row count returned by ExecuteNonQuery is discarded, so a statement that
        // matched no row passes without any signal here.
        command.ExecuteNonQuery();
    }

    /// <see cref="Classes.EvdaniaDOBase.ModelOutput"/>
    protected override bool ModelOutput => true;

    /// <see cref="Classes.EvdaniaDOBase.ExecuteDbCommandStamm(System.Data.Common.DbCommand)"/>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
        // Same parameter binding as ExecuteDbCommandResult; this path serves every attribute type
        // other than ResultOutputAttribute, so a change to the parameter set must be made in both
        // methods.
        command.Parameters["@NamedPipeLesen"].Value = NamedPipeLesen;
        command.Parameters["@NamedPipeSchreiben"].Value = NamedPipeSchreiben;
        command.Parameters["@LaengeZeitschritt"].Value = LaengeZeitschritt;
        command.Parameters["@ListeSchacht"].Value = BLOBConverter.ToBLOB(ListeSchacht);
        command.Parameters["@ListeElement"].Value = BLOBConverter.ToBLOB(ListeElement);
        command.Parameters["@ListeAuslass"].Value = BLOBConverter.ToBLOB(ListeAuslass);
        command.Parameters["@ListeSchachtGOK"].Value = BLOBConverter.ToBLOB(ListeSchachtGOK);
        command.Parameters["@ListeAuslassWS"].Value = BLOBConverter.ToBLOB(ListeAuslassWS);

        command.Parameters["@Name"].Value = Name;
        command.Parameters["@Id"].Value = Id;
        command.Parameters["@Kommentar"].Value = Kommentar;
        command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

        if (command.Parameters.IndexOf("@Original_Id") >= 0)
        {
            command.Parameters["@Original_Id"].Value = Id;
        }

        command.ExecuteNonQuery();
    }

    /// <see cref="Evdania.Business.Framework.BaseRootEntity.Copy2Old"/>
    protected override void Copy2Old()
    {
        // Lists are copied by reference, so each Old field and its current field point to the same
        // list; in-place edits show in both, and CopyFromOld cannot undo them. Id and LastModified
        // are not part of the snapshot.
        m_NamedPipeLesenOld = m_NamedPipeLesen;
        m_NamedPipeSchreibenOld = m_NamedPipeSchreiben;
        m_LaengeZeitschrittOld = m_LaengeZeitschritt;
        m_ListeSchachtOld = m_ListeSchacht;
        m_ListeElementOld = m_ListeElement;
        m_ListeAuslassOld = m_ListeAuslass;
        m_ListeSchachtGOKOld = m_ListeSchachtGOK;
        m_ListeAuslassWSOld = m_ListeAuslassWS;
        // m_NameOld and m_KommentarOld are inherited fields, filled here alongside this class's
        // own snapshot fields.
        m_NameOld = m_Name;
        m_KommentarOld = m_Kommentar;
    }

    /// <see cref="Evdania.Business.Framework.BaseRootEntity.CopyFromOld"/>
    protected override void CopyFromOld()
    {
        // Restoring through the setters means only fields that actually differ fire events.
        // Example: LaengeZeitschritt is 2.5 at Copy2Old and later set to 5.0; CopyFromOld sets 2.5
        // again, calling SetModified and raising all three notifications, while fields that never
        // changed stay silent.
        NamedPipeLesen = m_NamedPipeLesenOld;
        NamedPipeSchreiben = m_NamedPipeSchreibenOld;
        LaengeZeitschritt = m_LaengeZeitschrittOld;
        ListeSchacht = m_ListeSchachtOld;
        ListeElement = m_ListeElementOld;
        ListeAuslass = m_ListeAuslassOld;
        ListeSchachtGOK = m_ListeSchachtGOKOld;
        ListeAuslassWS = m_ListeAuslassWSOld;
        Name = m_NameOld;
        Kommentar = m_KommentarOld;
    }

    /// <see cref="Classes.EvdaniaDOBase.ExecuteDbCommand{DBAttributeTyp}(System.Data.Common.DbCommand)"/>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
        // The switch matches on the generic argument's Type object, since the method receives no
        // attribute instance.
        switch (typeof(DBAttributeTyp))
        {
            // Type equality is exact, so only ResultOutputAttribute itself selects the Result
            // writer; a type derived from it would fall through to the default branch.
            case var ResultOutputType when ResultOutputType == typeof(ResultOutputAttribute):
                ExecuteDbCommandResult(command);

                return;
            default:
                // The default branch handles DBModelAttribute and any other type, so any
                // unrecognised type argument still results in a database write through the Stamm
                // writer.
                ExecuteDbCommandStamm(command);

                return;
        }
    }
}
