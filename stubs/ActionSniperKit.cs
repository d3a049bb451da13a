// Stand-in for the asset-store action-sniper kit: the follow-shot camera, the bullet, and the base of
// parts that react to a hit. There is no slow-motion shot here, so the camera is never in action.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
}

public class AS_Bullet : MonoBehaviour
{
	public float Damage;
	public float HitForce;
}

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject {
		get { return transform.root.gameObject; }
	}

	// The base reaction deals no damage; a part that takes damage overrides it.
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
	}

	public void AddAudio (Vector3 point)
	{
	}
}
