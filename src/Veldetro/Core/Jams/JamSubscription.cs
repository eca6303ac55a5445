/*
 * Serves the jam-session subscription: the session key is the topic, each event names a message
 * id, and that JamMessage is loaded with full tracking for the subscriber.
 */
using System;
using IZ.Core.Contexts;
using IZ.Core.Api;
using IZ.Core.Identity;
using IZ.Core.Data.Attributes;
using IZ.Core.Data;
using Veldetro.Core.Jams.Data;

namespace Veldetro.Core.Jams;

public class JamSubscription : ZSubscriptionBase
{
    public JamSubscription(IZContext context) : base(context) { }
    
    public IZResult<JamMessage?> JamSession(
        [ApiTopic] string key, 
        [EventMessage] string messageId
    ) {
        return Result(nameof(JamSession), async plan =>
        {
            // Only messageId filters this load; key serves only as the topic.
            return await Context.QueryFor<JamMessage>(null, DataModelTracking.Full)
                .Filter(m => m.Id == messageId)
                .LoadRequiredDataModelAsync();
        }, key, messageId);
    }
}
