// Stands in for the Unity engine: a material holding the colours, vectors and textures set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, object> props = new Dictionary<string, object>();

        public int renderQueue = 2000;

        public Material() { objName = "Material"; }

        public Material(Material source)
        {
            objName = source.objName;
            renderQueue = source.renderQueue;
            props = new Dictionary<string, object>(source.props);
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { props["_MainTex"] = value; }
        }

        public void SetColor(string propertyName, Color value) { props[propertyName] = value; }

        public void SetVector(string propertyName, Vector4 value) { props[propertyName] = value; }

        public Texture GetTexture(string propertyName)
        {
            object v;
            return props.TryGetValue(propertyName, out v) ? v as Texture : null;
        }

        /// <summary>
        /// The scale is stored under its own key, but nothing here reads it back or applies it.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 scale) { props[propertyName + "_ST_scale"] = scale; }
    }
}
