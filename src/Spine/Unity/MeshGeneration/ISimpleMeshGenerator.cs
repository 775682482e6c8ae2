using UnityEngine;

namespace Spine.Unity.MeshGeneration {
	
	/// <summary>
	/// Describes a class that handles mesh generation. You can implement your own style of
	/// mesh generation.
	/// </summary>
	public interface ISimpleMeshGenerator {
		
		/// <summary>The current scale used when ISimpleMeshGenerator generates meshes.
		/// If you are using Skeleton Renderer, you should set this to 
		/// SkeletonRenderer.MeshScale when setting this generator.</summary>
		float Scale { set; }

		/// <summary>
		/// Generate a mesh from a Skeleton.  You should override this method to create a
		/// class that generates meshes in a certain way.
		/// </summary>
		Mesh GenerateMesh (Skeleton skeleton);
		
		/// <summary> The last generated mesh. </summary>
		Mesh LastGeneratedMesh { get; }
	}
}
