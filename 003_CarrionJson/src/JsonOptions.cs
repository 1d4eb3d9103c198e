/*
 * Combinable bit flags, each a distinct power of two.
 */
using System;

namespace CarrionJson
{
    [Flags]
    public enum JsonOptions
    {
        NONE                = 0,
        MINIFIED            = 1,
        TYPE_NAME_LOOKUP    = 2,
        DONT_SORT_KEYS      = 4
    }
}
