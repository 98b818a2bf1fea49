// Stand-ins for the plug-ins: the Google Mobile Ads plug-in and Unity Ads (no ad network here: no
// interstitial, video or banner is ever ready or loaded unless a test's own call says so; then
// Show ends the ad at the next frame and runs the closed event or the result callback), InControl
// (the active device's direction, set by the host), the ootii camera rig (keeps Anchor and
// AnchorOffset) and Flurry analytics (no server: it keeps what it was told).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
    public int id;
    public bool ShowOnLoad = true;
    public bool IsLoaded { get { return false; } }
    public bool IsVisible { get; private set; }
    public event Action<GoogleMobileAdBanner> OnLoadedAction;
    public void Show() { IsVisible = true; }
    public void Hide() { IsVisible = false; }
}

public static class GoogleMobileAd
{
    static int banners;
    public static bool IsInited { get; private set; }
    /// <summary>Only a test's own call makes an interstitial ready.</summary>
    public static bool IsInterstitialReady { get; set; }
    public static event Action OnInterstitialClosed;
    public static readonly List<GoogleMobileAdBanner> Banners = new List<GoogleMobileAdBanner>();

    public static void Init() { IsInited = true; }
    public static void StartInterstitialAd() { }
    public static void LoadInterstitialAd() { }
    public static void ShowInterstitialAd()
    {
        if (!IsInterstitialReady) return;
        IsInterstitialReady = false;
        Engine.Later(() => OnInterstitialClosed?.Invoke());
    }
    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        var b = new GoogleMobileAdBanner { id = ++banners };
        Banners.Add(b);
        return b;
    }
    public static void DestroyBanner(int id) { Banners.RemoveAll(b => b.id == id); }
    internal static void Reset() { IsInited = false; IsInterstitialReady = false; OnInterstitialClosed = null; Banners.Clear(); }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        /// <summary>Placements a test's own call made ready; none otherwise.</summary>
        public static readonly HashSet<string> Ready = new HashSet<string>();
        public static bool IsReady(string placementId) { return Ready.Contains(placementId); }
        public static void Show(string placementId) { Show(placementId, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            if (!Ready.Remove(placementId)) return;
            Engine.Later(() => { if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished); });
        }
        internal static void Reset() { Ready.Clear(); }
    }
}

namespace InControl
{
    public class TwoAxisInputControl { public float X, Y; }
    public class InputDevice { public readonly TwoAxisInputControl Direction = new TwoAxisInputControl(); }
    public static class InputManager { public static readonly InputDevice ActiveDevice = new InputDevice(); }
}

namespace com.ootii.Cameras
{
    public class CameraController : MonoBehaviour
    {
        public Transform Anchor;
        public Vector3 AnchorOffset;
    }
}

namespace Analytics
{
    public enum LogLevel { None, CriticalOnly, Debug, All }

    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        static T instance;
        public static T Instance
        {
            get
            {
                if (!instance)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance);
                }
                return instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>
    {
        public LogLevel logLevel;
        public bool sessionStarted;
        public void SetLogLevel(LogLevel level) { logLevel = level; }
        public void StartSession(string iosApiKey, string androidApiKey) { sessionStarted = true; }
    }
}
