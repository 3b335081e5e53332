/*
 * Lists the kinds of parameter set a job can carry. DataContract and EnumMember let WCF send each
 * value by name in service calls.
 */
using System;
using System.Runtime.Serialization;

namespace Evdania.VerteiltesRechnen.Core;


[Serializable]
[DataContract]
public enum EParameterTyp
{
    /// <summary>
    /// None is value 0, the default for an unset field.
    /// </summary>
    [EnumMember]
    None,

    [EnumMember]
    Hystem,

    [EnumMember]
    Extran,

    [EnumMember]
    Zebev,

    [EnumMember]
    Langzeit,

    [EnumMember]
    ControlExtran,

    [EnumMember]
    ControlLangzeit,

    [EnumMember]
    OtterKoeniger,

    [EnumMember]
    ControlOtterKoeniger
}
