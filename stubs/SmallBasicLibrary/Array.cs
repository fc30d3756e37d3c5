// Stands in for Small Basic's library (SmallBasicLibrary.dll).

namespace Microsoft.SmallBasic.Library
{
  public static class Array
  {
    /// <summary>
    /// How many entries the array holds; 0 for a value that is no array.
    /// </summary>
    public static Primitive GetItemCount(Primitive array)
    {
      return array.ItemCount;
    }
  }
}
