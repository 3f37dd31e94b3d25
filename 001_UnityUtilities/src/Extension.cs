using System;

/// <summary>
/// Chip amounts as text.
/// </summary>
public static class Extension
{
    /// <summary>
    /// Balances and wins in full: 1234567 gives "1,234,567".
    /// </summary>
    public static string ChipString(this long value)
    {
        return value.ToString("N0");
    }

    /// <summary>
    /// Bets and counts in short: 500 gives "500", 2500 "2.5K", 1000000 "1M" (cut, not rounded).
    /// </summary>
    public static string NormalChipString(this long value)
    {
        long[] units = { 1000000000, 1000000, 1000 };
        string[] names = { "B", "M", "K" };
        for (int i = 0; i < units.Length; i++)
        {
            if (Math.Abs(value) >= units[i])
            {
                return (Math.Truncate(value * 100m / units[i]) / 100m).ToString("0.##") + names[i];
            }
        }
        return value.ToString();
    }
}
