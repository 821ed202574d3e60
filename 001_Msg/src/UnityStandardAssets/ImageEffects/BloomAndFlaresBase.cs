/*
 * Bloom blend modes with explicit values, and an Auto/On/Off HDR switch.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }

    public enum HDRBloomMode
    {
        Auto,
        On,
        Off,
    }
}
