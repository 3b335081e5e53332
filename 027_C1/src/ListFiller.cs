/// <summary>
/// Fills a FastList from a NativeReader. It reads a type name and version, then obtains the list
/// object in value and clears it. Finally it reads a count and appends that many elements read from
/// the reader.
/// </summary>
internal class ListFiller : RenderSerializer {
    public ListFiller() {
    }
    public override void FillList(NativeReader reader, System.Type type, int objectId, ref object value) {
        string typeName;
        int version;
        reader.lmq(out typeName, out version);
        bool found;
        reader.p_b.m_e(typeName, version, type, ref value, out found);
        // When the lookup reports not found, m_q is called here and m_r is called after the
        // elements are read.
        if (!found) {
            reader.p_b.m_q(value);
        }
        C1.TalreNex.Util.FastList list = (C1.TalreNex.Util.FastList)value;
        // Clearing means a reused list holds only the elements read in this call.
        list.Clear();
        reader.p_b.m_t(objectId, value);
        int count = reader.pjd();
        // ryn decides whether elements are read straight into the list by dueo or read through
        // msfd and added with m_c.
        if (this.ryn) {
            for (int i = 0; i < count; i++) {
                reader.dueo((System.Collections.IList)list);
            }
        } else {
            for (int i = 0; i < count; i++) {
                list.m_c(reader.msfd(null, null, null));
            }
        }
        if (!found) {
            reader.p_b.m_r();
        }
    }
    public static readonly ListFiller Instance = new ListFiller();
}
