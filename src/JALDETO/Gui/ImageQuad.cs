using UnityEngine;
using JALDETO.Gui;

namespace JALDETO.Gui
{
    /// <summary>
    /// Helper class that makes sure all GUI objects have the right mesh resolution (2 vertices per axis).
    /// Makes sure they get the right mesh for collision detection and that all GUI objects
    /// get the same mesh for rendering (because of relative scaling in the collider).
    /// </summary>
	class ImageQuad 
	{
		private IGuiObject parent;
		private Mesh mesh;
	
		public Mesh Mesh
		{
			get { return this.mesh; }
		}

		public ImageQuad(IGuiObject parent)
		{			
			this.parent = parent;
		}

		/// <summary>
		/// Initializes the mesh to display the image.
		/// Needed the first time that a GUI object gets initialized.
		/// </summary>
		/// <param name='rect'>
		/// Target dimensions
		/// </param>
		public void InitializeNewMesh(Rect rect)
		{
			this.mesh = new Mesh();
			this.mesh.vertices = new Vector3[]
			{
				new Vector3(0, 0, 0),
				new Vector3(0, rect.height, 0),
				new Vector3(rect.width, rect.height, 0),
				new Vector3(rect.width, 0, 0)
			};
			
			// Normals
			this.mesh.normals = new Vector3[]{Vector3.back, Vector3.back, Vector3.back, Vector3.back};
			
			// Texture mapping
			this.mesh.uv = new Vector2[]
			{
				new Vector2(0, 1),
				new Vector2(0, 0),
				new Vector2(1, 0),
				new Vector2(1, 1),
			};
			
			// Definition of mesh faces
			this.mesh.triangles = new int[]{0, 1, 2, 0, 2, 3};
		}

		/// <summary>
		/// Initializes the mesh to display the image.
		/// Needed the first time that a GUI object gets initialized.
		/// ATTENTION: Must be called AFTER InitializeNewMesh.
		/// </summary>
		/// <param name='mesh'>
		/// Existing quad mesh
		/// </param>
		/// <param name='rect'>
		/// Target dimensions.
		/// </param>
		public void InitializeExistingMesh(Mesh mesh, Rect rect)
		{
			Vector3[] vertices = mesh.vertices;
			
			vertices[0] = new Vector3(0, 0, 0);
			vertices[1] = new Vector3(0, rect.height, 0);
			vertices[2] = new Vector3(rect.width, rect.height, 0);
			vertices[3] = new Vector3(rect.width, 0, 0);
			
			mesh.vertices = vertices;
		}
		
		/// <summary>
		/// Resets the mesh size according to image dimensions.
		/// </summary>
		/// <param name='width'>
		/// Target width.
		/// </param>
		/// <param name='height'>
		/// Target height.
		/// </param>
		public void ResetMesh(float width, float height)
		{
			Vector3[] vertices = this.mesh.vertices;
						
			vertices[0] = new Vector3(0, 0, 0);
			vertices[1] = new Vector3(0, height, 0);
			vertices[2] = new Vector3(width, height, 0);
			vertices[3] = new Vector3(width, 0, 0);

            this.mesh.vertices = vertices;
		}
	}
}
