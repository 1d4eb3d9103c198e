/*
 * Exposes a handle's value type and its value as a GameObject.
 */
using System;

namespace Monster.Engine;

public interface IHandle
{
    Type ValueType { get; }
    GameObject BaseValue { get; }
}
