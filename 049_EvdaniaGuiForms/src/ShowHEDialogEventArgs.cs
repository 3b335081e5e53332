/*
 * Event data that carries one data member name from the raiser of an event to its handlers;
 * handlers can read it and replace it.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.Data.Common;

namespace Evdania.Gui.Forms
{
	public class ShowHEDialogEventArgs : EventArgs
	{
		private string m_DataMember;

		public ShowHEDialogEventArgs(string dataMember)
		{
			m_DataMember = dataMember;
		}

		public string DataMember
		{
			get
			{
				return m_DataMember;
			}
			set
			{
				m_DataMember = value;
			}
		}

	}
}
