/*
 * Joins two given ports with a light gray link, set up through Init after construction.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    public class EvdaniaRasterLink : GoLink
    {
        internal void Init(GoPort node1, GoPort node2)
        {
            FromPort = node1;
            ToPort = node2;
            PenColor = Color.LightGray;
        }
    }
}
