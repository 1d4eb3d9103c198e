using System;
using Monster.Physics.Bodies;

namespace Monster.Engine
{
    /// <summary>
    /// A body together with a handle to its game object: both read as null once the object has
    /// been recycled, so a stale body is never used.
    /// </summary>
    public struct BodyObjectHandle : IHandle, IEquatable<BodyObjectHandle>
    {
        public static readonly BodyObjectHandle NULL = new BodyObjectHandle(null);

        private readonly Handle handle;
        private readonly Body body;

        public BodyObjectHandle(Body body)
        {
            this.body = body;
            handle = new Handle(body?.userData);
        }

        public GameObject Object => handle.Value;

        public Body Body => handle.Value == null ? null : body;

        public Type ValueType => typeof(GameObject);

        public GameObject BaseValue => handle.Value;

        public bool Equals(BodyObjectHandle other)
        {
            return body == other.body && handle.Equals(other.handle);
        }
    }
}
