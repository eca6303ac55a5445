// Stand-in for Unity.WebRTC, which can't be had: its per-frame update coroutine, which here has no
// native peers or video textures to update and only keeps running.
using System.Collections;

namespace Unity.WebRTC;

public static class WebRTC
{
    public static IEnumerator Update()
    {
        while (true) yield return null;
    }
}
