/*
 * Sets the transform's local scale to each vector Apply receives.
 */
using UnityEngine;

public class TransitionScale : Transition
{
    protected override void Apply(Vector3 value)
    {
        transform.localScale = value;
    }
}
