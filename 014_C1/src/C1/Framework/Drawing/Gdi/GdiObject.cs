/*
 * Base for wrappers that own one GDI handle. Assigning a new handle deletes the previous one, and
 * Dispose or the finalizer deletes the current one and clears it, so a second Dispose does
 * nothing. RawGdiObject only wraps a handle: its dispose does nothing and its finalizer is
 * suppressed.
 */
using System;

namespace C1.Framework.Drawing.Gdi
{
	public abstract class GdiObject : MarshalByRefObject, IDisposable, ICloneable
	{
		private IntPtr m_handle = IntPtr.Zero;

		public GdiObject()
		{
		}

		public virtual IntPtr Handle
		{
			get{ return m_handle; }
			protected set
			{
				// Reassigning the same handle does nothing, so a handle still in use is not
				// deleted.
				if(m_handle == value) return;

				if(m_handle != IntPtr.Zero)
				{
					if(!GdiNative.DeleteObject(m_handle)) throw new SystemErrorException();
				}
				m_handle = value;
			}
		}

		public abstract object Clone();

		~GdiObject()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(m_handle != IntPtr.Zero)
			{
				if(!GdiNative.DeleteObject(m_handle)) throw new SystemErrorException();
				m_handle = IntPtr.Zero;
			}
		}
	}
	
	public sealed class RawGdiObject : GdiObject
	{
		public RawGdiObject(IntPtr handle)
		{
			Handle = handle;
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}
	}
}
