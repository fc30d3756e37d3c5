// Stands in for Small Basic's library (SmallBasicLibrary.dll): its text window is the console.

namespace Microsoft.SmallBasic.Library
{
  /// <summary>
  /// The console as Small Basic's text window. When standard input ends the program ends with exit
  /// code 0, as closing the text window ends it.
  /// </summary>
  public static class TextWindow
  {
    /// <summary>
    /// One typed line.
    /// </summary>
    public static Primitive Read()
    {
      string line = System.Console.ReadLine();
      if (line == null)
      {
        System.Environment.Exit(0);
      }
      return line;
    }

    /// <summary>
    /// One typed line as a number; a line that is no number reads as 0.
    /// </summary>
    public static Primitive ReadNumber()
    {
      return Read().Number;
    }

    public static void Write(Primitive value)
    {
      System.Console.Write(value.ToString());
    }

    public static void WriteLine(Primitive value)
    {
      System.Console.WriteLine(value.ToString());
    }
  }
}
