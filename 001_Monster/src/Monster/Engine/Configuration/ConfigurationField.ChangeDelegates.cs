/*
 * Declares change callbacks for a typed configuration field, a section and key setting, and key
 * bindings.
 */
using System;

namespace Monster.Engine.Configuration;

public delegate void OnConfigurationChanged<T>(ConfigurationField<T> field) 
    where T : IEquatable<T>;
public delegate void OnSettingChanged(string section, string key);
public delegate void OnKeyBindingsChanged();
