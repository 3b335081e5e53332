namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Art eines Mischwasserbauwerks nach DWA-A 166.</summary>
    public enum EMWBauwerkArtDWAA166
    {
        nichtDef = 0,
        KA = 1,
        Fiktives_Zentralbecken = 2,
        ZwischendrosselbeckenAmZentralbecken = 3,
        REGENUEBERLAUF = 4,
        Dort = 5,
        MQF = 6,
        MS = 7,
        MQFS = 8,
        MR = 9,
        MQS = 10,
        MQWS = 11,
        MH = 12,
        MSGS = 13,
        MSGR = 14,
        MS_BL = 15,
        MQ = 16,
        MQW = 17,
        MRB = 18,
        MRBE221_225 = 19,
        KRWB = 20,
        KKA = 21
    }
}
