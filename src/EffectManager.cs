using UnityEngine;

/// <summary>
/// Scene singleton that spawns short-lived effects at world positions.
/// </summary>
public class EffectManager : MonoBehaviour {
    public static EffectManager instance;

    public GameObject bombBigPrefab;
    public GameObject bombSmallPrefab;
    // focus and hidden (replcae box) are common on all items, replace items.
    // besides, vip items (bombs, diamonds, etc) has different style of frame.
    public GameObject focusEffect;
    public GameObject hiddenEffect;

    /// <summary>
    /// Keeps the first instance; later duplicates destroy their whole GameObject.
    /// </summary>
    private void Awake() {
        if (instance == null) {
            instance = this;
        }
        else if (instance != this) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Every spawned effect is destroyed after 3 seconds, whether or not its animation has
    /// finished.
    /// </summary>
    public void showBombBig(Vector3 pos) {
        Destroy(Instantiate(bombBigPrefab, pos, Quaternion.identity), 3f);
    }

    public void showBombSmall(Vector3 pos) {
        Destroy(Instantiate(bombSmallPrefab, pos, Quaternion.identity), 3f);
    }

    public void showFocusEffect(Vector3 pos) {
        Destroy(Instantiate(focusEffect, pos, Quaternion.identity), 3f);
    }

    public void showHiddenEffect(Vector3 pos) {
        Destroy(Instantiate(hiddenEffect, pos, Quaternion.identity), 3f);
    }
}
