/*
 * Sets the transform's local position to each vector Apply receives.
 */
using UnityEngine;

public class TransitionMove : Transition
{
    protected override void Apply(Vector3 value)
    {
        transform.localPosition = value;
    }
}
