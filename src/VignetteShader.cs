/*
 * Post-process component that draws the camera image through curShader, passing VignettePower on
 * every frame; with no shader the image is copied unchanged.
 */
using UnityEngine;

[ExecuteInEditMode]
public class VignetteShader : MonoBehaviour
{
    public Shader curShader;

    /// <summary>
    /// Sent to the shader as _VignettePower on every render, so Inspector edits show at once.
    /// </summary>
    public float VignettePower = 0.3f;

    private Material curMaterial;

    Material material
    {
        get
        {
            if (curMaterial == null)
            {
                // Built on the first render and destroyed in OnDisable, so a re-enabled component
                // gets a fresh material.
                curMaterial = new Material(curShader);
            }
            return curMaterial;
        }
    }

    void Start()
    {
        // Without a shader the vignette stays off.
        if (curShader == null)
        {
            enabled = false;
        }
    }
    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    { 
        if (curShader != null)
        {
            material.SetFloat("_VignettePower", VignettePower);
            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

    private void Update()
    {

    }
    private void OnDisable()
    {
        if (curMaterial)
        {
            DestroyImmediate(curMaterial);
        }
    }
}
