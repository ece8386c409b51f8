/*
 * Declares empty, overridable Start, Update and Main hooks on a MonoBehaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class DelayDestroy : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
