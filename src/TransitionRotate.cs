/*
 * Sets the transform's local Euler angles to each vector Apply receives.
 */
using UnityEngine;

public class TransitionRotate : Transition
{
    protected override void Apply(Vector3 value)
    {
        transform.localEulerAngles = value;
    }
}
