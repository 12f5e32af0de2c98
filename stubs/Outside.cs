// Stand-ins for outside services the scripts call: the analytics (Fabric.Answers) and ad
// (AdmobController) services only log; DG.Tweening and UnityEngine.Advertisements are imported but
// nothing of theirs is called, so only their namespaces are here.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening { internal static class Namespace { } }
namespace UnityEngine.Advertisements { internal static class Namespace { } }

namespace Fabric.Answers
{
    /// <summary>Analytics stand-in: each event goes to the log.</summary>
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null) =>
            Debug.Log("Answers: " + eventName);
    }
}

/// <summary>Ad stand-in: shows no ad, logs the request.</summary>
public class AdmobController
{
    public static AdmobController instance = new AdmobController();
    public void ShowInterstitial() => Debug.Log("Admob: interstitial");
    public void HideBanner() => Debug.Log("Admob: hide banner");
}
