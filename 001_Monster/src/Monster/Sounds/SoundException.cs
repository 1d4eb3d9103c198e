/*
 * Exception type for sound errors that carries only a message.
 */
using System;

namespace Monster.Sounds {
    public class SoundException : Exception {
        public SoundException(string msg) : base(msg) {}
    }
}
