using UnityEngine;


namespace JALDETO.ExtremeFootball
{
    class Trail
    {
        /// <summary>
        /// The trail geometry is rebuilt at most once every 0.02 seconds, not every frame.
        /// </summary>
        const float updatetime = 0.02f;
        Mesh mesh;

        int[] indices;


        /// <summary>
        /// The number of segments along the trail, which sets the vertex and index counts.
        /// </summary>
        int section;

        float trailHeight;


        float currenttime;

        Material mat;

        GameObject trailObject;

        Transform objectToFollow;


        /// <summary>
        /// Guards against building the mesh twice, and against Update running before InitTrail.
        /// </summary>
        bool isTrailCreated;

        public void Hide()
        {
        }

        public void Show()
        {
        }
        public void Initialize(Transform objectToFollow, int section, float trailHeight, Material mat)
        {
        }

        public void InitTrail()
        {
        }

        public void Update(Vector3 CameraLookAt, Vector3 Direction)
        {
        }

        Vector3[] vertices;
        Vector2[] uvs;
        Vector3[] normals;
        void UpdateTrail(Transform ObjectToFollow, Vector3 cameraLookAt, Vector3 direction)
        {
        }

        void CalculateNOrmals()
        {
        }


        /// <summary>
        /// Moves every trail point onto the position given so that no streak follows a reset ball.
        /// </summary>
        public void Reset(Vector3 position)
        {
        }

        public void Kill()
        {
        }
    }
}
