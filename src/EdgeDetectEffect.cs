using UnityEngine;
using UnityStandardAssets.ImageEffects;


[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase
{
    public float threshold = 0.2f;

    // Called by the camera to apply the image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination) {			
		// The shader receives the threshold squared, so 0.2 becomes 0.04; "_Treshold" must match
		// the shader's property name.
		material.SetFloat("_Treshold", threshold * threshold);

        Graphics.Blit (source, destination, material);
    }
}
