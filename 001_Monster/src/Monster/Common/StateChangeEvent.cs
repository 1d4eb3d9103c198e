/*
 * Generic callback that receives the old and new state, both of type T.
 */
namespace Monster.Common;

public delegate void StateChangeEvent<T>(T oldState, T newState);
