/// <summary>
/// Whether battles run on their own: while set, the settlement screens close themselves after 6
/// seconds. Running out of stamina or coin, losing a battle or leaving through the main screen
/// turns it off.
/// </summary>
public static class AuToPlay_Manager
{
    public static bool IsAutoPlay = false;
}
