/*
 * Plain per-player state: owned store items by type, current and total health, score, coins and a
 * death flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public Dictionary<ItemType,StoreItem> storeItems{ get; set; }
	public float health{ get; set; }	
	public float totalHealth{ get; set; }
	public float score{ get; set; }
	public float coins{ get; set; }
	public bool isDead{ get; set; }
}
