using System;

/// <summary>
/// The game's clock. There is no time server: the local clock, always in sync.
/// </summary>
public class TimeManager
{
    public static readonly TimeManager Instance = new TimeManager();

    public bool Sync = true;

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
