namespace Obsalin;

public class RandomGenerator
{
    private static readonly System.Random Random = new System.Random();

    /// <summary>A whole number from min to max, both included.</summary>
    public int RandomNumber(int min, int max) => Random.Next(min, max + 1);
}
