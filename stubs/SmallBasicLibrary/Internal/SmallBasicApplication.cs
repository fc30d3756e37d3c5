// Stands in for Small Basic's library (SmallBasicLibrary.dll).

namespace Microsoft.SmallBasic.Library.Internal
{
  public static class SmallBasicApplication
  {
    /// <summary>
    /// Called first by every program; a console has nothing to set up.
    /// </summary>
    public static void BeginProgram()
    {
    }
  }
}
