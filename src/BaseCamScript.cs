/*
 * Makes this object's camera follow userCam each frame, copying its rotation, its orthographic
 * size and its position shifted 2000 units along x. Start does the same, so the first frame
 * already matches.
 */
using System;
using UnityEngine;

[Serializable]
public class BaseCamScript : MonoBehaviour
{
    public Camera userCam;

    public virtual void Start()
    {
        transform.position = userCam.transform.position;
        Vector3 position = transform.position;
        position.x = transform.position.x + 2000f;
        transform.position = position;
        transform.rotation = userCam.transform.rotation;
        GetComponent<Camera>().orthographicSize = userCam.orthographicSize;
    }

    public virtual void Update()
    {
        transform.position = userCam.transform.position;
        Vector3 position = transform.position;
        // The shift is added to the copied position, so userCam at x = 5 puts this camera at x =
        // 2005.
        position.x = transform.position.x + 2000f;
        transform.position = position;
        transform.rotation = userCam.transform.rotation;
        GetComponent<Camera>().orthographicSize = userCam.orthographicSize;
    }

    public virtual void Main()
    {
    }
}
