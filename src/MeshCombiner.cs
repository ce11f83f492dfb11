/*
 * Merges the meshes of this object's hierarchy into a single mesh on this object, gives that mesh
 * one child's material, then destroys the children and this component.
 */
using UnityEngine;


public class MeshCombiner : MonoBehaviour
{
	
	public  void CombineMeshes()
	  {
		MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
		MeshRenderer renderer = gameObject.AddComponent<MeshRenderer>();
		Quaternion oldRot = transform.rotation;
		Vector3 oldPos = transform.position;
		
		// Moving the root to the origin with no rotation makes each child's localToWorldMatrix
		// relative to this object, so the merged mesh lines up once the old pose is restored.
		transform.rotation = Quaternion.identity;
		transform.position = Vector3.zero;
		
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		Mesh finalMesh = new Mesh();
		
		CombineInstance[] combiners = new CombineInstance[filters.Length];
		
		for (int i = 0; i < filters.Length; i++)
		{
			// Only submesh 0 of each mesh is taken, and the submeshes are merged into one, so the
			// result renders with a single material.
			combiners[i].subMeshIndex = 0;
			combiners[i].mesh = filters[i].sharedMesh;
			combiners[i].transform = filters[i].transform.localToWorldMatrix;
		}
		
		finalMesh.CombineMeshes(combiners);
		
		GetComponent<MeshFilter>().sharedMesh = finalMesh;

		// renderers[0] is this object's new renderer; the merged mesh takes the first child's material.
		MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
		if (renderers.Length > 1)
			renderer.sharedMaterial = renderers[1].sharedMaterial;
		
		transform.rotation = oldRot;
		transform.position = oldPos;


        Debug.Log(name + "Combining Meshes" + filters.Length);

		
		// The list includes this object's own Transform, which the check skips. Destroying a
		// parent immediately also destroys its children, so later entries may already be gone,
		// which the null test catches.
		Transform[] kids = gameObject.GetComponentsInChildren<Transform>();
		
		foreach (Transform kid in kids)
		{
			if (kid != null && kid.gameObject != gameObject)
				DestroyImmediate(kid.gameObject);
		}
		// Removing the component makes combining a one-time step.
		DestroyImmediate(gameObject.GetComponent<MeshCombiner>());
	}
	
}
