/*
 * Wraps the Win32 Input Method Manager for one host window. An Ime owns the host, optional status,
 * composition and candidate-window wrappers, and a candidate-window collection; each is created on
 * first request and registers itself back into the Ime's fields from its own constructor. Nearly
 * every query or command opens a short-lived ImeContext, which fetches the host's input context
 * and releases it on Dispose, and falls back to a default value when that context is not valid. In
 * bidirectional mode an ImeMessageProcessor is added to the host, so IME window messages reach
 * OnMessage, which forwards them to whichever wrappers exist so they raise their events. Disabling
 * input keeps one long-lived ImeContext that detaches the host's context until input is re-enabled
 * or the Ime is disposed.
 */
namespace C1.Win.Input.GrapeCity.Framework.Input
{
	using System;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Reflection;
	using C1.Framework.Drawing.Gdi;

	/// <summary>
	/// Holds the IME state for one host. The wrapper constructors throw on duplicates, so each Ime
	/// has at most one status window, one composition window, one collection and one candidate
	/// window per slot.
	/// </summary>
	public sealed class Ime : IDisposable
	{
		#region Ime's Constructors.

		/// <summary>
		/// Defaults to unidirectional mode, in which no processor is added to the host, so
		/// OnMessage is not reached through this Ime's processor.
		/// </summary>
		public Ime(IWin32Window imeHost) : this(imeHost, ImeType.Unidirection)
		{
		}

		public Ime(IWin32Window imeHost, ImeType imeType)
		{
			m_imeHost = imeHost;

			// The processor is created in both modes but is registered with the host only in
			// bidirectional mode, and Dispose removes it under the same condition.
			m_messageProcessor = new ImeMessageProcessor(this);

			// Bidirection is honoured only when the host can accept message processors. Any other
			// host silently drops to Unidirection, and ImeType reports the mode actually used.
			if(imeType == ImeType.Bidirection && m_imeHost is IMessageWindow)
			{
				m_imeType = ImeType.Bidirection;

				(m_imeHost as IMessageWindow).AddMessageProcessor(m_messageProcessor);
			}
			else
			{
				m_imeType = ImeType.Unidirection;
			}
		}

		#endregion

		#region Ime's Properties.

		public ImeType ImeType
		{
			get { return m_imeType; }
		}

		public InputLanguage Language
		{
			// Reads the thread's current input language. The setter applies only while the host
			// holds focus; otherwise the assignment is ignored without error.
			get { return InputLanguage.CurrentInputLanguage; }
			set
			{
				if(IsActive)
				{
					InputLanguage.CurrentInputLanguage = value;
				}
			}
		}

		public bool IsActive
		{
			// Active means not disposed and the host's handle equals the window with keyboard
			// focus, so the same Ime flips between active and inactive as focus moves.
			get { return !m_isDisposed && m_imeHost.Handle == GdiNative.GetFocus(); }
		}

		public bool IsEditing
		{
			// Reading either property creates and registers its wrapper on first use. The status
			// part is true whenever a valid context exists, and the composition part whenever a
			// non-empty composition string is present.
			get { return StatusWindow.Visible && CompositionWindow.Visible; }
		}

		public ImeStatusWindow StatusWindow
		{
			get
			{
				// The first read constructs a status window, whose constructor stores itself in
				// m_imeStatusWindow, so later reads return that same instance.
				if(m_imeStatusWindow == null)
				{
					return new ImeStatusWindow(this);
				}

				return m_imeStatusWindow;
			}
		}

		public ImeCompositionWindow CompositionWindow
		{
			get
			{
				// Same lazy pattern as StatusWindow: the new wrapper's constructor registers it in
				// m_imeCompositionWindow.
				if(m_imeCompositionWindow == null)
				{
					return new ImeCompositionWindow(this);
				}

				return m_imeCompositionWindow;
			}
		}

		public ImeCandidateWindowCollection CandidateWindows
		{
			get
			{
				// Same lazy pattern: the collection's constructor stores itself in
				// m_imeCandidateWindowCollection.
				if(m_imeCandidateWindowCollection == null)
				{
					return new ImeCandidateWindowCollection(this);
				}

				return m_imeCandidateWindowCollection;
			}
		}

		/// <summary>
		/// Input counts as enabled exactly when no long-lived ImeContext is held. Disabling creates
		/// one that detaches the host's context, and enabling hands that context back.
		/// </summary>
		public bool Enable
		{
			get { return m_imeContext == null; }
			set
			{
				if(value)
				{
					if(!this.Enable)
					{
						// The field is cleared before the context is touched, so Enable already
						// reads true. Re-enabling creates a private context, and Dispose then
						// destroys it and reassociates the host's original context when the host
						// handle is available.
						ImeContext tmpContext = m_imeContext;

						m_imeContext = null;

						tmpContext.Enable = true;

						tmpContext.Dispose();

						// Reading StatusWindow here creates the status wrapper if it does not
						// exist yet, so StatusChanged is raised in both branches.
						this.StatusWindow.OnStatusChanged(EventArgs.Empty);
					}
				}
				else
				{
					// Disabling twice replaces the held context. The old one is disposed first,
					// which restores the original association, before a fresh one detaches it
					// again.
					if(!this.Enable)
					{
						ImeContext tmpContext = m_imeContext;

						m_imeContext = null;

						tmpContext.Dispose();
					}

					// The new context captures the host's current context in its constructor.
					// Setting its Enable to false then releases that context and associates a null
					// context with the host.
					m_imeContext = new ImeContext(this);

					m_imeContext.Enable = false;

					this.StatusWindow.OnStatusChanged(EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Public Methods.

		public string[] ConvertToConversionList(string readingString)
		{
			// Asks the IME for the results a reading string converts to. Null or empty input
			// yields an empty array.
			return ConvertStringList(readingString, false);
		}

		public string[] ConvertToReverseConversionList(string resultString)
		{
			// Reverse direction: asks the IME for the readings that produce a result string.
			return ConvertStringList(resultString, true);
		}

		/// <summary>
		/// Uses a two-call pattern: a first call with no buffer returns the byte size of the list,
		/// and a second fills a buffer of that size. The buffer is a CANDIDATELIST: the string
		/// count sits at byte 8, and a table of 4-byte offsets, each measured from the start of the
		/// buffer, begins at byte 24. Results keep the IME's order with duplicates dropped.
		/// </summary>
		private string[] ConvertStringList(string sourceString, bool inverse)
		{
			if(sourceString == null || sourceString == String.Empty)
			{
				return new string[0];
			}

			using(ImeContext imeContext = new ImeContext(this))
			{
				if(imeContext.IsValid)
				{
					// The flag given to ImmGetConversionList selects the direction: 1 converts a
					// reading to results, and 2 converts a result back to readings.
					int convert = inverse ? 2 : 1;
					// GetKeyboardLayout(0) takes the calling thread's layout, which identifies the
					// IME to query.
					int keyboardLayout = GdiNative.GetKeyboardLayout(0);
					// get actual structure size.
					int structSize = GdiNative.ImmGetConversionListW(keyboardLayout, imeContext.Handle, sourceString, IntPtr.Zero, 0, convert);
					// A zero or negative size means the IME returned nothing for this input, so no
					// buffer is allocated.
					if(structSize <= 0)
					{
						return new string[0];
					}

					IntPtr ptrConvertList = Marshal.AllocHGlobal(structSize);
					GdiNative.ImmGetConversionListW(keyboardLayout, imeContext.Handle, sourceString, ptrConvertList, structSize, convert);

					int listCount = Marshal.ReadInt32(ptrConvertList, 8);

					// One extra slot holds an end marker, so every string, including the last, is
					// measured as the gap up to the next offset.
					int[] offsets = new int[listCount + 1];
					for(int count = 0; count < listCount; count++)
					{
						offsets[count] = Marshal.ReadInt32(ptrConvertList, count * 4 + 24);
					}
					offsets[listCount] = (int)structSize + 1;

					string[] convertList = new string[listCount];
					for(int count = 0; count < listCount; count++)
					{
						// Example: offsets 32 and 40 with a size of 48 give offsets[2] = 49, so
						// the blocks are 8 and 9 bytes long. Each block is decoded as UTF-16 and
						// cut at its first null character.
						int charsCount = offsets[count + 1] - offsets[count];
						int start = offsets[count];

						byte[] bytes = new byte[charsCount];
						for(int i = 0; i < charsCount; i++)
						{
							bytes[i] = Marshal.ReadByte(ptrConvertList, start++);
						}

						Decoder decoder = Encoding.Unicode.GetDecoder();
						char[] chars = new char[charsCount];
						decoder.GetChars(bytes, 0, charsCount, chars, 0);

						convertList[count] = new string(chars);
						// Each decoded block includes its terminator and any trailing bytes, so
						// only the text before the first null is kept.
						convertList[count] = convertList[count].Substring(0, convertList[count].IndexOf('\0'));
					}

					Marshal.FreeHGlobal(ptrConvertList);

					// List.Contains keeps the first occurrence of each string in its original
					// position.
					List<string> objectSet = new List<string>();

					for(int count = 0; count < convertList.Length; count++)
					{
						if(!objectSet.Contains(convertList[count]))
						{
							objectSet.Add(convertList[count]);
						}
					}

					return objectSet.ToArray();
				}
			}

			// Reached when the context is not valid: the host has no handle, input is disabled, or
			// this Ime is disposed.
			return new string[0];
		}

		public void SimulateHotKey(ImeHotKeys hotKey)
		{
			// Does nothing unless the host has focus. The enum value is passed unchanged as the
			// hot-key identifier.
			if(IsActive)
			{
				GdiNative.ImmSimulateHotKey(m_imeHost.Handle, (int)hotKey);
			}
		}

		/// <summary>
		/// Fans IME messages out to the wrappers that have been created; wrappers never requested
		/// simply miss the message. The result is false in every case.
		/// </summary>
		private bool OnMessage(ref Message m)
		{
			switch(m.Msg)
			{
				// The four composition messages go only to the composition window, which turns
				// each one into its own events.
				case WM_IME_STARTCOMPOSITION:
					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}
					break;

				case WM_IME_ENDCOMPOSITION:
					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}
					break;

				case WM_IME_COMPOSITION:
					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}
					break;

				case WM_IME_COMPOSITIONFULL:
					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}
					break;

				case WM_IME_SETCONTEXT:
					// Activated is raised before the wrappers see an activating message (non-zero
					// WParam), and Deactivated after they see a deactivating one. The collection
					// does not receive this message.
					if(m.WParam != IntPtr.Zero)
					{
						OnActivivated(EventArgs.Empty);
					}

					if(m_imeStatusWindow != null)
					{
						m_imeStatusWindow.ProcessMessage(ref m);
					}

					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}

					// The array always has four slots. Slots for indices never requested stay null
					// and are skipped.
					foreach(ImeCandidateWindow wnd in m_imeCandidateWindows)
					{
						if(wnd != null)
						{
							wnd.ProcessMessage(ref m);
						}
					}

					if(m.WParam == IntPtr.Zero)
					{
						OnDeactivivated(EventArgs.Empty);
					}
					break;

				case WM_IME_NOTIFY:
				{
					// Notifications reach every existing wrapper. Each one filters by WParam, and
					// the collection and the candidate windows also filter by their LParam bits.
					// The collection's event fires before those of the individual candidate
					// windows.
					if(m_imeStatusWindow != null)
					{
						m_imeStatusWindow.ProcessMessage(ref m);
					}

					if(m_imeCompositionWindow != null)
					{
						m_imeCompositionWindow.ProcessMessage(ref m);
					}

					if(m_imeCandidateWindowCollection != null)
					{
						m_imeCandidateWindowCollection.DispatchMessage(ref m);
					}

					foreach(ImeCandidateWindow wnd in m_imeCandidateWindows)
					{
						if(wnd != null)
						{
							wnd.ProcessMessage(ref m);
						}
					}
				}
					break;

				default:
					break;
			}

