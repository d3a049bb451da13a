/*
 * Names three gun kinds, valued 0 to 2 by default.
 */
using UnityEngine;

public enum GunType
{
    Gun1,
    Gun2,
    Gun3
}
