/*
 * Represents one picture tile on the board: it keeps its board position and picture index, shows
 * the matching sprite loaded from Resources, plays selected or idle animations, and reports clicks
 * to PicBoard.
 */
using UnityEngine;

public class PicItem : MonoBehaviour
{
    public int _picIndex = 1;

    /// <summary>
    /// Fetched lazily so loadPic and _reloadPic work even when called before Start.
    /// </summary>
    SpriteRenderer _sbg;

    int _x;
    int _y;

    Animator ani;
	// Use this for initialization
	void Start ()
    {
        _instanceBgSprite();
        ani = GetComponent<Animator>();
	}

    /// <summary>
    /// 实例化背景图
    /// </summary>
    void _instanceBgSprite()
    {
        if (_sbg == null)
        {
            _sbg = GetComponent<SpriteRenderer>();
        }
    }


    /// <summary>
    /// 加载图片
    /// </summary>
    /// <param name="pIndex">图片索引</param>
    /// <param name="newX">X坐标</param>
    /// <param name="newY">Y坐标</param>
    public void loadPic(int pIndex, int newX, int newY)
    {
        
        _x = newX;
        _y = newY;
        _picIndex = pIndex;
        // A missing sprite at pics/<collection>/<index> yields null, leaving the tile with no
        // sprite.
        Sprite bg = Resources.Load("pics/" + Config.getCurrentCollection() + "/" + _picIndex.ToString(), typeof(Sprite)) as Sprite;
        _instanceBgSprite();

        _sbg.sprite = bg;
    }

    /// <summary>
    /// 加载图片, 延迟t秒
    /// </summary>
    /// <param name="pIndex">图片索引</param>
    /// <param name="newX">X坐标</param>
    /// <param name="newY">Y坐标</param>
    /// <param name="t"></param>
    public void loadPicDelay(int pIndex, int newX, int newY, float t)
    {
        _x = newX;
        _y = newY;
        _picIndex = pIndex;
        // Index and position change at once, but the sprite only after t seconds; Invoke finds the
        // method by name, so renaming _reloadPic breaks the delayed load without a compile error.
        Invoke("_reloadPic", t);
    }

    void _reloadPic()
    {
        Sprite bg = Resources.Load("pics/" + Config.getCurrentCollection() + "/" + _picIndex.ToString(), typeof(Sprite)) as Sprite;
        _instanceBgSprite();

        _sbg.sprite = bg;
    }



    public void setSelected()
    {
        ani.Play("PicSelected");
    }

    public void setNoSelected()
    {
        ani.Play("PicIdle");
    }


    public int getPicIndex()
    {
        return _picIndex;
    }

    public int getX()
    {
        return _x;
    }
    public int getY()
    {
        return _y;
    }
    /// <summary>
    /// Unity calls this on a click only when the object has a collider.
    /// </summary>
    void OnMouseDown()
    {
        PicBoard.instance.clickPic(this);
    }

    public Vector2 getBoardPos()
    {
        return new Vector2(_x, _y);
    }
}
