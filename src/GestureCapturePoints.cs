using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the mouse path while the button is held and names the stroke on release: "circle"
/// (anticlockwise), "RCircle" (clockwise), "diamond", "arrow", or an empty string for anything else.
/// Runs its Update first so EggVanila and CubeExtract read the name in the release frame.
/// </summary>
[DefaultExecutionOrder(-100)]
public class GestureCapturePoints : MonoBehaviour {

	// Paths are resampled to N even points; a turn over K points past 40 degrees (CornerCos) is a
	// corner, where a circle turns about 23. Strokes reaching under MinSize pixels are taps; closed
	// means back near the start within CloseShare of the length; round means the distance to the
	// centre spreads under MaxSpread of its mean; a diamond encloses over MinFill of its size squared.
	const int N = 64, K = 3;
	const float CornerCos = 0.766f, MinSize = 10f, CloseShare = 0.15f, MaxSpread = 0.25f, MinFill = 0.15f;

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
			bool round = shape == "circle" || shape == "RCircle";
			if(round && GameManager.Instance.processOne)
				GameManager.Instance.gestureCount++;
			if(round && GameManager.Instance.processtwo)
				GameManager.Instance.eggGustureCount++;
		}
	}

	static string Classify(List<Vector2> raw)
	{
		// Size is the stroke's reach from its start, so it does not change as the stroke turns.
		float size = 0f, length;
		foreach(Vector2 p in raw)
			size = Mathf.Max(size, (p - raw[0]).magnitude);
		if(size < MinSize)
			return string.Empty;
		List<Vector2> r = Resample(raw, out length);
		// Closed if the second half comes back near the start; cutting there drops an overshoot.
		int end = N - 1;
		for(int i = N / 2; i < N; i++)
			if((r[i] - r[0]).magnitude < (r[end] - r[0]).magnitude)
				end = i;
		if((r[end] - r[0]).magnitude > CloseShare * length)
			return Corners(r, false) == 1 ? "arrow" : string.Empty;
		r = r.GetRange(0, end + 1);
		r.Add(r[0]);
		r = Resample(r, out length);
		// Over the N - 1 points of the loop: centre, signed area (positive is anticlockwise), spread.
		Vector2 c = new Vector2(0f, 0f);
		for(int i = 0; i < N - 1; i++)
			c += r[i] * (1f / (N - 1));
		float area = 0f, mean = 0f, square = 0f;
		for(int i = 0; i < N - 1; i++)
		{
			float d = (r[i] - c).magnitude;
			area += (r[i].x * r[i + 1].y - r[i + 1].x * r[i].y) * 0.5f;
			mean += d / (N - 1);
			square += d * d / (N - 1);
		}
		int corners = Corners(r, true);
		if(corners == 4 && Mathf.Abs(area) > MinFill * size * size)
			return "diamond";
		if(corners <= 2 && Mathf.Sqrt(Mathf.Max(0f, square - mean * mean)) < MaxSpread * mean)
			return area > 0f ? "circle" : "RCircle";
		return string.Empty;
	}

	// Spreads N points evenly along the path, so drawing speed and point count do not matter.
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

	// Counts runs of sharp turns between the K steps up to a point and the K steps after the next.
	// A loop wraps round, so a corner at the start counts once; an open path skips its ends.
	static int Corners(List<Vector2> r, bool loop)
	{
		int m = loop ? N - 1 : N, count = 0;
		bool[] sharp = new bool[m];
		for(int i = loop ? 0 : K; i < (loop ? m : m - K - 1); i++)
		{
			Vector2 a = r[i] - r[(i - K + m) % m], b = r[(i + K + 1) % m] - r[(i + 1) % m];
			sharp[i] = a.x * b.x + a.y * b.y < CornerCos * a.magnitude * b.magnitude;
		}
		for(int i = 0; i < m; i++)
			if(sharp[i] && !sharp[(i + m - 1) % m])
				count++;
		return count;
	}
}
