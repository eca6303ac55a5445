/*
 * Turns packets into MessagePack bytes and back by reflecting over attributes rather than using
 * generated formatters. Serialize and Deserialize both get their members from Members, so the two
 * sides agree on order. Reading looks up the packet class only in the static PacketTypes map.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IZ.Core.Data.Attributes;
using IZ.P2P.Packets;
using MessagePack;

namespace Lib.Networking
{
    /// <summary>
    /// Packs a packet as a MessagePack array: its [ApiPacket] id, then its [ApiOrder] members in
    /// order. Reading picks the packet class by that id.
    /// </summary>
    public class MessagePacketSerializer : IZPacketSerializer
    {
        /// <summary>
        /// Built once, from this assembly only, when the class is first used. Two packet classes
        /// with the same id make ToDictionary throw, so ids must be unique.
        /// </summary>
        private static readonly Dictionary<int, Type> PacketTypes = typeof(MessagePacketSerializer).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && typeof(ZPacket).IsAssignableFrom(t) && t.GetCustomAttribute<ApiPacketAttribute>() != null)
            .ToDictionary(t => t.GetCustomAttribute<ApiPacketAttribute>().PacketId);

        /// <summary>
        /// Only public properties with [ApiOrder] take part, sorted by that order and not by
        /// declaration, so both ends must share the same attributes.
        /// </summary>
        private static PropertyInfo[] Members(Type type) => type.GetProperties()
            .Where(p => p.GetCustomAttribute<ApiOrderAttribute>() != null)
            .OrderBy(p => p.GetCustomAttribute<ApiOrderAttribute>().Order)
            .ToArray();

        public byte[] Serialize(ZPacket packet)
        {
            var type = packet.GetType();
            var id = type.GetCustomAttribute<ApiPacketAttribute>()?.PacketId ?? throw new ArgumentException(type.Name + " has no packet id");
            var members = Members(type);
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            // The header counts the id plus each member. For example, a packet with three ordered
            // members writes an array of four.
            writer.WriteArrayHeader(members.Length + 1);
            writer.Write(id);
            foreach (var m in members)
                MessagePackSerializer.Serialize(m.PropertyType, ref writer, m.GetValue(packet));
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public ZPacket Deserialize(ReadOnlyMemory<byte> bytes)
        {
            var reader = new MessagePackReader(bytes);
            var count = reader.ReadArrayHeader();
            var id = reader.ReadInt32();
            if (!PacketTypes.TryGetValue(id, out var type))
                throw new ArgumentException("Unknown packet id " + id);
            // The packet class needs a parameterless constructor for Activator to build it.
            var packet = (ZPacket)Activator.CreateInstance(type);
            // Count minus one members are read, so a shorter array leaves the later properties at
            // their defaults.
            foreach (var m in Members(type).Take(count - 1))
                m.SetValue(packet, MessagePackSerializer.Deserialize(m.PropertyType, ref reader));
            return packet;
        }
    }
}
