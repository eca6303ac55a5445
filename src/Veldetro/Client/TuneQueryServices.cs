/*
 * Registers a StrawberryShake GraphQL client for dependency injection, every service as a
 * singleton. The caller's factory supplies the IHttpConnection. The NoteName and float serializers
 * are both registered as ISerializer and gathered into one resolver. The GetSongs executor pairs
 * that connection with a result builder that ActivatorUtilities creates, resolving its constructor
 * arguments from the container.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using StrawberryShake;
using StrawberryShake.Serialization;
using Veldetro.Client.State;

namespace Veldetro.Client
{
    /// <summary>
    /// The extension returns the same collection, so more registrations can chain after it.
    /// </summary>
    public static class TuneQueryServices
    {
        /// <summary>
        /// Registers the GraphQL client (ITuneQuery), sending its operations through the connection.
        /// </summary>
        public static IServiceCollection AddTuneQueries(this IServiceCollection services, Func<IServiceProvider, IHttpConnection> connection) => services
            .AddSingleton(connection)
            .AddSingleton<IEntityStore, EntityStore>()
            .AddSingleton<IEntityIdSerializer, TuneQueryEntityIdFactory>()
            .AddSingleton<ISerializer, NoteNameSerializer>()
            .AddSingleton<ISerializer, FloatSerializer>()
            .AddSingleton<ISerializerResolver>(sp => new SerializerResolver(sp.GetServices<ISerializer>()))
            .AddSingleton<IOperationResultDataFactory<IGetSongsResult>, GetSongsResultFactory>()
            .AddSingleton<IOperationExecutor<IGetSongsResult>>(sp => new OperationExecutor<IGetSongsResult>(
                sp.GetRequiredService<IHttpConnection>(), ActivatorUtilities.CreateInstance<GetSongsBuilder>(sp)))
            .AddSingleton<IGetSongsQuery, GetSongsQuery>()
            .AddSingleton<ITuneQuery, TuneQuery>();
    }
}
