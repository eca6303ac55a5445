/*
 * Describes a device offered as an instrument. Its name and disambiguator combine into one device
 * key. Two flag enums record its kind and state. The MIDI input travels with it at runtime but is
 * left out of JSON. IRegisterInstrument lets any type produce such a registration.
 */
using System.Text.Json.Serialization;
using IZ.Core.Data;
using Veldetro.Core.Songs;
using Veldetro.Midi.Recording;

namespace Veldetro.Core.Users.Instruments;

public enum DeviceCategory
{
    Unknown,
    Midi
}

[Flags]
public enum UserInstrumentFlags : uint
{
    None = 0,
    IsConnected = 1,
    IsSelected = 2
}

/// <summary>
/// A device as it offers itself as an instrument: devices of one name are told apart by a
/// disambiguator.
/// </summary>
public class InstrumentRegistration : ApiObject
{
    public string Name { get; set; }
    public string Disambiguator { get; set; }
    public DeviceCategory DeviceCategory { get; set; }
    public InstrumentCategory InstrumentCategory { get; set; }
    public uint FlagVal { get; set; }
    public UserInstrumentFlags Flags { get; set; }
    [JsonIgnore] public IRecordingInputDevice MidiInput { get; set; }

    public string DeviceKey => GetDeviceKey(Name, Disambiguator);

    /// <summary>
    /// A null disambiguator gives the bare name; otherwise "Piano" and "2" give "Piano#2", so
    /// devices sharing a name still get distinct keys.
    /// </summary>
    public static string GetDeviceKey(string deviceName, string disambiguator) =>
        disambiguator == null ? deviceName : $"{deviceName}#{disambiguator}";
}

public interface IRegisterInstrument
{
    InstrumentRegistration ToInstrumentRegistration();
}
