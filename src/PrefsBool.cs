/*
 * Bool pref name with the start value PrefManager seeds it with.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

[Serializable]
public class PrefsBool
{
    public string name;
    public bool initValue;
}
