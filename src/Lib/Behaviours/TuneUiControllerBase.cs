/*
 * Base for UI controllers built on a root VisualElement. Visibility is read from and written to
 * the element's display style, and showing triggers a re-render. The constructor throws unless the
 * context root is a TuneUnity. The class also turns API errors into error toasts, loads cached
 * images into Image elements, and disposes the API form controllers added to it along with itself.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using IZ.Client.Queries;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using Lib.UI;
using UnityEngine;
using UnityEngine.UIElements;

namespace Lib.Behaviours;

public abstract class TuneUiControllerBase : TransientObject, ITuneUi
{
  private TuneUnityNavigator? _nav;

  public abstract VisualElement RootElement { get; }

  public abstract void RenderData();

  public bool IsVisible
  {
    // Visible means any display value other than None.
    get => RootElement.style.display != DisplayStyle.None;

    set
    {
      // The hooks fire on every set, even when the value is unchanged, so setting true always
      // re-renders.
      RootElement.SetDisplayVisible(value);
      if (value)
      {
        OnBecameVisible();
      }
      else
      {
        OnBecameHidden();
      }
    }
  }

  protected virtual void OnBecameVisible()
  {
    RenderData();
  }

  protected virtual void OnBecameHidden()
  {
  }

  public TuneUnity Tune { get; private set; }
  protected TuneUnityNavigator Navigator => _nav ??= Context.GetRequiredService<TuneUnityNavigator>();
  readonly List<ApiFormController> _formControllers = new();

  protected TuneUiControllerBase(IZContext context)
    : base(context)
  {
    // Sanity check that Tune is TuneUnity
    Tune = context.Root as TuneUnity ??
           throw new SystemException("Root is a " + context.Root?.GetType().Name + " rather than TuneUnity");
  }
  
  protected string FormatException(Exception ex)
  {
    // Turns newlines into <br>, so "a\nb" becomes "a<br>b". A GraphException with an operation id
    // also gets " (id)" appended.
    var msg = ex.Message.Replace("\n", "<br>");
    if (ex is GraphException {OperationId : not null} gql)
    {
      msg = $"{msg} ({gql.OperationId})";
    }
    return msg;
  }
  
  protected UniTask<Texture2D?> DownloadCachedImage(string url)
  {
    return UnityImageCache.GetTexture(Context, url);
  }

  /// <summary>
  /// Loads the image (cached) into an image control, clears its background and shows it
  /// </summary>
  protected async UniTask SetCachedImage(Image image, string url)
  {
    var texture = await DownloadCachedImage(url);
    // If no texture comes back, the image is left as it was.
    if (texture != null)
    {
      image.style.backgroundImage = null;
      image.image = texture;
      image.SetDisplayVisible();
    }
  }

  public virtual bool OnApiError(string msg)
  {
    // Shows a "Server Error" toast and reports true.
    Tune.AppFlow.Toasts.ShowError("Server Error", msg);
    return true;
  }

  public virtual bool OnApiException(Exception ex)
  {
    return OnApiError(FormatException(ex));
  }

  public virtual UniTask<bool> SubmitForm(ApiFormController apiForm)
  {
    // By default every form is accepted with no action.
    return UniTask.FromResult(true);
  }

  public void AddApiForm(ApiFormController form)
  {
    _formControllers.Add(form);
  }

  public override void Dispose()
  {
    // Each form added through AddApiForm is disposed before the base disposal.
    _formControllers.ForEach(f => f.Dispose());
    _formControllers.Clear();
    base.Dispose();
  }
}
