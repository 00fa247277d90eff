/*
 * Transform helpers. One stretches x scale to the renderer texture's aspect ratio. One finds a
 * center point over a child hierarchy. One moves a parent onto that center while its children keep
 * their world positions.
 */
using UnityEngine;

namespace PRIDALIN{
    public static class TransformExtension {

        public static void PixelPerfectScale(this Transform transform) {
            // Only x is scaled, by width/height. For example, a 256x128 texture with x scale 1
            // gives x scale 2. The cast expects the shared material's main texture to be a
            // Texture2D.
            Texture2D texture = (Texture2D)transform.GetComponent<Renderer>().sharedMaterial.mainTexture;
            float ratio = (float)texture.width / (float)texture.height;
            Vector3 curScale = transform.localScale;
            curScale.x *= ratio;
            transform.localScale = curScale;
        }

        /// <summary>
        /// Averages over direct children. A leaf adds its world position, and a child with children
        /// adds its own recursive center, so each direct child weighs the same whatever the size of
        /// its subtree. With no children it returns this transform's position.
        /// </summary>
        public static Vector3 GetCenterPositionOfAllChild(this Transform transform) {

            Vector3 positions = Vector3.zero;
            int childCount = transform.childCount;
            int totalChild = 0;
            for (int i = 0; i < childCount; i++) {
                Transform child = transform.GetChild(i);
                if (child.childCount == 0) {
                    positions += child.position;
                }
                else {
                    positions += GetCenterPositionOfAllChild(child);
                }
                totalChild++;
            }
            if (childCount > 0) {
                return positions / totalChild;
            }
            else {
                return transform.position;
            }
        }

        public static void CenterOnChildren(this Transform transform) {
            Vector3 positions = transform.GetCenterPositionOfAllChild();
       
            // Children are collected first because unparenting them below changes childCount and
            // the indices.
            Transform[] children = new Transform[transform.childCount];
            for(int i = 0; i < transform.childCount; i++) {
                children[i] = transform.GetChild(i);
            }
            
            for (int i = 0; i < children.Length; i++) {
                // The parent setter keeps world positions, so detaching, moving the parent and
                // reattaching leaves the children where they are in the world.
                children[i].parent = null;
            }

            transform.position = positions;

            for (int i = 0; i < children.Length; i++) {
                children[i].parent = transform;
            }

            children = null;

            System.GC.Collect();

        }

    }
}
