// Stand-in for the Vectrosity line library: only what CubeScript calls. A line is not drawn; it is
// its own GameObject, named "Vector " + its name, holding its material.
using UnityEngine;

namespace Vectrosity {

	public enum Visibility { Dynamic }

	public enum Brightness { None }

	public class VectorLine {
		public GameObject vectorObject;

		public VectorLine(string name, Vector3[] points, Color color, Material material, float width) {
			vectorObject = new GameObject("Vector " + name);
			vectorObject.AddComponent<Renderer>().material = material;
		}
	}

	public static class VectorManager {
		public static bool useDraw3D;

		// Visibility.Dynamic: the line's object keeps to go's position and scale every frame.
		public static void ObjectSetup(GameObject go, VectorLine line, Visibility visibility, Brightness brightness, bool makeBounds) {
			go.AddComponent<VisibilityControl>().line = line;
		}
	}

	public class VisibilityControl : MonoBehaviour {
		public VectorLine line;

		void Update() {
			line.vectorObject.transform.position = transform.position;
			line.vectorObject.transform.localScale = transform.localScale;
		}
	}
}
