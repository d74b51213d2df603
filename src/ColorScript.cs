/*
 * Tracks a color choice from 1 to 6 picked with the number keys, moving the object named Arrow
 * under the matching slot. Each frame it also sets this object's z to the negative of cam's
 * orthographic size. Start must find Arrow before Update runs, and cam must be assigned.
 */
using System;
using UnityEngine;

[Serializable]
public class ColorScript : MonoBehaviour
{
    public int selectedColor;
    public Camera cam;
    GameObject arrow;
    private float height;
    private float baseHeight;
    private float viewWidth;

    public ColorScript()
    {
        selectedColor = 1;
        height = 12f;
        baseHeight = 2.5f;
        viewWidth = 0.65f;
    }

    public virtual void Start()
    {
        arrow = GameObject.Find("Arrow");
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        // Z follows the camera's zoom, so an orthographic size of 5 places the object at z = -5.
        position.z = cam.orthographicSize * -1f;
        transform.position = position;
        // Keys are polled while held, not on press. In this else-if chain the lowest held number
        // wins, and with no key held the last choice stays.
        if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1))
        {
            Vector3 localPosition = arrow.transform.localPosition;
            // Slot x positions step by 1 from -2.5 for color 1 to 2.5 for color 6, so color n sits
            // at n - 3.5; color 4 gives 0.5.
            localPosition.x = -2.5f;
            arrow.transform.localPosition = localPosition;
            selectedColor = 1;
        }
        else if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2))
        {
            Vector3 localPosition2 = arrow.transform.localPosition;
            localPosition2.x = -1.5f;
            arrow.transform.localPosition = localPosition2;
            selectedColor = 2;
        }
        else if (Input.GetKey(KeyCode.Alpha3) || Input.GetKey(KeyCode.Keypad3))
        {
            Vector3 localPosition3 = arrow.transform.localPosition;
            localPosition3.x = -0.5f;
            arrow.transform.localPosition = localPosition3;
            selectedColor = 3;
        }
        else if (Input.GetKey(KeyCode.Alpha4) || Input.GetKey(KeyCode.Keypad4))
        {
            Vector3 localPosition4 = arrow.transform.localPosition;
            localPosition4.x = 0.5f;
            arrow.transform.localPosition = localPosition4;
            selectedColor = 4;
        }
        else if (Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5))
        {
            Vector3 localPosition5 = arrow.transform.localPosition;
            localPosition5.x = 1.5f;
            arrow.transform.localPosition = localPosition5;
            selectedColor = 5;
        }
        else if (Input.GetKey(KeyCode.Alpha6) || Input.GetKey(KeyCode.Keypad6))
        {
            Vector3 localPosition6 = arrow.transform.localPosition;
            localPosition6.x = 2.5f;
            arrow.transform.localPosition = localPosition6;
            selectedColor = 6;
        }
    }

    public virtual void Main()
    {
    }
}
