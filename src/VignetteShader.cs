using UnityEngine;

/// <summary>
/// ExecuteInEditMode lets OnRenderImage apply the vignette in the editor as well as in play mode.
/// </summary>
[ExecuteInEditMode]
public class VignetteShader : MonoBehaviour
{
    public Shader curShader;

    /// <summary>
    /// A value saved in the scene or prefab overrides this 0.3 initializer.
    /// </summary>
    public float VignettePower = 0.3f;

    private Material curMaterial;

    Material material
    {
        get
        {
            return default;
        }
    }

    void Start()
    {

    }
    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    { 
       
    }

    private void Update()
    {

    }
    private void OnDisable()
    {

    }
}
