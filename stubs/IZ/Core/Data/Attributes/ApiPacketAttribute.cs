// Stand-in for the maker's IZ framework (IZ.Core.Data.Attributes.ApiPacket), which can't be had:
// the packet type id a packet class is sent under; kept for reflection only.
namespace IZ.Core.Data.Attributes;

[AttributeUsage(AttributeTargets.Class)]
public class ApiPacketAttribute : Attribute
{
    public int PacketId { get; }
    public ApiPacketAttribute(int packetId) { PacketId = packetId; }
}
