/*
 * A component exposing two Inspector-editable values: maxPic, and numberOfSeconds (default 300).
 */
using UnityEngine;

public class DifficultySetting : MonoBehaviour {
    public int maxPic = 20;
    public int numberOfSeconds = 300;
}
