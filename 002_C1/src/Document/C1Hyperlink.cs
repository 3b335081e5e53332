/*
 * Describes a hyperlink as a link target plus optional status text, a caller-owned tag and an
 * internal rendering state. Clone builds a blank instance and fills it through AssignFrom, so both
 * share one copy path.
 */
namespace C1.Document
{
	public class C1Hyperlink
	{
		internal const LinkState DefaultState = LinkState.None;

		private string _statusText;

		private C1LinkTargetBase _linkTarget;

		private object _tag;

		#region _state

		private LinkState _state;

		#endregion



		#region Constructors

		public C1Hyperlink()
		{
			
		}

		public C1Hyperlink(C1LinkTargetBase linkTarget)
		{
			_linkTarget = linkTarget;
		}

		public C1Hyperlink(C1LinkTargetBase linkTarget, string statusText)
		{
			_linkTarget = linkTarget;
			_statusText = statusText;
		}

		public C1Hyperlink(C1LinkTargetBase linkTarget, string statusText, object tag)
		{
			_linkTarget = linkTarget;
			_statusText = statusText;
			_tag = tag;
		}
		#endregion

		/// <summary>
		/// Copies all four fields by reference, so the clone and the source share the same link
		/// target and tag objects; a null source throws NullReferenceException.
		/// </summary>
		public void AssignFrom(C1Hyperlink source)
		{
			_statusText = source._statusText;
			_linkTarget = source._linkTarget;
			_tag = source._tag;
			_state = source._state;
		}

		public C1Hyperlink Clone()
		{
			C1Hyperlink clone = new C1Hyperlink();
			clone.AssignFrom(this);
			return clone;
		}

		public string StatusText
		{
			get
			{
				return _statusText;
			}

			set
			{
				_statusText = value;
			}
		}

		public C1LinkTargetBase LinkTarget
		{
			get
			{
				return _linkTarget;
			}

			set
			{
				_linkTarget = value;
			}
		}

		public object Tag
		{
			get
			{
				return _tag;
			}

			set
			{
				_tag = value;
			}
		}

		#region Rendering

		#region _state

		/// <summary>
		/// Kept internal, yet AssignFrom copies it along with the public fields.
		/// </summary>
		internal LinkState State
		{ 
			get 
			{ 
				return _state; 
			} 

			set 
			{ 
				_state = value; 
			} 
		} 

		#endregion

		#endregion Rendering
	}
}
