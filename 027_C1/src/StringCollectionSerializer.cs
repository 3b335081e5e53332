/*
 * Writes a StringCollection as its item count followed by each string, and reads that layout back
 * into the collection passed in, or a new one, replacing its contents before reporting the loaded
 * object.
 */
using System;
using System.Collections.Specialized;

 


 

internal class StringCollectionSerializer: ValueSerializer
{
    public override void WriteValue(NativeWriter w, object v, bool isBaseValue)
    {
        StringCollection coll = (StringCollection)v;
        w.Write(coll.Count); //save size of the collection
        for( int i = 0; i < coll.Count; i++ )//save items
        {
            w.Write( coll[i] );
        }
    }

    public override void ReadValue(NativeReader r, System.Type t, int ex, ref object o)
    {
        if( o == null )
            o = new StringCollection();
        StringCollection coll = (StringCollection)o;
        int count = r.ReadArrayLength();
        // Clearing here means a reused collection holds only the loaded items.
        coll.Clear();
        for( int i = 0; i < count; i++ )//load items
        {
            coll.Add( r.ReadString() );
        }
        // Reported only after every item has been added.
        r.objects.OnObjectLoaded( ex, o );
    }

    /// <summary>
    /// The class has no fields, so this single shared instance can serve every call.
    /// </summary>
    public static readonly StringCollectionSerializer Instance = new StringCollectionSerializer();

}
