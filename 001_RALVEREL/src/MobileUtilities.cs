using UnityEngine;

/// <summary>
/// Provides mobile utility methods such as on-screen keyboard height detection.
/// </summary>
public static class MobileUtilities {
    /// <summary>
    /// Calculates the on-screen keyboard height as a normalized ratio relative to the screen height.
    /// </summary>
    /// <param name="includeInput">Whether to include the internal keyboard input area (currently unused).</param>
    /// <returns>A value between 0 and 1 representing the keyboard height ratio.</returns>
    public static float GetKeyboardHeightRatio(bool includeInput) {
         // Normalises by the system display height; Clamp01 keeps the result between 0 and 1.
         return Mathf.Clamp01( (float)GetKeyboardHeight(includeInput) / Display.main.systemHeight );
    }

    // Returns the current height of the native keyboard in pixels.
    // Does not include any keyboard elements within the app itself
    public static int GetKeyboardHeight(bool includeInput) {
        // get the area of the display that is occluded by the on screen keyboard
        int keyboardHeight = Mathf.RoundToInt(TouchScreenKeyboard.area.height);
        // check if keyboard is shown in full screen mode
        if (keyboardHeight >= Display.main.systemHeight) {
            return 0;
        }
        return keyboardHeight;
    }
}
