/*
 * Holds the Win32 invalid-handle sentinel, -1 as a pointer.
 */
using System;

namespace Tools
{
    public static class TTools
    {
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
    }
}
