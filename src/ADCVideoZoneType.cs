/// <summary>
/// Video zone kinds, with None as the zero default.
/// </summary>
public enum ADCVideoZoneType {
	None = 0,
	Interstitial = 1,
	V4VC = 2
}
