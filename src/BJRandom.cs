/// <summary>
/// A seeded random generator (SplitMix64): the same seed gives the same numbers everywhere.
/// </summary>
public class BJRandom
{
    ulong _state;

    public BJRandom(ulong seed)
    {
        _state = seed;
    }

    /// <summary>
    /// The next number in [0, 1).
    /// </summary>
    public double NextDouble()
    {
        _state += 0x9E3779B97F4A7C15UL;
        var z = _state;
        z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
        z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
        z ^= z >> 31;
        return (z >> 11) * (1.0 / (1UL << 53));
    }
}
