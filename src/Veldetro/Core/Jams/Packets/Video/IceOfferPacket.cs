/*
 * Packet type 4 carries an optional SDP description plus a video width and height.
 */
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Jams.Packets.Video;

[ApiPacket(4)]
public class IceOfferPacket : JamPacket
{
    [ApiOrder(1)]
    public string? Sdp { get; set; }
    
    [ApiOrder(2)]
    public int Width { get; set; }
    
    [ApiOrder(3)]
    public int Height { get; set; }
}
