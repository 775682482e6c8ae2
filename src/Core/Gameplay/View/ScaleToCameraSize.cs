/*
 * Stretches this object's x and y scale to the size of the orthographic camera's view, by default
 * at Start, leaving z unchanged.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    public class ScaleToCameraSize : MonoBehaviour
    {
        [SerializeField]
        private Camera targetCamera;
        [SerializeField]
        private bool autoScaleAtStart=true;
        public void Start ()
        {
            if(autoScaleAtStart)
            {
                Scale ();
            }
        }
        public void Scale ()
        {
            var height = targetCamera.orthographicSize * 2.0f;
            // An orthographic size of 5 and an aspect of 16/9 give a height of 10 and a width of
            // about 17.78.
            var width = targetCamera.aspect * height;
            Vector3 localScale = transform.localScale;
            localScale.x=width;
            localScale.y=height;
            transform.localScale = localScale;
        }
    }
}
