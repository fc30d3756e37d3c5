/*
 * Runs an interactive text-mode grid drawing program: it reads a height and width, fills a grid of
 * two-character cells with ". ", then loops reading one command per line and redrawing the grid
 * with an X at the cursor after each command. The cursor moves with w, a, s and d and, depending
 * on the mode set by v, f or c, paints the cell it leaves with the fill or the clear symbol, while
 * e and q cycle those symbols. Other commands save and load the grid as text files in a fixed
 * folder, resize it, swap fill and clear cells, and run an ant that walks the grid flipping cells
 * for a chosen number of steps. All state lives in static fields shared by every command. The
 * "new" command drops back to the outer loop, which resets the cursor, mode, ant heading and
 * symbols before asking for a new size.
 */
#pragma warning disable 109

using System;

internal sealed class _SmallBasicProgram
{
  /// <summary>
  /// Cursor position: posx is the column and posy holds the row negated, so the cursor's cell is
  /// grid[-posy][posx]. The start values 1 and -1 put it at row 1, column 1.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive posx, posy;
  /// <summary>
  /// Paint mode checked on every move: 0 only moves, 1 writes drawcharfill into the cell being
  /// left, and any other value (c sets 2) writes drawcharclear.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive tog;
  /// <summary>
  /// Ant heading: 1 up, 2 right, 3 down, 4 left, matching the moves in the ant step. A value
  /// outside 1 to 4, which set_ant_face can store, matches no branch, so the ant neither turns nor
  /// moves but still rewrites its cell.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive face;
  /// <summary>
  /// Current fill symbol, one of "# ", "@ " or "O " under the e command; every symbol is two
  /// characters wide so rows print as evenly spaced columns.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive drawcharfill;
  private static Microsoft.SmallBasic.Library.Primitive drawcharclear;
  /// <summary>
  /// Grid size: rows run 1..height and columns 1..width, and each display, save, negate and set
  /// pass walks only that range.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive height;
  private static Microsoft.SmallBasic.Library.Primitive width;
  private static Microsoft.SmallBasic.Library.Primitive y;
  private static Microsoft.SmallBasic.Library.Primitive x;
  /// <summary>
  /// Two-level Small Basic array indexed grid[row][column]. Cells outside the current size can
  /// exist, because the cursor can leave the edge and paint there, but they are never shown or
  /// saved.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive grid;
  /// <summary>
  /// Last command line read; the ant loop re-tests it as well.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive imp;
  private static Microsoft.SmallBasic.Library.Primitive name;
  /// <summary>
  /// Cell counter used by load to find each cell's line in the file.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive l;
  /// <summary>
  /// Ant run state: end is the step count typed by the user, and stp counts the steps already done.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive end;
  private static Microsoft.SmallBasic.Library.Primitive stp;
  internal static void _Main()
  {
    Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
    // Each pass starts a fresh drawing; only the "new" command leaves the inner command loop and
    // returns here.
    while (true)
    {
      posx = (1.0);
      posy = (0.0 - 1.0);
      tog = (0.0);
      face = (1.0);
      drawcharfill = "# ";
      drawcharclear = ". ";
      // Height is read before width here, while save and load store width first.
      height = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
      width = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
      y = (1.0);
      // Fill every cell in the chosen size with the default clear symbol; cells from an earlier,
      // larger drawing outside this range keep what they held.
      while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
      {
        x = (1.0);
        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
        {
          // The inner SetArrayValue returns row y with cell x set, and the outer one stores that
          // row back into grid under y; only assigning the returned value makes the write take
          // effect, and every cell write in this program uses this pattern.
          grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(". ", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x), grid, y);
          x += (1.0);
        }
        y += (1.0);
      }
      while (true)
      {
        Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
        // Read takes the whole typed line, so multi-letter commands such as save or set_ant_face
        // are matched against the full text; an unknown command changes nothing and only triggers
        // the redraw.
        imp = Microsoft.SmallBasic.Library.TextWindow.Read();
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "w")))
        {
          // The cell is painted before the move, so in modes 1 and 2 the mark lands on the cell
          // being left, and the new cell stays untouched until the cursor leaves it.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 0.0)))
          {
            // Adding 1 to the negated row moves up: from row 3 (posy -3) to row 2 (posy -2).
            posy += (1.0);
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 1.0)))
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posy += (1.0);
          }
          else
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posy += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "s")))
        {
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 0.0)))
          {
            // Subtracting 1 from posy moves down one row; no branch keeps the cursor inside the
            // grid.
            posy -= (1.0);
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 1.0)))
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posy -= (1.0);
          }
          else
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posy -= (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "d")))
        {
          // d and a change only posx, stepping one column right or left, with the same
          // paint-then-move order as w and s.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 0.0)))
          {
            posx += (1.0);
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 1.0)))
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posx += (1.0);
          }
          else
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posx += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "a")))
        {
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 0.0)))
          {
            posx -= (1.0);
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((tog == 1.0)))
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posx -= (1.0);
          }
          else
          {
            grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            posx -= (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "e")))
        {
          // Cycle the fill symbol # to @ to O and back to #, then stamp the new symbol on the
          // cursor cell whatever the mode. A value outside the cycle matches no branch and is
          // stamped unchanged.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharfill == "# ")))
          {
            drawcharfill = "@ ";
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharfill == "@ ")))
          {
            drawcharfill = "O ";
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharfill == "O ")))
          {
            drawcharfill = "# ";
          }
          grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "q")))
        {
          // Cycle the clear symbol . to * to / and back to ., then stamp it on the cursor cell
          // regardless of the paint mode.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharclear == ". ")))
          {
            drawcharclear = "* ";
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharclear == "* ")))
          {
            drawcharclear = "/ ";
          }
          else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((drawcharclear == "/ ")))
          {
            drawcharclear = ". ";
          }
          grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "f")))
        {
          // f, c and v only switch the paint mode; nothing is drawn until the next move.
          tog = (1.0);
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "c")))
        {
          tog = (2.0);
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "v")))
        {
          tog = (0.0);
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "save")))
        {
          name = Microsoft.SmallBasic.Library.TextWindow.Read();
          // Writing an empty string first empties any existing file of that name, so the appends
          // that follow build the file from scratch.
          Microsoft.SmallBasic.Library.File.WriteContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, "");
          Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, width);
          Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, height);
          y = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
          {
            x = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
            {
              Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x));
              x += (1.0);
            }
            y += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "load")))
        {
          name = Microsoft.SmallBasic.Library.TextWindow.Read();
          l = (1.0);
          width = Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, (1.0));
          // The loaded size replaces the current one, while cells outside it keep whatever they
          // held and the cursor, mode and symbols stay as they are.
          height = Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, (2.0));
          y = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
          {
            x = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
            {
              grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, l + (2.0)), Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x), grid, y);
              l += (1.0);
              x += (1.0);
            }
            y += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "new")))
        {
          // Leaving the command loop returns to the outer loop, which resets all drawing state and
          // reads a new size.
          break;
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "ant")))
        {
          // end is kept as the typed text, and the loop below runs until the step counter equals
          // it.
          end = Microsoft.SmallBasic.Library.TextWindow.Read();
          stp = (0.0);
          // imp is still "ant" for the whole run, so in practice only stp != end ends the loop.
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(imp == "ant", stp != end)))
          {
            // Clear-type cells (". ", "* ", "/ ", two spaces, or a never-written empty cell) turn
            // the ant left: up 1 becomes left 4, right 2 becomes up 1, down 3 becomes right 2 and
            // left 4 becomes down 3. The cell then takes the fill symbol.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == ". ",
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == ""),
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "  "),
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "* "),
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "/ ")))
            {
              if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 1.0)))
              {
                face = (4.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 2.0)))
              {
                face = (1.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 3.0)))
              {
                face = (2.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 4.0)))
              {
                face = (3.0);
              }
              grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "# ",
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "@ "),
              Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx) == "O ")))
            {
              // Filled cells (#, @, O) turn the ant right, up 1 to right 2 to down 3 to left 4 and
              // back to up, and the cell reverts to the clear symbol. A cell holding anything
              // else, such as ", " or loaded text, matches neither test: the ant keeps its
              // heading, leaves the cell alone and only steps.
              if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 1.0)))
              {
                face = (2.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 2.0)))
              {
                face = (3.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 3.0)))
              {
                face = (4.0);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 4.0)))
              {
                face = (1.0);
              }
              grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, -posy), posx), grid, -posy);
            }
            // Step one cell along the new heading, using the same coordinate changes as w, d, s
            // and a.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 1.0)))
            {
              posy += (1.0);
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 2.0)))
            {
              posx += (1.0);
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 3.0)))
            {
              posy -= (1.0);
            }
            else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((face == 4.0)))
            {
              posx -= (1.0);
            }
            // Redraw after every step so the run shows each frame; this uses the same drawing
            // logic as the redraw that follows each command.
            y = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
            {
              x = (1.0);
              while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
              {
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(y == -posy, x == posx)))
                {
                  Microsoft.SmallBasic.Library.TextWindow.Write("X ");
                }
                else
                {
                  Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x));
                }
                x += (1.0);
              }
              Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
              y += (1.0);
            }
            stp += (1.0);
            // Print the count of steps done under each frame.
            Microsoft.SmallBasic.Library.TextWindow.WriteLine(stp);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "negate")))
        {
          // Swap clear-type cells for the fill symbol and filled cells for the clear symbol across
          // the visible grid. Here ", " counts as clear, an empty cell is left as it is, and
          // anything else is untouched.
          y = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
          {
            x = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
            {
              if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == ". ",
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "  "),
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == ", "),
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "* "),
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "/ ")))
              {
                grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharfill, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x), grid, y);
              }
              else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_Or(Microsoft.SmallBasic.Library.Primitive.op_Or(
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "# ",
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "@ "),
                Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "O ")))
              {
                grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(drawcharclear, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x), grid, y);
              }
              x += (1.0);
            }
            y += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "set")))
        {
          // Read rather than ReadNumber takes the new size as typed text, and the grid is resized
          // without clearing any cell.
          height = Microsoft.SmallBasic.Library.TextWindow.Read();
          width = Microsoft.SmallBasic.Library.TextWindow.Read();
          y = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
          {
            x = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
            {
              // Only cells never written, which read back as empty, get two spaces, so growing the
              // grid adds blank cells while the existing drawing is kept; the ant and negate then
              // treat those cells as clear.
              if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x) == "")))
              {
                grid = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("  ", Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x), grid, y);
              }
              x += (1.0);
            }
            y += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "exp_save")))
        {
          name = Microsoft.SmallBasic.Library.TextWindow.Read();
          Microsoft.SmallBasic.Library.File.WriteContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, "");
          // The file keeps the same layout as "save": width, height, then the cells row by row.
          Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, width);
          Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, height);
          y = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
          {
            x = (1.0);
            while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
            {
              Microsoft.SmallBasic.Library.File.AppendContents((Microsoft.SmallBasic.Library.Primitive)"C:\\Users\\drawuser\\Desktop\\LOGFILES\\" + name, Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x));
              x += (1.0);
            }
            y += (1.0);
          }
        }
        else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((imp == "set_ant_face")))
        {
          // The new heading is used by the next ant run, since face is reset to 1 only when "new"
          // restarts the outer loop.
          face = Microsoft.SmallBasic.Library.TextWindow.ReadNumber();
        }
        // Show the cursor as column, row, printing -posy so the row matches grid indexing; posx 2
        // and posy -3 print "2, 3".
        Microsoft.SmallBasic.Library.TextWindow.WriteLine(posx + (Microsoft.SmallBasic.Library.Primitive)", " + -posy);
        y = (1.0);
        while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y <= height)))
        {
          x = (1.0);
          while (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x <= width)))
          {
            // The cursor cell is drawn as X instead of its content, so a symbol stamped with e or
            // q under the cursor shows only after the cursor moves away.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And(y == -posy, x == posx)))
            {
              Microsoft.SmallBasic.Library.TextWindow.Write("X ");
            }
            else
            {
              Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(grid, y), x));
            }
            x += (1.0);
          }
          Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
          y += (1.0);
        }
      }
    }
  }
  public _SmallBasicProgram()
  {
  }
}
