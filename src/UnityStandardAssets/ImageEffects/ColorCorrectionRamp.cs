/*
 * Sends the assigned ramp texture to the effect material as _RampTex and then blits the camera
 * image through that material, once per rendered frame.
 */
using UnityEngine;


namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
	public class ColorCorrectionRamp : ImageEffectBase
	{
		public Texture textureRamp;
		
		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination) {			
			material.SetTexture ("_RampTex", textureRamp);
			
			Graphics.Blit (source, destination, material);
		}
	}
}
