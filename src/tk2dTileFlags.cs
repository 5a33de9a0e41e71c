/*
 * Bits 24 to 26 mark a horizontal flip, a vertical flip and a quarter-turn, and they combine
 * bitwise.
 */
using System;

using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
    None = 0,
    FlipX = (1 << 24),
    FlipY = (1 << 25),
    Rot90 = (1 << 26),
}
