#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lib.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Lib.Behaviours;

/// <summary>
/// Marks a prefab that is spawned from, and handed back to, a pool.
/// </summary>
public interface IPoolablePrefab
{
}

/// <summary>
/// Object pools kept per owner behaviour: each [PooledPrefab] field of the owner is a pool of
/// clones made under the owner, spawned by id and handed back when freed.
/// </summary>
public static class MonoBehaviourExtensions
{
  private class Pool
  {
    public readonly Dictionary<string, MonoBehaviour> Active = new();
    public readonly Stack<MonoBehaviour> Free = new();
  }

  private static readonly Dictionary<MonoBehaviour, Dictionary<Type, Pool>> Pools = new();
  private static readonly Dictionary<MonoBehaviour, (Pool pool, string id)> Spawned = new();

  private static MonoBehaviour GetPrefab(MonoBehaviour owner, Type type)
  {
    var fields = owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
      .Where(f => f.GetCustomAttribute<PooledPrefabAttribute>() != null)
      .ToList();
    var field = fields.FirstOrDefault(f => f.FieldType == type) ?? fields.FirstOrDefault(f => type.IsAssignableFrom(f.FieldType))
      ?? throw new ArgumentException($"{owner.GetType().Name} has no [PooledPrefab] {type.Name}");
    return field.GetValue(owner) as MonoBehaviour ?? throw new ArgumentException($"{owner.GetType().Name}.{field.Name} is not set");
  }

  private static Pool GetPool(MonoBehaviour owner, Type type)
  {
    if (!Pools.TryGetValue(owner, out var byType)) Pools[owner] = byType = new Dictionary<Type, Pool>();
    if (!byType.TryGetValue(type, out var pool)) byType[type] = pool = new Pool();
    return pool;
  }

  /// <summary>
  /// Gives the live object of this id, or a free or new clone of the owner's prefab of type T,
  /// active and under the owner; init runs on it each time.
  /// </summary>
  public static T SpawnPooledObject<T>(this MonoBehaviour owner, string id, Action<T>? init = null)
    where T : MonoBehaviour
  {
    var pool = GetPool(owner, typeof(T));
    if (!pool.Active.TryGetValue(id, out var obj) || !obj)
    {
      obj = pool.Free.Count > 0
        ? pool.Free.Pop()
        : Object.Instantiate(GetPrefab(owner, typeof(T)), Vector3.zero, Quaternion.identity, owner.transform);
      pool.Active[id] = obj;
      Spawned[obj] = (pool, id);
      obj.gameObject.SetActive(true);
    }
    var spawned = (T)obj;
    init?.Invoke(spawned);
    return spawned;
  }

  public static IEnumerable<T> GetActivePooledObjects<T>(this MonoBehaviour owner)
    where T : MonoBehaviour
  {
    return Pools.TryGetValue(owner, out var byType)
      ? byType.Values.SelectMany(p => p.Active.Values).OfType<T>().ToList()
      : Enumerable.Empty<T>();
  }

  /// <summary>
  /// Hands the object back to its pool, with everything it spawned itself: it is deactivated and
  /// told it entered the pool.
  /// </summary>
  public static void FreePooledObject(this MonoBehaviour obj)
  {
    obj.FreeAllPools();
    if (!Spawned.Remove(obj, out var at)) return;
    at.pool.Active.Remove(at.id);
    obj.gameObject.SetActive(false);
    if (obj is TuneBehaviour tb) tb.EnterPool();
    at.pool.Free.Push(obj);
  }

  public static void FreeAllPools(this MonoBehaviour owner)
  {
    if (!Pools.TryGetValue(owner, out var byType)) return;
    foreach (var obj in byType.Values.SelectMany(p => p.Active.Values).ToList()) obj.FreePooledObject();
  }

  public static RectTransform GetRectTransform(this Component c) => (RectTransform)c.transform;

  public static void SetRectSize(this RectTransform rect, Vector2 size) => rect.sizeDelta = size;

  /// <summary>
  /// Pivots the rect on its lower-left corner and puts that corner at pos, so a later size change
  /// keeps it there.
  /// </summary>
  public static void PositionLowerLeft(this RectTransform rect, Vector3 pos)
  {
    rect.pivot = Vector2.zero;
    rect.localPosition = pos;
  }

  /// <summary>
  /// Forgets every pool, as the app shuts down.
  /// </summary>
  public static void Shutdown()
  {
    Pools.Clear();
    Spawned.Clear();
  }
}
