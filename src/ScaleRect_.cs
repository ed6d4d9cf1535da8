using UnityEngine;

/// <summary>
/// Maps rectangles laid out for 1024 by 768 onto the actual screen.
/// </summary>
public class ScaleRect_ : MonoBehaviour
{
    public static Rect returnRect;	

    /// <summary>
    /// Set these to the screen resolution you want to use.
    /// The operations below will return a rect that has been
    /// scaled to the screens resolution.
    /// </summary>
    public static float customWidth = 1024;
    public static float customHeight = 768;

    public static Rect scaledRect(float x, float y, float width, float height)
    {
        // Each axis scales independently, so shapes stretch with the screen; on 2048 by 1536, x
        // 100 becomes 200.
        x = x * Screen.width / customWidth;
        y = y * Screen.height / customHeight;
        width = width * Screen.width / customWidth;
        height = height * Screen.height / customHeight;
        returnRect = new Rect(x, y, width, height);
        return returnRect;
    }
}
