/*
 * Base component for camera image effects that copies a source render texture into a destination
 * through a material built from a shader. The material and the camera are each created or fetched
 * on first access and then cached. The shader must be set before the material is first read,
 * because the material is built from it once and reused. Disabling the component destroys the
 * material.
 */
using System;
using UnityEngine;

namespace BrateLor
{
    namespace Shaders.ImageEffects
    {
        [Serializable]
        [ExecuteInEditMode]
        public class IEBase : MonoBehaviour
        {
            protected Material material
            {
                get
                {
                    if (!_material)
                    {
                        _material = new Material(shader);
                        // HideAndDontSave keeps the material out of the scene and hierarchy, so
                        // OnDisable has to destroy it explicitly.
                        _material.hideFlags = HideFlags.HideAndDontSave;
                    }

                    return _material;
                }
            }
            protected Shader shader
            {
                get; set;
            }
            protected Camera camera
            {
                get
                {
                    if (!_camera)
                    {
                        _camera = GetComponent<Camera>();
                    }

                    return _camera;
                }
            }

            private Material _material;
            private Camera _camera;

            void Awake()
            {
            }
            void Start()
            {
            }

            void Update()
            {

            }

            void OnRenderImage(RenderTexture source, RenderTexture destination)
            {
            }

            protected void blit(RenderTexture source, RenderTexture destination)
            {
                Graphics.Blit(source, destination, material);
            }

            void OnDisable()
            {
                if (_material)
                {
                    DestroyImmediate(_material);
                }
            }

        }
    }
}
