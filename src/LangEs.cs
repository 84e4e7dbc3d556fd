/*
 * Fills the words dictionary inherited from LangStore with Spanish display text, one Add call per
 * key, 102 entries in all. The base class only creates the empty dictionary and gives initLang an
 * empty body, so lookups find nothing until this override has run on the instance. Dictionary.Add
 * throws ArgumentException when a key already exists, so initLang can run only once per instance,
 * and no key may appear twice in the method. An indexer lookup of a key not added here throws
 * KeyNotFoundException, and nothing in this class falls back to another language.
 */
using UnityEngine;

public class LangEs:LangStore
{
	public override void initLang()
	{
		// Keys are matched with the dictionary's default ordinal, case-sensitive comparer, so a
		// caller must pass exactly "start", not "Start".
		words.Add("start","INICIAR");
		// The @ verbatim prefix makes no difference for these values because none contains a
		// backslash; it matters only where an escape is wanted, as with the newline further down.
		words.Add("share",@"Compartir");
		words.Add("like",@"Da a Me gusta");
		words.Add("gshare",@"Compartir en G+");
		words.Add("rate",@"Valorar");
		// The amount is part of the text itself and nothing here ties it to a ruby count, so
		// changing a pack size means editing these strings in LangEs, LangFr, LangKr and LangVi
		// alike.
		words.Add("100_rubies",@"100 rubís");
		words.Add("300_rubies",@"300 rubís");
		words.Add("1000_rubies",@"1000 rubís");
		words.Add("free_ruby",@"Rubí gratis");
		words.Add("restore_purchase",@"RESTAURAR COMPRA");
		words.Add("share_for_10_rubies",@"Comparte nuestro juego por 10 rubís");
		words.Add("like_facebook_10_rubies",@"Da a Me gusta en nuestra página de Facebook por 10 rubís");
		words.Add("share_googleplus_10_rubies",@"Compártenos en Google+ por 10 rubís");
		words.Add("rate_us_5_stars_10_rubies",@"Valora nuestro juego por 10 rubís");
		words.Add("10_seconds_more",@"¿Necesitas más tiempo?");
		words.Add("next_level",@"Siguiente nivel");
		words.Add("buy_now",@"Comprar ahora");
		words.Add("welcome_to_lucky_shop",@"Bienvenido a nuestra Lucky Shop. ¡Espero que hayas tenido un gran día!");
		words.Add("bomb_intro",@"Bomb: to destroy anything you need!");
		words.Add("lucky_leaf_intro",@"Lucky Leaf: make all of mystery box higher value!");
		words.Add("strength_intro",@"Strength: you will be stronger to pull any heavy gold faster!");
		// Percentages and time amounts in these descriptions are display text only; this class
		// applies no boost and keeps no number tied to them.
		words.Add("gold_boost_intro",@"Gold Boost: Gold will get 150% value!");
		words.Add("rock_boost_intro",@"Rock Boost: Rock will get double value!");
		words.Add("diamond_boost_intro",@"Diamond Boost: Diamond will get 150% value!");
		words.Add("extra_time_intro",@"Time Extra: You will get 15 seconds more to take more gold!");
		words.Add("buy_any_to_remove_ads",@"(*) ¡Comprar cualquier paquete de rubís incluirá la ELIMINACIÓN DE ANUNCIOS!");
		words.Add("welcome_to_our_free_place",@"¡Bienvenido a nuestro LUGAR GRATUITO!");
		words.Add("watch_video",@"Ver vídeo");
		words.Add("5_rubies",@"5 rubís");
		words.Add("try_again",@"Volver a probar");
		words.Add("paused",@"EN PAUSA");
		words.Add("your_score",@"Tu puntuación");
		words.Add("game_over",@"¡FIN DEL JUEGO!");
		words.Add("goal",@"META");
		words.Add("level",@"Nivel");
		words.Add("you_won",@"¡GANASTE!");
		words.Add("you_lost",@"¡PERDISTE!");
		words.Add("thank_you",@"¡Gracias!");
		words.Add("best_score",@"Mejor puntuación");
		words.Add("classic",@"CLÁSICO");
		words.Add("comfortable",@"CÓMODO");
		words.Add("challenges",@"DESAFÍOS");
		words.Add("easy",@"Fácil");
		words.Add("normal",@"Normal");
		words.Add("hard",@"Difícil");
		words.Add("very_hard",@"Muy difícil");
		words.Add("super_hard",@"Superdifícil");
		// This is a regular literal rather than a verbatim one, so \n becomes a real line break;
		// with @ it would stay as a backslash followed by n.
		words.Add("gift_intro_text","Tienes un regalo +30 rubís GRATIS .\nPor favor, valora y comenta nuestro juego para obtenerlo.");
		words.Add("add_30_rubies",@"+30 rubís");
		words.Add("thank_you_for_rubies","¡Muchísimas gracias!\nHas obtenido +30 rubís");
		words.Add("select_collection",@"SELECCIONAR COLECCIÓN");
		words.Add("level_cleared",@"¡NIVEL SUPERADO!");
		words.Add("level_bonus",@"Bono del nivel");
		words.Add("difficulty_bonus",@"Bono por dificultad");
		words.Add("time_bonus",@"Bono de tiempo");
		words.Add("level_fail",@"¡NIVEL FALLADO!");
		words.Add("restart_from_beginning",@"¡Empezar desde el principio!");
		words.Add("account",@"Cuenta");
		// The colon and trailing space belong to the value, so text appended directly after it is
		// already separated; the keys ending in _d or _2dot follow this pattern.
		words.Add("account_d",@"Cuenta: ");
		words.Add("login",@"Iniciar sesión");
		words.Add("register",@"Regístrate");
		words.Add("auto_matching",@"EMPAREJAMIENTO AUTOMÁTICO");
		words.Add("netowrk_not_found",@"No se ha encontrado la red");
		words.Add("network_error_please_check",@"¡Error de red! ¡Por favor, verificar!");
		// The minimum of 5 exists only as wording; this class checks no length.
		words.Add("username_must_5",@"El nombre de usuario debe ser mayor o igual a 5");
		words.Add("password_must_5",@"La contraseña debe ser igual o mayor que 5");
		words.Add("sending_information",@"Enviando información");
		words.Add("invalid_email_address",@"Correo electrónico inválido");
		words.Add("no_rank_round",@"Sin clasificación");
		words.Add("your_rank_2dot",@"Tu clasificación: ");
		words.Add("close",@"Cerrar");
		words.Add("login_is_require_to",@"(*) Es necesario iniciar sesión/registrarse para restaurar tu compra y los datos de la cuenta");
		words.Add("logout",@"DESCONECTAR");
		// Keys ending in _dot carry values that end in three periods, for example "Usuario..." and
		// "Cargando...".
		words.Add("username_dot",@"Usuario...");
		words.Add("email_dot",@"Correo electrónico...");
		words.Add("password_dot",@"Contraseña...");
		words.Add("use_current_data",@"USAR DATOS ACTUALES");
		words.Add("use_server_data",@"USAR DATOS DEL SERVIDOR");
		words.Add("round_click_to_start_battle",@"[ Haz clic abajo en el botón batalla para empezar una batalla nueva ]");
		words.Add("survive_longer_you_win",@"[*] Recoger más rápido, ¡ganas tú!");
		words.Add("update_10_mins",@"(*) La lista de las Copas semanales se actualiza cada 10 minutos.");
		// The threshold of 50 cups is stated in the message only.
		words.Add("no_rank_notice",@"(*) Copas del jugador < 50 será [ sin clasificación ]");
		words.Add("rank",@"Clasificación");
		words.Add("loading_dot",@"Cargando...");
		words.Add("previous_week",@"Semana anterior");
		words.Add("previous_week_top",@"Lista de los primeros de la semana anterior");
		words.Add("legendary_top_list",@"LISTA LEGENDARIA PRINCIPAL");
		words.Add("legendary_detail",@"[ Las copas semanales principales n.º 1 estarán en esta lista. ]");
		words.Add("battle",@"BATALLA");
		words.Add("information",@"Información");
		words.Add("weekly_cups_information",@"Las copas semanales se resumirán el domingo cada semana. Los rubíes de recompensa se agregarán a la cuenta del jugador cuando el jugador visite la pantalla de batalla.");
		words.Add("cups_d",@"Tazas: ");
		words.Add("cups",@"Tazas");
		words.Add("your_cups",@"Tus tazas");
		words.Add("weekly_top_reward",@"RECOMPENSA SUPERIOR SEMANAL");
		words.Add("global_rank_round",@"(Posición Mundial)");
		words.Add("rank_upper",@"RANGO");
		words.Add("username",@"Nombre de usuario");
		words.Add("weekly_cups_reward",@"Recompensa de copas semanales");
		words.Add("quit_game",@"Salir del juego");
		words.Add("you_pressed_the_quit_button",@"Siento verte ir :(");
		// The square brackets and inner spaces are part of the stored value, so anything
		// displaying guest_name shows them as written.
		words.Add("guest_name",@"[ Guest ]");
	}
}
