/*
 * Round-trips a MIDI packet through the MessagePack packet serializer and checks that it comes
 * back as the same type with equal fields.
 */
using IZ.P2P.Packets;
using Lib.Networking;
using MessagePack;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets.Audio;
using Xunit;

namespace Tune.Tests;

public class JamPacketTests
{
    [Fact]
    public void APacketComesBackEqualWithItsId()
    {
        IZPacketSerializer serializer = new MessagePacketSerializer();
        var packet = new MidiPacket { Sequence = 8, InstrumentIndex = 2, Command = MidiCommand.NoteOn, Data1 = 60, Data2 = 100 };

        var bytes = serializer.Serialize(packet);
        var back = serializer.Deserialize(bytes);

        // The serialized form is a MessagePack array whose first element is the packet's id, here
        // 2.
        Assert.Equal(2, Convert.ToInt32(MessagePackSerializer.Deserialize<object[]>(bytes)[0]));
        Assert.IsType<MidiPacket>(back);
        Assert.Equivalent(packet, back, strict: true);
    }
}
