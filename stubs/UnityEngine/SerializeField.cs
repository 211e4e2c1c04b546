/*
 * Stand-in for the Unity engine's SerializeField attribute, which no package registry serves. It
 * carries no behaviour and exists only so that XMLConf, which puts it on its settings classes,
 * builds without the engine.
 */
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SerializeField : Attribute
    {
    }
}
