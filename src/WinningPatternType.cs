/// <summary>
/// The win pattern a cardPatternShow previews. No pattern is named by the scripts yet.
/// </summary>
public enum WinningPatternType
{
}
