// Stands in for Small Basic's library (SmallBasicLibrary.dll), which no registry serves: only the
// members that the program calls, written from its calls and its comments.
#pragma warning disable 660, 661

using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
  /// <summary>
  /// A Small Basic value: text, a number or an array. Numbers are kept as their plain text, so index
  /// 1 and text "1" are one entry, and text that reads as a number acts as that number.
  /// </summary>
  public struct Primitive
  {
    private readonly string text;
    /// <summary>
    /// The entries by index text, or null when the value is no array.
    /// </summary>
    private readonly Dictionary<string, Primitive> items;

    private Primitive(string text, Dictionary<string, Primitive> items)
    {
      this.text = text;
      this.items = items;
    }

    public static implicit operator Primitive(string value)
    {
      return new Primitive(value, null);
    }

    public static implicit operator Primitive(double value)
    {
      // Zero prints as 0, never -0.
      return new Primitive(value == 0.0 ? "0" : value.ToString(CultureInfo.InvariantCulture), null);
    }

    public static Primitive operator +(Primitive left, Primitive right)
    {
      double leftNumber, rightNumber;
      if (left.TryGetNumber(out leftNumber) && right.TryGetNumber(out rightNumber))
      {
        return leftNumber + rightNumber;
      }
      return left.ToString() + right.ToString();
    }

    public static Primitive operator -(Primitive left, Primitive right)
    {
      return left.Number - right.Number;
    }

    public static Primitive operator -(Primitive value)
    {
      return -value.Number;
    }

    public static Primitive operator ==(Primitive left, Primitive right)
    {
      double leftNumber, rightNumber;
      if (left.TryGetNumber(out leftNumber) && right.TryGetNumber(out rightNumber))
      {
        return FromBoolean(leftNumber == rightNumber);
      }
      return FromBoolean(left.ToString() == right.ToString());
    }

    public static Primitive operator !=(Primitive left, Primitive right)
    {
      return FromBoolean(!ConvertToBoolean(left == right));
    }

    public static Primitive operator <=(Primitive left, Primitive right)
    {
      return FromBoolean(left.Number <= right.Number);
    }

    public static Primitive operator >=(Primitive left, Primitive right)
    {
      return FromBoolean(left.Number >= right.Number);
    }

    public static Primitive op_And(Primitive left, Primitive right)
    {
      return FromBoolean(ConvertToBoolean(left) && ConvertToBoolean(right));
    }

    public static Primitive op_Or(Primitive left, Primitive right)
    {
      return FromBoolean(ConvertToBoolean(left) || ConvertToBoolean(right));
    }

    public static bool ConvertToBoolean(Primitive value)
    {
      return string.Equals(value.text, "True", System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The value stored at index, or empty text where there is none.
    /// </summary>
    public static Primitive GetArrayValue(Primitive array, Primitive index)
    {
      Primitive value;
      if (array.items != null && array.items.TryGetValue(index.ToString(), out value))
      {
        return value;
      }
      return "";
    }

    /// <summary>
    /// Gives back a copy of array with the entry at index set to value; array itself is unchanged.
    /// </summary>
    public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
    {
      Dictionary<string, Primitive> items = array.items == null ? new Dictionary<string, Primitive>() : new Dictionary<string, Primitive>(array.items);
      items[index.ToString()] = value;
      return new Primitive(null, items);
    }

    /// <summary>
    /// The number that the text reads as; other text counts as 0.
    /// </summary>
    internal double Number
    {
      get
      {
        double number;
        return TryGetNumber(out number) ? number : 0.0;
      }
    }

    private bool TryGetNumber(out double number)
    {
      return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    private static Primitive FromBoolean(bool value)
    {
      return value ? "True" : "False";
    }

    public override string ToString()
    {
      return text ?? "";
    }
  }
}
