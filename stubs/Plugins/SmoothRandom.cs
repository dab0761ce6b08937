// Stands in for SmoothRandom from Unity's standard assets: a smoothly varying random-looking vector.
using UnityEngine;

public static class SmoothRandom
{
	/// <summary>
	/// Each component is the mean of two sines of Time.time * speed with its own frequencies and
	/// phases, so it stays within -1..1 and changes smoothly.
	/// </summary>
	public static Vector3 GetVector3 (float speed)
	{
		float t = Time.time * speed;
		return new Vector3(Wave(t, 1.0f, 0.0f), Wave(t, 1.3f, 2.1f), Wave(t, 0.7f, 4.3f));
	}

	static float Wave (float t, float freq, float phase)
	{
		return (Mathf.Sin(t * freq + phase) + Mathf.Sin(t * freq * 2.17f + phase * 1.9f)) * 0.5f;
	}
}
