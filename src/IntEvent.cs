/*
 * Serializable UnityEvent that carries an int, so int callbacks can be wired up in the inspector.
 */
using UnityEngine;
using System;
using UnityEngine.Events;

[Serializable]
public class IntEvent : UnityEvent<int> {

}
