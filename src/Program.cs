/// <summary>
/// Small Basic starts a program at _Main; this is the entry point that calls it.
/// </summary>
internal static class Program
{
  private static void Main()
  {
    _SmallBasicProgram._Main();
  }
}
