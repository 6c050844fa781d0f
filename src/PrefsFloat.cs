/*
 * Float pref name with the start value PrefManager seeds it with.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

[Serializable]
public class PrefsFloat
{
    public string name;
    public float initValue;
}
