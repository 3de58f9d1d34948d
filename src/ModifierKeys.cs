using System;

/// <summary>
/// The modifier keys held down while the mouse wheel turns over the histogram view.
/// </summary>
[Flags]
public enum ModifierKeys
{
    None = 0,
    Shift = 1,
    Control = 2,
    Alt = 4
}
