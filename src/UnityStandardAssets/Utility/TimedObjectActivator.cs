/*
 * Schedules timed actions from a list filled in the inspector. On Awake, each entry starts a
 * coroutine that waits its delay in seconds, then activates or deactivates its target or reloads
 * the current level. Destroy entries use Unity's own delayed Destroy instead.
 */
using System.Collections;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : UnityEngine.MonoBehaviour
    {
        [System.Serializable]
        public class Entry
        {
            public UnityEngine.GameObject target;
            public Action action;
            public float delay;
        }

        [System.Serializable]
        public class Entries
        {
            public Entry[] entries;
        }


        /// <summary>
        /// Call has no case in Awake, so such entries start nothing.
        /// </summary>
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call
        }

        public Entries entries = new Entries();


        // Use this for initialization
        private void Awake()
        {
            // Every entry is scheduled at once and independently, so delays count from Awake
            // rather than from the previous entry: delays 1 and 3 fire at 1 and 3 seconds, not at
            // 1 and 4.
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        {
                            StartCoroutine(Activate(entry));
                            break;
                        }
                    case Action.Deactivate:
                        {
                            StartCoroutine(Deactivate(entry));
                            break;
                        }
                    case Action.Destroy:
                        {
                            Destroy(entry.target, entry.delay);
                            break;
                        }
                    case Action.ReloadLevel:
                        {
                            StartCoroutine(ReloadLevel(entry));
                            break;
                        }
                }
            }
        }


        private IEnumerator Activate(Entry entry)
        {
            // WaitForSeconds uses scaled time, so a timeScale of 0 holds these actions back.
            yield return new UnityEngine.WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            yield return new UnityEngine.WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }


        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new UnityEngine.WaitForSeconds(entry.delay);
            // Reloads whichever level is loaded when the delay ends.
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
        }
    }
}
