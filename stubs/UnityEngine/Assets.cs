// Stand-in for the game engine (UnityEngine): assets. Art (sprites, textures, materials, shaders,
// clips) is not written: such an asset is a blank placeholder that carries its name.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    /// <summary>A material keeps the values set on it, by property name; its shader draws nothing.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        int queue = -1;

        public Material(Shader shader) { name = (object)shader != null ? shader.name : string.Empty; }

        internal Material() { }

        /// <summary>A copy with its own values, as Renderer.material makes.</summary>
        internal Material(Material source)
        {
            queue = source.queue;
            foreach (var pair in source.properties) properties[pair.Key] = pair.Value;
            name = source.name + " (Instance)";
        }

        /// <summary>-1 until set: then the shader's queue, which for a blank shader is the geometry queue.</summary>
        public int renderQueue
        {
            get { return queue >= 0 ? queue : 2000; }
            set { queue = value; }
        }

        public Texture mainTexture
        {
            get { return Get<Texture>("_MainTex"); }
            set { properties["_MainTex"] = value; }
        }

        T Get<T>(string propertyName)
        {
            return properties.TryGetValue(propertyName, out object value) && value is T t ? t : default(T);
        }

        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }

        public void SetVector(string propertyName, Vector4 vector) { properties[propertyName] = vector; }

        public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }

        public Color GetColor(string propertyName) { return Get<Color>(propertyName); }

        public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }

        /// <summary>Tags come from the shader's source, which a blank shader has none of.</summary>
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return defaultValue; }
    }

    public class Shader : Object
    {
        public bool isSupported { get { return true; } }
    }

    /// <summary>A text file of a bundle folder.</summary>
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        public string text
        {
            get
            {
                int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, bom, data.Length - bom);
            }
        }
    }

    /// <summary>A blank clip: no samples, so it lasts no time.</summary>
    public class AudioClip : Object
    {
        public float length { get { return 0f; } }
    }

    public class AnimationClip : Object
    {
        public WrapMode wrapMode { get; set; }
    }

    /// <summary>A blank controller: no states, no clips.</summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
    }

    /// <summary>
    /// The blank placeholders that stand for engine art. A prefab is a GameObject outside the
    /// scene with a RectTransform (the game loads UI prefabs most) and a SpriteRenderer holding a
    /// blank sprite of the same name (the game keeps its sprites as such prefabs).
    /// </summary>
    internal static class Placeholders
    {
        internal static Object Create(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                GameObject prefab = GameObject.CreateAsset(name);
                prefab.AddComponent<RectTransform>();
                prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
                return prefab;
            }
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
