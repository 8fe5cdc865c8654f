// Stand-in for UnityEngine's sound, particle and camera components: state only, nothing is played
// or drawn.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop here, unlike Unity, where it turns false once the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour {
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;
		public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.identity; }
		public void ResetWorldToCameraMatrix() { }
	}

	public static class GL {
		public static bool revertBackfacing { get; private set; }
		public static void SetRevertBackfacing(bool revertBackFaces) { revertBackfacing = revertBackFaces; }
	}
}
