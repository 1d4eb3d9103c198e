/*
 * References to GameObject instances that go stale. Each handle stores the object together with
 * the generation it had when the handle was made. IsValid, Value and BaseValue give the object
 * only while the object's current generation still matches; otherwise IsValid is false and the
 * values are null. Handle<T> does the same for a typed object, and the non-generic handle can also
 * refuse an object that lacks required interface bits.
 */
using System;

namespace Monster.Engine
{
    public struct Handle : IHandle, IEquatable<Handle>
    {
        public static readonly Handle NULL = new Handle(null);
        
        public readonly uint generation;
        public readonly GameObject gameObject;
        
        public bool IsValid => gameObject != null && generation == gameObject.generation;

        public Handle(GameObject gameObject)
        {
            // A null object gets generation 0, so the handle equals NULL.
            if (gameObject != null)
                generation = gameObject.generation;
            else
                generation = 0;
            this.gameObject = gameObject;
        }

        public Handle(GameObject gameObject, uint requiredInterface)
        {
            // Every bit of requiredInterface must be present in interfaces: with requiredInterface
            // 0b0110, interfaces 0b0111 passes, while 0b0101 fails and gives a handle equal to
            // NULL.
            if (gameObject != null && ((gameObject.interfaces & requiredInterface) == requiredInterface))
            {
                this.generation = gameObject.generation;
                this.gameObject = gameObject;
            }
            else
            {
                generation = 0;
                this.gameObject = null;
            }
        }

        public Type ValueType => typeof(GameObject);
        public GameObject BaseValue => Value;
        public GameObject Value => (gameObject != null && generation == gameObject.generation) ? gameObject : null;

        public bool Equals(Handle other)
        {
            // Compares the stored generation and the reference, not current validity, so two
            // handles to one object taken at different generations are unequal; the casts to
            // object compare references directly.
            return other.generation == generation && (object)other.gameObject == (object)gameObject;
        }
    }

    public struct Handle<T> : IHandle, IEquatable<Handle<T>> where T : GameObject
    {
        public static readonly Handle<T> NULL = new Handle<T>(null);
        
        public readonly uint generation;
        public readonly T gameObject;
        public bool IsValid => gameObject != null && generation == gameObject.generation;

        public Handle(T gameObject)
        {
            if (gameObject != null)
                this.generation = gameObject.generation;
            else
                this.generation = 0;
            this.gameObject = gameObject;
        }

        public Type ValueType => typeof(T);
        /// <summary>
        /// Both properties apply the same generation check as IsValid, returning null once the
        /// object's generation has moved on.
        /// </summary>
        public GameObject BaseValue => (gameObject != null && generation == gameObject.generation) ? gameObject : null;
        public T Value => (gameObject != null && generation == gameObject.generation) ? gameObject : null;

        public bool Equals(Handle<T> other)
        {
            return other.generation == generation && (object)other.gameObject == (object)gameObject;
        }
    }
}
