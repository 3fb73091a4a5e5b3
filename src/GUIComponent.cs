/*
 * Declares a serializable enum with four values: Health, Bullet, Clip and Init.
 */
using System;

[Serializable]
public enum GUIComponent
{
    Health,
    Bullet,
    Clip,
    Init,
}
