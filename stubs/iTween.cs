// Stand-in for the iTween tweening plug-in, written from the calls in src/ (not from the plug-in's source).
// Each running tween is one iTween component on the tweened GameObject: it ticks in Update with
// Time.deltaTime (so it pauses while the object is inactive) and destroys itself when finished.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeOutElastic, easeOutSine, easeInExpo, punch, easeOutBounce, easeInOutSine, easeInOutQuad }
    public enum LoopType { none, loop, pingPong }

    string kind;                 // name of the launching method: "MoveTo", "RotateTo", ...
    float? x, y, z;              // axes given by the caller; null leaves that axis as it is
    bool isLocal, running, stopped;   // running: delay over, start value taken
    float delay, time, elapsed, applied;   // applied: eased progress already added (RotateAdd)
    EaseType? ease;              // null: default curve (easeOutExpo)
    LoopType loop;
    string onComplete;
    GameObject onCompleteTarget;
    Vector3 from, to;            // for shakes, "to" holds the shake amounts
    const float Eps = 0.0001f;   // absorbs float drift when summing Time.deltaTime

    // ---- public API, as called from src/ ----

    /// <summary>Builds the argument table from key/value pairs; keys are lower-cased.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "MoveTo", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "RotateTo", args);
    public static void RotateAdd(GameObject target, Hashtable args) => Launch(target, "RotateAdd", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "ScaleTo", args);
    public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, "ShakeRotation", args);
    public static void ShakeScale(GameObject target, Hashtable args) => Launch(target, "ShakeScale", args);

    /// <summary>Moves the local scale one frame's step toward the given scale (no component).</summary>
    public static void ScaleUpdate(GameObject target, Hashtable args)
    {
        Transform tr = target.transform;
        Vector3 now = tr.localScale;
        Vector3 goal = new Vector3(Num(args, "x") ?? now.x, Num(args, "y") ?? now.y, Num(args, "z") ?? now.z);
        float smoothing = Mathf.Clamp01(Time.deltaTime / Math.Max(Num(args, "time") ?? 0.05f, Eps));
        tr.localScale = now + (goal - now) * smoothing;
    }

    /// <summary>Stops the tweens of one kind ("ScaleTo", "MoveTo", ...; any case) on the target.</summary>
    public static void Stop(GameObject target, string kind)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
            if (string.Equals(tween.kind, kind, StringComparison.OrdinalIgnoreCase))
                tween.Kill();
    }

    // ---- setup ----

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.x = Num(args, "x");
        tween.y = Num(args, "y");
        tween.z = Num(args, "z");
        tween.isLocal = args["islocal"] is true;
        tween.delay = Num(args, "delay") ?? 0f;
        tween.time = Num(args, "time") ?? 1f;
        tween.ease = Parse<EaseType>(args["easetype"]);
        tween.loop = Parse<LoopType>(args["looptype"]) ?? LoopType.none;
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
    }

    static float? Num(Hashtable args, string key) => args[key] is object v ? Convert.ToSingle(v) : null;

    // The enum itself, or its name in any case; anything else gives null.
    static T? Parse<T>(object value) where T : struct, Enum
    {
        if (value is T direct) return direct;
        return value is string s && Enum.TryParse(s, true, out T parsed) ? parsed : null;
    }

    bool IsShake => kind == "ShakeRotation" || kind == "ShakeScale";

    // The transform value this kind of tween drives.
    Vector3 Value
    {
        get
        {
            Transform tr = transform;
            if (kind == "MoveTo") return isLocal ? tr.localPosition : tr.position;
            if (kind == "ScaleTo" || kind == "ShakeScale") return tr.localScale;
            return isLocal ? tr.localEulerAngles : tr.eulerAngles;
        }
        set
        {
            Transform tr = transform;
            if (kind == "MoveTo") { if (isLocal) tr.localPosition = value; else tr.position = value; }
            else if (kind == "ScaleTo" || kind == "ShakeScale") tr.localScale = value;
            else if (isLocal) tr.localEulerAngles = value;
            else tr.eulerAngles = value;
        }
    }

    // ---- running ----

    void Update()
    {
        if (stopped) return;
        if (!running)
        {
            if (delay > Eps) { delay -= Time.deltaTime; return; }
            Begin();
        }
        elapsed += Time.deltaTime;
        bool cycleDone = elapsed >= time - Eps;
        Apply(cycleDone ? 1f : elapsed / time);
        if (!cycleDone) return;
        if (loop == LoopType.none) { Finish(); return; }
        elapsed = applied = 0f;
        if (loop == LoopType.pingPong && !IsShake) (from, to) = (to, from);
    }

    // Sets the driven value for progress t (1 = end of the cycle, reached exactly).
    void Apply(float t)
    {
        if (IsShake)   // swings about six times a second, dying away; exactly back at the start at the end
            Value = t >= 1f ? from : from + to * ((1f - t) * MathF.Sin(elapsed * 40f));
        else if (kind == "RotateAdd")
        {
            // Adds only this frame's share, so several RotateAdds on one object add up.
            float progress = t >= 1f ? 1f : Ease(ease, t);
            Value += (to - from) * (progress - applied);
            applied = progress;
        }
        else
            Value = t >= 1f ? to : from + (to - from) * Ease(ease, t);
    }

    // Takes the start value once the delay is over; a newer tween replaces an older one of its kind.
    void Begin()
    {
        running = true;
        if (kind != "RotateAdd")
            foreach (iTween other in gameObject.GetComponents<iTween>())
                if (other != this && other.running && other.kind == kind)
                    other.Kill();
        from = Value;
        if (kind == "RotateTo")
            to = from + new Vector3(Turn(from.x, x), Turn(from.y, y), Turn(from.z, z));
        else if (kind == "RotateAdd")
            to = from + new Vector3(x ?? 0f, y ?? 0f, z ?? 0f);
        else if (IsShake)
            to = new Vector3(x ?? 0f, y ?? 0f, z ?? 0f);
        else
            to = new Vector3(x ?? from.x, y ?? from.y, z ?? from.z);
    }

    // Shortest signed turn from an angle to a target angle (0 if the axis was not given).
    static float Turn(float angle, float? target) =>
        target is float goal ? ((goal - angle) % 360f + 540f) % 360f - 180f : 0f;

    void Finish()
    {
        Kill();
        if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
            onCompleteTarget.SendMessage(onComplete);
    }

    void Kill()
    {
        stopped = true;
        Destroy(this);
    }

    // ---- ease curves: t in 0..1 -> progress, 0 at t = 0 and 1 at t = 1 ----

    static float Ease(EaseType? ease, float t)
    {
        const float pi = MathF.PI;
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.spring: return 1f - MathF.Pow(1f - t, 3f) * MathF.Cos(1.5f * pi * t);   // ~9% overshoot
            case EaseType.easeOutElastic: return 1f - MathF.Pow(2f, -10f * t) * MathF.Cos(t * 2f * pi / 0.3f);
            case EaseType.easeOutSine: return MathF.Sin(t * pi / 2f);
            case EaseType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
            case EaseType.punch: return (1f - t) * MathF.Sin(t * 20f * pi);   // a kick that swings and dies away
            case EaseType.easeOutBounce: return 1f - MathF.Pow(1f - t, 3f) * MathF.Abs(MathF.Cos(3.5f * pi * t));
            case EaseType.easeInOutSine: return (1f - MathF.Cos(pi * t)) / 2f;
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            default: return 1f - MathF.Pow(2f, -10f * t);   // easeOutExpo
        }
    }
}
