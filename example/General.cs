// The host's scene "general": the hangar and the line.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    private static void General()
    {
    }
}
