// Stand-in for the NGUI widgets the game uses (global namespace, as in NGUI): labels, sprites, an
// atlas that knows its sprites' sizes, toggle, slider, button, UICamera and the tweens. Nothing is
// drawn; the host reads the values.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour { }
public class UILabel : UIWidget { public string text = string.Empty; }

public class UISpriteData { public int width, height; }
public class UIAtlas : MonoBehaviour
{
    /// <summary>The sprites the scene lists, by name.</summary>
    public readonly Dictionary<string, UISpriteData> sprites = new Dictionary<string, UISpriteData>();
    public UISpriteData GetSprite(string name) { UISpriteData d; return sprites.TryGetValue(name, out d) ? d : null; }
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
    public int width, height;
    public UIAtlas atlas;
    public float fillAmount = 1;
}

public class UIToggle : UIWidget { public bool value; }
public class UISlider : UIWidget { public float value; }
public class UIButton : UIWidget { }

/// <summary>Says whether the pointer is over a widget; the host sets it.</summary>
public class UICamera : MonoBehaviour { public static bool isOverUI; }

/// <summary>Moves its value from `from` to `to` over duration, then disables itself and calls onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public Action onFinished;
    protected float factor;
    public void ResetToBeginning() { factor = 0; Apply(0); }
    public void PlayForward() { enabled = true; }
    protected abstract void Apply(float f);
    void Update()
    {
        factor = Math.Min(1, factor + Time.deltaTime / duration);
        Apply(factor);
        if (factor < 1) return;
        enabled = false;
        onFinished?.Invoke();
    }
}
public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) { transform.localPosition = from + (to - from) * f; }
}
public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float f) { transform.localRotation = Quaternion.Euler(from + (to - from) * f); }
}
public class TweenAlpha : UITweener
{
    public float from, to = 1, value;
    protected override void Apply(float f) { value = from + (to - from) * f; }
}
