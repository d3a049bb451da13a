/*
 * Plain data holder for one enemy's health, firing timing, state, position slot and damage
 * multiplier.
 */
using UnityEngine;

public class EnemyModel
{
	public float Health{ get; set; }
	public float FiringInterval{ get; set; }
	public float FiringRate{ get; set; }
	public EnemyState State{ get; set; }
	public int PositionIndex{ get; set; }
	public float DamageFactor{ get; set; }
}
