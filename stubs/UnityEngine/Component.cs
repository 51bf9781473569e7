// Stand-in for Unity's Component, MonoBehaviour and Transform. Messages such as Awake, Start and
// Update are found by name and called by the frame runner in Engine.cs.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// A shallow copy: reference fields keep pointing at the originals, whereas Unity's
        /// Instantiate remaps references inside the copied object to the copies.
        /// </summary>
        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.NewId();
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.awoken = false;
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }
    }
}
