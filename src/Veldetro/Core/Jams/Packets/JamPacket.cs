/*
 * Base for all jam packets; it adds a Sequence number, serialized first at order 0.
 */
using System.Numerics;
using IZ.Core.Data.Attributes;
using IZ.P2P.Packets;

namespace Veldetro.Core.Jams.Packets;

public abstract class JamPacket : ZPacket
{
    [ApiOrder(0)]
    public ulong Sequence { get; set; }
}
