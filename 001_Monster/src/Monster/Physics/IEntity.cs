/*
 * Contract for types exposing DynamicIndex, Activate, Deactivate and RemoveFromDynamic, typed by
 * T.
 */
namespace Monster.Physics
{
    public interface IEntity<T>
    {
        int DynamicIndex { get; }

        void Activate();

        void Deactivate();

        void RemoveFromDynamic(T last);
    }
}
