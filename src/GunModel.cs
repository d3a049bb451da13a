/*
 * Component that stores one gun's stats, price, lock status and shot count as auto-properties.
 * Unity does not serialize auto-properties, so code has to set these values.
 */
using UnityEngine;

public class GunModel : MonoBehaviour
{
		[HideInInspector]
		public GunType Type{ get; set; }

		public string GunName{ get; set; }

		public float Speed{ get; set; }

		public float MaxZoom{ get; set; }

		public float RecoilStability{ get; set; }

		public float Range{ get; set; }

		public float ReloadSpeed{ get; set; }

		public float Accuracy{ get; set; }

		public float Damage{ get; set; }

		public int ClipSize{ get; set; }

		public bool IsLocked{ get; set; }

		public int NumberOfBulletsFired { get; set; }

		public int Price { get; set; }

}
