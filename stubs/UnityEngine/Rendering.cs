// Stand-in for the Unity engine: the scene's render settings (fog colour), layer masks, lightmap
// data and materials, as the uScript graph and nodes use them.
namespace UnityEngine
{
    public static partial class RenderSettings
    {
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public partial struct LayerMask
    {
        public int value { get; set; }
    }

    /// <summary>The far (or only) and near lightmap textures of one lightmap slot.</summary>
    public partial class LightmapData
    {
        public Texture2D lightmapFar;
        public Texture2D lightmapNear;
    }

    public partial class Material : Object { }
}
