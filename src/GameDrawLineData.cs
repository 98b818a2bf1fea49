/// <summary>
/// Progress of the draw-line mini-game; UIPanelPlayGame resets it before the game opens.
/// </summary>
public class GameDrawLineData
{
    public static int Current_Big_Level = 0;
    public static int Current_Big_Level_Count = 0;
    public static int Wantlevel_id = 1;
    public static int Current_Cup = 0;
    public static int Current_Coin = 0;
}
