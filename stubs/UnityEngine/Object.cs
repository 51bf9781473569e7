// Stand-in for Unity's UnityEngine.Object: a named object that the frame runner (Engine.cs) can
// instantiate and destroy. A destroyed object compares equal to null, as it does in Unity.
#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        static int lastId;

        public string name;
        internal int id = ++lastId;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // Unity's error when a destroyed object is still used.
        internal void CheckAlive()
        {
            if (destroyed)
            {
                // Unity throws MissingReferenceException here; this stub throws
                // InvalidOperationException with the same message.
                throw new System.InvalidOperationException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
            }
        }

        internal void NewId()
        {
            id = ++lastId;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Copy(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Copy(original, position, rotation);
        }

        static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone();
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            Engine.Wake(copy);
            if (original is GameObject)
            {
                return copy as T;
            }
            return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
