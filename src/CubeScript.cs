using System;
using UnityEngine;
using Vectrosity;

[Serializable]
public class CubeScript : MonoBehaviour
{
    public Material lineMaterial;
    private float modifier;

    public CubeScript()
    {
        modifier = 6f;
    }

    public virtual void Start()
    {
        // Points are taken in pairs as segments covering the 12 cube edges. The 0.51 half-size
        // sits just outside the unit cube, so the black lines show over its faces.
        Vector3[] points3 = new Vector3[] { 
            new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(0.51f, -0.51f, 0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(0.51f, -0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(-0.51f, -0.51f, -0.51f), 
            new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(-0.51f, -0.51f, -0.51f), new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(-0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, 0.51f)
         };
        VectorLine line = new VectorLine(((UnityEngine.Object) transform).name, points3, Color.black, lineMaterial, 5f);
        // This global flag is set before ObjectSetup, so this line is drawn as 3D geometry.
        VectorManager.useDraw3D = true;
        VectorManager.ObjectSetup(gameObject, line, Visibility.Dynamic, Brightness.None, false);
        // Scale starts at zero, so the cube grows into view in Update.
        transform.localScale = Vector3.zero;
    }

    public virtual void Update()
    {
        // Each axis grows by 6 units per second and is clamped to 1, so full size takes about 1/6
        // second and the scale never overshoots. Axes are clamped separately, so a zeroed axis
        // grows back on its own.
        float t = (transform.localScale.x + Time.deltaTime * modifier);
        Vector3 localScale = transform.localScale;
        float num2;
        float num;
        localScale.x = (num = (num2 = Mathf.Clamp(t, (float) 0, (float) 1)));
        Vector3 vector;
        transform.localScale = (vector = localScale);
        float num3 = Mathf.Clamp(transform.localScale.y + Time.deltaTime * modifier, (float) 0, (float) 1);
        Vector3 vector2 = transform.localScale;
        float num4;
        vector2.y = (num4 = num3);
        Vector3 vector3;
        transform.localScale = (vector3 = vector2);
        float num5 = Mathf.Clamp(transform.localScale.z + Time.deltaTime * modifier, (float) 0, (float) 1);
        Vector3 vector4 = transform.localScale;
        float num6;
        vector4.z = (num6 = num5);
        Vector3 vector5;
        transform.localScale = (vector5 = vector4);
    }

    public virtual void Main()
    {
    }
}
