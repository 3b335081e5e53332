/*
 * Wraps HDF.PInvoke to open HDF5 objects by handle and read scalar attribute values. HDFFile opens
 * a file read-write and closes it in Dispose. HDFGroup and HDFDataset open children of a parent
 * handle and close them only in their finalizers. The attribute classes open, read and close
 * within the constructor and keep only the value, so callers chain from a file handle to a group
 * or dataset handle to an attribute name.
 */
using System;
using System.Text;


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Allgemeine Konstrukte für HDFFile, HDFGroup, ...
    /// </summary>
    public class HDFObject
    {
        public long Handle { get; protected set; }
        public long Parent { get; protected set; }
        public HDFObject() {}
    }
    /// <summary>
    /// Verwaltet das geöffnete HDFFile
    /// </summary>
    public sealed class HDFFile : HDFObject, IDisposable
    {
        public HDFFile(string filename)
        {
            Handle = HDF.PInvoke.H5F.open(filename, HDF.PInvoke.H5F.ACC_RDWR, HDF.PInvoke.H5P.DEFAULT);
        }
        public void Dispose()
        {
            HDF.PInvoke.H5F.close(Handle);
        }
    }
    /// <summary>
    /// HDFGroup
    /// </summary>
    public sealed class HDFGroup : HDFObject
    {
        public HDFGroup(long parent, string groupname)
        {
            // Parent is stored in the same expression that opens the group relative to it.
            Handle = HDF.PInvoke.H5G.open(Parent = parent, groupname);
        }
        /// <summary>
        /// The handle is closed at finalization rather than at a fixed point, so the object must
        /// stay reachable while its Handle is used.
        /// </summary>
        ~HDFGroup()
        {
            HDF.PInvoke.H5G.close(Handle);
        }
    }
    /// <summary>
    /// HDFDataset Datensatz
    /// </summary>
    public sealed class HDFDataset : HDFObject
    {
        public HDFDataset(long parent, string groupname)
        {
            Handle = HDF.PInvoke.H5D.open(Parent = parent, groupname);
        }
        ~HDFDataset()
        {
            HDF.PInvoke.H5D.close(Handle);
        }
    }

    public sealed class HDFAttributeInt : HDFObject
    {
        public int Value { get; }
        public HDFAttributeInt(long parent, string attrname)
        {
            // type starts at 0 so the finally block has a defined value even when get_type was
            // never reached.
            long type = 0L;

            try
            {
                Handle = HDF.PInvoke.H5A.open(Parent = parent, attrname);
                type = HDF.PInvoke.H5A.get_type(Handle);

                // The buffer is pinned so the native read can write into managed memory. The
                // attribute is read with its own stored type into a pointer-sized slot, then
                // narrowed to int.
                nint[] attrs = new nint[1];
                System.Runtime.InteropServices.GCHandle attrsHandle =
                    System.Runtime.InteropServices.GCHandle.Alloc(attrs, System.Runtime.InteropServices.GCHandleType.Pinned);

                int result = HDF.PInvoke.H5A.read(Handle, type, attrsHandle.AddrOfPinnedObject());
                attrsHandle.Free();
                long ip = attrs[0]; // IntPtr explicite cast does not work
                Value = (int)ip;
            }
            finally
            {
                // The type and attribute handles are closed here even if the read throws.
                HDF.PInvoke.H5T.close(type);
                HDF.PInvoke.H5A.close(Handle);
            }

        }
    }

    public sealed class HDFAttributeDouble : HDFObject
    {
        public double Value { get; }
        public HDFAttributeDouble(long parent, string attrname)
        {
            try
            {
                Handle = HDF.PInvoke.H5A.open(Parent = parent, attrname);

                double[] attrs = new double[1];
                System.Runtime.InteropServices.GCHandle attrsHandle =
                    System.Runtime.InteropServices.GCHandle.Alloc(attrs, System.Runtime.InteropServices.GCHandleType.Pinned);

                // Read as a native double into the double Value.
                HDF.PInvoke.H5A.read(Handle, HDF.PInvoke.H5T.NATIVE_DOUBLE, attrsHandle.AddrOfPinnedObject());
                attrsHandle.Free();

                Value = attrs[0];
            }
            finally
            {
                HDF.PInvoke.H5A.close(Handle);
            }

        }
    }

    public sealed class HDFAttributeString : HDFObject
    {
        public string Value { get; }
        public HDFAttributeString(long parent, string attrname)
        {
            long type = 0L;

            try
            {
                Handle = HDF.PInvoke.H5A.open(parent, attrname);
                type = HDF.PInvoke.H5A.get_type(Handle);

                // The buffer is sized in bytes from the attribute's type, and the read uses the
                // native form of that type.
                IntPtr size = HDF.PInvoke.H5T.get_size(type);

                int size32 = size.ToInt32();
                byte[] attrs = new byte[size32];
                long native = HDF.PInvoke.H5T.get_native_type(type, HDF.PInvoke.H5T.direction_t.DIR_ASCEND);

                System.Runtime.InteropServices.GCHandle attrsHandle =
                    System.Runtime.InteropServices.GCHandle.Alloc(attrs, System.Runtime.InteropServices.GCHandleType.Pinned);

                HDF.PInvoke.H5A.read(Handle, native, attrsHandle.AddrOfPinnedObject());
                attrsHandle.Free();

                // The native type handle is closed right after the read, while the stored type is
                // closed in finally.
                HDF.PInvoke.H5T.close(native);

                // The filled byte buffer is decoded as ASCII.
                Value = System.Text.Encoding.ASCII.GetString(attrs);
            }
            finally
            {
                HDF.PInvoke.H5T.close(type);
                HDF.PInvoke.H5A.close(Handle);
            }
        }
    }
}
