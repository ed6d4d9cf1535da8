using UnityEngine;

public class scalRect_cs : MonoBehaviour
{
    public static Rect returnRect;

    /// <summary>
    /// Set these to the screen resolution you want to use.
    /// The operations below will return a rect that has been
    /// scaled to the screens resolution.
    /// </summary>
    public static float customWidth_new = 768;
    public static float customHeight_new = 1024;

    public static Rect scaledRect(float x, float y, float width, float height)
    {
        // Portrait reference: on 1536 by 2048, every value doubles. A zero reference size yields
        // infinite or NaN results.
        x = x * Screen.width / customWidth_new;
        y = y * Screen.height / customHeight_new;
        width = width * Screen.width / customWidth_new;
        height = height * Screen.height / customHeight_new;
        returnRect = new Rect(x, y, width, height);
        return returnRect;
    }
}
