/*
 * Packet type 5 carries one ICE candidate with an optional SDP mid and m-line index.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Jams.Packets.Video;

[ApiPacket(5)]
public class IceCandidatePacket : JamPacket
{
    [ApiOrder(1)]
    public string Candidate { get; set; }
    
    [ApiOrder(2)]
    public string? SdpMid { get; set; }
    
    [ApiOrder(3)]
    public int? SdpMLineIndex { get; set; }
}
