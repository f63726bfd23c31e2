/*
 * Destroys its own GameObject m_TimeOut seconds after Awake, optionally detaching its children
 * first.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectDestructor : MonoBehaviour
    {
        [SerializeField]
        private float m_TimeOut = 1.0f;
        [SerializeField]
        private bool m_DetachChildren = false;


        private void Awake()
        {
            Invoke("DestroyNow", m_TimeOut);
        }


        private void DestroyNow()
        {
            if (m_DetachChildren)
            {
                // Detached children become root objects and so outlive the destroyed parent.
                transform.DetachChildren();
            }
            DestroyObject(gameObject);
        }
    }
}
