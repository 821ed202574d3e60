using UnityEngine;

/// <summary>
/// The town map's ground rect (x and z) cut into cells of gridWidth by gridHeight; the server keeps
/// players in these areas and sends each one the players of the nine cells around it. Cells are
/// numbered row-major from the rect's corner: index = row * column count + column.
/// </summary>
public class Sudoku
{
    private Rect rect;
    private int gridWidth;
    private int gridHeight;
    private int colNum;
    private int rowNum;

    public Sudoku(Rect rect, int gridWidth, int gridHeight)
    {
        this.rect = rect;
        this.gridWidth = gridWidth;
        this.gridHeight = gridHeight;
        // A rect of 100 by 50 with 64 by 32 cells gives 2 columns and 2 rows.
        colNum = Mathf.Max(1, Mathf.CeilToInt(rect.width / gridWidth));
        rowNum = Mathf.Max(1, Mathf.CeilToInt(rect.height / gridHeight));
    }

    /// <summary>
    /// A point outside the rect counts in the nearest border cell.
    /// </summary>
    public int GetIndexByPos(float x, float z)
    {
        int col = Mathf.Clamp(Mathf.FloorToInt((x - rect.x) / gridWidth), 0, colNum - 1);
        int row = Mathf.Clamp(Mathf.FloorToInt((z - rect.y) / gridHeight), 0, rowNum - 1);
        return row * colNum + col;
    }
}
