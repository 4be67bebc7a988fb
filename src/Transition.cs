using UnityEngine;

/// <summary>
/// Moves a value of the object's transform between from and to over duration, in Update, so only while enabled.
/// </summary>
public abstract class Transition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to = Vector3.one;
    public float duration = 0.5f;
    float progress;
    int direction;

    public void playForward()
    {
        direction = 1;
    }

    public void playReverse()
    {
        direction = -1;
    }

    void Update()
    {
        if (direction == 0)
            return;
        progress = Mathf.Clamp01(progress + direction * Time.deltaTime / duration);
        Apply(Vector3.Lerp(from, to, progress));
        if (progress == 0 || progress == 1)
            direction = 0;
    }

    protected abstract void Apply(Vector3 value);
}
