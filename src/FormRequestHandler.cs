/// <summary>
/// Raised by a camera form that asks for another form of its camera, named by the event's source.
/// </summary>
internal delegate void FormRequestHandler(IFormControl sender, CommandEventArgs e);
