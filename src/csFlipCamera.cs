using UnityEngine;

public class csFlipCamera : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Matrices are reset first so the mirror scale is applied to a fresh projection each frame
	/// rather than compounding.
	/// </summary>
	void OnPreCull() {
		camera.ResetWorldToCameraMatrix ();
		camera.ResetProjectionMatrix ();
		camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale (new Vector3 (-1, 1, 1));
	}
	
	/// <summary>
	/// The x mirror reverses triangle winding, so backface culling is inverted while this camera
	/// renders and restored afterwards.
	/// </summary>
	void OnPreRender() {
		GL.SetRevertBackfacing (true);
	}
	
	void OnPostRender() {
		GL.SetRevertBackfacing (false);
	}
}
