/// <summary>
/// Where TsAdsManager puts the AdMob banner; anything but Top means the bottom.
/// </summary>
public enum AMPosition
{
	Top,
	Bottom
}
