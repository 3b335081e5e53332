/*
 * Event data holding a property name, fixed once it is constructed, and a settable Cancel flag.
 */
using System;
using Evdania.Extran.Data.HECDataObjects;

namespace Evdania.Extran.Data.DataObjects
{
	public class PropChangingEventArgs:EventArgs
	{
		public PropChangingEventArgs(string propertyname)
		{
			this.PropertyName = propertyname;
		}
		public bool Cancel;
		public string PropertyName { get; private set; }
	}
}
