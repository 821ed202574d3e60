// Stand-in for the game engine (UnityEngine.UI): Image and RawImage, graphics that show a sprite or
// a texture. They keep the values set on them.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite imageSprite;
        Sprite imageOverrideSprite;

        public Sprite sprite { get { return imageSprite; } set { imageSprite = value; } }

        /// <summary>Shown instead of sprite while set; reads back as sprite when not set.</summary>
        public Sprite overrideSprite
        {
            get { return imageOverrideSprite != null ? imageOverrideSprite : imageSprite; }
            set { imageOverrideSprite = value; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture rawTexture;

        public Texture texture { get { return rawTexture; } set { rawTexture = value; } }
    }
}
