// Stand-in for the maker's IZ framework (IZ.Core.Auth), which can't be had: one install of the
// client app, which sessions are opened from.
using IZ.Core.Contexts;

namespace IZ.Core.Auth;

public class Installation
{
    public IZContext Context { get; set; }
    public string ClientId { get; set; }
    public int SessionNumber { get; set; }
}
