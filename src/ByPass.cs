/*
 * Dims the renderer's material to mid grey at start. ClickAnim turns it white and schedules the
 * grey reset 65 seconds later.
 */
using UnityEngine;


public class ByPass : MonoBehaviour {
    private Material ObjMaterial;

    private void Start() {
        ObjMaterial = GetComponent<Renderer>().material;
        DefaultSetiing();
    }
    private void DefaultSetiing() {
        if (ObjMaterial) ObjMaterial.color = new Color(0.5f,0.5f ,0.5f,1);
    }
    private void ClickAnim() {
        if (ObjMaterial) ObjMaterial.color = new Color(1,1,1,1);
        Invoke("DefaultSetiing", 65);
    }
    
}
