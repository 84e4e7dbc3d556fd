/*
 * Fills the inherited words dictionary with the French entries, using the same 102 keys as LangEs,
 * so either LangStore subclass answers lookups for identical keys. Values are plain strings added
 * in sequence with Dictionary.Add, and insertion order has no effect on lookup. Running initLang a
 * second time on one instance throws ArgumentException at the first key, "start", because the
 * entries from the first run are still present. Each value is returned exactly as written, since
 * this class applies no formatting or substitution to it.
 */
using UnityEngine;

public class LangFr:LangStore
{
	public override void initLang()
	{
		// Non-verbatim and verbatim literals produce identical strings here because the text holds
		// no backslash escapes.
		words.Add("start","COMMENCER");
		words.Add("share",@"Share");
		words.Add("like",@"Like");
		words.Add("gshare",@"G+ Share");
		words.Add("rate",@"Rate");
		words.Add("100_rubies",@"100 rubis");
		words.Add("300_rubies",@"300 rubis");
		words.Add("1000_rubies",@"1000 rubis");
		words.Add("free_ruby",@"Rubis gratuit");
		words.Add("restore_purchase",@"RESTORE PURCHASE");
		words.Add("share_for_10_rubies",@"Share our game for 10 rubies");
		words.Add("like_facebook_10_rubies",@"Like our facebook page for 10 rubies");
		words.Add("share_googleplus_10_rubies",@"Share us on Google+ for 10 rubies");
		words.Add("rate_us_5_stars_10_rubies",@"Rate our game for 10 rubies");
		words.Add("10_seconds_more",@"Il vous faut plus de temps?");
		words.Add("next_level",@"Niveau suivant");
		words.Add("buy_now",@"Acheter maintenant");
		// This literal is written without @ so that \n is turned into a newline, giving a two-line
		// string.
		words.Add("welcome_to_lucky_shop","Bienvenue dans notre magasin chanceux!\nNous espérons que vous avez passé une excellente journée!");
		words.Add("bomb_intro",@"Bomb: to destroy anything you need!");
		words.Add("lucky_leaf_intro",@"Lucky Leaf: make all of mystery box higher value!");
		words.Add("strength_intro",@"Strength: you will be stronger to pull any heavy gold faster!");
		words.Add("gold_boost_intro",@"Gold Boost: Gold will get 150% value!");
		words.Add("rock_boost_intro",@"Rock Boost: Rock will get double value!");
		words.Add("diamond_boost_intro",@"Diamond Boost: Diamond will get 150% value!");
		words.Add("extra_time_intro",@"Time Extra: You will get 15 seconds more to take more gold!");
		words.Add("buy_any_to_remove_ads",@"(*) Buy any ruby pack will include REMOVE ADS!");
		words.Add("welcome_to_our_free_place",@"Bienvenue dans notre ENDROIT GRATUIT!");
		words.Add("watch_video",@"Regarder une vidéo");
		words.Add("5_rubies",@"5 rubis");
		words.Add("try_again",@"Réessayer");
		words.Add("paused",@"PAUSE");
		words.Add("your_score",@"Votre score");
		words.Add("game_over",@"FIN!");
		words.Add("goal",@"OBJECTIF");
		words.Add("level",@"Niveau");
		words.Add("you_won",@"VOUS AVEZ GAGNÉ!");
		words.Add("you_lost",@"VOUS AVEZ PERDU");
		words.Add("thank_you",@"Merci!");
		words.Add("best_score",@"Meilleur score");
		words.Add("classic",@"CLASSIQUE");
		words.Add("comfortable",@"CONFORTABLE");
		words.Add("challenges",@"DÉFIS");
		words.Add("easy",@"Facile");
		words.Add("normal",@"Normal");
		words.Add("hard",@"Difficile");
		words.Add("very_hard",@"Très difficile");
		words.Add("super_hard",@"Super difficile");
		words.Add("gift_intro_text","Vous avez un cadeau +30\u00A0rubis GRATUITS.\nVeuillez évaluer notre jeu en donnant votre avis pour l'obtenir.");
		words.Add("add_30_rubies",@"+30 rubis");
		// Here the no-break space also sits before the exclamation mark, which keeps the mark on
		// the same line as the word before it.
		words.Add("thank_you_for_rubies","Merci beaucoup\u00A0!\nVous avez obtenu +30\u00A0rubis");
		words.Add("select_collection",@"SÉLECTIONNER LA COLLECTION");
		words.Add("level_cleared",@"NIVEAU TERMINÉ!");
		words.Add("level_bonus",@"Bonus de niveau");
		words.Add("difficulty_bonus",@"Bonus de difficulté");
		words.Add("time_bonus",@"Bonus de temps");
		words.Add("level_fail",@"ÉCHEC DU NIVEAU!");
		words.Add("restart_from_beginning",@"Recommencez du début!");
		words.Add("account",@"Compte");
		// Like the other _d and _2dot keys, the value ends in a colon and a space, so text
		// appended directly after it stays separated.
		words.Add("account_d",@"Compte: ");
		words.Add("login",@"S'identifier");
		words.Add("register",@"S'inscrire");
		words.Add("auto_matching",@"CORRESPONDANCE AUTOMATIQUE");
		words.Add("netowrk_not_found",@"Réseau introuvable");
		words.Add("network_error_please_check",@"Erreur de réseau! Veuillez vérifier!");
		// The 5-character minimum appears only in this message; no check against it is made here.
		words.Add("username_must_5",@"L'identifiant doit contenir au moins 5 caractères");
		words.Add("password_must_5",@"Le mot de passe doit contenir au moins 5 caractères");
		words.Add("sending_information",@"Envoi d'informations");
		words.Add("invalid_email_address",@"Adresse e-mail invalide");
		words.Add("no_rank_round",@"Aucun rang");
		words.Add("your_rank_2dot",@"Votre rang: ");
		words.Add("close",@"Fermer");
		words.Add("login_is_require_to",@"(*) Il est nécessaire de s'identifier/s'inscrire pour restaurer votre achat et vos données de compte");
		words.Add("logout",@"DÉCONNEXION");
		words.Add("username_dot",@"Identifiant...");
		words.Add("email_dot",@"Adresse e-mail...");
		words.Add("password_dot",@"Mot de passe...");
		words.Add("use_current_data",@"UTILISER LES DONNÉES ACTUELLES");
		words.Add("use_server_data",@"UTILISER LES DONNÉES DE SERVEUR");
		words.Add("round_click_to_start_battle",@"[ Cliquez sur le bouton de bataille ci-dessous pour débuter une nouvelle bataille ]");
		words.Add("survive_longer_you_win",@"[*] Collectez plus vite, vous gagnez!");
		words.Add("update_10_mins",@"(*) La liste des coupes hebdomadaires est actualisée toutes les 10 minutes.");
		// The 50-cup threshold is text only; this class does not compare any cup count.
		words.Add("no_rank_notice",@"(*) Les coupes du joueur < 50 seront [ aucun rang ]");
		words.Add("rank",@"Rang");
		words.Add("loading_dot",@"Chargement...");
		words.Add("previous_week",@"Semaine précédente");
		words.Add("previous_week_top",@"Meilleur classement de la semaine précédente");
		words.Add("legendary_top_list",@"MEILLEUR CLASSEMENT LÉGENDAIRE");
		words.Add("legendary_detail",@"[ Les meilleurs classements des coupes hebdomadaires seront dans cette liste. ]");
		words.Add("battle",@"BATAILLE");
		words.Add("information",@"Information");
		words.Add("weekly_cups_information",@"Les coupes hebdomadaires seront résumées le dimanche chaque semaine. Les rubis de récompense seront ajoutés au compte du joueur lorsque le joueur visitera l'écran de combat.");
		// cups_d and cups differ only in the trailing ": ", so the prefixed form can be
		// concatenated with a number while the plain one stands alone.
		words.Add("cups_d",@"Coupes: ");
		words.Add("cups",@"Coupes");
		words.Add("your_cups",@"Vos tasses");
		words.Add("weekly_top_reward",@"MEILLEURE RÉCOMPENSE HEBDOMADAIRE");
		words.Add("global_rank_round",@"(Rang global)");
		words.Add("rank_upper",@"RANG");
		words.Add("username",@"Nom d'utilisateur");
		words.Add("weekly_cups_reward",@"Récompense hebdomadaire des coupes");
		words.Add("quit_game",@"Quitter le jeu");
		words.Add("you_pressed_the_quit_button",@"Désolé de vous voir partir :(");
		// The brackets and inner spaces are part of the stored value.
		words.Add("guest_name",@"[ Guest ]");
	}
}
