using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the mouse path while the button is held and names the stroke on release: "circle"
/// (anticlockwise), "RCircle" (clockwise), "diamond", "arrow", or an empty string for anything else.
/// Runs its Update first so EggVanila and CubeExtract read the name in the release frame.
/// </summary>
[DefaultExecutionOrder(-100)]
public class GestureCapturePoints : MonoBehaviour {

	// The path is resampled to N even points; a point's turn is measured K points either side.
	const int N = 64;
	const int K = 3;
	// Cosine of the sharpest turn that is not a corner (about 50 degrees).
	const float CornerCos = 0.64f;
	// Strokes smaller than this many pixels are taps or wiggles.
	const float MinSize = 10f;
	// A stroke is closed when it comes back within this share of its path length to the start.
	const float CloseShare = 0.15f;
	// Largest spread of the distance to the centre, over its mean, that still counts as round.
	const float MaxSpread = 0.25f;
	// Least area a diamond encloses, as a share of its size squared (a scribble encloses none).
	const float MinFill = 0.15f;

	List<Vector2> points = new List<Vector2>();

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
			points.Clear();
		// The release frame adds the last position too; repeated positions are skipped.
		if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
		{
			Vector2 p = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			if(points.Count == 0 || (p - points[points.Count - 1]).magnitude > 0f)
				points.Add(p);
		}
		if(Input.GetMouseButtonUp(0))
		{
			string shape = Classify(points);
			points.Clear();
			GameManager.Instance.gestureShapName = shape;
			// Circles stir the butter (processOne) or mix the egg (processtwo).
			if(shape == "circle" || shape == "RCircle")
			{
				if(GameManager.Instance.processOne)
					GameManager.Instance.gestureCount++;
				if(GameManager.Instance.processtwo)
					GameManager.Instance.eggGustureCount++;
			}
		}
	}

	static string Classify(List<Vector2> raw)
	{
		if(raw.Count < 2)
			return string.Empty;
		Vector2 min = raw[0], max = raw[0];
		foreach(Vector2 p in raw)
		{
			min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
			max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
		}
		float size = Mathf.Max(max.x - min.x, max.y - min.y);
		if(size < MinSize)
			return string.Empty;
		float length;
		List<Vector2> r = Resample(raw, out length);
		// The point of the second half nearest the start; cutting there drops an overshoot.
		int end = N - 1;
		for(int i = N / 2; i < N; i++)
			if((r[i] - r[0]).magnitude < (r[end] - r[0]).magnitude)
				end = i;
		if((r[end] - r[0]).magnitude > CloseShare * length)
			return Corners(r, false) == 1 ? "arrow" : string.Empty;
		r = r.GetRange(0, end + 1);
		r.Add(r[0]);
		r = Resample(r, out length);
		// Over the N - 1 points of the loop: centre, signed area (positive is anticlockwise) and spread.
		Vector2 c = new Vector2(0f, 0f);
		float area = 0f, mean = 0f, square = 0f;
		for(int i = 0; i < N - 1; i++)
		{
			c += r[i] * (1f / (N - 1));
			area += (r[i].x * r[i + 1].y - r[i + 1].x * r[i].y) * 0.5f;
		}
		for(int i = 0; i < N - 1; i++)
		{
			float d = (r[i] - c).magnitude;
			mean += d / (N - 1);
			square += d * d / (N - 1);
		}
		float spread = Mathf.Sqrt(Mathf.Max(0f, square - mean * mean)) / mean;
		int corners = Corners(r, true);
		if(corners == 4 && Mathf.Abs(area) > MinFill * size * size)
			return "diamond";
		if(corners <= 2 && spread < MaxSpread)
			return area > 0f ? "circle" : "RCircle";
		return string.Empty;
	}

	/// <summary>
	/// Spreads N points evenly along the path, so drawing speed and point count do not matter.
	/// </summary>
	static List<Vector2> Resample(List<Vector2> pts, out float length)
	{
		length = 0f;
		for(int i = 1; i < pts.Count; i++)
			length += (pts[i] - pts[i - 1]).magnitude;
		float step = length / (N - 1), gone = 0f;
		List<Vector2> r = new List<Vector2> { pts[0] };
		Vector2 prev = pts[0];
		for(int i = 1; i < pts.Count; i++)
		{
			float d = (pts[i] - prev).magnitude;
			while(gone + d >= step && r.Count < N)
			{
				prev += (pts[i] - prev) * ((step - gone) / d);
				r.Add(prev);
				d = (pts[i] - prev).magnitude;
				gone = 0f;
			}
			gone += d;
			prev = pts[i];
		}
		while(r.Count < N)
			r.Add(pts[pts.Count - 1]);
		return r;
	}

	/// <summary>
	/// Counts runs of sharp turns. A loop wraps round, so a corner at the start counts once; an open
	/// path skips its K end points.
	/// </summary>
	static int Corners(List<Vector2> r, bool loop)
	{
		int m = loop ? N - 1 : N, count = 0;
		bool[] sharp = new bool[m];
		for(int i = 0; i < m; i++)
		{
			if(!loop && (i < K || i >= m - K))
				continue;
			Vector2 a = r[i] - r[(i - K + m) % m], b = r[(i + K) % m] - r[i];
			sharp[i] = a.x * b.x + a.y * b.y < CornerCos * a.magnitude * b.magnitude;
		}
		for(int i = 0; i < m; i++)
			if(sharp[i] && !sharp[(i + m - 1) % m])
				count++;
		return count;
	}
}
