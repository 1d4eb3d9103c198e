/*
 * Holds one shared, read-only comparer instance per type, so callers can reuse them instead of
 * allocating. Each comparer subclasses Comparer<T>. All but one pass the work to the type's own
 * CompareTo. The key-combination comparer orders by element count first, then by the first
 * differing element.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Monster.Engine.Input;
using Monster.Graphics;

namespace Monster.Engine {
    public static class Comparers {
        public static readonly DefaultFloatComparer floatComparer = new DefaultFloatComparer();
        public static readonly DefaultDoubleComparer doubleComparer = new DefaultDoubleComparer();
        public static readonly DefaultIntComparer intComparer = new DefaultIntComparer();
        public static readonly DefaultBoolComparer boolComparer = new DefaultBoolComparer();
        public static readonly DefaultStringComparer stringComparer = new DefaultStringComparer();
        public static readonly DefaultDisplayResolutionComparer displayResolutionComparer = new DefaultDisplayResolutionComparer();
        public static readonly DefaultKeyCombinationValueComparer keyCombinationValueComparer = new DefaultKeyCombinationValueComparer();


        public class DefaultFloatComparer : Comparer<float> {


            public override int Compare(float x, float y) {
                // float.CompareTo places NaN below every other value and treats two NaNs as equal,
                // so sorting stays consistent even with NaN present.
                return x.CompareTo(y);
            }


        }

        public class DefaultDoubleComparer : Comparer<double> {


            public override int Compare(double x, double y) {
                return x.CompareTo(y);
            }


        }

        public class DefaultIntComparer : Comparer<int> {


            public override int Compare(int x, int y) {
                return x.CompareTo(y);
            }


        }

        public class DefaultBoolComparer : Comparer<bool> {


            public override int Compare(bool x, bool y) {
                return x.CompareTo(y);
            }


        }

        public class DefaultStringComparer : Comparer<string> {


            public override int Compare(string x, string y) {
                // string.CompareTo compares using the current culture, and a null x throws
                // NullReferenceException before any comparison.
                return x.CompareTo(y);
            }


        }

        public class DefaultDisplayResolutionComparer : Comparer<DisplayResolution> {


            public override int Compare(DisplayResolution x, DisplayResolution y) {
                return x.CompareTo(y);
            }


        }

        public class DefaultKeyCombinationValueComparer : Comparer<KeyCombinationValue> {


            public override int Compare(KeyCombinationValue x, KeyCombinationValue y) {
                // A shorter combination always sorts first, whatever its contents; for example,
                // count 1 against count 2 returns a negative value.
                if (x.count != y.count) return x.count.CompareTo(y.count);
                for (int i = 0; i < x.count; i++)
                    if (x[i] != y[i]) return (int)x[i] - (int)y[i];
                // Equal counts and equal elements at every index mean the two combinations are the
                // same.
                return 0;
            }


        }
    }
}
