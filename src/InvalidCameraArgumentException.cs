using System;

/// <summary>Exception for an invalid camera argument</summary>
public sealed class InvalidCameraArgumentException : ArgumentException {
	#region Public Constructors

	/// <summary>Initializes a new instance of the <see cref="InvalidCameraArgumentException"/> class.
	/// </summary>
	public InvalidCameraArgumentException() {
	}

	#endregion Public Constructors
}
