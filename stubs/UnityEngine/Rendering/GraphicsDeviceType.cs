// Stand-in for Unity's graphics API enum (UnityEngine.Rendering.GraphicsDeviceType), which can't be had here.
namespace UnityEngine.Rendering;

public enum GraphicsDeviceType { Null = 4 }
