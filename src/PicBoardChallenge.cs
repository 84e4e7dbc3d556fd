/*
 * Builds the starting grid for a challenge level and supplies its per-level timing and picture
 * limits. generatePicInfos reads the board size from PicBoard and the level from Config, then
 * allocates a rows-by-cols int grid. It fills that grid from a hard-coded shape for the level:
 * most levels list points in _lineList, level 14 also sets cells directly, and level 22 sets cells
 * only. _updateLineToMatrix then walks the points pairwise, and _updatePointToMatrix marks each
 * straight or diagonal segment with 1. getNumberOfSeconds and getMaxPic look up the per-level
 * arrays and adjust them by Config's game difficulty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 生成棋盘
/// 要求所有图片量一致
/// </summary>
public class PicBoardChallenge : MonoBehaviour
{
    /// <summary>
    /// _rows and _cols are copied from PicBoard on each generatePicInfos call and size _picInfos;
    /// the level shapes index up to row 8 and column 14, so those levels need a board of at least 9
    /// rows and 15 columns.
    /// </summary>
    int _rows;
    int _cols;
    /// <summary>
    /// Holds the generated grid, indexed [row, column]; this same array is returned to the caller,
    /// and a new one is allocated on every generatePicInfos call.
    /// </summary>
    int[,] _picInfos;
    /// <summary>
    /// Refreshed from Config by every public method before use, so it only reflects the level seen
    /// by the latest call.
    /// </summary>
    int _level;

    /// <summary>
    /// Points of the current level's shape; each Vector2 stores the row in x and the column in y,
    /// and only consecutive entries are joined, so the order of Add calls decides what gets drawn.
    /// </summary>
    List<Vector2> _lineList;

    /// <summary>
    /// Both arrays are indexed directly by the level number from Config, not by level minus one, so
    /// each must be longer than the highest level used.
    /// </summary>
    public int[] levelNumberOfSeconds;
    public int[] levelMaxPics;

    /// <summary>
    /// 获取图片信息
    /// </summary>
    /// <returns></returns>
    public int[,] generatePicInfos()
    {
        // Board size and level are read fresh here, so a call made after the level changes
        // produces that level's grid.
        _rows = PicBoard.instance.getRows();
        _cols = PicBoard.instance.getCols();
        _level = Config.getCurrentLevel();

        _lineList = new List<Vector2>();

        // Every cell starts at 0; the shapes below only write 1, except level 22, which clears
        // chosen cells after filling.
        _picInfos = new int[_rows, _cols];
        for (int i = 0; i < _rows; i++)
            for (int j = 0; j < _cols; j++)
                _picInfos[i, j] = 0;

        // Each case describes one level; a level with no case leaves the grid all zeros and the
        // point list empty, so the line pass returns at once.
        switch (_level)
        {
            // A pair of points that is not on one row, one column or an exact diagonal draws
            // nothing, which is how separate strokes share one list. Here (1,1)-(1,14) marks row
            // 1, (1,14)-(8,1) is skipped, (8,1)-(8,14) marks row 8, then rows 4 and 5 are marked
            // across columns 4 to 11, and (1,3)-(8,3) and (1,12)-(8,12) mark columns 3 and 12.
            case 1:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(4, 4));
                _lineList.Add(new Vector2(4, 11));
                _lineList.Add(new Vector2(5, 4));
                _lineList.Add(new Vector2(5, 11));

                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 12));
                break;
            // The first 14 points form a connected staircase because each neighbour shares a row
            // or column: row 2 columns 1-3, column 3 rows 2-4, and so on down to row 8 columns
            // 7-8, then back up to row 2 columns 12-14. (2,14)-(1,7) is skipped, then columns 7
            // and 8 are marked from row 1 to row 4.
            case 2:
                _lineList.Add(new Vector2(2, 1));
                _lineList.Add(new Vector2(2, 3));
                _lineList.Add(new Vector2(4, 3));
                _lineList.Add(new Vector2(4, 5));
                _lineList.Add(new Vector2(6, 5));
                _lineList.Add(new Vector2(6, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(8, 8));
                _lineList.Add(new Vector2(6, 8));
                _lineList.Add(new Vector2(6, 10));
                _lineList.Add(new Vector2(4, 10));
                _lineList.Add(new Vector2(4, 12));
                _lineList.Add(new Vector2(2, 12));
                _lineList.Add(new Vector2(2, 14));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(4, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(4, 8));
                break;
            // Same as the first eight points of level 1, without columns 3 and 12.
            case 3:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(4, 4));
                _lineList.Add(new Vector2(4, 11));
                _lineList.Add(new Vector2(5, 4));
                _lineList.Add(new Vector2(5, 11));
                break;
            // The first five points close a rectangle: rows 2 and 7 from column 2 to 13, and
            // columns 2 and 13 from row 2 to 7. The link from (2,2) to (4,4) is an exact diagonal,
            // so it also marks (3,3) before rows 4 and 5 are drawn.
            case 4:
                _lineList.Add(new Vector2(2, 2));
                _lineList.Add(new Vector2(2, 13));
                _lineList.Add(new Vector2(7, 13));
                _lineList.Add(new Vector2(7, 2));
                _lineList.Add(new Vector2(2, 2));

                _lineList.Add(new Vector2(4, 4));
                _lineList.Add(new Vector2(4, 11));
                _lineList.Add(new Vector2(5, 4));
                _lineList.Add(new Vector2(5, 11));
                break;
            // Three pairs of rows, each inset by one: rows 1 and 8 across columns 1-14, rows 2 and
            // 7 across 2-13, rows 3 and 6 across 3-12. The links between groups, such as
            // (8,14)-(2,2), are neither straight nor diagonal and draw nothing.
            case 5:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(2, 2));
                _lineList.Add(new Vector2(2, 13));
                _lineList.Add(new Vector2(7, 2));
                _lineList.Add(new Vector2(7, 13));

                _lineList.Add(new Vector2(3, 3));
                _lineList.Add(new Vector2(3, 12));
                _lineList.Add(new Vector2(6, 3));
                _lineList.Add(new Vector2(6, 12));
                break;
            // Level 2's shape plus a frame: (4,8)-(1,1) is skipped, then columns 1 and 14 are
            // marked from row 1 to 8, and both (8,14)-(8,1) and (8,1)-(8,14) mark row 8; writing 1
            // twice to a cell changes nothing.
            case 6:
                _lineList.Add(new Vector2(2, 1));
                _lineList.Add(new Vector2(2, 3));
                _lineList.Add(new Vector2(4, 3));
                _lineList.Add(new Vector2(4, 5));
                _lineList.Add(new Vector2(6, 5));
                _lineList.Add(new Vector2(6, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(8, 8));
                _lineList.Add(new Vector2(6, 8));
                _lineList.Add(new Vector2(6, 10));
                _lineList.Add(new Vector2(4, 10));
                _lineList.Add(new Vector2(4, 12));
                _lineList.Add(new Vector2(2, 12));
                _lineList.Add(new Vector2(2, 14));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(4, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(4, 8));

                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 14));
                break;
            case 7:
                // Columns 1, 2, 3, 12, 13 and 14 from row 1 to 8; links such as (8,1)-(1,2) are
                // neither straight nor diagonal and are skipped.
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 2));
                _lineList.Add(new Vector2(8, 2));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));

                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(8, 13));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 12));
                break;
            // Level 7's columns, then the link (8,12)-(8,1) already lies on row 8 and marks it,
            // (8,1)-(8,14) marks the whole row, (8,14)-(1,1) is skipped, and (1,1)-(1,14) marks
            // row 1.
            case 8:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 2));
                _lineList.Add(new Vector2(8, 2));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));

                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(8, 13));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 12));

                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(1, 14));
                break;
            // Level 7's columns plus columns 7 and 8; level 10 below adds full rows 4 and 5 on top
            // of this.
            case 9:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 2));
                _lineList.Add(new Vector2(8, 2));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));

                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(8, 13));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 12));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));
                break;
            case 10:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 2));
                _lineList.Add(new Vector2(8, 2));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));

                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(8, 13));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 12));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));

                _lineList.Add(new Vector2(4, 1));
                _lineList.Add(new Vector2(4, 14));
                _lineList.Add(new Vector2(5, 1));
                _lineList.Add(new Vector2(5, 14));
                break;
            // Columns 7 and 8 from row 1 to 8 and rows 4 and 5 from column 1 to 14 form a cross;
            // the link (8,8)-(4,1) is skipped.
            case 11:
                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));

                _lineList.Add(new Vector2(4, 1));
                _lineList.Add(new Vector2(4, 14));
                _lineList.Add(new Vector2(5, 1));
                _lineList.Add(new Vector2(5, 14));
                break;
            // Columns 1 and 14 plus full rows 4 and 5; the links (8,1)-(1,14) and (8,14)-(4,1)
            // draw nothing.
            case 12:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(4, 1));
                _lineList.Add(new Vector2(4, 14));
                _lineList.Add(new Vector2(5, 1));
                _lineList.Add(new Vector2(5, 14));
                break;
            // Columns 1, 14, 7 and 8, then (8,8)-(6,2) is skipped and (6,2)-(2,6) is an
            // anti-diagonal that marks (2,6), (3,5), (4,4), (5,3), (6,2).
            case 13:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));

                _lineList.Add(new Vector2(6, 2));
                _lineList.Add(new Vector2(2, 6));
                break;
            // After columns 1, 14, 7 and 8, the link (8,8)-(8,1) marks row 8 columns 1-8, then the
            // path runs along row 8, up column 4, across row 5 to column 11, up column 11 and
            // along row 1 to column 14.
            case 14:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));

                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(8, 4));
                _lineList.Add(new Vector2(5, 4));
                _lineList.Add(new Vector2(5, 11));
                _lineList.Add(new Vector2(1, 11));
                _lineList.Add(new Vector2(1, 14));

                // These three cells are set directly, before the line pass; they survive it
                // because lines only ever write 1.
                _picInfos[3, 3] = 1;
                _picInfos[2, 4] = 1;
                _picInfos[1, 5] = 1;
                break;
            // After columns 1, 14, 7 and 8, the link (8,8)-(2,2) is itself a diagonal, so cells
            // (2,2) through (8,8) are marked, and (2,2)-(6,6) re-marks part of them.
            case 15:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));

                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 8));
                _lineList.Add(new Vector2(8, 8));

                _lineList.Add(new Vector2(2, 2));
                _lineList.Add(new Vector2(6, 6));
                break;
            // Seven parallel diagonals from (1,k) to (8,k+7) for k from 1 to 7; each link
            // (8,k+7)-(1,k+1) differs by 7 rows and 6 columns and is skipped.
            case 16:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 8));
                _lineList.Add(new Vector2(1, 2));
                _lineList.Add(new Vector2(8, 9));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 10));
                _lineList.Add(new Vector2(1, 4));
                _lineList.Add(new Vector2(8, 11));
                _lineList.Add(new Vector2(1, 5));
                _lineList.Add(new Vector2(8, 12));
                _lineList.Add(new Vector2(1, 6));
                _lineList.Add(new Vector2(8, 13));
                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 14));
                break;
            // Two crossing families of diagonals: three going down-right from columns 3, 4, 5 and
            // three going down-left from columns 10, 11, 12; links such as (8,12)-(1,10) draw
            // nothing.
            case 17:
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 10));
                _lineList.Add(new Vector2(1, 4));
                _lineList.Add(new Vector2(8, 11));
                _lineList.Add(new Vector2(1, 5));
                _lineList.Add(new Vector2(8, 12));
                _lineList.Add(new Vector2(1, 10));
                _lineList.Add(new Vector2(8, 3));
                _lineList.Add(new Vector2(1, 11));
                _lineList.Add(new Vector2(8, 4));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 5));
                break;
            // Level 17's diagonals, then (8,5)-(1,1) is skipped and columns 1 and 14 are marked
            // from row 1 to 8.
            case 18:
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 10));
                _lineList.Add(new Vector2(1, 4));
                _lineList.Add(new Vector2(8, 11));
                _lineList.Add(new Vector2(1, 5));
                _lineList.Add(new Vector2(8, 12));
                _lineList.Add(new Vector2(1, 10));
                _lineList.Add(new Vector2(8, 3));
                _lineList.Add(new Vector2(1, 11));
                _lineList.Add(new Vector2(8, 4));
                _lineList.Add(new Vector2(1, 12));
                _lineList.Add(new Vector2(8, 5));

                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(8, 14));
                break;
            // Parallel down-right diagonals of different lengths, starting on column 1 or row 1
            // and ending where they reach row 8 or column 14, e.g. (3,1)-(8,6) and (1,9)-(6,14);
            // each link back to the next start is skipped.
            case 19:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 8));
                _lineList.Add(new Vector2(3, 1));
                _lineList.Add(new Vector2(8, 6));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 10));
                _lineList.Add(new Vector2(5, 1));
                _lineList.Add(new Vector2(8, 4));
                _lineList.Add(new Vector2(1, 5));
                _lineList.Add(new Vector2(8, 12));
                _lineList.Add(new Vector2(7, 1));
                _lineList.Add(new Vector2(8, 2));
                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 14));
                _lineList.Add(new Vector2(1, 9));
                _lineList.Add(new Vector2(6, 14));
                _lineList.Add(new Vector2(1, 11));
                _lineList.Add(new Vector2(4, 14));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(2, 14));
                break;
            // Full rows 1, 3, 5 and 7; links such as (1,14)-(3,1) are skipped.
            case 20:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(1, 14));
                _lineList.Add(new Vector2(3, 1));
                _lineList.Add(new Vector2(3, 14));
                _lineList.Add(new Vector2(5, 1));
                _lineList.Add(new Vector2(5, 14));
                _lineList.Add(new Vector2(7, 1));
                _lineList.Add(new Vector2(7, 14));
                break;
            // Odd columns 1 to 13 from row 1 to 8; links such as (8,1)-(1,3) are skipped.
            case 21:
                _lineList.Add(new Vector2(1, 1));
                _lineList.Add(new Vector2(8, 1));
                _lineList.Add(new Vector2(1, 3));
                _lineList.Add(new Vector2(8, 3));
                _lineList.Add(new Vector2(1, 5));
                _lineList.Add(new Vector2(8, 5));
                _lineList.Add(new Vector2(1, 7));
                _lineList.Add(new Vector2(8, 7));
                _lineList.Add(new Vector2(1, 9));
                _lineList.Add(new Vector2(8, 9));
                _lineList.Add(new Vector2(1, 11));
                _lineList.Add(new Vector2(8, 11));
                _lineList.Add(new Vector2(1, 13));
                _lineList.Add(new Vector2(8, 13));
                break;
            // Fills every cell except the outer border, then clears 12 cells: two 2x2 blocks at
            // rows 2-3, columns 4-5 and 10-11, and row 6 columns 6-9. No points are added, so the
            // line pass does nothing.
            case 22:
                for (int i = 1; i < _rows - 1; i++)
                    for (int j = 1; j < _cols - 1; j++)
                        _picInfos[i, j] = 1;
                _picInfos[2, 4] = 0;
                _picInfos[2, 5] = 0;
                _picInfos[3, 4] = 0;
                _picInfos[3, 5] = 0;
                _picInfos[2, 10] = 0;
                _picInfos[2, 11] = 0;
                _picInfos[3, 11] = 0;
                _picInfos[3, 10] = 0;
                _picInfos[6, 6] = 0;
                _picInfos[6, 7] = 0;
                _picInfos[6, 8] = 0;
                _picInfos[6, 9] = 0;
                break;
        }

        // Runs after the switch so lines add to any cells set directly; it returns at once when
        // the list is empty.
        _updateLineToMatrix();
        return _picInfos;
    }

    // 把线转化到矩阵中
    void _updateLineToMatrix()
    {
        // Joins each point to the next, so n points give n-1 segments; a single point gives no
        // segment and marks nothing.
        int max = _lineList.Count;
        if (max == 0)
        {
            return;
        }

        for (int i = 1; i < max; i++)
        {
            _updatePointToMatrix(_lineList[i - 1], _lineList[i]);
        }

        // Leaves the list empty once its points are in the grid; generatePicInfos also starts a
        // new list on each call.
        _lineList.Clear();
    }

    /// <summary>
    /// Marks with 1 every cell on the segment from v1 to v2, both ends included, when the points
    /// share a row (x), share a column (y) or differ by the same amount in both; any other pair
    /// marks nothing. Coordinates are truncated to int and not range-checked, so a point outside
    /// the grid throws IndexOutOfRangeException.
    /// </summary>
    void _updatePointToMatrix(Vector2 v1, Vector2 v2)
    {
        int xBase, yBase;
        int x1 = (int)v1.x,
            y1 = (int)v1.y,
            x2 = (int)v2.x,
            y2 = (int)v2.y;

        // Identical points mark a single cell.
        if (x1 == x2 && y1 == y2)
        {
            _picInfos[x1, y1] = 1;
        }
        else if (x1 == x2)
        {
            // Swapping puts the smaller column first so one ascending loop covers both directions,
            // e.g. (8,12)-(8,1) becomes columns 1 to 12.
            if (y1 > y2)
            {
                int t = y1;
                y1 = y2;
                y2 = t;
            }

            for (yBase = y1; yBase <= y2; yBase++)
            {
                _picInfos[x1, yBase] = 1;
            }
        }
        else if (y1 == y2)
        {
            // Same ordering for rows, e.g. (5,11)-(1,11) becomes rows 1 to 5.
            if (x1 > x2)
            {
                int ta = x1;
                x1 = x2;
                x2 = ta;
            }

            for (xBase = x1; xBase <= x2; xBase++)
            {
                _picInfos[xBase, y1] = 1;
            }
        }
        else if (Mathf.Abs(x2 - x1) == Mathf.Abs(y2 - y1))
        {
            // Swapping both coordinates keeps the same segment while making rows ascend; y1 then
            // steps toward y2 by one per row. For (6,2)-(2,6) the loop runs rows 2 to 6 with
            // columns 6, 5, 4, 3, 2.
            if (x1 > x2)
            {
                int ta = x1;
                x1 = x2;
                x2 = ta;

                int tb = y1;
                y1 = y2;
                y2 = tb;
            }
            for (xBase = x1; xBase <= x2; xBase++)
            {
                _picInfos[xBase, y1] = 1;
                // The column moves after the cell is written, so the first cell is (x1, y1) and
                // the last lands exactly on (x2, y2), since row and column distances are equal.
                if (y1 < y2)
                    y1 += 1;
                else
                    y1 -= 1;
            }
        }
    }


    /// <summary>
    /// 地震的秒数
    /// </summary>
    /// <returns></returns>
    public int getNumberOfSeconds()
    {
        // For example, levelNumberOfSeconds[3] = 60 and difficulty 2 give 60 - 10 = 50; higher
        // difficulty means fewer seconds, and the result is not clamped, so it can reach zero or
        // below.
        _level = Config.getCurrentLevel();
        return levelNumberOfSeconds[_level] - 5 * Config.getGameDifficulty();
    }


    public int getMaxPic()
    {
        // For example, levelMaxPics[3] = 8 and difficulty 2 give 8 + 4 = 12.
        _level = Config.getCurrentLevel();
        return levelMaxPics[_level] + 2 * Config.getGameDifficulty();
    }
}
