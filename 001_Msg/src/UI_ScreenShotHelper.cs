/*
 * Renders the main camera once into a cached RenderTexture, which Globe_GetScreenShotSprite
 * returns. Screenshot skips the capture when there is no main camera or when Session.Self has
 * moved less than 0.5 units since the last capture.
 */
using UnityEngine;

public static class UI_ScreenShotHelper
{
    public static void Globe_ScreenShot()
    {
        Screenshot();
    }

	static RenderTexture _renderTexture;
    public static RenderTexture Globe_GetScreenShotSprite()
    {
        return _renderTexture;
    }
	
	static Rect _rect;
	
	static Sprite _cache_Sprite;
	
	/// <summary>
	/// Starts at Vector3.zero, so a player within 0.5 of the origin is not captured on the first
	/// call.
	/// </summary>
	static Vector3 lastPostion;
    static void Screenshot()
    {

        if (!Camera.main)
        {
            return;
        }

        if ((lastPostion - Session.Self.position).magnitude < 0.5f)
        {
            return;
        }
        lastPostion = Session.Self.position;

        // The texture size is fixed at the first capture, for example 1920x1080 with a 16-bit
        // depth buffer.
        if (_renderTexture == null)
        {
			_rect = new Rect(0, 0, Screen.width, Screen.height);
            _renderTexture = new RenderTexture((int)_rect.width, (int)_rect.height, 16);
        }
		
		Camera.main.targetTexture = _renderTexture;
        Camera.main.Render();
		
		// Resetting the target texture makes the camera render to the screen again.
		Camera.main.targetTexture = null;
    }
}