			return false;
		}

		private void ImmMessageProcess(ref Message m)
		{
		}

		/// <summary>
		/// Releases the resources used by this Ime;
		/// </summary>
		public void Dispose()
		{
			// A held disabling context is re-enabled before disposal so the host gets its original
			// context back, which leaves input enabled after Dispose.
			if(m_imeContext != null)
			{
				m_imeContext.Enable = true;

				m_imeContext.Dispose();
				m_imeContext = null;
			}

			// Bidirection is set only when the host is an IMessageWindow, so this cast gives back
			// the host the processor was added to.
			if(m_imeType == ImeType.Bidirection)
			{
				(m_imeHost as IMessageWindow).RemoveMessageProcessor(m_messageProcessor);
			}

			// From here on IsActive is false and every ImeContext reports IsValid false, so all
			// wrapper calls fall back to their defaults. The wrappers and their event handlers
			// stay attached.
			m_isDisposed = true;
		}

		#endregion

		#region Ime's Events.

		private void OnActivivated(EventArgs e)
		{
			// Raised from OnMessage on an activating WM_IME_SETCONTEXT.
			if(Activated != null)
			{
				Activated(this, e);
			}
		}
		public event EventHandler Activated;

		private void OnDeactivivated(EventArgs e)
		{
			// Raised from OnMessage after the wrappers have handled a deactivating
			// WM_IME_SETCONTEXT.
			if(Deactivated != null)
			{
				Deactivated(this, e);
			}
		}		
		public event EventHandler Deactivated;

		#endregion

		#region Ime's Native Constants.
		/// <summary>
		/// Win32 IMM values. WM_IME_* are window messages and IMN_* are WParam codes of
		/// WM_IME_NOTIFY. NI_* and CPS_* are ImmNotifyIME actions, GCS_* select parts of the
		/// composition string, SCS_* are ImmSetCompositionString actions, and CFS_* are window
		/// position styles.
		/// </summary>
		private const int WM_IME_STARTCOMPOSITION = 0x010D;
		private const int WM_IME_ENDCOMPOSITION = 0x010E;
		private const int WM_IME_COMPOSITION = 0x010F;
		private const int WM_IME_SETCONTEXT = 0x0281;
		private const int WM_IME_NOTIFY = 0x0282;
		private const int WM_IME_CONTROL = 0x0283;
		private const int WM_IME_COMPOSITIONFULL = 0x0284;

		private const int IMC_CLOSESTATUSWINDOW = 0x0021;
		private const int IMC_OPENSTATUSWINDOW = 0x0022;

		private const int IMN_CLOSESTATUSWINDOW = 0x0001;
		private const int IMN_OPENSTATUSWINDOW = 0x0002;
		private const int IMN_CHANGECANDIDATE = 0x0003;
		private const int IMN_CLOSECANDIDATE = 0x0004;
		private const int IMN_OPENCANDIDATE = 0x0005;
		private const int IMN_SETCONVERSIONMODE = 0x0006;
		private const int IMN_SETSENTENCEMODE = 0x0007;
		private const int IMN_SETOPENSTATUS = 0x0008;

		private const int NI_OPENCANDIDATE = 0x0010;
		private const int NI_CLOSECANDIDATE = 0x0011;
		private const int NI_SELECTCANDIDATESTR = 0x0012;
		private const int NI_COMPOSITIONSTR = 0x0015;
		private const int NI_SETCANDIDATE_PAGESTART = 0x0016;
		private const int NI_SETCANDIDATE_PAGESIZE = 0x0017;

		private const int CPS_COMPLETE = 0x0001;
		private const int CPS_CONVERT = 0x0002;
		private const int CPS_REVERT = 0x0003;
		private const int CPS_CANCEL = 0x0004;

		private const int GCS_COMPREADSTR = 0x0001;
		private const int GCS_COMPREADATTR = 0x0002;
		private const int GCS_COMPREADCLAUSE = 0x0004;
		private const int GCS_COMPSTR = 0x0008;
		private const int GCS_COMPATTR = 0x0010;
		private const int GCS_COMPCLAUSE = 0x0020;
		private const int GCS_CURSORPOS = 0x0080;
		private const int GCS_DELTASTART = 0x0100;
		private const int GCS_RESULTREADSTR = 0x0200;
		private const int GCS_RESULTREADCLAUSE = 0x0400;
		private const int GCS_RESULTSTR = 0x0800;
		private const int GCS_RESULTCLAUSE = 0x1000;

		private const int SCS_SETSTR = 0x0009;
		private const int SCS_SETRECONVERTSTRING = 0x00010000;
		private const int SCS_QUERYRECONVERTSTRING = 0x00020000;
		private const int SCS_CAP_SETRECONVERTSTRING = 0x0004;

		private const int IGP_SETCOMPSTR = 0x0014;

		private const int CFS_RECT = 0x0001;
		private const int CFS_POINT = 0x0002;
		private const int CFS_CANDIDATEPOS = 0x0040;
		#endregion

