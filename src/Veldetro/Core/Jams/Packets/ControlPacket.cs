/*
 * Declares packet type 1, a jam packet that carries only the inherited Sequence.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Jams.Packets;

[ApiPacket(1)]
public class ControlPacket : JamPacket
{
}
