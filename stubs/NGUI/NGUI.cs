/*
 * Stand-in for NGUI: buttons whose onClick delegates run on the OnClick message, sprites, labels,
 * textures, and AddChild copying a prefab under a parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback callback)
    {
        _callback = callback;
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        list.Add(new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var item in list.ToArray()) item._callback();
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

public class UIWidget : MonoBehaviour
{
}

public class UISprite : UIWidget
{
}

public class UILabel : UIWidget
{
    public string text;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public static class NGUITools
{
    /// <summary>
    /// Only copies and reparents here; NGUI's AddChild also resets local position, rotation, scale
    /// and layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        return go;
    }
}
