using UnityEngine;
using System.Linq;

public class Inverter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		// Reversing the whole index list flips every triangle's winding, so faces show from
		// inside.
		mesh.triangles = mesh.triangles.Reverse().ToArray();  
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
