using System.Collections;
using UnityEngine;

/// <summary>
/// Moves and turns over a time in seconds of game time, ending exactly on the target.
/// </summary>
public static class Transitions
{
    public static IEnumerator moveToPosition(GameObject obj, Vector3 target, float time)
    {
        Vector3 start = obj.transform.position;
        float currentTime = 0;
        while (currentTime < time)
        {
            obj.transform.position = Vector3.Lerp(start, target, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        }
        obj.transform.position = target;
    }

    /// <summary>
    /// Turns the z angle to angle, or by angle when relative.
    /// </summary>
    public static IEnumerator rotateZ(GameObject obj, float angle, bool relative, float time)
    {
        Vector3 start = obj.transform.eulerAngles;
        float target = relative ? start.z + angle : angle;
        float currentTime = 0;
        while (currentTime < time)
        {
            obj.transform.eulerAngles = new Vector3(start.x, start.y, start.z + (target - start.z) * currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        }
        obj.transform.eulerAngles = new Vector3(start.x, start.y, target);
    }
}
