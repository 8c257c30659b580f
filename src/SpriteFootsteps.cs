/*
 * Serializable inspector records: one pairs a texture with a surface index, and the other names a
 * surface with its footstep clips.
 */
using UnityEngine;

[System.Serializable]
public struct RegisteredMaterial {
		public Texture texture;
		public int surfaceIndex;
}

[System.Serializable]
public struct SurfaceDefinition {
		public string name;
		public AudioClip[] footsteps;
}
