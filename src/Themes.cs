/// <summary>
/// The three themes that Game.currentTheme can hold when play starts.
/// </summary>
public enum Themes
{
	Theme1,
	Theme2,
	Theme3
}
