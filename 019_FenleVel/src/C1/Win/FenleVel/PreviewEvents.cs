/*
 * Event-argument classes that pass a hyperlink, a user action on an input render object, or a
 * document action handler to event handlers. Most members are read-only and set once in the
 * constructor. The writable Cancel and Handled flags are the only values a handler can hand back
 * through these objects. The hyperlink mouse arguments wrap an existing mouse event rather than
 * building their own.
 */
using System;
using C1.FenleVel;

namespace C1.Win.FenleVel
{
	public class HyperlinkEventArgs : EventArgs
	{
		private C1Hyperlink _link;

		public HyperlinkEventArgs(C1Hyperlink hyperlink)
		{
			_link = hyperlink;
		}

		public C1Hyperlink Hyperlink
		{
			get
			{
				return _link;
			}
		}
	}

	public class HyperlinkJumpEventArgs : HyperlinkEventArgs
	{
		/// <summary>
		/// Starts false, so a handler has to set it to true explicitly to request cancellation.
		/// </summary>
		private bool _cancel = false;

		public HyperlinkJumpEventArgs(C1Hyperlink hyperlink)
			: base(hyperlink)
		{
		}

		public bool Cancel
		{
			get
			{
				return _cancel;
			}
			set
			{
				_cancel = value;
			}
		}
	}

	public class HyperlinkMouseEventArgs : System.Windows.Forms.MouseEventArgs
	{
		private C1.FenleVel.C1Hyperlink _link;

		/// <summary>
		/// The base call copies Button, Clicks, X, Y and Delta from e, so e must not be null. The
		/// hyperlink is only attached afterwards.
		/// </summary>
		public HyperlinkMouseEventArgs(System.Windows.Forms.MouseEventArgs e, C1.FenleVel.C1Hyperlink hyperlink)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			_link = hyperlink;
		}

		public C1.FenleVel.C1Hyperlink Hyperlink
		{
			get
			{
				return _link;
			}
		}
	}

	public class FormsUserActionEventArgs : EventArgs
	{
		private bool _handled;
		private UserActionEnum _action;
		private InputAction _inputAction;
		private RenderInputBase _inputRenderObject;

		/// <summary>
		/// _handled is not assigned here, so every new instance starts with Handled false.
		/// </summary>
		public FormsUserActionEventArgs(RenderInputBase renderObject, UserActionEnum userAction, InputAction inputAction)
		{
			
			_action = userAction;
			_inputAction = inputAction;
			_inputRenderObject = renderObject;
		}

		/// <summary>
		/// Indicates, the UserAction that took place
		/// </summary>
		public UserActionEnum UserAction
		{
			get
			{
				return _action;
			}
		}

		/// <summary>
		/// Indicates the action, connected with UserAction
		/// </summary>
		public InputAction InputAction
		{
			get
			{
				return _inputAction;
			}
		}
		
		/// <summary>
		/// Indicates the object, that is source of action (e.g. drop-down list, or check box)
		/// </summary>
		public RenderInputBase RenderObject
		{
			get
			{
				return _inputRenderObject;
			}
		}

		/// <summary>
		/// Indicates, whether the FormsUserActionEventHandler has handled this action
		/// </summary>
		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;
			}
		}
	}

	public class DocumentActionEventArgs : EventArgs
	{
		private ActionHandlerBase _actionHandler;
		/// <summary>
		/// Left at its default of false until a handler sets it.
		/// </summary>
		private bool _handled;

		public DocumentActionEventArgs(ActionHandlerBase actionHandler)
		{
			_actionHandler = actionHandler;
		}

		public ActionHandlerBase ActionHandler
		{
			get
			{
				return _actionHandler;
			}
		}

		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;
			}
		}
	}
}
