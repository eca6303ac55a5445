#nullable enable

using System;
using System.Collections;
using IZ.Core.Contexts;
using Serilog;
using UnityEngine;

namespace Lib.Behaviours;

/// <summary>
/// Base of the app's scene behaviours: reaches the running client (Tune), its context and log.
/// </summary>
public abstract class TuneBehaviour : MonoBehaviour, IDisposable
{
  public TuneUnity Tune => TuneUnity.Singleton;
  public IZContext Context => Tune;
  public ILogger Log => Tune.Log;

  /// <summary>
  /// True once Start has begun, so later enables know the first set-up is done.
  /// </summary>
  public bool IsStarted { get; private set; }

  public RectTransform RectTransform => (RectTransform)transform;

  protected virtual IEnumerator Start()
  {
    IsStarted = true;
    yield break;
  }

  /// <summary>
  /// Called when a pooled object is handed back to its pool.
  /// </summary>
  public virtual void EnterPool()
  {
  }

  public virtual void Dispose()
  {
  }

  protected virtual void OnDestroy() => Dispose();
}
