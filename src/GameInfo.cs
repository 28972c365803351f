/// <summary>
/// Holds tuning values; ActionTimer reads its cursor speed and win-zone width.
/// </summary>
public class GameInfo : Singleton<GameInfo>
{
    public bool enableActionTimer;
    public float actionTimerSpeed;
    public int actionTimerWinWidth;
}
