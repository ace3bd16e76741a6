using UnityEngine;

/// <summary>
/// The options holder on "optdlyacih". Each graphics toggle writes its flag here every frame.
/// </summary>
public class optbut : MonoBehaviour
{
    public bool ambientOcclusion;
    public bool bloom;
    public bool vignetting;
    public bool noise;
    public bool eyead;
    public bool smmou;
}
