/*
 * Internal, member-less ExtranSchachtelement subclass, visible only inside its own assembly.
 */
namespace evdania.Control.Core.HE_Model;

internal class ExtranVersickerungselement : ExtranSchachtelement
{
}
