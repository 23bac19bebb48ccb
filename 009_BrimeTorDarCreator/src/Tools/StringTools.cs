using System.Text;

namespace BrimeTor.DarCreator.Tools {
  public static class StringTools {
    /// <summary>
    /// Get padding characters used to align a value at a certain output column.
    /// </summary>
    public static string GetPadding(string lineSoFar, int column) {
      // A zero or negative count, when the line already reaches the column, gives no padding.
      var count = column - lineSoFar.Length;
      var result = new StringBuilder();
      for (var i = 0; i < count; i++) {
        result.Append(' ');
      }
      return result.ToString();
    }
  }
}
