/*
 * Runs the built console program as a child process for each test, typing commands on its standard
 * input and checking the printed screens and the saved files. Each instance makes its own
 * temporary folder as the working directory, and Dispose deletes the folder and everything in it.
 * SavedLines reads files that the program wrote during Run, so it must be called after Run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Each test starts the built program in a folder of its own, types lines on standard input and
/// reads what it prints.
/// </summary>
public sealed class ProgramTests : IDisposable
{
  private readonly string folder = Directory.CreateTempSubdirectory().FullName;

  public void Dispose()
  {
    Directory.Delete(folder, true);
  }

  /// <summary>
  /// Runs the program with the lines typed and gives what it printed, split at its blank lines: the
  /// position line and board after each command, and for "ant" the boards of its steps before them.
  /// </summary>
  private string[] Run(params string[] lines)
  {
    ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll"))
    {
      WorkingDirectory = folder,
      RedirectStandardInput = true,
      RedirectStandardOutput = true,
    };
    using (Process process = Process.Start(start))
    {
      // Closing input after the last line makes the program's next read find the end of input, so
      // it exits with code 0 instead of waiting.
      process.StandardInput.Write(string.Join("\n", lines) + "\n");
      process.StandardInput.Close();
      // Output is read while waiting because a child that fills the output pipe would block. A run
      // that is still going after 10 seconds fails the assertion below instead of hanging the
      // tests.
      Task<string> output = process.StandardOutput.ReadToEndAsync();
      bool ended = process.WaitForExit(10000);
      if (!ended)
      {
        process.Kill();
      }
      Assert.True(ended, "the program did not end");
      Assert.Equal(0, process.ExitCode);
      // Screens are separated by one empty line, so "1, 1\nX \n\n1, 2\n. " splits into two
      // screens.
      return output.Result.Split("\n\n", StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim('\n')).ToArray();
    }
  }

  private string[] SavedLines(string name)
  {
    // Where this text is not a rooted path, Path.Combine puts it under the test folder.
    return File.ReadAllLines(Path.Combine(folder, "C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name));
  }

  [Fact]
  public void StartPrintsTheBoardAndAnUnknownLineOnlyRedrawsIt()
  {
    Assert.Equal(new[] { "1, 1\nX . . \n. . . ", "1, 1\nX . . \n. . . " }, Run("2", "3", "xyz", "xyz"));
  }

  [Fact]
  public void MovesFollowTheCursorAsColumnThenRow()
  {
    string[] screens = Run("3", "3", "d", "s", "a", "w", "w");
    Assert.Equal("2, 2\n. . . \n. X . \n. . . ", screens[1]);
    // On a 3 by 3 board, d moves to column 2 and s to row 2, then a returns to column 1. Two w
    // moves reach row 0, so the row is not stopped at the top edge.
    Assert.Equal(new[] { "2, 1", "2, 2", "1, 2", "1, 1", "1, 0" }, screens.Select(s => s.Split('\n')[0]));
  }

  [Fact]
  public void PenModesPaintTheCellTheCursorLeaves()
  {
    string[] screens = Run("1", "4", "f", "d", "d", "v", "a", "c", "a", "v", "d", "d");
    Assert.Equal("3, 1\n# # X . ", screens[2]);
    Assert.Equal("3, 1\n# . X . ", screens[^1]);
  }

  [Fact]
  public void SymbolsCycleAndPaintTheCellUnderTheCursor()
  {
    string[] screens = Run("1", "4", "e", "d", "e", "d", "e", "d", "q", "a", "q", "a", "q", "a");
    Assert.Equal("4, 1\n@ O # X ", screens[5]);
    Assert.Equal("1, 1\nX . / * ", screens[^1]);
  }

  [Fact]
  public void SaveWritesWidthHeightAndCellsAndLoadBringsTheBoardBack()
  {
    string[] screens = Run("2", "3", "d", "f", "d", "save", "pic", "new", "1", "1", "load", "pic");
    // The file holds width 3, height 2, then one cell per line, row by row. The second cell is the
    // one painted at column 2 of row 1.
    Assert.Equal(new[] { "3", "2", ". ", "# ", ". ", ". ", ". ", ". " }, SavedLines("pic"));
    Assert.Equal("1, 1\nX # . \n. . . ", screens[^1]);
  }

  [Fact]
  public void NewReadsASizeAndPutsTheCursorBack()
  {
    Assert.Equal("1, 1\nX \n. \n. ", Run("2", "2", "d", "s", "new", "3", "1", "x")[^1]);
  }

  [Fact]
  public void AntTurnsAndFlipsEachStepAndStopsAtTheCount()
  {
    string[] screens = Run("3", "3", "d", "s", "f", "d", "v", "a", "ant", "2");
    Assert.Equal(". . . \n. . X \n. . . \n1\n. . X \n. . # \n. . . \n2\n3, 1\n. . X \n. . # \n. . . ", screens[^1]);
  }

  [Fact]
  public void SetAntFaceSetsTheHeadingTheAntStartsFrom()
  {
    Assert.StartsWith(". X . \n. # . \n. . . \n1\n2, 1", Run("3", "3", "d", "s", "set_ant_face", "2", "ant", "1")[^1]);
  }

  [Fact]
  public void NegateSwapsClearAndFilledCells()
  {
    Assert.Equal("3, 1\n. # X # ", Run("1", "4", "f", "d", "v", "negate", "d")[^1]);
  }

  [Fact]
  public void SetResizesToATwoDigitWidthWithBlankCellsThatNegateFills()
  {
    string[] screens = Run("2", "2", "f", "d", "set", "3", "10", "negate");
    string blanks = string.Concat(Enumerable.Repeat("  ", 8));
    // After set 3 10, the old cells stay and each new cell prints as two spaces. Negate then fills
    // those blank cells and the clear cells, and clears the filled ones.
    Assert.Equal("2, 1\n# X " + blanks + "\n. . " + blanks + "\n    " + blanks, screens[^2]);
    Assert.Equal("2, 1\n. X " + string.Concat(Enumerable.Repeat("# ", 8)) + "\n" + string.Concat(Enumerable.Repeat("# ", 10)) + "\n" + string.Concat(Enumerable.Repeat("# ", 10)), screens[^1]);
  }

  [Fact]
  public void ExpSaveWritesWidthHeightAndCells()
  {
    Run("2", "3", "d", "f", "d", "exp_save", "pic");
    Assert.Equal(new[] { "3", "2", ". ", "# ", ". ", ". ", ". ", ". " }, SavedLines("pic"));
  }
}
