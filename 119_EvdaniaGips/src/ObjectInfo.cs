using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;

namespace Evdania.Gips
{
	/// <summary>
	/// wichtige assoziierte Infos des Flächen-Objektes
	/// </summary>
	public class ObjectInfo
	{
		/// <summary>
		/// Referenz auf Objekt
		/// </summary>
		private ObjectId _objectId;
		/// <summary>
		/// Name des DB-Objektes
		/// </summary>
		private string _name;
		/// <summary>
		/// GipsNo
		/// </summary>
		private Gips7Classes _gipsNo = Gips7Classes.OTHERENTITY;
		/// <summary>
		/// Kennung des DB-Objektes
		/// </summary>
		private int _id = -1;

		public ObjectId AcadObjectId
		{
			set
			{
				_objectId = value;
			}
			get
			{
				return _objectId;
			}
		}

		public string Name
		{
			set
			{
				_name = value;
			}
			get
			{
				return _name;
			}
		}

		public Gips7Classes GipsNo
		{
			set
			{
				_gipsNo = value;
			}
			get
			{
				return _gipsNo;
			}
		}

		public int DbId
		{
			set
			{
				_id = value;
			}
			get
			{
				return _id;
			}
		}
	}


}
