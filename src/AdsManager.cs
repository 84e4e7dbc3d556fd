/*
 * Static ad entry points called by other scripts, such as BattleEndGUI; every body is empty and
 * both readiness checks return false.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

    public static void initAds(){
    }

    public static void showAds(){
    }

    public static void initVideoAds(){
    }

    public static bool isVideoReady(){
        return false;
    }

    public static bool isRewardVideoReady(){
        return false;
    }

    public static void showVideoAds(){
       
    }

    public static void showRewardedVideo() {
    
       
    }
}
