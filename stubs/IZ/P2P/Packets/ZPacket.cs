// Stand-in for the maker's IZ framework (IZ.P2P.Packets), which can't be had: a packet sent between
// peers; its class carries [ApiPacket(id)] and its members [ApiOrder(n)].
namespace IZ.P2P.Packets;

public enum PacketSendStrategy
{
    Reliable,
    Unreliable,
}

public abstract class ZPacket
{
    public virtual PacketSendStrategy SendStrategy { get; set; } = PacketSendStrategy.Reliable;
}

/// <summary>Turns packets into bytes and back; the bytes carry the packet's id.</summary>
public interface IZPacketSerializer
{
    byte[] Serialize(ZPacket packet);
    ZPacket Deserialize(ReadOnlyMemory<byte> bytes);
}
