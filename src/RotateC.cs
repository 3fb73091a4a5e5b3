/*
 * Declares a serializable enum with three modes: Classic, Accelerometer and gyroscope.
 */
using System;

[Serializable]
public enum RotateC
{
    Classic,
    Accelerometer,
    gyroscope,
}
