namespace Veldetro.Core.Recording;

/// <summary>
/// Where a recording device stands: the negative states can't be played on; a selected device is
/// one the player's instruments are using.
/// </summary>
public enum DeviceState
{
    Unavailable = -2,
    Missing = -1,
    Available = 0,
    Selected = 1
}

/// <summary>A device a player plays into.</summary>
public interface IRecordingDevice { }
