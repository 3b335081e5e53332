// The WinForms chart assembly runs the chart core's own licence check from its chart base.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("C1.Win.FlexChart")]
