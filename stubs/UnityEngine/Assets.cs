// Stand-in for the game engine (UnityEngine): assets. Art (sprites, textures, materials, shaders,
// fonts) is not written: such an asset is a blank placeholder that carries its name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Shader : Object
    {
    }

    public class Font : Object
    {
    }
}
