// Helpers with which the host's scenes are built in code, as the engine's scene files and inspector would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using EZObjectPools;
using UnityEngine;

/// <summary>
/// Every component goes through Add, so its serialized fields are filled before its setter runs.
/// Setters run at once, so a caller sees a fully configured component on return.
/// </summary>
public static class SceneKit
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the local transform, so x and y are positions in the parent's space.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        // Active state is set last. Components added later to an inactive object do not get Awake
        // until the object is activated.
        go.SetActive(active);
        return go;
    }

    /// <summary>Adds a component with its serialized fields created as the engine's serializer does, then sets it.</summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        // Filling happens before the setter, so a setter can replace the empty arrays and strings,
        // while fields it leaves alone are not null.
        Serialized(c, 0);
        if (set != null) set(c);
        return c;
    }

    public static T Make<T>(string name, GameObject parent = null, Action<T> set = null, float x = 0, float y = 0) where T : Component
    {
        return Add(Obj(name, parent, x, y), set);
    }

    /// <summary>
    /// Serialized walks the type and its base types up to MonoBehaviour or object, filling null
    /// fields that are public or marked SerializeField. Strings become "", arrays and generic lists
    /// become empty, and plain Serializable classes are created and filled in turn. Already
    /// non-null fields, including field initializers and all value types, are skipped. For example,
    /// a public GameObject[] such as Block.skillMarks starts as an empty array.
    /// </summary>
    static void Serialized(object o, int depth)
    {
        for (Type t = o.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Fields that are readonly, private without SerializeField, or marked
                // NonSerialized are left as they are.
                if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                if (f.GetValue(o) != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(o, "");
                else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                else if (typeof(IList).IsAssignableFrom(ft) && ft.IsGenericType) f.SetValue(o, Activator.CreateInstance(ft));
                else if (depth < 3 && ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false)
                    && !typeof(UnityEngine.Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                {
                    object v = Activator.CreateInstance(ft);
                    Serialized(v, depth + 1);
                    f.SetValue(o, v);
                }
            }
        }
    }

    public static UILabel Label(string name, GameObject parent, string text = "", float x = 0, float y = 0)
    {
        return Make<UILabel>(name, parent, l => l.text = text, x, y);
    }

    public static UISprite Sprite(string name, GameObject parent, string sprite = "", float x = 0, float y = 0)
    {
        return Make<UISprite>(name, parent, s => s.spriteName = sprite, x, y);
    }

    /// <summary>A new NGUI button whose onClick runs target.method(args), as wired in the inspector.</summary>
    public static UIButton Button(string name, GameObject parent, MonoBehaviour target, string method, params object[] args)
    {
        return Button(Obj(name, parent), target, method, args);
    }

    /// <summary>Makes an object an NGUI button whose onClick runs target.method(args).</summary>
    public static UIButton Button(GameObject go, MonoBehaviour target, string method, params object[] args)
    {
        UIButton b = Add<UIButton>(go);
        // onClick runs target.method by name through NGUI's EventDelegate.
        Wire(b.onClick, target, method, args);
        return b;
    }

    public static void Wire(List<EventDelegate> list, MonoBehaviour target, string method, params object[] args)
    {
        EventDelegate d = new EventDelegate(target, method);
        // The arguments fill the delegate's parameters by position, first to first.
        for (int i = 0; i < args.Length; i++) d.parameters[i].value = args[i];
        list.Add(d);
    }

    public static TweenScale Scale(GameObject go, Vector3 from, Vector3 to, float duration, bool play = false)
    {
        // When play is false the tween is disabled and does not run until something enables it.
        return Add<TweenScale>(go, t => { t.from = from; t.to = to; t.duration = duration; t.enabled = play; });
    }

    public static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to, float duration)
    {
        // Slide is always made disabled, so something else has to start it.
        return Add<TweenPosition>(go, t => { t.from = from; t.to = to; t.duration = duration; t.enabled = false; });
    }

    /// <summary>A reseter that plays its tweens when the code asks, not on enable.</summary>
    public static T Reseter<T>(GameObject go, params UITweener[] tweens) where T : TweenReseter
    {
        // The reseter gets its tweens and playForwardOnEnable is set to false.
        return Add<T>(go, r => { r.playForwardOnEnable = false; r.tweens = tweens; });
    }

    public static EZObjectPool Pool(string name, GameObject parent, GameObject template, int size)
    {
        // AutoResize lets each pool grow past its starting size.
        return Make<EZObjectPool>(name, parent, p => { p.Template = template; p.PoolSize = size; p.AutoResize = true; });
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, string layer = null, bool trigger = false)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        // A null layer leaves the object on its current layer.
        if (layer != null) go.layer = LayerMask.NameToLayer(layer);
        return box;
    }

    /// <summary>
    /// The clip has one sample, one channel, 44100 Hz and no streaming. The explicit name lets
    /// lookups by name work.
    /// </summary>
    public static AudioClip Clip(string name) { AudioClip c = AudioClip.Create(name, 1, 1, 44100, false); c.name = name; return c; }

    /// <summary>A sprite of that name, w x h pixels at 100 to a unit.</summary>
    public static UnityEngine.Sprite Pic(string name, int w = 1, int h = 1)
    {
        // The rect covers the whole new texture with the pivot at the centre. The default size of
        // 1 by 1 pixel comes out at 0.01 units a side.
        UnityEngine.Sprite s = UnityEngine.Sprite.Create(new Texture2D(w, h), new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }
}
