/*
 * Holds one skid-mark section: a position with normal and tangent, left and right points, an
 * intensity and an index.
 */
using System;
using UnityEngine;

[Serializable]
public class markSection
{
	public Vector3 pos = Vector3.zero;
	public Vector3 normal = Vector3.zero;
	public Vector4 tangent = Vector4.zero;
	public Vector3 posl = Vector3.zero;
	public Vector3 posr = Vector3.zero;
	public float intensity;
	public int lastIndex;
}
