/*
 * Packs a foreground and background colour into one char: fg 8, bg 0 gives 0xE080.
 */
using System;

namespace Monster.GameConsole
{
    public static class ConColor
    {
        public const byte prefix = 0xE0;

        public static char Get(ConsoleColor fg, ConsoleColor bg = ConsoleColor.Black) => Get((int)fg, (int)bg);
        public static char Get(int fg, int bg) => (char)(0xE000 + ((fg << 4) + bg));
    }
}
