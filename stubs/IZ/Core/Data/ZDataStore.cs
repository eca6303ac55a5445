// Stand-in for the maker's IZ framework (IZ.Core.Data), which can't be had: the app's model store,
// kept in memory in place of the server's database. Models are held by type and id; queries see
// the models stored when they are enumerated; related models are joined through the foreign keys
// the classes declare ("<Nav>Id" or [ForeignKey]). Once opened on a file, it starts from the models
// the file holds and writes them back on Flush (all but those of a [NotMapped] class), as JSON by type, each model without the related
// models stored on their own that it points at (they are joined again by their keys when read).
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using IZ.Core.Contexts;
using IZ.Core.Utils;

namespace IZ.Core.Data;

public class ZDataStore
{
    private readonly List<object> _models = new();
    private string _file;

    private static readonly JsonSerializerOptions FileOptions = new()
    {
        ReferenceHandler = ReferenceHandler.IgnoreCycles,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { info =>
        {
            if (info.Kind == JsonTypeInfoKind.Object)
                foreach (var p in info.Properties.Where(p => p.Set == null || IsJoined(info.Type, p.Name, p.PropertyType)).ToList()) info.Properties.Remove(p);
        } } },
    };

    private static bool IsModel(Type type) => type != null && typeof(ModelId).IsAssignableFrom(type);

    /// <summary>Whether the member points at models stored on their own, which the store joins by a foreign key
    /// (models owned by the member, with no key back, are kept in it).</summary>
    private static bool IsJoined(Type owner, string member, Type type) =>
        IsModel(type) ? owner.GetProperty(member + "Id") != null || owner.GetProperties().Any(p => p.GetCustomAttribute<ForeignKeyAttribute>()?.Name == member)
        : IsModel(TypeUtils.GetListType(type)) && ForeignKeyTo(TypeUtils.GetListType(type), owner, owner.GetProperty(member)?.GetCustomAttribute<ForeignKeyAttribute>()?.Name) != null;

    /// <summary>Keeps the models in the file from now on, starting from those it holds, each in place of the
    /// stored one of the same type and id: they join the context once their related models are joined. A
    /// model whose classes JSON can't rebuild (such as a score part's notation) is left out, so opening
    /// after seeding keeps the seeded one.</summary>
    public void Open(string file, IZContext context)
    {
        _file = file;
        if (!File.Exists(file)) return;
        var loaded = new List<object>();
        foreach (var (type, models) in JsonSerializer.Deserialize<Dictionary<string, JsonElement[]>>(File.ReadAllText(file)))
        foreach (var m in models)
        {
            try { loaded.Add(m.Deserialize(Type.GetType(type, true), FileOptions)); }
            catch (Exception e) when (e is InvalidOperationException or JsonException or NotSupportedException)
            {
                ZContexts.Warning(context.Log, "[DATA] a {type} can't be read back, left out: {error}", type, e.Message);
            }
        }
        lock (_models) loaded.ForEach(Put);
        foreach (var m in loaded)
        foreach (var p in m.GetType().GetProperties().Where(p => p.CanWrite && IsJoined(m.GetType(), p.Name, p.PropertyType)))
            Resolve(m, p.Name);
        foreach (var m in loaded) (m as ApiObject)?.OnDeserialized(context);
    }

    /// <summary>Writes every model but those of a [NotMapped] class to the opened file (replacing it whole), if any.</summary>
    public void Flush()
    {
        if (_file == null) return;
        lock (_models)
        {
            File.WriteAllText(_file + ".tmp", JsonSerializer.Serialize(_models.GroupBy(m => m.GetType()).Where(g => g.Key.GetCustomAttribute<NotMappedAttribute>() == null)
                .ToDictionary(g => $"{g.Key.FullName}, {g.Key.Assembly.GetName().Name}", g => g.ToList()), FileOptions));
            File.Move(_file + ".tmp", _file, true);
        }
    }

    public List<T> All<T>()
    {
        lock (_models) return _models.OfType<T>().ToList();
    }

    public IZQueryable<T> Query<T>(IZContext context = null) where T : class => new ZQueryable<T, object>(this, new StoreSet<T>(this).AsQueryable(), context: context);

    public object Find(Type type, object id)
    {
        lock (_models) return _models.FirstOrDefault(m => type.IsInstanceOfType(m) && Equals(Key(m), id));
    }

    /// <summary>Stores the model, replacing the one of the same type, id and owner.</summary>
    public T Save<T>(T model, DataState state)
    {
        (model as IAutoUpdate)?.OnSavingData(state);
        if (model is ICreatedAt { CreatedAt: var at } c && at == default) c.CreatedAt = ZEnv.Now;
        lock (_models)
        {
            Put(model);
        }
        return model;
    }

    private void Put(object model)
    {
        var i = _models.FindIndex(m => ReferenceEquals(m, model) || (m.GetType() == model.GetType() && Key(m) != null && Equals(Key(m), Key(model)) && (m as ModelId)?.OwnerId == (model as ModelId)?.OwnerId));
        if (i >= 0) _models[i] = model;
        else _models.Add(model);
    }

    public Task AddAsync(object model)
    {
        Save(model, DataState.Created);
        return Task.CompletedTask;
    }

    public bool Remove(object model)
    {
        lock (_models) return _models.Remove(model);
    }

    private static object Key(object model) => (model as ModelId)?.Id;

    /// <summary>The value of the owner's navigation member, loaded from the store when unset (a
    /// reference by its foreign key, an empty list by the children pointing back at the owner).</summary>
    public object Resolve(object owner, string member)
    {
        var prop = owner.GetType().GetProperty(member);
        if (prop == null) return null;
        var val = prop.GetValue(owner);
        var type = prop.PropertyType;
        if (type != typeof(string) && typeof(IList).IsAssignableFrom(type))
        {
            var itemType = TypeUtils.GetListType(type);
            var fk = ForeignKeyTo(itemType, owner.GetType(), prop.GetCustomAttribute<ForeignKeyAttribute>()?.Name);
            if (val is IList { Count: > 0 } || fk == null || Key(owner) == null || !prop.CanWrite && val == null) return val;
            var list = (IList)(val ?? Activator.CreateInstance(type));
            List<object> children;
            lock (_models) children = _models.Where(m => itemType.IsInstanceOfType(m) && Equals(fk.GetValue(m), Key(owner))).ToList();
            foreach (var c in children) list.Add(c);
            if (val == null) prop.SetValue(owner, list);
            return list;
        }
        if (val != null) return val;
        var fkProp = owner.GetType().GetProperty(member + "Id")
                     ?? owner.GetType().GetProperties().FirstOrDefault(p => p.GetCustomAttribute<ForeignKeyAttribute>()?.Name == member);
        var id = fkProp?.GetValue(owner);
        if (id == null) return null;
        val = Find(type, id);
        if (val != null && prop.CanWrite) prop.SetValue(owner, val);
        return val;
    }

    /// <summary>Resolves each member of the path in turn, over every item of the lists on the way.</summary>
    public void ResolvePath(object model, string[] path)
    {
        var level = new List<object> { model };
        foreach (var member in path)
        {
            var next = new List<object>();
            foreach (var o in level.Where(o => o != null))
            {
                var v = Resolve(o, member);
                if (v is IEnumerable e and not string) next.AddRange(e.Cast<object>());
                else if (v != null) next.Add(v);
            }
            level = next;
        }
    }

    /// <summary>The child's key pointing at the parent: the one the list names, else one marked
    /// [ForeignKey] to a member of the parent's type, else "&lt;Parent&gt;Id".</summary>
    private static PropertyInfo ForeignKeyTo(Type child, Type parent, string named) =>
        named != null ? child.GetProperty(named)
        : child.GetProperties().FirstOrDefault(p => p.GetCustomAttribute<ForeignKeyAttribute>() is { } a && child.GetProperty(a.Name)?.PropertyType.IsAssignableFrom(parent) == true)
          ?? child.GetProperty(parent.Name + "Id");

    /// <summary>The stored models of a type, read afresh at each enumeration.</summary>
    private class StoreSet<T>(ZDataStore store) : IEnumerable<T>
    {
        public IEnumerator<T> GetEnumerator() => store.All<T>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
