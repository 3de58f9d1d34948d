/// <summary>Provides data for an event that reports two changed values</summary>
public sealed class RangeChangedEventArgs : System.EventArgs {
	/// <summary>
	/// Both values are fixed at construction, so handlers cannot change what other handlers see.
	/// </summary>
	public readonly int FirstValue;
	public readonly int SecondValue;

	public RangeChangedEventArgs(int firstValue, int secondValue) {
		FirstValue = firstValue;
		SecondValue = secondValue;
	}
}
