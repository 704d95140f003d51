/*
 * While enabled, adds the edge material to the end of the first child renderer's shared materials,
 * and on disable removes the last slot, so the two calls must stay paired.
 */
using UnityEngine;

public class LockOnEdge : MonoBehaviour
{
	public Material edge;
	
	
	public void OnEnable()
	{
		Renderer renderer = GetComponentInChildren<Renderer>();
		int materialsCount = renderer.sharedMaterials.Length;
		Material[] mats = renderer.sharedMaterials;
		System.Array.Resize(ref mats, materialsCount + 1);
		mats[materialsCount] = edge;
		renderer.sharedMaterials = mats;
	}
	
	public void OnDisable()
	{
		Renderer renderer = GetComponentInChildren<Renderer>();
		int materialsCount = renderer.sharedMaterials.Length;
		Material[] mats = renderer.sharedMaterials;
		// This drops whatever material is last, which is edge only if nothing else was added in
		// between.
		System.Array.Resize(ref mats, materialsCount - 1);
		renderer.sharedMaterials = mats;
	}
}
