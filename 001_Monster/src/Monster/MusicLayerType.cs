/*
 * Lists two music layer kinds, BACKGROUND and ACTION.
 */
namespace Monster;

public enum MusicLayerType
{
    BACKGROUND,
    ACTION
}
