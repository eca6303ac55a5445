// Stand-in for Unity's scene handle (UnityEngine.SceneManagement.Scene), which can't be had here:
// the scene a game object was built in (see PlayerLoop.LoadScene).
namespace UnityEngine.SceneManagement;

public readonly record struct Scene(string name, int handle);
