// Stand-ins for outside code the scripts use: Unity's Standard Assets (LookatTarget, the image and
// cinematic effects), the rain-on-camera asset (RainCameraController), and UnityScript's runtime
// late binding (UnityRuntimeServices).
using System;
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>While enabled, turns its transform to face the target.</summary>
    public class LookatTarget : MonoBehaviour
    {
        public Transform target;
        void Update() { if (target) transform.LookAt(target); }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour
    {
        public float saturation = 1;
    }
}

namespace UnityStandardAssets.CinematicEffects
{
    public class LensAberrations : MonoBehaviour
    {
        public struct DistortionSettings { public float amount; }
        public struct ChromaticAberrationSettings { public float amount; }
        public DistortionSettings distortion;
        public ChromaticAberrationSettings chromaticAberration;
    }
}

/// <summary>The rain-on-camera effect: Play switches it on, Stop off.</summary>
public class RainCameraController : MonoBehaviour
{
    public bool IsPlaying { get; private set; }
    public void Play() => IsPlaying = true;
    public void Stop() => IsPlaying = false;
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Calls the named method on the target by reflection.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            target.GetType().GetMethod(name, Type.EmptyTypes).Invoke(target, args);
    }
}
