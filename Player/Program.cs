// The start: plays the Unity player's part. Filled in by the Player work.
public static class Program
{
    public static int Main(string[] args) { return 0; }
}
