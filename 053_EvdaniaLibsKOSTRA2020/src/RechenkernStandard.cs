/*
 * Uses every inherited Rechenkern behaviour unchanged and adds no members.
 */
namespace Evdania.Libs.KOSTRA2020
{
    internal class RechenkernStandard : Rechenkern
    {
    }
}
