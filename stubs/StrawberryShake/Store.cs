// Stand-in for StrawberryShake (the GraphQL client runtime, not served here): the client's entity
// store, kept as a version number, and the factories that turn stored data into results.
using System.Text.Json;

namespace StrawberryShake;

/// <summary>
/// Keeps the client's entity store as a version counter only: each Update, under a lock, raises the
/// snapshot version by one and passes the action a session on it; unlike StrawberryShake's store,
/// no entities are held.
/// </summary>
public record struct EntityId(string Name, object Value);

public interface IEntityIdSerializer
{
    EntityId Parse(JsonElement obj);
    string Format(EntityId entityId);
}

public interface IEntityStoreSnapshot
{
    ulong Version { get; }
}

public interface IEntityStoreUpdateSession
{
    IEntityStoreSnapshot CurrentSnapshot { get; }
}

public interface IEntityStore
{
    IEntityStoreSnapshot CurrentSnapshot { get; }
    void Update(Action<IEntityStoreUpdateSession> action);
}

/// <summary>Each update makes a new snapshot with the next version.</summary>
public class EntityStore : IEntityStore
{
    private record Snapshot(ulong Version) : IEntityStoreSnapshot;
    private record Session(IEntityStoreSnapshot CurrentSnapshot) : IEntityStoreUpdateSession;

    public IEntityStoreSnapshot CurrentSnapshot { get; private set; } = new Snapshot(0);

    public void Update(Action<IEntityStoreUpdateSession> action)
    {
        lock (this)
        {
            CurrentSnapshot = new Snapshot(CurrentSnapshot.Version + 1);
            action(new Session(CurrentSnapshot));
        }
    }
}

public interface IOperationStore { }

public interface IOperationResultDataInfo
{
    IReadOnlyCollection<EntityId> EntityIds { get; }
    ulong Version { get; }
    IOperationResultDataInfo WithVersion(ulong version);
}

public interface IOperationResultDataFactory
{
    Type ResultType { get; }
    object Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot = null);
}

public interface IOperationResultDataFactory<out T> : IOperationResultDataFactory
{
    new T Create(IOperationResultDataInfo dataInfo, IEntityStoreSnapshot snapshot = null);
}

public abstract class StoreAccessor(IOperationStore operationStore, IEntityStore entityStore, IEntityIdSerializer entityIdSerializer,
    IEnumerable<IOperationRequestFactory> requestFactories, IEnumerable<IOperationResultDataFactory> resultDataFactories);
