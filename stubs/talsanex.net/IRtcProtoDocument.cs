// Stand-in for the outside library talsanex.net (not served, not in the tree): the document
// interface the HE Online messages (036) implement, with the members they implement.
namespace talsanex.net
{
    public interface IRtcProtoDocument
    {
        System.DateTime? Timestamp { get; }

        byte[] ToBytes();

        IRtcProtoDocument FromBytes(byte[] bytes);
    }
}
