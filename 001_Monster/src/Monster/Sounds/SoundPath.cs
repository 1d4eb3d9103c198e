/*
 * Holds an event path as the byte encoding FMOD calls take, encoded once at construction and
 * reused by parameter calls. Equality compares those bytes, while the hash comes from the source
 * string. The implicit conversion from string builds and encodes a new instance on every use.
 */
using System;
using FMOD;

namespace Monster.Sounds {
    public class SoundPath : IEquatable<SoundPath> {
        public readonly byte[] str;
        readonly int hash;

        public SoundPath(string src) {
            str = FMOD.StringHelper.EncodeStr(src);
            this.hash = src.GetHashCode();
        }

        public bool Equals(SoundPath other) {
            if(other == null) {
                return false;
            }
            if(other.str.Length != str.Length) {
                return false;
            }
            for(int i = 0; i < str.Length; i++) {
                if(str[i] != other.str[i]) {
                    return false;
                }
            }
            return true;
        }
        public override bool Equals(object obj) {
            if(!(obj is SoundPath other)) {
                return false;
            }
            return Equals(other);
        }
        public override int GetHashCode() {
            return hash;
        }

        static public implicit operator SoundPath(string src) {
            return new SoundPath(src);
        }
    }
}
