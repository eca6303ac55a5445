/*
 * Checks and requests microphone and webcam permission through Unity's user authorization API.
 * Each ensure method yields once, then requests only a permission not yet granted. The combined
 * method asks for the microphone before the webcam.
 */
using System;
using Components.Popups;
using Cysharp.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;
using Lib.Utils;
using Veldetro.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Lib.Users
{
    public class PermissionManager : LogicBase
    {
	    public bool HasMicPermission => Application.HasUserAuthorization(UserAuthorization.Microphone);
	    public bool HasWebCamPermission => Application.HasUserAuthorization(UserAuthorization.WebCam);

	    public async UniTask EnsureMicPermissionAsync()
	    {
		    await UniTask.Yield(); // We don't execute if set in Start() through serializer

		    if (!HasMicPermission)
		    {
			    // The request is awaited, but its outcome is not rechecked here; callers read
			    // HasMicPermission afterwards.
			    await Application.RequestUserAuthorization(UserAuthorization.Microphone);
		    }
	    }

	    public async UniTask EnsureWebCamPermissionAsync()
	    {
		    await UniTask.Yield(); // We don't execute if set in Start() through serializer

		    if (!HasWebCamPermission)
		    {
			    await Application.RequestUserAuthorization(UserAuthorization.WebCam);
		    }
	    }

	    public async UniTask EnsureAllPermissionsAsync()
	    {
		    // Sequential, so the webcam request starts only after the microphone request finishes.
		    await EnsureMicPermissionAsync();
		    await EnsureWebCamPermissionAsync();
	    }

	    /// <summary>
	    /// Nothing to prepare, so it returns an already completed task.
	    /// </summary>
	    public UniTask Startup() => UniTask.CompletedTask;

	    public PermissionManager(IZContext context) : base(context) {}
    }
}
