/// <summary>
/// A cell of a grid by column and row (offset coordinates), as GridBox lays its cells out; invalid
/// (-1, -1) stands for a cell outside the grid.
/// </summary>
public struct OffsetCoord
{
    public int col;
    public int row;

    public static readonly OffsetCoord invalid = Gen(-1, -1);

    public static OffsetCoord Gen(int row, int col)
    {
        OffsetCoord coord;
        coord.row = row;
        coord.col = col;
        return coord;
    }
}
