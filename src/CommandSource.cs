/// <summary>
/// The camera's forms, as flags of the forms to show. None and NoneTab both name no form. Each
/// form's name (ToString) is the name of its registry key under the camera's key.
/// </summary>
[System.Flags]
public enum CommandSource
{
    None = 0,
    NoneTab = 0,
    ImageForm = 1,
    SettingsForm = 2
}
