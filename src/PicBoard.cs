using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board: lays out the PicItems in pairs over its cells, clears two equal pictures that a path
/// of at most three straight segments through empty cells joins, and shuffles a board left with no
/// such pair.
/// </summary>
public class PicBoard : MonoBehaviour
{
    public static PicBoard instance;

    public int rows = 10;
    public int cols = 16;
    public float cellSize = 1f;
    public PicItem picItemPrefab;

    PicItem[,] _items;
    PicItem _selected;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        int[,] cells;
        if (Config.isChallengeMode() || Config.isBattleMode())
        {
            cells = GameManager.instance.generateChallengePicInfos();
        }
        else
        {
            // Every cell but the one-cell border.
            cells = new int[rows, cols];
            for (int i = 1; i < rows - 1; i++)
                for (int j = 1; j < cols - 1; j++)
                    cells[i, j] = 1;
        }

        List<Vector2> places = new List<Vector2>();
        for (int i = 0; i < rows; i++)
            for (int j = 0; j < cols; j++)
                if (cells[i, j] == 1)
                    places.Add(new Vector2(i, j));
        _shuffle(places);
        // An odd count leaves one cell empty.
        if (places.Count % 2 == 1)
            places.RemoveAt(places.Count - 1);

        _items = new PicItem[rows, cols];
        int maxPic = GameManager.instance.getMaxPic();
        for (int k = 0; k < places.Count; k++)
        {
            int x = (int)places[k].x, y = (int)places[k].y;
            PicItem item = Instantiate(picItemPrefab, transform.position + new Vector3(y * cellSize, -x * cellSize), Quaternion.identity);
            item.loadPic(k / 2 % maxPic + 1, x, y);
            _items[x, y] = item;
        }
        _shuffleIfStuck();
    }

    public int getRows()
    {
        return rows;
    }

    public int getCols()
    {
        return cols;
    }

    /// <summary>
    /// A tap on a tile: selects it, or clears it with the selected tile when both show the same
    /// picture and a path joins them.
    /// </summary>
    public void clickPic(PicItem item)
    {
        if (GameManager.instance.isPausing())
            return;

        if (_selected != null && _selected != item && _selected.getPicIndex() == item.getPicIndex() && _canJoin(_selected, item))
        {
            _clear(_selected);
            _clear(item);
            _selected = null;
            GameManager.instance.scoreUp();
            if (_remaining().Count == 0)
                GameManager.instance.outOfTime(true);
            else
                _shuffleIfStuck();
            return;
        }

        if (_selected != null)
            _selected.setNoSelected();
        _selected = item;
        item.setSelected();
        EffectManager.instance.showFocusEffect(item.transform.position);
    }

    /// <summary>
    /// True when a path of at most three straight segments through empty cells (the border
    /// included) joins the two tiles: it turns at most twice, through some row or some column.
    /// </summary>
    bool _canJoin(PicItem a, PicItem b)
    {
        int x1 = a.getX(), y1 = a.getY(), x2 = b.getX(), y2 = b.getY();
        for (int r = 0; r < rows; r++)
            if (_isClear(a, b, x1, y1, r, y1) && _isClear(a, b, r, y1, r, y2) && _isClear(a, b, r, y2, x2, y2))
                return true;
        for (int c = 0; c < cols; c++)
            if (_isClear(a, b, x1, y1, x1, c) && _isClear(a, b, x1, c, x2, c) && _isClear(a, b, x2, c, x2, y2))
                return true;
        return false;
    }

    // Every cell of a straight segment is empty or one of the two tiles.
    bool _isClear(PicItem a, PicItem b, int x1, int y1, int x2, int y2)
    {
        for (int x = Mathf.Min(x1, x2); x <= Mathf.Max(x1, x2); x++)
            for (int y = Mathf.Min(y1, y2); y <= Mathf.Max(y1, y2); y++)
                if (_items[x, y] != null && _items[x, y] != a && _items[x, y] != b)
                    return false;
        return true;
    }

    void _clear(PicItem item)
    {
        _items[item.getX(), item.getY()] = null;
        EffectManager.instance.showHiddenEffect(item.transform.position);
        Destroy(item.gameObject);
    }

    List<PicItem> _remaining()
    {
        List<PicItem> items = new List<PicItem>();
        foreach (PicItem item in _items)
            if (item != null)
                items.Add(item);
        return items;
    }

    bool _hasPair()
    {
        List<PicItem> items = _remaining();
        for (int i = 0; i < items.Count; i++)
            for (int j = i + 1; j < items.Count; j++)
                if (items[i].getPicIndex() == items[j].getPicIndex() && _canJoin(items[i], items[j]))
                    return true;
        return false;
    }

    /// <summary>
    /// Shuffles the remaining pictures over their cells while no pair can be joined; a few tries
    /// are enough on a board with an empty border.
    /// </summary>
    void _shuffleIfStuck()
    {
        List<PicItem> items = _remaining();
        for (int tries = 0; tries < 10 && items.Count > 0 && !_hasPair(); tries++)
        {
            List<int> pics = new List<int>();
            foreach (PicItem item in items)
                pics.Add(item.getPicIndex());
            _shuffle(pics);
            for (int k = 0; k < items.Count; k++)
                items[k].loadPicDelay(pics[k], items[k].getX(), items[k].getY(), 0.5f);
        }
    }

    void _shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int r = Random.Range(0, i + 1);
            T t = list[i];
            list[i] = list[r];
            list[r] = t;
        }
    }
}
