using UnityEngine;

namespace Stuff
{
    public static class InstantiateUtilities
    {
        /// <summary>
        /// A copy of the object and its children that keeps only their look: placed where the
        /// source is, under the same parent, with a renderer holding a copy of each material and
        /// no other component.
        /// </summary>
        public static GameObject CopyObjectAsMeshRenderer(GameObject source)
        {
            return Copy(source, source.transform.parent);
        }

        private static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name);
            copy.layer = source.layer;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.renderer != null)
            {
                copy.AddComponent<MeshRenderer>().material = new Material(source.renderer.material);
            }
            int children = source.transform.childCount;
            for (int i = 0; i < children; i++)
            {
                Copy(source.transform.GetChild(i).gameObject, copy.transform);
            }
            return copy;
        }
    }
}
