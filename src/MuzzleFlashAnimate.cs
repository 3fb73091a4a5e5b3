/*
 * Every frame, scales the object uniformly by a random factor between Min and Max, and sets its
 * local z rotation to a random angle from 0 to 90 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class MuzzleFlashAnimate : MonoBehaviour
{
    public float Max;

    public float Min;

    public void Update()
    {
        transform.localScale = Vector3.one * UnityEngine.Random.Range(Min, Max);
        // Vector3 is a struct, so the angles are changed on a copy and then assigned back.
        Vector3 localEulerAngles = transform.localEulerAngles;
        localEulerAngles.z = UnityEngine.Random.Range(0f, 90f);
        transform.localEulerAngles = localEulerAngles;
    }
}