		#region Ime's Private Variants.
		/// <summary>
		/// Handed to the host in bidirectional mode; the host calls back into OnMessage through it.
		/// </summary>
		private IMessageProcessor m_messageProcessor;

		private ImeType m_imeType;
		private IWin32Window m_imeHost;

		private ImeStatusWindow m_imeStatusWindow;
		private ImeCompositionWindow m_imeCompositionWindow;
		private ImeCandidateWindowCollection m_imeCandidateWindowCollection;
		/// <summary>
		/// Four slots indexed by candidate-window index. A notification marks an index with bit 1
		/// &lt;&lt; index in LParam, so only bits 0 to 3 are examined.
		/// </summary>
		private ImeCandidateWindow[] m_imeCandidateWindows = new ImeCandidateWindow[4];
		/// <summary>
		/// Non-null only while input is disabled through Enable.
		/// </summary>
		private ImeContext m_imeContext;
		/// <summary>
		/// Set by Dispose and checked by IsActive and ImeContext.IsValid.
		/// </summary>
		private bool m_isDisposed;
		#endregion

		#region ImeContext class.

		/// <summary>
		/// Ime Context.
		/// </summary>
		/// <remarks>
		/// You must call ImeContext.Dispose() when it is necessary.
		/// But not call it frequently though it is safety even you call it frequently.
		/// </remarks>
		public sealed class ImeContext : IDisposable
		{
			#region ImeContext's Constructors.

			/// <summary>
			/// Initialize a ime context under given ime device.
			/// </summary>
			/// <param name="device">Given ime device.</param>
			public ImeContext(Ime device)
			{
				// Only the host's current context is fetched here, and nothing new is created
				// until Enable is set. With a zero host handle both handles stay zero, so Handle
				// is zero and IsValid is false.
				m_ime = device;

				if(m_ime.m_imeHost.Handle != IntPtr.Zero)
				{
					m_originalHandle = GdiNative.ImmGetContext(device.m_imeHost.Handle);
				}
			}

			~ImeContext()
			{
				// With isDisposing false, only the branch that restores a private context runs. A
				// fetched original context is not released from the finalizer.
				DisposeInstance(false);
			}

			#endregion

			#region ImeContext's Properties.

			public Ime Ime
			{
				get { return m_ime; }
			}

			public IntPtr Handle
			{
				get
				{
					// m_isDisposed marks that Enable created a private context or gave up the
					// original. While it is set, Handle returns m_newHandle, which is zero after
					// disabling; otherwise it returns the fetched original.
					return m_isDisposed ? m_newHandle : m_originalHandle;
				}
			}

			public bool IsValid
			{
				// Combines the context's own state, a non-zero host handle and the owning Ime not
				// being disposed. Every wrapper checks this before calling IMM.
				get { return this.Enable && m_ime.m_imeHost.Handle != IntPtr.Zero && !m_ime.m_isDisposed; }
			}
			#endregion

			#region ImeContext's Public Methods.

			public void Dispose()
			{
				DisposeInstance(true);
				// Suppressing finalization after the explicit pass keeps the finalizer from
				// running DisposeInstance again.
				GC.SuppressFinalize(this);
			}

			private void DisposeInstance(bool isDisposing)
			{
				// The finalizer can run this code too, so it locks. It restores the host when a
				// private context is outstanding, and otherwise releases the host's context.
				lock(this)
				{
					// This branch restores the host. It releases and destroys any private context
					// and reassociates the captured original, then clears the flag, so a later
					// call takes the release branch.
					if(m_isDisposed)
					{
						IntPtr hostHandle = IntPtr.Zero;

						// For a Control host the handle is used only when it is created and not
						// disposed. Other hosts are read inside a try, and the handle counts as
						// zero if the read throws.
						Control controlHost = m_ime.m_imeHost as Control;
						if(controlHost != null)
						{
							if(controlHost.IsHandleCreated && !controlHost.IsDisposed)
							{
								hostHandle = controlHost.Handle;
							}
						}
						else
						{
							try
							{
								hostHandle = m_ime.m_imeHost.Handle;
							}
							catch
							{
								hostHandle = IntPtr.Zero;
							}
						}

						// With no host handle the reassociation is skipped, but the private
						// context is still destroyed below.
						if(hostHandle != IntPtr.Zero)
						{
							if(m_newHandle != IntPtr.Zero)
							{
								GdiNative.ImmReleaseContext(hostHandle, m_newHandle);
							}

							GdiNative.ImmAssociateContext(hostHandle, m_originalHandle);
						}

						if(m_newHandle != IntPtr.Zero)
						{
							GdiNative.ImmDestroyContext(m_newHandle);

							m_newHandle = IntPtr.Zero;
						}

						m_isDisposed = false;
					}
					else if(isDisposing && m_originalHandle != IntPtr.Zero)
					{
						// The usual path releases the context fetched by the constructor. The call
						// is skipped when a Control host has no live handle, and the field is
						// zeroed so a repeated call does nothing.
						Control controlHost = m_ime.m_imeHost as Control;
						if(controlHost == null || (controlHost.IsHandleCreated && !controlHost.IsDisposed))
						{
							GdiNative.ImmReleaseContext(m_ime.m_imeHost.Handle, m_originalHandle);
						}

						m_originalHandle = IntPtr.Zero;
					}
				}
			}
			
			#endregion

			#region ImeContext's Properties.
			public bool Enable
			{
				// Enabled means the flag is set and Handle is non-zero. The setter does nothing
				// without a host handle or when the value already matches.
				get { return m_enable && this.Handle != IntPtr.Zero; }
				set
				{
					if(m_ime.m_imeHost.Handle != IntPtr.Zero && this.Enable != value)
					{
						m_enable = value;

						if(value == true)
						{
							// Enabling creates a private context once and associates it with the
							// host, and m_isDisposed then makes Handle return it.
							if(m_newHandle == IntPtr.Zero)
							{
								m_newHandle = GdiNative.ImmCreateContext();

								m_isDisposed = true;
							}
							
							GdiNative.ImmAssociateContext(m_ime.m_imeHost.Handle, m_newHandle);

							return;
						}

						// Disabling releases whichever handle is current. It then destroys a
						// private context if one exists, or otherwise sets the flag so Handle
						// returns the zero m_newHandle, and finally leaves the host with a null
						// context.
						GdiNative.ImmReleaseContext(m_ime.m_imeHost.Handle, this.Handle);

						// dispose current context.
						if(m_isDisposed)
						{
							GdiNative.ImmDestroyContext(m_newHandle);

							m_newHandle = IntPtr.Zero;
						}
						else
						{
							m_isDisposed = true;
						}

						// deassociate.

						GdiNative.ImmAssociateContext(m_ime.m_imeHost.Handle, IntPtr.Zero);						
					}
				}
			}
			#endregion

			#region ImeContext's Private Variants.
			private Ime m_ime;
			private IntPtr m_newHandle;
			private IntPtr m_originalHandle;
			private bool m_isDisposed;
			/// <summary>
			/// Starts true, so a freshly fetched context counts as enabled whenever its handle is
			/// non-zero.
			/// </summary>
			private bool m_enable = true;
			#endregion
		}
		#endregion

		#region ImeWindow Base Class

		/// <summary>
		/// Common base for the wrappers. Show and Hide are shorthands for Visible, and
		/// ProcessMessage does nothing unless a subclass overrides it to turn IME messages into
		/// events.
		/// </summary>
		public abstract class ImeWindow
		{
			private Ime m_ime;

			/// <summary>
			/// Initialize a ime window under given ime device.
			/// </summary>
			/// <param name="device">Given ime device.</param>
			public ImeWindow(Ime device)
			{
				m_ime = device;
			}

			public Ime Ime
			{
				get { return m_ime; }
			}

			public abstract bool Visible { get; set; }

			public abstract Point Position { get; set; }

			internal virtual void ProcessMessage(ref Message m)
			{
			}

			public void Show()
			{
				this.Visible = true;
			}

			public void Hide()
			{
				this.Visible = false;
			}
		}
		#endregion

		#region ImeStatusWindow Class

		public sealed class ImeStatusWindow : ImeWindow
		{
			/// <summary>
			/// Initialize a ime status window under given ime device.
			/// </summary>
			/// <param name="device">Given ime device.</param>
			public ImeStatusWindow(Ime device) : base(device)
			{
				// Throws when the Ime already has a status window, so instances come from
				// Ime.StatusWindow.
				if(device.m_imeStatusWindow != null)
				{
					throw new Exception("Only one ime status window is supported by given ime device.");
				}

				device.m_imeStatusWindow = this;
			}

