/*
 * Bullet head hits deal triple damage as a critical hit, announce a headshot, play audio, then run
 * the base hit handling.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter {

	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		if(RootObject.GetComponent<Status>())
			RootObject.GetComponent<Status>().ApplyDamage(bullet.Damage*3, 
            bullet.transform.forward * bullet.HitForce, DamageType.PHYSICAL_CRITICAL);
        // This runs even when the root has no Status.
        GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().HeadShot();

		AddAudio(hit.point);
		base.OnHit(hit,bullet);
	}
}
