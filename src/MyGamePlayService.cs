/*
 * Groups static methods with optional default parameters, and every body is empty, so calling any
 * of them, with or without an argument, returns at once with no effect.
 */
using UnityEngine;

#pragma warning disable


public class MyGamePlayService : MonoBehaviour {

	public static void auth()
	{
		
	}

	public static void setDefaultLeaderBoard()
	{
		
	}

	public static void authAndShowLeaderBoard()
	{

	}


	public static void authAndShowArchivement()
	{

	}

	public static void showLeaderBoard()
	{

	}

	public static void showArchivementUI()
	{
		
	}

	public static void reportArchivement(int levelIndex = 0)
	{
		
	}

	public static void reportScore(int scoreNum = 0)
	{

	}
}
