/*
 * GerstnerDisplace inherits the keyword toggling of Displace unchanged. MeshContainer copies a
 * mesh's vertices and normals into arrays for editing, and Update writes them back.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(WaterBase))]
    public class GerstnerDisplace : Displace
    {
    }

    public class MeshContainer
    {
        public Mesh mesh;
        public Vector3[] vertices;
        public Vector3[] normals;

        public MeshContainer(Mesh m)
        {
            mesh = m;
            vertices = m.vertices;
            normals = m.normals;
        }

        public void Update()
        {
            // Mesh.vertices and Mesh.normals return copies, so edits to the arrays reach the mesh
            // only through these assignments.
            mesh.vertices = vertices;
            mesh.normals = normals;
        }
    }
}
