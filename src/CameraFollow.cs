/*
 * Camera that follows a target once StartFollow is called, keeping the offset it had at that moment.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Transform _target;
    private Vector3 _offset;

    public void StartFollow(Transform target)
    {
        _target = target;
        _offset = transform.position - target.position;
    }

    private void LateUpdate()
    {
        if (_target != null)
        {
            transform.position = _target.position + _offset;
        }
    }
}
