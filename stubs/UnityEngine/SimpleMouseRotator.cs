// Stand-in for the Unity engine's Standard Assets: the mouse rotator script, which the game only
// switches on and off.
namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Empty, unlike Standard Assets: never rotates.
    /// </summary>
    public class SimpleMouseRotator : UnityEngine.MonoBehaviour { }
}
