/*
 * Owns one block of unmanaged memory holding Count elements of ElementSize bytes each. The block
 * can only grow, and it is released by Dispose. It converts implicitly to its IntPtr, and adding n
 * gives the address of element n.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Manages an allocated chunk of unmanaged memory, which gets
/// freed when Dispose is called.
/// </summary>
internal class UnmanagedBuffer : IDisposable
{
    public int ElementSize;

    public IntPtr Handle;

    /// <summary>
    /// Count is measured in elements, not bytes; the allocated byte size is Count * ElementSize.
    /// </summary>
    public int Count;

    public UnmanagedBuffer(int count, int elementSize)
    {
        this.ElementSize = elementSize;
        this.Handle = Marshal.AllocHGlobal(count * elementSize);
        this.Count = count;
    }

    public void Dispose()
    {
        // Handle is zeroed after freeing, so a second Dispose call does nothing.
        if (this.Handle != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(this.Handle);
            Handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Grows only: a capacity at or below Count leaves the block untouched.
    /// </summary>
    public void EnsureCapacity(int capacity)
    {
        if (this.Count >= capacity)
            return;
        this.Count = capacity;
        // ReAllocHGlobal may move the block, so any IntPtr taken from Handle earlier can point to
        // freed memory afterwards.
        Handle = Marshal.ReAllocHGlobal(Handle, (IntPtr)(this.Count * ElementSize));
    }

    /// <summary>
    /// Copies all Count elements out of the block into a new managed array of T.
    /// </summary>
    public T[] ToArray<T>() where T : struct
    {
        T[] target = new T[this.Count];
        C1.Util.DX.DXUtil.Read<T>(Handle, target, 0, this.Count);
        return target;
    }

    public static implicit operator IntPtr(UnmanagedBuffer v)
    {
        return v.Handle;
    }

    /// <summary>
    /// The offset is counted in elements: with ElementSize 8, adding 3 gives Handle plus 24 bytes.
    /// </summary>
    public static IntPtr operator +(UnmanagedBuffer v1, int v2)
    {
        return IntPtr.Add(v1.Handle, v2 * v1.ElementSize);
    }
}
