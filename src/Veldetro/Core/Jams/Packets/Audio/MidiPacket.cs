/*
 * Declares packet type 2, which carries one MIDI command and two data bytes for an instrument
 * index and is sent unreliably.
 */
using IZ.Core.Data.Attributes;
using IZ.P2P.Packets;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams.Packets.Audio;

[ApiPacket(2)]
public class MidiPacket : JamPacket
{
    public override PacketSendStrategy SendStrategy { get; set; } = PacketSendStrategy.Unreliable;
    
    [ApiOrder(1)]
    public ushort InstrumentIndex { get; set; }
    
    [ApiOrder(2)]
    public MidiCommand Command { get; set; }
    
    [ApiOrder(3)]
    public byte Data1 { get; set; }
    
    [ApiOrder(4)]
    public byte Data2 { get; set; }

    /// <summary>
    /// Gives a compact one-line form for logs, such as "&lt;MIDI3 ... D1=60 D2=100 /&gt;".
    /// </summary>
    public override string ToString()
    {
        return "<MIDI" + InstrumentIndex + " " + Command + " D1=" + Data1 + " D2=" + Data2 + " />";
    }
}
