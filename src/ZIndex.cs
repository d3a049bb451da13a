using UnityEngine;

/// <summary>
/// Sets particle renderer sorting order so effects draw above or below sprites.
/// </summary>
public class ZIndex : MonoBehaviour {

	public int order;
	public bool applyOnCildren;
	// Use this for initialization
	void Start () {
	if(applyOnCildren)
	{
		ParticleSystem[] systems = transform.GetComponentsInChildren<ParticleSystem>();
		for(int i=0;i<systems.Length;i++)
		{
			systems[i].renderer.sortingOrder = order;
		}
	}
	
	// Applies to this object's own particle system as well, even when children were already set.
	if(particleSystem != null)
		particleSystem.renderer.sortingOrder = order;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
