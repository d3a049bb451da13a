/*
 * Wraps the catalog of store items, keyed by item type.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store
{
	public Dictionary<ItemType,StoreItem> storeItems{ get; set; }
}
