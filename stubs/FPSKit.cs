// Stand-in for the asset-store FPS kit, as this game set it up: the player's motor, the gun handler and
// gun, the touch areas, and Status, the health of whatever can be shot.
using UnityEngine;

public class TouchScreenVal
{
	float fromX, toX;

	// The touch zone: the screen's full height between these x positions, in pixels.
	public TouchScreenVal (float fromX, float toX)
	{
		this.fromX = fromX;
		this.toX = toX;
	}

	Vector2 Current ()
	{
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.position.x >= fromX && touch.position.x < toX)
				return touch.deltaPosition;
		}
		return new Vector2 (0, 0);
	}

	// The movement this frame of the first touch inside the zone.
	public Vector2 OnDragDirection (bool mouse)
	{
		return Current ();
	}

	public Vector2 OnTouchDirection (bool mouse)
	{
		return Current ();
	}
}

public class FPSController : MonoBehaviour
{
	float ground, rise;

	void Start ()
	{
		ground = transform.position.y;
	}

	// Turns the player: x about the vertical axis, y about its own sideways axis.
	public void Aim (Vector2 aim)
	{
		transform.Rotate (new Vector3 (aim.y, aim.x, 0));
	}

	// Walks by the direction in the player's own frame, one unit a second per unit of input.
	public void Move (Vector3 direction)
	{
		transform.position = transform.position + transform.TransformDirection (direction) * Time.deltaTime;
	}

	// A jump from the ground rises, then falls back under gravity.
	public void Jump (bool jump)
	{
		Vector3 p = transform.position;
		if (jump && p.y <= ground)
			rise = 5;
		if (p.y > ground || rise > 0) {
			p.y = Mathf.Clamp (p.y + rise * Time.deltaTime, ground, float.MaxValue);
			rise -= 9.8f * Time.deltaTime;
			transform.position = p;
		}
	}
}

public class Gun : MonoBehaviour
{
	public bool Zooming;
}

public class GunHanddle : MonoBehaviour
{
	public float HitForce = 10;

	// A bullet along the player's forward; the first collider hit takes it.
	public void Shoot ()
	{
		GameObject shot = EngineHost.Prefab (new GameObject ("Bullet"));
		shot.transform.position = transform.position;
		shot.transform.rotation = transform.rotation;
		AS_Bullet bullet = shot.AddComponent<AS_Bullet> ();
		bullet.Damage = MainGame.Instance.CurrentGun.Damage;
		bullet.HitForce = HitForce;
		RaycastHit hit;
		if (!Physics.Raycast (transform.position, transform.forward, out hit))
			return;
		AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
		Status status = hit.transform.root.GetComponent<Status> ();
		if (hiter != null)
			hiter.OnHit (hit, bullet);
		else if (status != null)
			status.ApplyDamage (bullet.Damage, transform.forward * HitForce, DamageType.PHYSICAL);
	}

	public void Zoom ()
	{
		Gun gun = GetComponent<Gun> ();
		gun.Zooming = !gun.Zooming;
	}

	// The next unlocked gun after the current one, in GunType order.
	public void SwitchGun ()
	{
		GunType type = MainGame.Instance.CurrentGun.Type;
		do
			type = (GunType)(((int)type + 1) % MainGame.Instance.GunsDictionary.Count);
		while (MainGame.Instance.GunsDictionary [type].IsLocked);
		MainGame.Instance.CurrentGun = MainGame.Instance.GunsDictionary [type];
		GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().SwapGun ();
	}
}

public enum DamageType
{
	PHYSICAL,
	PHYSICAL_CRITICAL
}

public class Status : MonoBehaviour
{
	public float hp = 100;

	// The first time hp reaches 0 the object dies: the kill is announced and the body taken away.
	public void ApplyDamage (float damage, Vector3 force, DamageType type)
	{
		if (hp <= 0)
			return;
		hp -= damage;
		if (hp > 0)
			return;
		EventBroadcaster broadcaster = GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ();
		if (transform.root.tag == "Civilian")
			broadcaster.CivilianKilled ();
		else
			broadcaster.EnemyKilled ();
		gameObject.SetActive (false);
	}
}
