/*
 * Loads Vietnamese display strings into the inherited words dictionary, 102 entries keyed the same
 * way as in the other LangStore subclasses. Dictionary.Add is used throughout, so initLang must
 * run once per instance and each key must appear once in the method. A repeat throws
 * ArgumentException, and the remaining entries are then never added. The table has no fallback, so
 * a key missing from it throws KeyNotFoundException on indexer access.
 */
using UnityEngine;

public class LangVi:LangStore
{
	public override void initLang()
	{
		// Key matching is ordinal and case-sensitive under the default comparer, so only the exact
		// spelling "start" finds this entry.
		words.Add("start","BẮT ĐẦU");
		words.Add("share",@"Share");
		words.Add("like",@"Like");
		words.Add("gshare",@"G+ Share");
		words.Add("rate",@"Rate");
		words.Add("100_rubies",@"100 rubies");
		words.Add("300_rubies",@"300 rubies");
		words.Add("1000_rubies",@"1000 rubies");
		words.Add("free_ruby",@"Ruby Miễn Phí");
		words.Add("restore_purchase",@"Phục Hồi Mua");
		words.Add("share_for_10_rubies",@"Chia sẽ game để được 10 rubies");
		words.Add("like_facebook_10_rubies",@"Like Facebook page để được 10 rubies");
		words.Add("share_googleplus_10_rubies",@"Chia sẽ trên Google+ để được 10 rubies");
		words.Add("rate_us_5_stars_10_rubies",@"Rate game để được 10 rubies");
		words.Add("10_seconds_more",@"Bạn muốn thêm thời gian không?");
		words.Add("next_level",@"Chơi Tiếp");
		words.Add("buy_now",@"Mua Ngay");
		words.Add("welcome_to_lucky_shop",@"Chào mừng đến cửa hàng may mắn. Chúc bạn một ngày tốt đẹp!");
		words.Add("bomb_intro",@"Bom: dùng phát huỷ mọi thứ bạn muốn khi đang kéo!");
		words.Add("lucky_leaf_intro",@"Lá may mắn: làm cho các hộp may mắn giá trị hơn!");
		words.Add("strength_intro",@"Sức mạnh: tăng sức mạnh để kéo tất cả mọi thứ nhanh hơn!");
		// Figures such as 150% and 15 seconds appear only in the wording; this class applies no
		// boost or timer value.
		words.Add("gold_boost_intro",@"Luyện Vàng: Vàng sẽ tăng giá  150%!");
		words.Add("rock_boost_intro",@"Luyện Đá: Đá tăng gấp đôi giá trị!");
		words.Add("diamond_boost_intro",@"Luyện Kim Cương: Kim cương sẽ tăng 150% giá trị!");
		words.Add("extra_time_intro",@"Đồng Hồ: Bạn sẽ được cộng thêm 15 giây cho  màn sau!");
		words.Add("buy_any_to_remove_ads",@"(*) Bất kỳ mua gói nào cũng bao gồm bỏ quảng cáo !");
		words.Add("welcome_to_our_free_place",@"Chào mừng đến với khu vực kiếm ruby miễn phí!");
		words.Add("watch_video",@"Xem video");
		words.Add("5_rubies",@"5 rubies");
		words.Add("try_again",@"Thử lại");
		words.Add("paused",@"Tạm dừng");
		words.Add("your_score",@"Thành Tích");
		words.Add("game_over",@"GAME OVER");
		words.Add("goal",@"Mục tiêu");
		words.Add("level",@"Màn");
		words.Add("you_won",@"CHIẾN THẮNG!");
		words.Add("you_lost",@"ĐÃ THUA!");
		words.Add("thank_you",@"Cám ơn đã ủng hộ cửa hàng!");
		words.Add("best_score",@"Thành tích");
		words.Add("classic",@"CỔ ĐIỂN");
		words.Add("comfortable",@"THOẢI MÁI");
		words.Add("challenges",@"THỬ THÁCH");
		words.Add("easy",@"Dễ");
		words.Add("normal",@"Bình thường");
		words.Add("hard",@"Khó");
		words.Add("very_hard",@"Rất khó");
		words.Add("super_hard",@"Siêu khó");
		// This is a regular literal so that \n turns into a newline; the reward amount of 30 is
		// written into the text rather than supplied by a caller.
		words.Add("gift_intro_text","Bạn được nhận quà +30 rubies.\nVui lòng đánh giá game để nhận thưởng.");
		words.Add("add_30_rubies",@"+30 rubies");
		words.Add("thank_you_for_rubies","Cám ơn rất nhiều!\nBạn đã nhận được +30 rubies");
		words.Add("select_collection",@"CHỌN BỘ SƯU TẬP");
		words.Add("level_cleared",@"CHIẾN THẮNG!");
		words.Add("level_bonus",@"Thưởng cấp độ");
		words.Add("difficulty_bonus",@"Thưởng độ khó");
		words.Add("time_bonus",@"Thưởng thời gian");
		words.Add("level_fail",@"THẤT BẠI!");
		words.Add("restart_from_beginning",@"Chơi lại từ màn đầu!");
		words.Add("account",@"Tài khoản");
		// The value ends in ": ", so text appended after it is already separated, as with the
		// cups_d and your_rank_2dot values below.
		words.Add("account_d",@"Tài khoản: ");
		words.Add("login",@"Đăng nhập");
		words.Add("register",@"Đăng ký");
		words.Add("auto_matching",@"Đang tìm đối thủ");
		words.Add("netowrk_not_found",@"Lỗi kết nối mạng");
		words.Add("network_error_please_check",@"Lỗi kết nối mạng!");
		// The 5-character minimum is stated here only as text.
		words.Add("username_must_5",@"User name phải từ 5 ký tự");
		words.Add("password_must_5",@"Password phải từ 5 ký tự");
		words.Add("sending_information",@"Đang gửi dữ liệu");
		words.Add("invalid_email_address",@"Email không hợp lệ");
		words.Add("no_rank_round",@"Không hạng");
		words.Add("your_rank_2dot",@"Hạn của bạn: ");
		words.Add("close",@"Đóng");
		words.Add("login_is_require_to",@"(*) Tài khoản đăng nhập để khôi phục dữ liệu khi cần.");
		words.Add("logout",@"THOÁT");
		words.Add("username_dot",@"Tên đăng nhập...");
		words.Add("email_dot",@"Email...");
		words.Add("password_dot",@"Mật khẩu...");
		// battle is added at this point rather than next to information as in the other classes.
		// Dictionary lookup does not depend on insertion order, but adding "battle" again later in
		// the method would throw.
		words.Add("battle",@"ĐẤU PvP");
		words.Add("use_current_data",@"Dùng dữ liệu máy");
		words.Add("use_server_data",@"Dùng dữ liệu server");
		words.Add("round_click_to_start_battle",@"[ Click battle để bắt đầu đấu với player khác ]");
		words.Add("survive_longer_you_win",@"[*] Kết nối nhanh hơn để chiến thắng!");
		words.Add("update_10_mins",@"(*) Bảng top tuần được cập nhật mỗi 10 phút.");
		// The 50-cup threshold exists only in the message.
		words.Add("no_rank_notice",@"(*) Player cups < 50 sẽ không được xếp hạng.");
		words.Add("rank",@"Hạng");
		words.Add("loading_dot",@"Đang tải...");
		words.Add("previous_week",@"Tuần trước");
		words.Add("previous_week_top",@"Kết quả tuần trước");
		words.Add("legendary_top_list",@"BẢNG PHONG THẦN");
		words.Add("legendary_detail",@"[ Những player đã đạt top #1 trong bất kỳ tuần nào. ]");
		words.Add("information",@"Thông tin");
		words.Add("weekly_cups_information",@"Top tuần sẽ được tổng kết mỗi chủ nhật cuối tuần. Rubies thưởng sẽ được cộng vào tài khoản của người chơi ngay khi vào trang Battle.");
		// cups_d and cups differ by the trailing ": ", so one serves as a prefix and the other as
		// standalone text.
		words.Add("cups_d",@"Cúp: ");
		words.Add("cups",@"Cúp");
		words.Add("your_cups",@"Cúp của tôi");
		words.Add("weekly_top_reward",@"Thưởng tuần");
		words.Add("global_rank_round",@"(Sếp hạng toàn cầu)");
		words.Add("rank_upper",@"Hạng");
		words.Add("username",@"Tên");
		words.Add("weekly_cups_reward",@"Giải thưởng tuần");
		words.Add("quit_game",@"Thoát Game!");
		words.Add("you_pressed_the_quit_button",@"Rất tiếc vì tạm xa bạn :(");
		// The stored guest name keeps its brackets and inner spaces.
		words.Add("guest_name",@"[ Khách ]");
	}
}
