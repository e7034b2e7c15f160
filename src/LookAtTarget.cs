using System;
using UnityEngine;

/// <summary>
/// This script makes the attached game object smoothly look at the specified target.
/// </summary>
[AddComponentMenu("NGUI/Examples/Look At Target")]
public class LookAtTarget : MonoBehaviour
{
    public int level = 0;
    /// <summary>
    /// Object to look at.
    /// </summary>

    public Transform target;

    /// <summary>
    /// How quickly the object rotates to face its target.
    /// </summary>

    public float speed = 8f;

    Transform mTrans;

    void Start() { mTrans = transform; }

    /// <summary>
    /// Runs in LateUpdate, after targets have moved for the frame.
    /// </summary>
    void LateUpdate()
    {
        if (target != null)
        {

            Vector3 dir = target.position - mTrans.position;
            float mag = dir.magnitude;

            // Skips near-zero directions, since LookRotation has no defined facing for a zero
            // vector.
            if (mag > 0.001f)
            {
                Quaternion lookAt = Quaternion.LookRotation(dir);
                // Turns a fraction of the remaining angle each frame. With speed 8 at 60 fps that
                // is about 0.13; a frame of 0.125 s or longer snaps straight to the target.
                mTrans.rotation = Quaternion.Slerp(mTrans.rotation, lookAt, Mathf.Clamp01(speed * Time.deltaTime));
            }
        }
    }
}
