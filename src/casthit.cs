/*
 * Internal record of one cast result: index, distance and name.
 */
using UnityEngine;

internal struct casthit {
    public int index;
    public float distance;
    public string name;
}
