/*
 * Shows screen overlay effects under a shared lens root, keyed by the instance ID of the
 * RectTransform passed in. Direct children of the root are registered and hidden in Awake. Other
 * effects are copied on first play and reused afterwards, and a tint color is stored for other
 * components to read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay
{
    public class LensEffectService : MonoBehaviour,ILensEffectService
    {
        [SerializeField]
        private RectTransform lensEffectTransform;
        [SerializeField]
        private Color color=new Color(0,0,0,0);

        private Dictionary<int, RectTransform> rectransformsDictionary=new Dictionary<int, RectTransform>();
        
        public Color TintColor {
            get {
                return color;
            }
            set {
                color=value;
            }
        }

        public void PlayEffect (RectTransform rectTrasnform)
        {
            var referenceID=rectTrasnform.GetInstanceID();
            RectTransform effectTransform;
            if(rectransformsDictionary.TryGetValue(referenceID,out effectTransform))
            {
                // Turning the object off and on restarts it, even when it is already showing.
                effectTransform.gameObject.SetActive(false);
                effectTransform.gameObject.SetActive(true);
            }
            else
            {
                effectTransform=Instantiate(rectTrasnform);
                // Passing false keeps the copy's own local layout under the lens root.
                effectTransform.SetParent(lensEffectTransform,false);
                rectransformsDictionary.Add(referenceID,effectTransform);
                effectTransform.gameObject.SetActive(false);
                effectTransform.gameObject.SetActive(true);
            }
            
        }
        public void ForceStopEffect (RectTransform rectTrasnform)
        {
            // The key must have been registered by Awake or by an earlier PlayEffect call, or the
            // dictionary lookup throws.
            var effectTransform=rectransformsDictionary[rectTrasnform.GetInstanceID()];
            effectTransform.gameObject.SetActive(false);
        }
        public void Awake()
        {
            GetPersistentRectransforms();
        }

        private void GetPersistentRectransforms ()
        {
            RectTransform[] persistentRectransforms=lensEffectTransform.GetComponentsInChildren<RectTransform>(true);
            foreach(var persistentRectransfrom in persistentRectransforms)
            {
                // Only direct children are registered; deeper descendants are skipped.
                if(persistentRectransfrom.parent!=lensEffectTransform)
                {
                    continue;
                }
                rectransformsDictionary.Add(persistentRectransfrom.GetInstanceID(),persistentRectransfrom);
                persistentRectransfrom.gameObject.SetActive(false);
            }
        }
    }
}
