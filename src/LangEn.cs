//English language
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// English word store. Lang builds one as the fallback for every language, so a key missing in
/// another store shows this text, and a key missing here too shows "Unknown".
/// </summary>
public class LangEn : LangStore
{
	public override void initLang() {
		words.Add("start", "START");
		words.Add("share", "Share");
		words.Add("like", "Like");
		words.Add("gshare", "G+ Share");
		words.Add("rate", "Rate");
		
		//buy package
		words.Add("100_rubies", "100 rubies");
		words.Add("300_rubies", "300 rubies");
		words.Add("1000_rubies", "1000 rubies");
		words.Add("free_ruby", "Free ruby");
		
		//restore purchase
		words.Add("restore_purchase", "RESTORE PURCHASE");
		
		//share/like facebook/share g+
		words.Add("share_for_10_rubies", "Share our game for 10 rubies");
		words.Add("like_facebook_10_rubies", "Like our facebook page for 10 rubies");
		words.Add("share_googleplus_10_rubies", "Share us on Google+ for 10 rubies");
		words.Add("rate_us_5_stars_10_rubies", "Rate our game for 10 rubies");
		
		//btn below time counter
		words.Add("10_seconds_more", "Need more time?");
		words.Add("next_level", "Next Level");
		words.Add("buy_now", "Buy Now");
		
		words.Add("welcome_to_lucky_shop", "Welcome to our Lucky Shop. Hope you got a great day!");
		
		words.Add("bomb_intro", "Bomb: to destroy anything you need!");
		words.Add("lucky_leaf_intro", "Lucky Leaf: make all of mystery box higher value!");
		
		words.Add("strength_intro", "Strength: you will be stronger to pull any heavy gold faster!");
		words.Add("gold_boost_intro", "Gold Boost: Gold will get 150% value!");
		words.Add("rock_boost_intro", "Rock Boost: Rock will get double value!");
		words.Add("diamond_boost_intro", "Diamond Boost: Diamond will get 150% value!");
		words.Add("extra_time_intro", "Time Extra: You will get 15 seconds more to take more gold!");
		
		words.Add("buy_any_to_remove_ads", "(*) Buy any ruby pack will include REMOVE ADS!");
		
		//Free place
		words.Add("welcome_to_our_free_place", "Welcome to our FREE PLACE!");
		words.Add("watch_video", "Watch Video");
		words.Add("5_rubies", "5 rubies");
		
		
		
		words.Add("try_again", "Try Again");

		words.Add("paused", "PAUSED");
		
		
		words.Add("your_score", "Your Score");
		words.Add("game_over", "GAME OVER!");
		words.Add("goal", "GOAL");
		// GameManager reads this key for both the level label and the paused label.
		words.Add("level", "Level");
		words.Add("you_won", "YOU WON!");
		words.Add("you_lost", "YOU LOST!");
		words.Add("thank_you", "Thank you!");
		
		//menu
		words.Add("best_score", "Best Score");
		
		words.Add("classic", "CLASSIC");
		words.Add("comfortable", "COMFORTABLE");
		words.Add("challenges", "CHALLENGES");
		
		// These five keys are the difficultyString entries in GameManager, looked up by difficulty
		// index 0 to 4, so they must keep these names.
		words.Add("easy", "Easy");
		words.Add("normal", "Normal");
		words.Add("hard", "Hard");
		words.Add("very_hard", "Very Hard");
		words.Add("super_hard", "Super Hard");
		
		//Gift box
		words.Add("gift_intro_text", "You have a gift +30 FREE rubies.\nPlease rate and review our game to get it.");
		words.Add("add_30_rubies", "+30 rubies");
		
		words.Add("thank_you_for_rubies", "Thank you very much!\nYou got +30 rubies");
		words.Add("select_collection", "SELECT COLLECTION");
		
		//win game dialog
		words.Add("level_cleared", "LEVEL CLEARED!");
		words.Add("level_bonus", "Level bonus");
		words.Add("difficulty_bonus", "Difficulty bonus");
		words.Add("time_bonus", "Time bonus");
		
		//fail game dialog
		words.Add("level_fail", "LEVEL FAIL!");
		words.Add("restart_from_beginning", "Restart from beginning!");
		
		//Landing page
		words.Add("account", "Account");
		// Values such as "Account: ", "Your rank: " and "Cups: " end with a space so that callers
		// can append a value directly.
		words.Add("account_d", "Account: ");
		words.Add("login", "Login");
		words.Add("register", "Register");
		words.Add("auto_matching", "AUTO MATCHING");
		words.Add("netowrk_not_found", "Network not found");
		words.Add("network_error_please_check", "Network error! Please check!");
		words.Add("username_must_5", "User name must greater or equal 5");
		words.Add("password_must_5", "Password must greater or equal 5");
		words.Add("sending_information", "Sending information");
		words.Add("invalid_email_address", "Invalid email address");
		words.Add("no_rank_round", "No rank");
		words.Add("your_rank_2dot", "Your rank: ");
		// NotificationRewardUI uses this key for its close button text.
		words.Add("close", "Close");
		
		words.Add("login_is_require_to", "(*) Login/Register is required in order to restore your purchase and account data");
		
		words.Add("logout", "LOGOUT");
		
		words.Add("username_dot", "Username...");
		words.Add("email_dot", "Email...");
		words.Add("password_dot", "Password...");
		words.Add("battle", "BATTLE");
		words.Add("use_current_data", "USE CURRENT DATA");
		words.Add("use_server_data", "USE SERVER DATA");
		words.Add("round_click_to_start_battle", "[ Click battle button below to start new battle ]");
		words.Add("survive_longer_you_win", "[*] Collect faster, you win!");
		words.Add("update_10_mins", "(*) Weekly Cups list update every 10 minutes.");
		words.Add("no_rank_notice", "(*) Player cups < 50 will be [ No Ranking ]");
		words.Add("rank", "Rank");
		words.Add("loading_dot", "Loading...");
		words.Add("previous_week", "Previous Week");
		words.Add("previous_week_top", "Previous Week Top List");
		words.Add("legendary_top_list", "LEGENDARY TOP LIST");
		words.Add("legendary_detail", "[ The top #1 weekly cups will be in this list. ]");
		words.Add("information", "Information");
		words.Add("weekly_cups_information", "The weekly cups will be summarized on Sunday every week. The reward rubies will be added to Player account when Player visit the battle screen.");
		words.Add("cups_d", "Cups: ");
		words.Add("cups", "Cups");
		words.Add("your_cups", "Your cups");
		words.Add("weekly_top_reward", "WEEKLY TOP REWARD");
		words.Add("global_rank_round", "(Global Rank)");
		words.Add("rank_upper", "RANK");
		words.Add("username", "Username");
		words.Add("weekly_cups_reward", "Weekly Cups Reward");
		words.Add("quit_game", "Quit Game");
		words.Add("you_pressed_the_quit_button", "Sorry to see you go :(");
		words.Add("guest_name", "[ Guest ]");
	}
}
