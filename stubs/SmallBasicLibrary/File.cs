// Stands in for Small Basic's library (SmallBasicLibrary.dll): files on the real file system, with
// paths used as the program gives them.

using System.Linq;

namespace Microsoft.SmallBasic.Library
{
  public static class File
  {
    /// <summary>
    /// Replaces the file's contents.
    /// </summary>
    public static void WriteContents(Primitive filePath, Primitive contents)
    {
      System.IO.File.WriteAllText(filePath.ToString(), contents.ToString());
    }

    /// <summary>
    /// Adds contents to the end of the file as one line.
    /// </summary>
    public static void AppendContents(Primitive filePath, Primitive contents)
    {
      System.IO.File.AppendAllText(filePath.ToString(), contents.ToString() + System.Environment.NewLine);
    }

    /// <summary>
    /// Line lineNumber of the file, counting from 1, or empty text past the end or for a missing
    /// file.
    /// </summary>
    public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
    {
      if (!System.IO.File.Exists(filePath.ToString()))
      {
        return "";
      }
      return System.IO.File.ReadLines(filePath.ToString()).ElementAtOrDefault((int)lineNumber.Number - 1) ?? "";
    }
  }
}
