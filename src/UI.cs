/// <summary>
/// Counts the bad-ball respawns: BadBall adds one each time it puts the ball back.
/// </summary>
public class UI
{
    public static int R;
}
