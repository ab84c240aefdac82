/*
 * Draws a ribbon behind a moving transform. InitTrail builds a mesh of section points with two
 * vertices each. Each Update, at most once per 0.02 seconds, shifts the points one place back and
 * adds a new one at the followed object, turned across the motion as seen from the camera. Reset
 * collapses every point onto one position, so no streak is drawn from an old place. Kill destroys
 * the mesh's object and lets InitTrail build it again. Initialize must come before InitTrail.
 */
using UnityEngine;


namespace JALDETO.ExtremeFootball
{
    class Trail
    {
        /// <summary>
        /// Seconds between point shifts. Leftover time is dropped, so at 60 frames a second the
        /// points move every second frame.
        /// </summary>
        const float updatetime = 0.02f;
        Mesh mesh;

        int[] indices;


        int section;

        float trailHeight;


        float currenttime;

        Material mat;

        GameObject trailObject;

        Transform objectToFollow;


        bool isTrailCreated;

        public void Hide()
        {
            if (trailObject != null)
                trailObject.renderer.enabled = false;
        }

        public void Show()
        {
            if (trailObject != null)
                trailObject.renderer.enabled = true;
        }
        public void Initialize(Transform objectToFollow, int section, float trailHeight, Material mat)
        {
            this.objectToFollow = objectToFollow;
            this.section = section;
            this.trailHeight = trailHeight;
            this.mat = mat;
            currenttime = 0;
        }

        public void InitTrail()
        {
            if (isTrailCreated)
                return;
            isTrailCreated = true;

            trailObject = new GameObject("Trail");
            mesh = new Mesh();
            trailObject.AddComponent<MeshFilter>().mesh = mesh;
            trailObject.AddComponent<MeshRenderer>().material = mat;

            // Two vertices per point along the trail, two triangles between two points.
            vertices = new Vector3[section * 2];
            uvs = new Vector2[section * 2];
            normals = new Vector3[section * 2];
            // section must be at least 2, because u divides by section - 1 and the last normal
            // copies point section - 2.
            indices = new int[(section - 1) * 6];
            for (int i = 0; i < section; i++)
            {
                // u runs from 0 at the newest point to 1 at the oldest, and v is 0 and 1 across
                // the strip. Example: with 10 points, point 3 has u = 3/9.
                uvs[i * 2] = new Vector2(i / (float)(section - 1), 0);
                uvs[i * 2 + 1] = new Vector2(i / (float)(section - 1), 1);
            }
            for (int i = 0; i < section - 1; i++)
            {
                // Segment i uses vertices 2i to 2i+3 in two triangles; for i = 0 these are (0,1,2)
                // and (1,3,2).
                indices[i * 6] = i * 2;
                indices[i * 6 + 1] = i * 2 + 1;
                indices[i * 6 + 2] = i * 2 + 2;
                indices[i * 6 + 3] = i * 2 + 1;
                indices[i * 6 + 4] = i * 2 + 3;
                indices[i * 6 + 5] = i * 2 + 2;
            }
            Reset(objectToFollow.position);
        }

        public void Update(Vector3 CameraLookAt, Vector3 Direction)
        {
            if (!isTrailCreated)
                return;
            currenttime += Time.deltaTime;
            if (currenttime < updatetime)
                return;
            currenttime = 0;
            UpdateTrail(objectToFollow, CameraLookAt, Direction);
        }

        Vector3[] vertices;
        Vector2[] uvs;
        Vector3[] normals;
        /// <summary>
        /// Shifts the points one place back and puts the newest at the followed object; the
        /// strip is as wide as trailHeight, across the direction as seen from the camera.
        /// </summary>
        void UpdateTrail(Transform ObjectToFollow, Vector3 cameraLookAt, Vector3 direction)
        {
            for (int i = section - 1; i > 0; i--)
            {
                vertices[i * 2] = vertices[(i - 1) * 2];
                vertices[i * 2 + 1] = vertices[(i - 1) * 2 + 1];
            }
            // A direction parallel to the camera's look, or zero, gives a zero cross product, so
            // the two newest vertices meet at the object.
            Vector3 across = Vector3.Cross(direction, cameraLookAt).normalized * (trailHeight / 2);
            vertices[0] = ObjectToFollow.position + across;
            vertices[1] = ObjectToFollow.position - across;
            ApplyVertices();
        }

        /// <summary>
        /// Gives the mesh the moved vertices and their normals.
        /// </summary>
        void ApplyVertices()
        {
            CalculateNormals();
            mesh.vertices = vertices;
            mesh.uv = uvs;
            mesh.normals = normals;
            mesh.triangles = indices;
            mesh.RecalculateBounds();
        }

        void CalculateNormals()
        {
            for (int i = 0; i < section - 1; i++)
            {
                // Normal of each segment's first triangle, shared by both vertices of its point;
                // the last point has no segment after it, so it copies the one before.
                Vector3 normal = Vector3.Cross(vertices[i * 2 + 1] - vertices[i * 2], vertices[i * 2 + 2] - vertices[i * 2]).normalized;
                normals[i * 2] = normal;
                normals[i * 2 + 1] = normal;
            }
            normals[(section - 1) * 2] = normals[(section - 2) * 2];
            normals[(section - 1) * 2 + 1] = normals[(section - 2) * 2 + 1];
        }


        public void Reset(Vector3 position)
        {
            // Before InitTrail there is no mesh, so nothing is done.
            if (!isTrailCreated)
                return;
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = position;
            ApplyVertices();
        }

        public void Kill()
        {
            if (trailObject != null)
                Object.Destroy(trailObject);
            trailObject = null;
            // Cleared so that Update and Reset do nothing until InitTrail runs again.
            isTrailCreated = false;
        }
    }
}
