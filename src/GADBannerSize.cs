/// <summary>
/// Numbering starts at 1, so default(GADBannerSize) is 0 and names no size.
/// </summary>
public enum GADBannerSize {

  BANNER = 1,              // 320x50
  SMART_BANNER  = 2,              // Screen width x auto by screen width
  FULL_BANNER  = 3,              // 468x60
  LEADERBOARD  = 4,              // 728x90
  MEDIUM_RECTANGLE = 5,              // 300x250

}
