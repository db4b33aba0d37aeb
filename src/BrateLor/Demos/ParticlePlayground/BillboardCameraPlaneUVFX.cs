using UnityEngine;

namespace BrateLor.Demos.ParticlePlayground
{
    public class BillboardCameraPlaneUVFX : MonoBehaviour
    {
        Transform cameraTransform;

        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {
            // Needs a camera tagged MainCamera to exist by Start.
            cameraTransform = Camera.main.transform;
        }

        // Update is called once per frame
        void Update()
        {

        }

        void LateUpdate()
        {
            // Runs in LateUpdate, so this frame's camera movement is already applied. Facing
            // opposite the camera's forward keeps the quad parallel to the camera plane.
            transform.forward = -cameraTransform.forward;
        }
    }
}
