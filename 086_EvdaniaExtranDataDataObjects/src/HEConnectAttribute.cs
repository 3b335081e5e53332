/*
 * Attribute that marks a class for the exchange interface. It carries a membership flag, an
 * optional type name and a parameter-check flag. A call with a single bool binds to the
 * one-parameter constructor, which leaves the parameter-check flag false. A call with no arguments
 * binds to the optional-parameter constructor, so IsInterfaceClass becomes true.
 */
namespace Evdania.Extran.Data.DataObjects
{
	public class HEConnectAttribute : System.Attribute
	{
		protected bool _isInterfaceClass;
		protected string _typName;

		public bool IsInterfaceClass
		{
			get
			{
				return _isInterfaceClass;
			}
			set
			{
				_isInterfaceClass = value;
			}
		}

		public string TypName
		{
			get
			{
				return _typName;
			}
			set
			{
				_typName = value;
			}
		}

		public HEConnectAttribute(bool isInterfaceClass) : base()
		{
			_isInterfaceClass = isInterfaceClass;
		}
		/// <summary>
		/// Without arguments the class takes part in the exchange interface.
		/// </summary>
		public HEConnectAttribute(bool isInterfaceClass = true, bool isInInteraceParameterCheck = false) : base()
		{
			_isInterfaceClass = isInterfaceClass;
			IsInInteraceParameterCheck = isInInteraceParameterCheck;
		}
		public bool IsInInteraceParameterCheck { get; set; }
		/// <summary>
		/// Only this constructor or the TypName setter sets a type name; the other constructors
		/// leave it null.
		/// </summary>
		public HEConnectAttribute(bool isInterfaceClass, string typName) : base()
		{
			_isInterfaceClass = isInterfaceClass;
			_typName = typName;
		}
	}
}
