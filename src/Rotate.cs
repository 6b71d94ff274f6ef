/*
 * Spins this object by speed degrees per second on each axis, starting from a random fraction of
 * one second's turn.
 */
using System;
public class Rotate : UnityEngine.MonoBehaviour {
    public UnityEngine.Vector3 speed;
    public Rotate() {
    }
    public virtual void Start() {
        this.transform.Rotate(this.speed * UnityEngine.Random.Range(0f, 1f));
    }
    public virtual void Update() {
        this.transform.Rotate(this.speed * UnityEngine.Time.deltaTime);
    }
}