			public override bool Visible
			{
				get
				{
					// The getter reports only whether a valid context exists; it does not query
					// the window itself.
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							return true;
						}
						else
						{
							return false;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Sends WM_IME_CONTROL with the open or close command to the host's
							// default IME window.
							GdiNative.SendMessage(GdiNative.ImmGetDefaultIMEWnd(this.Ime.m_imeHost.Handle), WM_IME_CONTROL, value ? IMC_OPENSTATUSWINDOW : IMC_CLOSESTATUSWINDOW, 0);
						}
					}
				}
			}

			public override Point Position
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						// Coordinates pass straight through ImmGetStatusWindowPos and
						// ImmSetStatusWindowPos. An invalid context reads as Point.Empty and
						// ignores writes.
						if(imeContext.IsValid)
						{
							NativeMethods.NativePoint point = new NativeMethods.NativePoint();
							GdiNative.ImmGetStatusWindowPos(imeContext.Handle, ref point);

							return new Point(point.x, point.y);
						}
						else
						{
							return Point.Empty;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							NativeMethods.NativePoint point = new NativeMethods.NativePoint(value.X, value.Y);

							GdiNative.ImmSetStatusWindowPos(imeContext.Handle, ref point);
						}
					}
				}
			}

			public ImeStatus Status
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Maps the open status to On or Off. Off is also the fallback when no
							// valid context exists.
							return GdiNative.ImmGetOpenStatus(imeContext.Handle) ? ImeStatus.On : ImeStatus.Off;
						}
						else
						{
							return ImeStatus.Off;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							GdiNative.ImmSetOpenStatus(imeContext.Handle, value == ImeStatus.On);
						}
					}
				}
			}

			public ImeConversionMode ConversionMode
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							int conversion = 0, sentence = 0;

							GdiNative.ImmGetConversionStatus(imeContext.Handle, ref conversion, ref sentence);

							return (ImeConversionMode)conversion;
						}
						else
						{
							// Alphanumeric, value 0, is the fallback when no valid context exists.
							return ImeConversionMode.Alphanumeric;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							int conversion = 0, sentence = 0;

							// The current sentence mode is read first because
							// ImmSetConversionStatus sets both values; only the conversion mode is
							// replaced.
							GdiNative.ImmGetConversionStatus(imeContext.Handle, ref conversion, ref sentence);

							conversion = (int)value;

							GdiNative.ImmSetConversionStatus(imeContext.Handle, conversion, sentence);
						}
					}
				}
			}

			public ImeSentenceMode SentenceMode
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							int conversion = 0, sentence = 0;
							GdiNative.ImmGetConversionStatus(imeContext.Handle, ref conversion, ref sentence);

							return (ImeSentenceMode)sentence;
						}
						else
						{
							return ImeSentenceMode.None;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// To avoid call some unexpected function directly.

							PropertyInfo info = typeof(Control).GetProperty("IgnoreWmImeNotify", BindingFlags.Static | BindingFlags.DeclaredOnly | BindingFlags.NonPublic);

							try
							{
								if(info != null)
								{
									info.SetValue(null, true, null);
								}

								int conversion = 0, sentence = 0;
								// The conversion mode read here is written back unchanged, and
								// only the sentence mode is replaced.
								GdiNative.ImmGetConversionStatus(imeContext.Handle, ref conversion, ref sentence);

								sentence = (int)value;

								GdiNative.ImmSetConversionStatus(imeContext.Handle, conversion, sentence);
							}
							finally
							{
								if(info != null)
								{
									info.SetValue(null, false, null);
								}
							}
						}
					}
				}
			}

			internal override void ProcessMessage(ref Message m)
			{
				// Only WM_IME_NOTIFY matters here. Its WParam selects which of the five events to
				// raise, and other codes are ignored.
				switch(m.Msg)
				{
					case WM_IME_NOTIFY:
						switch((int)m.WParam)
						{
							case IMN_OPENSTATUSWINDOW:
								this.OnOpening(EventArgs.Empty);
								break;

							case IMN_CLOSESTATUSWINDOW:
								this.OnClosing(EventArgs.Empty);
								break;

							case IMN_SETCONVERSIONMODE:
								this.OnConversionModeChanged(EventArgs.Empty);
								break;

							case IMN_SETSENTENCEMODE:
								this.OnSentenceModeChanged(EventArgs.Empty);
								break;

							case IMN_SETOPENSTATUS:
								this.OnStatusChanged(EventArgs.Empty);
								break;
						}
						break;
				}
			}

			public event EventHandler Opening;
			private void OnOpening(EventArgs e)
			{
				if(this.Opening != null)
				{
					this.Opening(this, e);
				}
			}

			public event EventHandler Closing;
			private void OnClosing(EventArgs e)
			{
				if(this.Closing != null)
				{
					this.Closing(this, e);
				}
			}

			public event EventHandler ConversionModeChanged;
			private void OnConversionModeChanged(EventArgs e)
			{
				if(this.ConversionModeChanged != null)
				{
					this.ConversionModeChanged(this, e);
				}
			}

			public event EventHandler SentenceModeChanged;
			private void OnSentenceModeChanged(EventArgs e)
			{
				if(this.SentenceModeChanged	!= null)
				{
					this.SentenceModeChanged(this, e);
				}
			}

			public event EventHandler StatusChanged;
			/// <summary>
			/// Internal so that Ime.Enable can raise it after toggling input.
			/// </summary>
			internal void OnStatusChanged(EventArgs e)
			{
				if(this.StatusChanged != null)
				{
					this.StatusChanged(this, e);
				}
			}
		}

		#endregion

		#region ImeCompositionWindow Class
		/// <summary>
		/// Carries the WParam of WM_IME_COMPOSITION as a character and its LParam as flags telling
		/// which parts of the composition changed.
		/// </summary>
		public class ImeCompositionChangedEventArgs : EventArgs
		{
			private ImeCompositionDetails m_compositionDetails;
			private char m_latestChar;

			public ImeCompositionChangedEventArgs(char lastestCharacter, ImeCompositionDetails detials)
			{
				m_latestChar = lastestCharacter;
				m_compositionDetails = detials;
			}

			public char LatestCharacter
			{
				get { return m_latestChar; }
			}

			public ImeCompositionDetails Details
			{
				get { return m_compositionDetails; }
			}
		}

		public delegate void ImeCompositionChangedEventHandler(object sender, ImeCompositionChangedEventArgs e);

		/// <summary>
		/// A character range within a composition string. GetClauseString slices the range out with
		/// Substring, which throws if it exceeds the string passed in.
		/// </summary>
		public struct ImeCompositionClause
		{
			private int m_start;
			private int m_length;

			public ImeCompositionClause(int start, int length)
			{
				m_start = start;
				m_length = length;
			}

			public int Start
			{
				get { return m_start; }
			}

			public int Length
			{
				get { return m_length; }
			}

			public string GetClauseString(string compositionString)
			{
				return compositionString.Substring(m_start, m_length);
			}
		}

		public sealed class ImeCompositionWindow : ImeWindow
		{
			/// <summary>
			/// Initializes a new ime composition window under given ime device.
			/// </summary>
			public ImeCompositionWindow(Ime device) : base(device)
			{
				// Same single-instance rule as the status window: instances come from
				// Ime.CompositionWindow.
				if(device.m_imeCompositionWindow != null)
				{
					throw new Exception("Only one ime composition window is supported by given ime device.");
				}

				device.m_imeCompositionWindow = this;
			}
			public override bool Visible
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Visible means a composition string of non-zero length exists.
							return GdiNative.ImmGetCompositionString(imeContext.Handle, GCS_COMPSTR, null, 0) != 0 ? true : false;
						}
					}

					return false;
				}
				set
				{
					// Setting true does nothing. Setting false cancels the composition, the same
					// call that Cancel makes.
					if(value != false)
					{
						return;
					}

					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							GdiNative.ImmNotifyIME(imeContext.Handle, NI_COMPOSITIONSTR, CPS_CANCEL, 0);
						}
					}
				}
			}

			public override Point Position
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						// Reads the composition form and returns its current point. An invalid
						// context returns Point.Empty, and the setter always throws.
						if(imeContext.IsValid)
						{
							NativeMethods.CompositionForm position = new NativeMethods.CompositionForm();
							position.dwStyle = CFS_POINT;

							GdiNative.ImmGetCompositionWindow(imeContext.Handle, ref position);

							return new Point(position.ptCurrentPos.x, position.ptCurrentPos.y);
						}
					}

					return Point.Empty;
				}
				set
				{
					throw new NotSupportedException("We are not support this set any more, please use PositionWindow instead");
				}
			}

			public Rectangle WorkArea
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						// Converts the form's area from left, top, right, bottom to a Rectangle of
						// left, top, width and height.
						if(imeContext.IsValid)
						{
							NativeMethods.CompositionForm position = new NativeMethods.CompositionForm();
							position.dwStyle = CFS_RECT;

							GdiNative.ImmGetCompositionWindow(imeContext.Handle, ref position);

							return new Rectangle(position.rcArea.left, position.rcArea.top, position.rcArea.Width, position.rcArea.Height);
						}
					}

					return Rectangle.Empty;
				}
				set
				{
					throw new NotSupportedException("We are not support this set any more, please use PositionWindow instead");
				}
			}

			public bool IsFloating
			{
				get
				{
					// Inferred from both the point and the area reading as empty, which is also
					// what an invalid context returns, so IsFloating is then true.
					return this.Position == Point.Empty && this.WorkArea == Rectangle.Empty;
				}
			}

			public bool IsSingleLine
			{
				// Inferred from an empty work area, so an invalid context also reports true.
				get { return this.WorkArea.IsEmpty; }
			}

			public int CursorPosition
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Called with no buffer, the return value is the cursor position
							// itself. The same holds for DeltaStart below, and both return -1 when
							// the context is not valid.
							return GdiNative.ImmGetCompositionString(imeContext.Handle, GCS_CURSORPOS, null, 0);
						}
					}

					return - 1;
				}
			}

			public int DeltaStart
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							return GdiNative.ImmGetCompositionString(imeContext.Handle, GCS_DELTASTART, null, 0);
						}
					}

					return - 1;
				}
			}

			public string String
			{
				get { return GetGenericString(GCS_COMPSTR); }
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Null is sent as an empty string. The length argument is in bytes:
							// Length << 1 doubles the character count for UTF-16, so "abc" passes
							// 6.
							if(value == null)
							{
								value = string.Empty;
							}

							GdiNative.ImmSetCompositionString(imeContext.Handle, SCS_SETSTR, value, value.Length << 1, null, 0);
						}
					}
				}
			}

			public string ReadingString
			{
				get { return GetGenericString(GCS_COMPREADSTR); }
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							if(value == null)
							{
								value = string.Empty;
							}

							// Same as String, but the text goes into the reading slots of
							// ImmSetCompositionString, and the composition slots are left null.
							GdiNative.ImmSetCompositionString(imeContext.Handle, SCS_SETSTR, null, 0, value, value.Length << 1);
						}
					}
				}
			}

			public string ResultString
			{
				get { return GetGenericString(GCS_RESULTSTR); }
			}

			public string ResultReadingString
			{
				get { return GetGenericString(GCS_RESULTREADSTR); }
			}

			/// <summary>
			/// The attribute and clause properties use the buffer helpers below with the matching
			/// GCS flag. The string properties use GetGenericString.
			/// </summary>
			public ImeCompositionAttribute[] Attributes
			{
				get { return GetAttributes(GCS_COMPATTR); }
			}

			public ImeCompositionAttribute[] ReadingAttributes
			{
				get { return GetAttributes(GCS_COMPREADATTR); }
			}

			public ImeCompositionClause[] Clauses
			{
				get { return GetClauses(GCS_COMPCLAUSE); }
			}

			public ImeCompositionClause[] ReadingClauses
			{
				get { return GetClauses(GCS_COMPREADCLAUSE); }
			}

			public ImeCompositionClause[] ResultClauses
			{
				get { return GetClauses(GCS_RESULTCLAUSE); }
			}

			public ImeCompositionClause[] ResultReadingClauses
			{
				get { return GetClauses(GCS_RESULTREADCLAUSE); }
			}

			/// <summary>
			/// Floats the Input Method Editor (IME) composition window by removing it from the current multi-line window position
			/// and from the single-line window position of the default Input Method Editor window.
			/// </summary>
			public void Float()
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						// A zero-initialised form has style 0, the default style, which lets the
						// IME place the window itself.
						NativeMethods.CompositionForm compositionForm = new NativeMethods.CompositionForm();

						GdiNative.ImmSetCompositionWindow(imeContext.Handle, ref compositionForm);
					}
				}
			}

			/// <summary>
			/// Two calls: the first, with a null buffer, yields the size, and the second fills a
			/// null-filled string one character longer, after which trailing nulls are trimmed. A
			/// zero size returns an empty string without the second call.
			/// </summary>
			private string GetGenericString(int type)
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						int charsCount = GdiNative.ImmGetCompositionString(imeContext.Handle, type, null, 0);

						if(charsCount == 0)
						{
							return string.Empty;
						}

						string str = new string('\0', charsCount + 1);

						GdiNative.ImmGetCompositionString(imeContext.Handle, type, str, charsCount);

						return str.TrimEnd(new char[] { '\0' });
					}
				}

				return string.Empty;
			}

			private ImeCompositionAttribute[] GetAttributes(int type)
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						// Attributes are one byte per character of the selected string, so the
						// byte count from the first call is also the element count. For example, a
						// 4-byte reply gives four ImeCompositionAttribute values.
						int singleSize = Marshal.SizeOf(typeof(byte));
						int actualSize = GdiNative.ImmGetCompositionString(imeContext.Handle, type, IntPtr.Zero, 0);

						if(actualSize == 0)
						{
							return new ImeCompositionAttribute[0];
						}

						IntPtr ptrAttributes = Marshal.AllocHGlobal(singleSize * actualSize);

						GdiNative.ImmGetCompositionString(imeContext.Handle, type, ptrAttributes, actualSize);

						ImeCompositionAttribute[] attributeArray = new ImeCompositionAttribute[actualSize];

						for(int counter = 0; counter < actualSize; counter++)
						{
							attributeArray[counter] = (ImeCompositionAttribute)Marshal.ReadByte(ptrAttributes, singleSize * counter);
						}

						Marshal.FreeHGlobal(ptrAttributes);

						return attributeArray;
					}
				}

				return new ImeCompositionAttribute[0];
			}

			private ImeCompositionClause[] GetClauses(int type)
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						// The clause buffer is a run of 4-byte offsets, and n offsets bound n - 1
						// clauses. Example: a 12-byte reply holds offsets 0, 2 and 5, which become
						// clauses (0, 2) and (2, 3).
						int singleSize = Marshal.SizeOf(typeof(int));
						int actualSize = GdiNative.ImmGetCompositionString(imeContext.Handle, type, IntPtr.Zero, 0);

						if(actualSize == 0)
						{
							return new ImeCompositionClause[0];
						}

						IntPtr ptrClause = Marshal.AllocHGlobal(actualSize);

						GdiNative.ImmGetCompositionString(imeContext.Handle, type, ptrClause, actualSize);

						int actualCount = actualSize / singleSize;

						// A reply holding a single offset (4 bytes) yields an empty array.
						ImeCompositionClause[] clauseArray = new ImeCompositionClause[actualCount - 1];

						int oldOffset = Marshal.ReadInt32(ptrClause);
						for(int counter = 1; counter < actualCount; counter++)
						{
							int newOffset = Marshal.ReadInt32(ptrClause, singleSize * counter);

							clauseArray[counter - 1] = new ImeCompositionClause(oldOffset, newOffset - oldOffset);

							oldOffset = newOffset;
						}

						Marshal.FreeHGlobal(ptrClause);

						return clauseArray;
					}
				}

				return new ImeCompositionClause[0];
			}

			/// <summary>
			/// Cancels the composition string in the Input Method Editor (IME) composition window without generating a result string.
			/// </summary>
			public void Cancel()
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						GdiNative.ImmNotifyIME(imeContext.Handle, NI_COMPOSITIONSTR, CPS_CANCEL, 0);
					}
				}
			}

			/// <summary>
			/// Completes the current composition string and makes it a result string in the input language in the
			/// Input Method Editor (IME) composition window.
			/// </summary>
			public void Complete()
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						GdiNative.ImmNotifyIME(imeContext.Handle, NI_COMPOSITIONSTR, CPS_COMPLETE, 0); 
					}
				}
			}

			/// <summary>
			/// Converts the current composition string in the Input Method Editor (IME) composition window.
			/// </summary>
			public void Convert()
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						GdiNative.ImmNotifyIME(imeContext.Handle, NI_COMPOSITIONSTR, CPS_CONVERT, 0); 
					}
				}
			}

			/// <summary>
			/// Reverts the current composition string in the Input Method Editor (IME) composition window to its initial string and
			/// current conversion mode.
			/// </summary>
			public void Revert()
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						GdiNative.ImmNotifyIME(imeContext.Handle, NI_COMPOSITIONSTR, CPS_REVERT, 0);
					}
				}
			}

			public FontBuilder LogicalFont
			{
				get
				{
					// Null comes back when the context is invalid or ImmGetCompositionFontW fails.
					// A null assignment is ignored, and values pass through FontBuilder's LOGFONT
					// conversion.
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						NativeMethods.LOGFONT logFont = new NativeMethods.LOGFONT();
						if(imeContext.IsValid && GdiNative.ImmGetCompositionFontW(imeContext.Handle, ref logFont))
						{
							return FontBuilder.FromLogFont(logFont);
						}
					}

					return null;
				}
				set
				{
					if(value == null)
					{
						return;
					}

					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							NativeMethods.LOGFONT logFont = FontBuilder.ToLogFont(value);
							GdiNative.ImmSetCompositionFontW(imeContext.Handle, ref logFont); // set composition font.
						}
					}
				}
			}

			public bool CanReconvert()
			{
				// Asks the IME of the current keyboard layout for its IGP_SETCOMPSTR capabilities.
				// The answer is false only when that value is non-zero and lacks
				// SCS_CAP_SETRECONVERTSTRING, so a zero result counts as capable.
				int retVal = GdiNative.ImmGetProperty(new IntPtr(GdiNative.GetKeyboardLayout(0)), IGP_SETCOMPSTR);

				if(retVal != 0 && (retVal & SCS_CAP_SETRECONVERTSTRING) == 0)
				{
					return false;
				}

				return true;
			}

			public bool Reconvert(string convertString)
			{
				if(!this.CanReconvert())
				{
					return false;
				}

				// Strings that are empty, or exactly a line break or a tab, are rejected before
				// the IME is touched.
				if(convertString == null || convertString.Length == 0 || convertString == "\r\n" || convertString == "\t")
				{
					return false;
				}

				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						// Builds a RECONVERTSTRING header followed directly by the UTF-16 text.
						// The whole text is both the string and the composition range, and the
						// target range is empty. Example: with a header of H bytes, "abc" gives
						// dwSize H + 6 and dwStrOffset H.
						NativeMethods.ReconvertString reconvert = new NativeMethods.ReconvertString();

						int charsCount = convertString.Length;

						int offset = Marshal.SizeOf(reconvert);
						reconvert.dwSize = offset + charsCount * 2;
						reconvert.dwVersion = 0;

						reconvert.dwStrLen = reconvert.dwCompStrLen = charsCount;
						reconvert.dwStrOffset = offset;
						reconvert.dwCompStrOffset = 0;
						reconvert.dwTargetStrLen = reconvert.dwTargetStrOffset = 0;

						IntPtr ptrStruct = Marshal.AllocHGlobal(reconvert.dwSize);
						Marshal.StructureToPtr(reconvert, ptrStruct, true);

						// The header is already in place at the start of the block, and the
						// characters are written two bytes at a time from offset H onward.
						char[] chars = convertString.ToCharArray();

						for(int count = 0; count < chars.Length; count++)
						{
							char character = (char)chars[count];

							Marshal.WriteInt16(ptrStruct, offset, character);

							offset += 2;
						}

						// The query call lets the IME adjust the structure in place before the set
						// call. Only the result of the set call is returned.
						GdiNative.ImmSetCompositionString(imeContext.Handle, SCS_QUERYRECONVERTSTRING, ptrStruct, reconvert.dwSize, IntPtr.Zero, 0);
						bool retVal = GdiNative.ImmSetCompositionString(imeContext.Handle, SCS_SETRECONVERTSTRING, ptrStruct, reconvert.dwSize, IntPtr.Zero, 0);

						Marshal.FreeHGlobal(ptrStruct);

						return retVal;
					}
				}

				return false;
			}

			internal override void ProcessMessage(ref Message m)
			{
				// Start raises Opened then StartComposition, and end raises EndComposition then
				// Closed, so Opened and Closed bracket the start/end pair.
				switch(m.Msg)
				{
					case WM_IME_STARTCOMPOSITION:
						OnOpened(EventArgs.Empty);
						OnStartComposition(EventArgs.Empty);
						break;

					case WM_IME_COMPOSITIONFULL:
						OnCompositionFull(EventArgs.Empty);
						break;

					case WM_IME_ENDCOMPOSITION:
						OnEndComposition(EventArgs.Empty);
						OnClosed(EventArgs.Empty);
						break;

					case WM_IME_COMPOSITION:
						// ImeCompositionDetails uses the same bit values as the GCS constants, so
						// LParam casts directly.
						OnCompositionChanged(new ImeCompositionChangedEventArgs((char)(int)m.WParam, (ImeCompositionDetails)(int)m.LParam));
						break;
				}
			}

			/// <summary>
			/// Positions are set through these methods because the Position and WorkArea setters
			/// throw. This overload uses CFS_POINT, and the other uses CFS_RECT and also sets the
			/// area.
			/// </summary>
			public void PositionWindow(Point position)
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						NativeMethods.CompositionForm compositionForm = new NativeMethods.CompositionForm();

						compositionForm.ptCurrentPos = new NativeMethods.NativePoint(position.X, position.Y);
						compositionForm.dwStyle = CFS_POINT;

						GdiNative.ImmSetCompositionWindow(imeContext.Handle, ref compositionForm);
					}
				}
			}

			public void PositionWindow(Point position, Rectangle workArea)
			{
				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						NativeMethods.CompositionForm compositionForm = new NativeMethods.CompositionForm();

						compositionForm.ptCurrentPos = new NativeMethods.NativePoint(position.X, position.Y);
						compositionForm.dwStyle = CFS_RECT;
						compositionForm.rcArea = new NativeMethods.NativeRect(workArea);

						GdiNative.ImmSetCompositionWindow(imeContext.Handle, ref compositionForm);
					}
				}
			}

			public event EventHandler Opened;
			private void OnOpened(EventArgs e)
			{
				if(this.Opened != null)
				{
					this.Opened(this, e);
				}
			}

			public event EventHandler Closed;
			private void OnClosed(EventArgs e)
			{
				if(this.Closed != null)
				{
					this.Closed(this, e);
				}
			}

			private void OnStartComposition(EventArgs e)
			{
				if(this.StartComposition != null)
				{
					this.StartComposition(this, e);
				}
			}
			public event EventHandler StartComposition;

			private void OnEndComposition(EventArgs e)
			{
				if(this.EndComposition != null)
				{
					this.EndComposition(this, e);
				}
			}
			public event EventHandler EndComposition;

			private void OnCompositionFull(EventArgs e)
			{
				if(this.CompositionFull != null)
				{
					this.CompositionFull(this, e);
				}
			}
			public event EventHandler CompositionFull;

			private void OnCompositionChanged(ImeCompositionChangedEventArgs e)
			{
				if(this.CompositionChanged != null)
				{
					this.CompositionChanged(this, e);
				}
			}
			public event ImeCompositionChangedEventHandler CompositionChanged;
		}
		#endregion

		#region ImeCandidateWindow Class
		/// <summary>
		/// Pairs a list style with its strings. _candidates is public and may be null, in which
		/// case Count is 0 and the indexer throws ArgumentOutOfRangeException.
		/// </summary>
		public sealed class ImeCandidateList
		{
			private ImeCandidateListStyle m_candidateListStyle;
			public string[] _candidates;

			public ImeCandidateList(ImeCandidateListStyle style, string[] candidates)
			{
				m_candidateListStyle = style;
				_candidates = candidates;
			}

			public ImeCandidateListStyle Style
			{
				get { return m_candidateListStyle; }
			}

			public int Count
			{
				get
				{
					if(_candidates == null)
					{
						return 0;
					}

					return _candidates.Length;
				}
			}

			public string this[int index]
			{
				get
				{
					if(_candidates == null)
					{
						throw new ArgumentOutOfRangeException();
					}

					return _candidates[index];
				}
			}

			/// <summary>
			/// Shared instance returned whenever no candidate list is available.
			/// </summary>
			public static readonly ImeCandidateList Empty = new ImeCandidateList(ImeCandidateListStyle.Unknown, null);
		}

		public sealed class ImeCandidateWindow : ImeWindow
		{
			int m_index;

			/// <summary>
			/// Initializes a new ime candidate window under given ime device.
			/// </summary>
			public ImeCandidateWindow(Ime device, int index) : base(device)
			{
				m_index = index;

				// The index must lie in 0 to 3, or the array access throws. A second window for
				// the same index also throws, so windows come from the collection indexer.
				if(device.m_imeCandidateWindows[index] != null)
				{
					throw new Exception("This ime candidate window has been created.");
				}

				device.m_imeCandidateWindows[index] = this;
			}

			public int Index
			{
				get { return m_index; }
			}
			
			public override Point Position
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// The form names this window's index and the CFS_CANDIDATEPOS style,
							// and the getter returns the point the IME reports.
							NativeMethods.CandidateForm candidacyForm = new NativeMethods.CandidateForm();

							candidacyForm.dwIndex = m_index;
							candidacyForm.dwStyle = CFS_CANDIDATEPOS;
							GdiNative.ImmGetCandidateWindow(imeContext.Handle, m_index, ref candidacyForm);

							return new Point(candidacyForm.ptCurrentPos.x, candidacyForm.ptCurrentPos.y);
						}
					}

					return Point.Empty;
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							NativeMethods.CandidateForm candidacyForm = new NativeMethods.CandidateForm();

							candidacyForm.dwIndex = m_index;
							candidacyForm.dwStyle = CFS_CANDIDATEPOS;
							candidacyForm.ptCurrentPos = new NativeMethods.NativePoint(value.X, value.Y);

							GdiNative.ImmSetCandidateWindow(imeContext.Handle, ref candidacyForm);
						}
					}
				}
			}

			public override bool Visible
			{
				get
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// The counts call writes the number of candidate lists, and this
							// window's list exists only while that number exceeds its index.
							IntPtr ptrStart = Marshal.AllocHGlobal(4 * this.Ime.m_imeCandidateWindows.Length);

							GdiNative.ImmGetCandidateListCount(imeContext.Handle, ptrStart);
							int candidateAttribute = Marshal.ReadInt32(ptrStart) > m_index ? 1 : 0;

							Marshal.FreeHGlobal(ptrStart);

							return candidateAttribute != 0;
						}
						else
						{
							return false;
						}
					}
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							// Opening or closing is requested by passing this window's index with
							// NI_OPENCANDIDATE or NI_CLOSECANDIDATE.
							GdiNative.ImmNotifyIME(imeContext.Handle, value ? NI_OPENCANDIDATE : NI_CLOSECANDIDATE, m_index, 0);
						}
					}
				}
			}

			public ImeCandidateList Candidates
			{
				get
				{
					// First checks that a list exists for this index. It then uses the byte size
					// returned by ImmGetCandidateListCount as the buffer size for
					// ImmGetCandidateList.
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							IntPtr ptrStart = Marshal.AllocHGlobal(4 * this.Ime.m_imeCandidateWindows.Length);
							int maxCandidateCount = GdiNative.ImmGetCandidateListCount(imeContext.Handle, ptrStart);
							int candidateAttribute = Marshal.ReadInt32(ptrStart) > m_index ? 1 : 0;
							Marshal.FreeHGlobal(ptrStart);

							if(candidateAttribute == 0)
							{
								return ImeCandidateList.Empty;
							}

							int actualSize = maxCandidateCount;
							IntPtr ptrCandidateList = Marshal.AllocHGlobal(actualSize);
							GdiNative.ImmGetCandidateList(imeContext.Handle, m_index, ptrCandidateList, actualSize);

							// The header is six 4-byte fields: size, style, count, selection, page
							// start and page size. Style is read at byte 4 and the count at byte
							// 8, and after the skips the offset table begins at byte 24.
							int offset = 0;

							//
							//Struct's members has 4-bytes align
							//
							offset += 4; // skip actual size.

							ImeCandidateListStyle candidateListStyle = (ImeCandidateListStyle)Marshal.ReadInt32(ptrCandidateList, offset);
							offset += 4;

							int candidatesCount = Marshal.ReadInt32(ptrCandidateList, offset);
							offset += 4; //  skip total size.
							offset += 4; //  skip selected index.
							offset += 4; //  skip start point in current page.
							offset += 4; //  skip page size.

							string[] candidateArray = new String[candidatesCount];

							for(int counter = 0; counter < candidatesCount; counter++)
							{
								// Each table entry is a byte offset from the start of the list,
								// and the string there is read as a null-terminated ANSI string.
								IntPtr ptrCandidateString = IntPtr.Add(ptrCandidateList, Marshal.ReadInt32(ptrCandidateList, offset));
								offset += 4;

								candidateArray[counter] = Marshal.PtrToStringAnsi(ptrCandidateString);
							}

							Marshal.FreeHGlobal(ptrCandidateList);

							return new ImeCandidateList(candidateListStyle, candidateArray);
						}
					}

					return ImeCandidateList.Empty;
				}
			}

			public int PageStart
			{
				get
				{
					int pageStart, pageSize, candidateIndex;

					// The three index getters share GetIndexs, and each re-reads the whole list.
					// The setters send the matching NI_* action with this window's index and the
					// value.
					this.GetIndexs(out pageStart, out pageSize, out candidateIndex);

					return pageStart;
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							GdiNative.ImmNotifyIME(imeContext.Handle, NI_SETCANDIDATE_PAGESTART, m_index, value);
						}
					}
				}
			}

			public int PageSize
			{
				get
				{
					int pageStart, pageSize, candidateIndex;

					this.GetIndexs(out pageStart, out pageSize, out candidateIndex);

					return pageSize;
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							GdiNative.ImmNotifyIME(imeContext.Handle, NI_SETCANDIDATE_PAGESIZE, m_index, value);
						}
					}
				}
			}
			
			public int SelectedCandidateIndex
			{
				get
				{
					int pageStart, pageSize, candidateIndex;

					this.GetIndexs(out pageStart, out pageSize, out candidateIndex);

					return candidateIndex;
				}
				set
				{
					using(ImeContext imeContext = new ImeContext(this.Ime))
					{
						if(imeContext.IsValid)
						{
							GdiNative.ImmNotifyIME(imeContext.Handle, NI_SELECTCANDIDATESTR, m_index, value);
						}
					}
				}
			}

			private void GetIndexs(out int pageStart, out int pageSize, out int candidateIndex)
			{
				// The defaults -1, -1 and 0 are returned when the context is invalid or no list
				// exists for this index.
				candidateIndex = -1;
				pageStart = -1;
				pageSize = 0;

				using(ImeContext imeContext = new ImeContext(this.Ime))
				{
					if(imeContext.IsValid)
					{
						IntPtr ptrStart = Marshal.AllocHGlobal(4 * this.Ime.m_imeCandidateWindows.Length);
						int actualSize = GdiNative.ImmGetCandidateListCount(imeContext.Handle, ptrStart);
						int candidateAttribute = Marshal.ReadInt32(ptrStart) > m_index ? 1 : 0;
						Marshal.FreeHGlobal(ptrStart);

						if(candidateAttribute == 0)
						{
							return;
						}

						// The buffer is sized by the byte count from ImmGetCandidateListCount.
						// Selection, page start and page size are then read at bytes 12, 16 and 20
						// of the header.
						IntPtr ptrCandidateList = Marshal.AllocHGlobal(actualSize);
						GdiNative.ImmGetCandidateList(imeContext.Handle, m_index, ptrCandidateList, actualSize);

						int offset = 0;
						//
						//Struct's members has 4-bytes align
						//
						offset += 4; // skip actual size.
						offset += 4; // skip candidate-list style.
						offset += 4; // skip total size.

						candidateIndex = Marshal.ReadInt32(ptrCandidateList, offset); //  selected index.
						offset += 4;
						pageStart = Marshal.ReadInt32(ptrCandidateList, offset); //  start point in current page.
						offset += 4;
						pageSize = Marshal.ReadInt32(ptrCandidateList, offset); //  page size.
						offset += 4;

						Marshal.FreeHGlobal(ptrCandidateList);
					}
				}
			}

			internal override void ProcessMessage(ref Message m)
			{
				// Only notifications whose LParam has this window's bit, 1 << index, set are acted
				// on. For example, LParam 5 (binary 101) reaches windows 0 and 2 but not window 1.
				if(m.Msg != WM_IME_NOTIFY)
				{
					return;
				}

				switch((int)m.WParam)
				{
					case IMN_OPENCANDIDATE:
						if(((int)m.LParam & (1 << m_index)) != 0)
						{
							this.OnOpening(EventArgs.Empty);
						}
						break;

					case IMN_CLOSECANDIDATE:
					{
						if(((int)m.LParam & (1 << m_index)) != 0)
						{
							OnClosing(EventArgs.Empty);
						}
					}
						break;

					case IMN_CHANGECANDIDATE:
					{
						if(((int)m.LParam & (1 << m_index)) != 0)
						{
							OnContentChanging(EventArgs.Empty);
						}
					}
						break;
				}
			}

			public event EventHandler Opening;
			private void OnOpening(EventArgs e)
			{
				if(this.Opening != null)
				{
					this.Opening(this, e);
				}
			}

			public event EventHandler Closing;
			private void OnClosing(EventArgs e)
			{
				if(this.Closing != null)
				{
					this.Closing(this, e);
				}
			}

			private void OnContentChanging(EventArgs e)
			{
				if(this.ContentChanging != null)
				{
					this.ContentChanging(this, e);
				}
			}
			public event EventHandler ContentChanging;
		}
		#endregion

		#region ImeCandidateWindowCollection Class
		public class ImeCandidateWindowsEventArgs : EventArgs
		{
			private int[] m_indices;

			public ImeCandidateWindowsEventArgs(int[] indices)
			{
				// Null indices become an empty array, so handlers can always iterate.
				if(indices == null)
				{
					m_indices = new int[0];
				}
				else
				{
					m_indices = indices;
				}
			}

			public int[] Indices
			{
				get { return m_indices; }
			}
		}

		public delegate void ImeCandidateWindowsEventHandler(object sender, ImeCandidateWindowsEventArgs e);

		public sealed class ImeCandidateWindowCollection
		{
			private Ime m_ime;

			public ImeCandidateWindowCollection(Ime device)
			{
				if(device.m_imeCandidateWindowCollection != null)
				{
					throw new Exception("The ImeCandidateWindowCollection of given device have been created.");
				}

				m_ime = device;
				m_ime.m_imeCandidateWindowCollection = this;
			}

			public ImeCandidateWindow this[int index]
			{
				get
				{
					// Returns the registered window for the index, or creates and registers one.
					// Out-of-range indices fall through to the constructor, whose array access
					// throws.
					if(index >= 0 && index < m_ime.m_imeCandidateWindows.Length && m_ime.m_imeCandidateWindows[index] != null)
					{
						return m_ime.m_imeCandidateWindows[index];
					}

					return new ImeCandidateWindow(m_ime, index);
				}
			}

			internal void DispatchMessage(ref Message m)
			{
				// Handles the three candidate notifications; others are ignored. Each set bit
				// among the first four of LParam becomes an index, so LParam 6 gives [1, 2], and
				// one event is raised carrying all of them.
				if(m.Msg != WM_IME_NOTIFY)
				{
					return;
				}

				if((int)m.WParam == IMN_OPENCANDIDATE || (int)m.WParam == IMN_CLOSECANDIDATE || (int)m.WParam == IMN_CHANGECANDIDATE)
				{
					List<int> candidateWindowsConcerned = new List<int>();

					for(int counter = 0; counter < m_ime.m_imeCandidateWindows.Length; counter++)
					{
						if(((int)m.LParam & (1 << counter)) != 0)
						{
							candidateWindowsConcerned.Add(counter);
						}
					}

					if((int)m.WParam == IMN_OPENCANDIDATE)
					{
						this.OnOpening(new ImeCandidateWindowsEventArgs(candidateWindowsConcerned.ToArray()));
					}
					else if((int)m.WParam == IMN_CLOSECANDIDATE)
					{
						this.OnClosing(new ImeCandidateWindowsEventArgs(candidateWindowsConcerned.ToArray()));
					}
					else
					{
						this.OnContentChanging(new ImeCandidateWindowsEventArgs(candidateWindowsConcerned.ToArray()));
					}
				}
			}

			private void OnOpening(ImeCandidateWindowsEventArgs e)
			{
				if(this.CandidateWindowsOpening != null)
				{
					this.CandidateWindowsOpening(this, e);
				}
			}
			public event ImeCandidateWindowsEventHandler CandidateWindowsOpening ;

			private void OnClosing(ImeCandidateWindowsEventArgs e)
			{
				if(this.CandidateWindowsClosing != null)
				{
					this.CandidateWindowsClosing(this, e);
				}
			}
			public event ImeCandidateWindowsEventHandler CandidateWindowsClosing ;

			private void OnContentChanging(ImeCandidateWindowsEventArgs e)
			{
				if(this.CandidateWindowsContentChanging != null)
				{
					this.CandidateWindowsContentChanging(this, e);
				}
			}
			public event ImeCandidateWindowsEventHandler CandidateWindowsContentChanging ;
		}
		#endregion

		#region ImeMessageProcessor Class
		/// <summary>
		/// This class provides message-processing capability in order to let ime class automatically listen all ime-related messages.
		/// </summary>
		class ImeMessageProcessor : IMessageProcessor
		{
			#region ImeMessageProcessor's Constructors.
			/// <summary>
			/// Initialize a message processer with given message window.
			/// </summary>
			/// <param name="host">Window that processer wish to listen.</param>
			public ImeMessageProcessor(Ime host)
			{
				m_host = host;
			}
			#endregion

			#region IMessageProcessor's Members.
			/// <summary>
			/// Processes a message before default windows-procederue.
			/// Module will callback this method when it receive message,
			/// you should not call this automatically.
			/// </summary>
			public bool PreProcess(ref Message m)
			{
				// Returns OnMessage's result, which is false for every message, to the host.
				return m_host.OnMessage(ref m);
			}

			/// <summary>
			/// Processes a message after default windows-procederue.
			/// Module will callback this method when it receive message,
			/// you should not call this automatically.
			/// </summary>
			public void PostProcess(ref Message m)
			{
				m_host.ImmMessageProcess(ref m);
			}
			#endregion

			private Ime m_host;
		}
		#endregion

		#region Ime's Enumerations.
		/// <summary>
		/// Values line up with the IMM candidate-list styles, so the style read from the buffer
		/// casts directly.
		/// </summary>
		public enum ImeCandidateListStyle : int
		{
			Unknown = 0,
			Read = 1,
			Code = 2,
			Meaning = 3,
			Radical = 4,
			Stroke = 5,
		}

		/// <summary>
		/// Byte-sized, so each attribute byte read by GetAttributes casts directly.
		/// </summary>
		public enum ImeCompositionAttribute : byte
		{
			Input = 0,
			TargetConverted = 1,
			Converted = 2,
			TargetNotConverted = 3,
			InputError = 4,
			FixedConverted = 5,
		}

		/// <summary>
		/// Same bit values as the GCS_* constants, so the LParam of WM_IME_COMPOSITION casts
		/// straight to this type.
		/// </summary>
		[Flags]
		public enum ImeCompositionDetails : int
		{
			ReadingString = 1,
			ReadingAttribute = 2,
			ReadingClause = 4,
			String = 8,
			Attribute = 16,
			Clause = 32,
			CursorPosition = 128,
			DeltaStart = 256,
			ResultReadingString = 512,
			ResultReadingClause = 1024,
			ResultString = 2048,
			ResultClause = 4096,
		}

		/// <summary>
		/// Native, Chinese, Hangeul, Hangul and Japanese are all aliases of 1, and Language (3)
		/// covers the Native and Katakana bits together. Names that share a value cannot be told
		/// apart once cast from an int.
		/// </summary>
		[Flags]
		public enum ImeConversionMode : int
		{
			Language = 3,
			Alphanumeric = 0,
			Native = 1,
			Chinese = 1,
			Hangeul = 1,
			Hangul = 1,
			Japanese = 1,
			Katakana = 2,
			FullShape = 8,
			Roman = 16,
			CharCode = 32,
			Hanja = 64,
			SoftBoard = 128,
			NoConversion = 256,
			Eudc = 512,
			Symbol = 1024,
		}

		/// <summary>
		/// Cast directly from the sentence value returned by ImmGetConversionStatus, and written
		/// back the same way.
		/// </summary>
		[Flags]
		public enum ImeSentenceMode : int
		{
			None = 0,
			PluralClause = 1,
			SingleConvert = 2,
			Automatic = 4,
			PhrasePredict = 8,
			Conversation = 16,
		}

		public enum ImeStatus : int
		{
			Off = 0,
			On = 1,
		}
		#endregion
	}
}
