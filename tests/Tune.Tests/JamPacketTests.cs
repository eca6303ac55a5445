using IZ.P2P.Packets;
using Lib.Networking;
using MessagePack;
using Veldetro.Core.Jams.Data;
using Veldetro.Core.Jams.Packets;
using Veldetro.Core.Jams.Packets.Audio;
using Veldetro.Core.Jams.Packets.Video;
using Xunit;

namespace Tune.Tests;

public class JamPacketTests
{
    public static TheoryData<ZPacket, int> Packets => new()
    {
        { new ControlPacket { Sequence = 7 }, 1 },
        { new MidiPacket { Sequence = 8, InstrumentIndex = 2, Command = MidiCommand.NoteOn, Data1 = 60, Data2 = 100 }, 2 },
        { new IceOfferPacket { Sequence = 9, Sdp = "v=0", Width = 640, Height = 480 }, 4 },
        { new IceCandidatePacket { Sequence = 10, Candidate = "candidate:1 1 UDP 2122 127.0.0.1 5000 typ host", SdpMid = "0" }, 5 },
    };

    [Theory, MemberData(nameof(Packets))]
    public void APacketComesBackEqualWithItsId(ZPacket packet, int id)
    {
        IZPacketSerializer serializer = new MessagePacketSerializer();

        var bytes = serializer.Serialize(packet);
        var back = serializer.Deserialize(bytes);

        Assert.Equal(id, Convert.ToInt32(MessagePackSerializer.Deserialize<object[]>(bytes)[0]));
        Assert.IsType(packet.GetType(), back);
        Assert.Equivalent(packet, back, strict: true);
    }
}
