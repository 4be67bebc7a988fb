using System;

/// <summary>
/// Progress and settings, kept as the strings "True"/"False".
/// </summary>
[Serializable]
public class GameStats
{
    public string AdsRemoved = "False";
    public string IsSoundOn = "True";
    public string IsLevel2locked = "True";
    public string IsLevel4locked = "True";
    public string IsLevel6locked = "True";
    public string IsLevel6TimerStarted = "False";
}
