using System;

namespace Lib.Utils
{
  /// <summary>
  /// Marks a prefab field whose clones are pooled by its behaviour (see SpawnPooledObject).
  /// </summary>
  [AttributeUsage(AttributeTargets.Field)]
  public class PooledPrefabAttribute : Attribute
  {
  }
}
