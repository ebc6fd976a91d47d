public class Difficulty
{
    /// <summary>
    /// Chosen when a new game is made; survival games are always Medium.
    /// </summary>
    public enum Level
    {
        Easy,
        Medium,
        Hard
    }
}
