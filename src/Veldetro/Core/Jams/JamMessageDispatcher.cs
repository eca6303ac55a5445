using System;
using System.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams;

/// <summary>
/// Stores each message and publishes it to the jam's subscribers (JamSubscription.JamSession).
/// </summary>
public class JamMessageDispatcher : IJamMessageDispatcher
{
    public async Task<JamMessage> DispatchMessage(IZContext context, string key, Func<JamMessage, Task> configure)
    {
        var message = context.CreateModelId<JamMessage>();
        await configure(message);
        await context.Data.AddAsync(message);
        await context.Publish(nameof(JamSubscription.JamSession), key, message.Id);
        return message;
    }
}
