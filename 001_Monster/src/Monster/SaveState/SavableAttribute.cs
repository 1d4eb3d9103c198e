using System;

namespace Monster.SaveState
{
    /// <summary>
    /// Marks a class whose state is saved, and how.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SavableAttribute : Attribute
    {
        public readonly SavableType type;

        public SavableAttribute(SavableType type)
        {
            this.type = type;
        }
    }
}
