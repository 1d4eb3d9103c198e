/*
 * Assigns integer ids to strings in insertion order. LoadString always appends, and CacheString
 * reuses the id of an equal string added through it. CacheMember stores a member's id on the
 * member in _tmpStrId, with -1 meaning unassigned. Clear leaves those ids set, so
 * ResetCachedMembers must run with it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CarrionJson.Reflection
{
    public class StringCache
    {
        private readonly List<string> stringCache           = new List<string>();
        private readonly List<GettableSettable> members     = new List<GettableSettable>();
        /// <summary>
        /// Tracks only strings added by CacheString. LoadString and CacheMember bypass it, so the
        /// same text can hold two ids.
        /// </summary>
        private readonly Dictionary<string, int> randomStrings = new Dictionary<string, int>();

        public int Count => stringCache.Count;

        public void Clear()
        {
            stringCache.Clear();
            randomStrings.Clear();
        }

        public void ResetCachedMembers()
        {
            for (int i = 0, end = members.Count; i < end; i++)
            {
                members[i]._tmpStrId = -1;
            }
            members.Clear();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int LoadString(string str)
        {
            int index = stringCache.Count;
            stringCache.Add(str);

            return index;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int CacheString(string str)
        {
            int index;
            if (!randomStrings.TryGetValue(str, out index))
            {
                index = stringCache.Count;
                stringCache.Add(str);
                randomStrings.Add(str, index);
            }
            return index;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int CacheMember(GettableSettable member)
        {
            if (member._tmpStrId == -1)
            {
                members.Add(member);
                // Member names are appended without deduplication. For example, with "a" already
                // at id 0 through CacheString, a member named "a" gets id 1.
                member._tmpStrId = LoadString(member.name);
            }

            return member._tmpStrId;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public string GetString(int index)
        {
            // Out-of-range ids, including -1, return an empty string rather than throwing.
            if (index >= 0 && index < stringCache.Count)
            {
                return stringCache[index];
            }

            return "";
        }
    }
}
