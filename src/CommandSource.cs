using System;

/// <summary>
/// The forms of a camera, combined as flags. A form's name is also the name of its registry key
/// under the camera key (RegistryPaths.GetFormKeyPath). NoneTab is the settings form's name for
/// None: no partner form to link to.
/// </summary>
[Flags]
public enum CommandSource
{
    None = 0,
    NoneTab = None,
    ImageForm = 1,
    SettingsForm = 2
}
