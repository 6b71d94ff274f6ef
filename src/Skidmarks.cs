using System;
using UnityEngine;

/// <summary>
/// Skid-mark strips left by slipping wheels, kept as markSections in a fixed-size ring where the
/// oldest section is overwritten. A wheel passes back the index it was given to continue its
/// strip, or -1 to start a new one. The marks are kept as data; no mesh is drawn here.
/// </summary>
[Serializable]
public class Skidmarks : MonoBehaviour
{
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	// Lifts each mark a little off the ground along its normal.
	public float groundOffset = 0.02f;
	public markSection[] skidmarks;
	public int numMarks = 0;

	public virtual void  Awake()
	{
		skidmarks = new markSection[maxMarks];
		for (int i = 0; i < maxMarks; i++)
		{
			skidmarks[i] = new markSection();
		}
	}

	/// <summary>
	/// Adds a section and returns its index. Continuing a strip, its edge points lie half a mark
	/// width either side of the centre, across the direction from the section before; that one
	/// gets the same edges when it began the strip.
	/// </summary>
	public virtual int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
	{
		int index = numMarks % maxMarks;
		markSection curr = skidmarks[index];
		curr.pos = pos + normal * groundOffset;
		curr.normal = normal;
		curr.intensity = Mathf.Clamp01(intensity);
		curr.lastIndex = lastIndex;
		if (lastIndex != -1)
		{
			markSection last = skidmarks[lastIndex];
			Vector3 xDir = Vector3.Cross(curr.pos - last.pos, normal).normalized;
			curr.posl = curr.pos + xDir * markWidth * 0.5f;
			curr.posr = curr.pos - xDir * markWidth * 0.5f;
			curr.tangent = new Vector4(xDir.x, xDir.y, xDir.z, 1);
			if (last.lastIndex == -1)
			{
				last.tangent = curr.tangent;
				last.posl = last.pos + xDir * markWidth * 0.5f;
				last.posr = last.pos - xDir * markWidth * 0.5f;
			}
		}
		numMarks++;
		return index;
	}
}
