using System;
using System.Windows.Forms;

/// <summary>
/// The image form and the settings form of a camera, as FormSetController and CameraSession drive
/// them.
/// </summary>
internal interface IFormControl : IDisposable
{
    /// <summary>Shows the form.</summary>
    void StartUp();

    /// <summary>Hides the form.</summary>
    void HideForm();

    /// <summary>Closes the form.</summary>
    void CloseForm();

    /// <summary>Shows the form as a modal dialog with OK and Cancel.</summary>
    DialogResult ShowAsDialog();

    /// <summary>The form itself.</summary>
    Form GetForm();

    /// <summary>Which form this is.</summary>
    CommandSource GetViewKind();

    /// <summary>Shows or hides the form's link to its partner form.</summary>
    void SetToolStripVisible(CommandSource partner, bool visible);

    /// <summary>True while the form is not open.</summary>
    bool GetIsClosed();

    /// <summary>True when the form may be brought up.</summary>
    bool GetIsAvailable();

    void AddImageHandler(FormRequestHandler handler);

    void RemoveImageHandler(FormRequestHandler handler);

    /// <summary>Tells the form that its camera left the bus; the form stays open.</summary>
    void CameraDetached();
}
