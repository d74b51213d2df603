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
        // The z position is tied to the negative orthographic size, so the palette keeps its
        // distance as the camera zooms; a size of 5 puts it at z = -5.
        float num = cam.orthographicSize * -1f;
        Vector3 position = transform.position;
        float num2;
        position.z = (num2 = num);
        Vector3 vector;
        transform.position = (vector = position);
        // The else-if chain gives the lowest held number priority: holding 1 and 4 together
        // selects colour 1.
        if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1))
        {
            // Arrow x goes from -2.5 to 2.5 in steps of 1, so colour n sits at n - 3.5; colour 4
            // gives 0.5. Only local x changes, leaving y and z as set.
            float x = -2.5f;
            Vector3 localPosition = arrow.transform.localPosition;
            float num3;
            localPosition.x = (num3 = x);
            Vector3 vector2;
            arrow.transform.localPosition = (vector2 = localPosition);
            // When no number key is held, selectedColor and the arrow keep their last values,
            // which start at colour 1 from the constructor.
            selectedColor = 1;
        }
        else if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2))
        {
            float x2 = -1.5f;
            Vector3 localPosition2 = arrow.transform.localPosition;
            float num4;
            localPosition2.x = (num4 = x2);
            Vector3 vector3;
            arrow.transform.localPosition = (vector3 = localPosition2);
            selectedColor = 2;
        }
        else if (Input.GetKey(KeyCode.Alpha3) || Input.GetKey(KeyCode.Keypad3))
        {
            float x3 = -0.5f;
            Vector3 localPosition3 = arrow.transform.localPosition;
            float num5;
            localPosition3.x = (num5 = x3);
            Vector3 vector4;
            arrow.transform.localPosition = (vector4 = localPosition3);
            selectedColor = 3;
        }
        else if (Input.GetKey(KeyCode.Alpha4) || Input.GetKey(KeyCode.Keypad4))
        {
            float x4 = 0.5f;
            Vector3 localPosition4 = arrow.transform.localPosition;
            float num6;
            localPosition4.x = (num6 = x4);
            Vector3 vector5;
            arrow.transform.localPosition = (vector5 = localPosition4);
            selectedColor = 4;
        }
        else if (Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5))
        {
            float x5 = 1.5f;
            Vector3 localPosition5 = arrow.transform.localPosition;
            float num7;
            localPosition5.x = (num7 = x5);
            Vector3 vector6;
            arrow.transform.localPosition = (vector6 = localPosition5);
            selectedColor = 5;
        }
        else if (Input.GetKey(KeyCode.Alpha6) || Input.GetKey(KeyCode.Keypad6))
        {
            float x6 = 2.5f;
            Vector3 localPosition6 = arrow.transform.localPosition;
            float num8;
            localPosition6.x = (num8 = x6);
            Vector3 vector7;
            arrow.transform.localPosition = (vector7 = localPosition6);
            selectedColor = 6;
        }
    }

    public virtual void Main()
    {
    }
}
