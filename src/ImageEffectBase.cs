/*
 * Base for camera image effects: Start disables the component when effects or the shader are
 * unsupported, and the material is built lazily from the shader.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	private Material m_Material;
	protected virtual void Start ()
	{
		if(!SystemInfo.supportsImageEffects) 
		{
			enabled = false;
			return;
		}  
		if(!shader || !shader.isSupported)
			enabled = false;
	}
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
				// Hidden and not saved, so OnDisable must destroy it.
				m_Material.hideFlags = HideFlags.HideAndDontSave;}

			return m_Material;
		}
	}

	protected virtual void OnDisable() {
		if( m_Material ) {
			DestroyImmediate( m_Material );
		}
	}
}
