// Replacement for the HOTween tween library (a store asset no registry serves): To tweens a named
// Vector3 property of its target from its value when the tween starts (after the delay) to the
// given one, with the ease, advanced each frame by Time.deltaTime, then calls OnComplete once.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween.Core {
public class TweenDelegate {
    public delegate void TweenCallback();
}
}

namespace Holoville.HOTween {
public enum EaseType { Linear, EaseInOutCubic }

public class TweenParms {
    internal string property;
    internal Vector3 to;
    internal EaseType ease;
    internal float delay;
    internal TweenDelegate.TweenCallback onComplete;
    public TweenParms Prop(string propertyName, object endValue) { property = propertyName; to = (Vector3) endValue; return this; }
    public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
    public TweenParms Delay(float delay) { this.delay = delay; return this; }
    public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
}

public class Tweener {
    internal Object target;
    internal PropertyInfo property;
    internal TweenParms parms;
    internal float duration, elapsed;
    internal Vector3 from;
    bool begun;

    /// <summary>Moves the tween on by dt seconds; true once it has ended.</summary>
    internal bool Advance(float dt) {
        elapsed += dt;
        float t = elapsed - parms.delay;
        if (t < 0) return false;
        if (!begun) { begun = true; from = (Vector3) property.GetValue(target); }
        float k = duration > 0 ? Mathf.Clamp01(t / duration) : 1;
        if (parms.ease == EaseType.EaseInOutCubic) k = k < 0.5f ? 4 * k * k * k : 1 - (2 - 2 * k) * (2 - 2 * k) * (2 - 2 * k) / 2;
        property.SetValue(target, Vector3.Lerp(from, parms.to, k));
        if (t < duration) return false;
        if (parms.onComplete != null) parms.onComplete();
        return true;
    }
}

public static class HOTween {
    static List<Tweener> tweens = new List<Tweener>();
    static Runner runner;

    /// <summary>Advances the tweens each frame, from an object kept across scene loads.</summary>
    public class Runner : MonoBehaviour {
        public virtual void Update() {
            foreach (Tweener t in tweens.ToArray())
                if (!t.target || t.Advance(Time.deltaTime)) tweens.Remove(t);
        }
    }

    public static Tweener To(object target, float duration, TweenParms parms) {
        if (!runner) {
            var holder = new GameObject("HOTween");
            Object.DontDestroyOnLoad(holder);
            runner = holder.AddComponent<Runner>();
            tweens.Clear();
        }
        var tween = new Tweener { target = (Object) target, property = target.GetType().GetProperty(parms.property), parms = parms, duration = duration };
        tweens.Add(tween);
        return tween;
    }
}
}
