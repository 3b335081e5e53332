/*
 * Base class for selection actions bound to one object type T. IsActive is true only when the
 * given type is exactly T, not a subtype, and Execute does nothing unless a subclass overrides it.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
	public abstract class AuswahlAktionTabelle<T> : IAuswahlAktion where T : EvdaniaObjektDO
	{
		public int Button { get; set; }

		public string DisplayName { get; set; }

		public string CopyIdbm { get; set; }

		public virtual void Execute(List<string> objekte)
		{
			return;
		}

		public virtual bool IsActive(Type type)
		{
			return type == typeof(T);
		}
	}
}
