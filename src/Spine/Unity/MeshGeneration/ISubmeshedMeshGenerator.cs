using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;

namespace Spine.Unity.MeshGeneration {
	/// <summary>
	/// Splits a skeleton's mesh into submeshes at the separator slots, in two steps: build an
	/// instruction, then build the meshes from it.
	/// </summary>
	public interface ISubmeshedMeshGenerator {
		
		/// <summary>
		/// Create a generation instruction based on Skeleton  that is used to generate Mesh data.
		/// </summary>
		SubmeshedMeshInstruction GenerateInstruction(Skeleton skeleton);
		
		/// <summary>
		/// Create a list of multiple meshes based on a generation instruction.
		/// </summary>
		MeshAndMaterials GenerateMesh(SubmeshedMeshInstruction wholeMeshInstruction);
		

		/// <summary>List of separator slots that defines separation of each mesh.</summary>
		List<Slot> Separators { get; }
		
	}

	/// <summary>
	/// Builds meshes from a list of submesh instructions.
	/// </summary>
	public interface ISubmeshSetMeshGenerator {
		/// <summary>
		/// Only the instructions from startSubmesh to endSubmesh are turned into meshes.
		/// </summary>
		MeshAndMaterials GenerateMesh(ExposedList<SubmeshInstruction> instructions, int startSubmesh, int endSubmesh);
		/// <summary>
		/// Whether normals are generated for the meshes.
		/// </summary>
		bool GenerateNormals { get; set; }
	}
}
