/// <summary>
/// Counts the deaths by the bad ball: BadBall adds one each time it puts the ball back.
/// </summary>
public class UI
{
    public static int Deaths;
}
