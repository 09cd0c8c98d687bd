/// <summary>
/// Screen edge, top or bottom, given as the ad manager's BannerPosition.
/// </summary>
public enum AMPosition { Top, Bottom }
