/*
 * Pairs two values of any types in read-only fields set at construction.
 */
namespace CarrionJson {
    public struct ValueTuple<S, T>(S item1, T item2) {
        public readonly S Item1 = item1;
        public readonly T Item2 = item2;
    }
}
