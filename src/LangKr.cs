/*
 * Supplies the Korean text for the words dictionary, adding the same 102 keys as the other
 * LangStore subclasses through Dictionary.Add in initLang. The dictionary is created empty by
 * LangStore's field initializer, so it exists before this override runs and needs no null check. A
 * second call on the same instance throws ArgumentException on the first repeated key, so a fresh
 * LangKr is needed to rebuild the table.
 */
using UnityEngine;

public class LangKr:LangStore
{
	public override void initLang()
	{
		// Unlike the Spanish and French classes, the first value here is verbatim as well; it has
		// no backslashes, so the stored text is the same either way.
		words.Add("start",@"스타트");
		words.Add("share",@"Share");
		words.Add("like",@"Like");
		words.Add("gshare",@"G+ Share");
		words.Add("rate",@"Rate");
		words.Add("100_rubies",@"100 루비");
		words.Add("300_rubies",@"300 루비");
		words.Add("1000_rubies",@"1000 루비");
		words.Add("free_ruby",@"무료 루비");
		words.Add("restore_purchase",@"RESTORE PURCHASE");
		words.Add("share_for_10_rubies",@"Share our game for 10 rubies");
		words.Add("like_facebook_10_rubies",@"Like our facebook page for 10 rubies");
		words.Add("share_googleplus_10_rubies",@"Share us on Google+ for 10 rubies");
		words.Add("rate_us_5_stars_10_rubies",@"Rate our game for 10 rubies");
		words.Add("10_seconds_more",@"시간이 더 필요하십니까?");
		words.Add("next_level",@"다음 레벨");
		words.Add("buy_now",@"지금 구매");
		// The greeting is a single line with no \n, so a verbatim literal stores it unchanged.
		words.Add("welcome_to_lucky_shop",@"럭키 상점에 오신것을 환영합니다!");
		words.Add("bomb_intro",@"Bomb: to destroy anything you need!");
		words.Add("lucky_leaf_intro",@"Lucky Leaf: make all of mystery box higher value!");
		words.Add("strength_intro",@"Strength: you will be stronger to pull any heavy gold faster!");
		words.Add("gold_boost_intro",@"Gold Boost: Gold will get 150% value!");
		words.Add("rock_boost_intro",@"Rock Boost: Rock will get double value!");
		words.Add("diamond_boost_intro",@"Diamond Boost: Diamond will get 150% value!");
		words.Add("extra_time_intro",@"Time Extra: You will get 15 seconds more to take more gold!");
		words.Add("buy_any_to_remove_ads",@"(*) Buy any ruby pack will include REMOVE ADS!");
		words.Add("welcome_to_our_free_place",@"Welcome to our FREE PLACE!");
		words.Add("watch_video",@"Watch Video");
		words.Add("5_rubies",@"5 rubies");
		words.Add("try_again",@"재도전");
		words.Add("paused",@"일시 정지");
		words.Add("your_score",@"점수");
		words.Add("game_over",@"게임오버!");
		words.Add("goal",@"목표");
		words.Add("level",@"레벨");
		words.Add("you_won",@"승리 했습니다!");
		words.Add("you_lost",@"패배 했습니다");
		words.Add("thank_you",@"감사합니다!");
		words.Add("best_score",@"최고 점수");
		words.Add("classic",@"클래식");
		words.Add("comfortable",@"컴포트");
		words.Add("challenges",@"챌린지");
		words.Add("easy",@"쉬움");
		words.Add("normal",@"보통");
		words.Add("hard",@"어려움");
		words.Add("very_hard",@"매우 어려움");
		words.Add("super_hard",@"매우매우 어려움");
		// A regular literal is required for this value because its \n has to become a line break;
		// with @ it would remain two characters.
		words.Add("gift_intro_text","You have a gift +30 FREE rubies.\nPlease rate and review our game to get it.");
		words.Add("add_30_rubies",@"+30 rubies");
		words.Add("thank_you_for_rubies","Thank you very much!\nYou got +30 rubies");
		words.Add("select_collection",@"컬렉션 선택");
		words.Add("level_cleared",@"레벨 클리어!");
		words.Add("level_bonus",@"레벨 보너스");
		words.Add("difficulty_bonus",@"난이도 보너스");
		words.Add("time_bonus",@"시간 보너스");
		words.Add("level_fail",@"레벨 실패!");
		words.Add("restart_from_beginning",@"처음부터 다시 시작!");
		words.Add("account",@"계정");
		// The colon and trailing space are kept in the value, so appended text is already
		// separated.
		words.Add("account_d",@"계정: ");
		words.Add("login",@"로그인");
		words.Add("register",@"레지스터");
		words.Add("auto_matching",@"자동 매칭");
		words.Add("netowrk_not_found",@"네트워크를 찾을 수 없습니다");
		words.Add("network_error_please_check",@"네트워크 오류! 확인해주십시오!");
		// The number 5 is only part of the message; this class performs no length validation.
		words.Add("username_must_5",@"사용자 이름은 5 이상이어야합니다.");
		words.Add("password_must_5",@"암호는 5 이상이어야합니다.");
		words.Add("sending_information",@"정보 보내기");
		words.Add("invalid_email_address",@"잘못된 이메일 주소");
		words.Add("no_rank_round",@"순위 없음");
		words.Add("your_rank_2dot",@"귀하의 순위: ");
		words.Add("close",@"닫기");
		words.Add("login_is_require_to",@"(*) 구매 및 계정 데이터를 복원하려면 로그인 / 등록이 필요합니다.");
		words.Add("logout",@"로그 아웃");
		words.Add("username_dot",@"사용자 이름...");
		words.Add("email_dot",@"이메일...");
		words.Add("password_dot",@"암호...");
		words.Add("use_current_data",@"현재 데이터 사용");
		words.Add("use_server_data",@"서버 데이터 사용");
		words.Add("round_click_to_start_battle",@"[ 새로운 전투를 시작하려면 아래 전투 버튼을 클릭하세요 ]");
		words.Add("survive_longer_you_win",@"[*] 더 빨리 수집하면 승리합니다!");
		words.Add("update_10_mins",@"(*) 10 분마다 주간 컵 목록 업데이트.");
		// The cup threshold of 50 is text; nothing here compares against it.
		words.Add("no_rank_notice",@"(*) 플레이어 컵 <50은 [랭킹 없음]");
		words.Add("rank",@"계급");
		words.Add("loading_dot",@"로딩 중...");
		words.Add("previous_week",@"지난주");
		words.Add("previous_week_top",@"이전 주 상위 목록");
		words.Add("legendary_top_list",@"전설적인 상위 목록");
		words.Add("legendary_detail",@"[ 상위 # 1 주간 컵이이 목록에 포함됩니다. ]");
		words.Add("battle",@"전투");
		words.Add("information",@"정보");
		words.Add("weekly_cups_information",@"주간 컵은 매주 일요일에 요약됩니다. 플레이어가 전투 화면을 방문하면 보상 보석과 코인이 플레이어 계정에 추가됩니다.");
		// Both cups_d and cups are kept: the first ends in ": " for concatenation, and the second
		// is for standalone use.
		words.Add("cups_d",@"컵: ");
		words.Add("cups",@"컵");
		words.Add("your_cups",@"당신의 컵");
		words.Add("weekly_top_reward",@"주간 최고 보상");
		words.Add("global_rank_round",@"(세계 순위)");
		words.Add("rank_upper",@"계급");
		words.Add("username",@"사용자 이름");
		words.Add("weekly_cups_reward",@"주간 컵 보상");
		words.Add("quit_game",@"게임 종료");
		words.Add("you_pressed_the_quit_button",@"가는 걸 보니 미안해 :(");
		// The brackets and spaces stay in the stored guest name.
		words.Add("guest_name",@"[ 손님 ]");
	}
}
