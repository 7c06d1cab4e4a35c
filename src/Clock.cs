using System;

/// <summary>
/// The game's clock: local time corrected by the difference to the server's time.
/// </summary>
public class Clock
{
    double _timeDiff;

    /// <summary>
    /// Server time minus local time, in seconds, as of the last sync.
    /// </summary>
    public double TimeDiff
    {
        get { return _timeDiff; }
    }

    public DateTime Now
    {
        get { return DateTime.UtcNow.AddSeconds(_timeDiff); }
    }

    /// <summary>
    /// Takes the server time of the last server answer.
    /// </summary>
    public void SyncTimeDiff()
    {
        _timeDiff = (AppData.ServerTime - DateTime.UtcNow).TotalSeconds;
    }
}
