using System;
using System.Reflection;

namespace BricscadHost
{
    /// <summary>
    /// The BricsCAD build's terrain model (Evdania.Gips.Hoehenmodell) in the BricsCAD domain of P118's test, loaded by name
    /// as BricscadHost loads the plug-in: the points (x, y, z triples) triangulated, then the heights read at the queries
    /// (x, y pairs).
    /// </summary>
    public class Hoehenmodelle : MarshalByRefObject
    {
        public double?[] Hoehen(double[] punkte, double[] abfragen)
        {
            Type typ = Assembly.Load("Evdania.Gips").GetType("Evdania.Gips.Hoehenmodell", true);
            object modell = Activator.CreateInstance(typ, punkte.Length / 3);
            for (int i = 0; i < punkte.Length; i += 3)
                typ.GetMethod("AddPoint").Invoke(modell, new object[] { punkte[i], punkte[i + 1], punkte[i + 2] });
            typ.GetMethod("Triangulate").Invoke(modell, null);
            var hoehen = new double?[abfragen.Length / 2];
            for (int i = 0; i < hoehen.Length; i++)
                hoehen[i] = (double?)typ.GetMethod("GetHoehe").Invoke(modell, new object[] { abfragen[2 * i], abfragen[2 * i + 1] });
            return hoehen;
        }
    }
}
