/*
 * Mesh generator contracts for Spine skeletons in Unity. One builds a mesh directly from a
 * skeleton, one builds a mesh and materials from a range of submesh instructions, and one first
 * derives a whole-mesh instruction from a skeleton and then builds from it.
 */
using System.Collections.Generic;

namespace Spine.Unity.MeshGeneration
{
    public interface ISimpleMeshGenerator
    {
        float Scale { set; }
        UnityEngine.Mesh GenerateMesh(Skeleton skeleton);
        UnityEngine.Mesh LastGeneratedMesh { get; }
    }

    public interface ISubmeshSetMeshGenerator
    {
        MeshAndMaterials GenerateMesh(ExposedList<SubmeshInstruction> instructions, int startSubmesh, int endSubmesh);
        bool GenerateNormals { get; set; }
    }

    public interface ISubmeshedMeshGenerator
    {
        SubmeshedMeshInstruction GenerateInstruction(Skeleton skeleton);
        MeshAndMaterials GenerateMesh(SubmeshedMeshInstruction wholeMeshInstruction);
        List<Slot> Separators { get; }
    }
}
