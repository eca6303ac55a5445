// Stand-in for BASS.NET (Un4seen.Bass), which can't be had: only its registration call. The licence
// check stays in force: whatever it is given, the library stays unregistered (the free version).
namespace Un4seen.Bass;

public static class BassNet
{
    public static bool IsRegistered { get; private set; }

    public static void Registration(string email, string registrationKey)
    {
        IsRegistered = false;
        Serilog.Log.Warning("[BASS] not registered for {email}: no licence can be checked here", email);
    }
}
