using System;
using IZ.Core.Data;

namespace Veldetro.Core.Jams.Data;

/// <summary>
/// A jam: players joined under a short key.
/// </summary>
public class JamSession : ModelId, ICreatedAt
{
    public string Key { get; set; }
    public DateTime CreatedAt { get; set; }
}
