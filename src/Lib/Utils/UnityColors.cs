/*
 * Maps ZColor channels of 0 to 255 onto Unity's 0-to-1 floats.
 */
using IZ.Core.Utils.Drawing;
using UnityEngine;

namespace Lib.Utils
{
  public static class UnityColors
  {
    public static Color ToUnityColor(this ZColor c) => new(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f);
  }
}
