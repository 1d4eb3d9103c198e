/*
 * Callback signature passing an Exception to save-state listeners.
 */
using System;

namespace Monster.SaveState
{
    public delegate void SaveExceptionEvent(Exception exception);
}
