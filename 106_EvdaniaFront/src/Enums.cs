/*
 * Declares an empty internal class with no members.
 */
#region Using directives


#endregion

namespace Evdania.Front
{
    internal class Enums { }
}
