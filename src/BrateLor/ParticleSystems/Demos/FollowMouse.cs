/*
 * Eases the object toward the world point under the mouse cursor, a fixed distance in front of the
 * main camera, every frame.
 */
using UnityEngine;

namespace BrateLor.ParticleSystems.Demos
{
    public class FollowMouse : MonoBehaviour
    {
        public bool ignoreTimeScale;

        public float speed = 8.0f;

        public float distanceFromCamera = 5.0f;

        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            Vector3 mousePosition = Input.mousePosition;

            // ScreenToWorldPoint takes z as the distance from the camera.
            mousePosition.z = distanceFromCamera;

            Vector3 point = Camera.main.ScreenToWorldPoint(mousePosition);

            float deltaTime = !ignoreTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;

            // The step is frame-rate independent: with speed 8 and a 1/60 s frame, the object
            // covers about 12.5% of the remaining gap.
            Vector3 lerp = Vector3.Lerp(transform.position, point, 1f - Mathf.Exp(-speed * deltaTime));

            transform.position = lerp;
        }

        void LateUpdate()
        {
            
        }
    }
}
