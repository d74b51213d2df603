/*
 * Draws a black wireframe box with Vectrosity around this object and makes it grow from nothing to
 * full size. Start builds the line, binds it to the object and zeros the scale. Update then raises
 * each axis by deltaTime times modifier, capped at 1.
 */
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
        // Corners sit at plus or minus 0.51, just outside a unit cube. The 24 points are read as
        // 12 pairs, one per cube edge.
        Vector3[] points3 = new Vector3[] { 
            new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(0.51f, -0.51f, 0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(0.51f, -0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(-0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, 0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(-0.51f, -0.51f, -0.51f), 
            new Vector3(-0.51f, 0.51f, -0.51f), new Vector3(0.51f, 0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(-0.51f, -0.51f, -0.51f), new Vector3(-0.51f, -0.51f, 0.51f), new Vector3(-0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, -0.51f), new Vector3(0.51f, -0.51f, 0.51f)
         };
        VectorLine line = new VectorLine(transform.name, points3, Color.black, lineMaterial, 5f);
        VectorManager.useDraw3D = true;
        VectorManager.ObjectSetup(gameObject, line, Visibility.Dynamic, Brightness.None, false);
        // Zero scale is the point Update grows from, and the bound line scales along with this
        // transform.
        transform.localScale = Vector3.zero;
    }

    public virtual void Update()
    {
        // With modifier 6 and a 1/60 s frame, each axis gains 0.1, so it reaches 1 after 10
        // frames.
        float t = (transform.localScale.x + Time.deltaTime * modifier);
        Vector3 localScale = transform.localScale;
        localScale.x = Mathf.Clamp(t, 0, 1);
        transform.localScale = localScale;
        float y = Mathf.Clamp(transform.localScale.y + Time.deltaTime * modifier, 0, 1);
        Vector3 vector2 = transform.localScale;
        vector2.y = y;
        transform.localScale = vector2;
        float z = Mathf.Clamp(transform.localScale.z + Time.deltaTime * modifier, 0, 1);
        Vector3 vector4 = transform.localScale;
        vector4.z = z;
        transform.localScale = vector4;
    }

    public virtual void Main()
    {
    }
}
