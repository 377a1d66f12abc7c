using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the material also shows outside play mode.
/// </summary>
[ExecuteInEditMode]
public class SimpleBlit : MonoBehaviour {

// My custom transition/shader/whatever material
public Material TransitionMaterial;

// OnRenderImage is called after all rendering is complete to render image.
void OnRenderImage(RenderTexture src, RenderTexture dst) {

    // blit the result to the screen
    if (TransitionMaterial != null)
        Graphics.Blit (src, dst, TransitionMaterial);

}

}
