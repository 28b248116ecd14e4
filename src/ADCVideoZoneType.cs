/// <summary>
/// Integer codes for video zone types, with None at zero.
/// </summary>
public enum ADCVideoZoneType {
    None = 0,
    Interstitial = 1,
    V4VC = 2,
}
