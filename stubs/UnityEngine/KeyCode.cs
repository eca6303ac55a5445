// Stand-in for Unity's key codes (UnityEngine.KeyCode), which can't be had here: the keys the project names, with Unity's values.
namespace UnityEngine;

public enum KeyCode { None = 0, Return = 13, KeypadEnter = 271 }
