/*
 * Memberless marker attribute placed on Hec classes such as NotizHec.
 */
using System;

namespace Evdania.Extran.Data.HECDataObjects
{
    public class HEConnectUsableAttribute: Attribute
    {
    }
}
