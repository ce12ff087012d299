using UnityEngine;
using System;

[Serializable]
public class CarDamage : MonoBehaviour
{
	// Public member data
	public float maxDeform = 0.5f;
	public float deformRadius = 0.5f;
	public float deformPerSpeed = 0.02f;

	// Private member data
	private MeshFilter[] meshFilters;
	private Vector3[][] originalVertices;

	/// <summary>
	/// Records the body's vertices, for DoBounce to put back.
	/// </summary>
	public void Start(){
		meshFilters = GetComponentsInChildren<MeshFilter>();
		originalVertices = new Vector3[meshFilters.Length][];
		for(int i=0;i<meshFilters.Length;i++)
			originalVertices[i] = meshFilters[i].mesh.vertices;
	}

	/// <summary>
	/// Pushes the vertices near each contact point in toward the mesh centre, deeper with the
	/// impact speed, up to maxDeform.
	/// </summary>
	public void OnCollisionEnter(Collision collision){
		float depth = Mathf.Clamp(collision.relativeVelocity.magnitude * deformPerSpeed, 0, maxDeform);
		foreach(MeshFilter meshFilter in meshFilters){
			Vector3[] vertices = meshFilter.mesh.vertices;
			foreach(ContactPoint contact in collision.contacts){
				Vector3 point = meshFilter.transform.InverseTransformPoint(contact.point);
				for(int v=0;v<vertices.Length;v++)
					if(Vector3.Distance(vertices[v], point) < deformRadius)
						vertices[v] = vertices[v] - vertices[v].normalized * depth;
			}
			meshFilter.mesh.vertices = vertices;
		}
	}

	/// <summary>
	/// Repairs the body: every vertex goes back where Start recorded it.
	/// </summary>
	public void DoBounce(){
		for(int i=0;i<meshFilters.Length;i++)
			meshFilters[i].mesh.vertices = originalVertices[i];
	}
}
