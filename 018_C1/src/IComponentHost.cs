/*
 * Exposes a host's control and its component as read-only properties.
 */
using System.ComponentModel;
using System.Windows.Forms;

internal interface IComponentHost
{
    Control HostControl { get; }
    IComponent HostComponent { get; }
}
