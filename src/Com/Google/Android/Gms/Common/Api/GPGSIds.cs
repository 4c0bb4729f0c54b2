/*
 * Declares the string ids the game passes to the game service for events, achievements and
 * leaderboards. It also declares two small interfaces for result callbacks in the Google Play
 * Services namespace. The ids are grouped by prefix: event_ for tracked actions, achievement_ for
 * unlocks and leaderboard_ for score tables. Each name is the value's own wording in lower case,
 * which keeps lookups by purpose simple.
 */
using UnityEngine;
using UnityEngine.UI; // Required when using UI elements.
using UnityEngine.Purchasing;



using UnityEngine.SceneManagement;

/// <summary>
/// Being const, each id is copied into every call site at compile time, so code built against an
/// older value keeps it until rebuilt.
/// </summary>
public static class GPGSIds{
        /// <summary>
        /// Purchase events are split by item or boat, and often again by currency with a _coins
        /// suffix.
        /// </summary>
        public const string event_buy_black = "YOUR_GPGS_EVENT_BUY_BLACK_ID";

        /// <summary>
        /// Achievement ids are interleaved with events rather than grouped.
        /// </summary>
        public const string achievement_professional_fisherman = "YOUR_GPGS_ACHIEVEMENT_PROFESSIONAL_FISHERMAN_ID";

        public const string event_buy_goldgalleon = "YOUR_GPGS_EVENT_BUY_GOLDGALLEON_ID";

        public const string event_spent_money = "YOUR_GPGS_EVENT_SPENT_MONEY_ID";

        public const string event_roullete_video = "YOUR_GPGS_EVENT_ROULLETE_VIDEO_ID";

        public const string event_increase_class = "YOUR_GPGS_EVENT_INCREASE_CLASS_ID";

        public const string event_buy_yacht_coins = "YOUR_GPGS_EVENT_BUY_YACHT_COINS_ID";

        public const string event_sell_lend_fish = "YOUR_GPGS_EVENT_SELL_LEND_FISH_ID";

        public const string event_convert_coins_to_money = "YOUR_GPGS_EVENT_CONVERT_COINS_TO_MONEY_ID";

        public const string event_buy_others_coins = "YOUR_GPGS_EVENT_BUY_OTHERS_COINS_ID";

        public const string event_buy_yacht_class_a_coins = "YOUR_GPGS_EVENT_BUY_YACHT_CLASS_A_COINS_ID";

        /// <summary>
        /// Money and coin earnings have separate ids for missions, purchases and ads.
        /// </summary>
        public const string event_earn_money_mission = "YOUR_GPGS_EVENT_EARN_MONEY_MISSION_ID";

        public const string event_buy_imperator = "YOUR_GPGS_EVENT_BUY_IMPERATOR_ID";

        public const string event_buy_yacht = "YOUR_GPGS_EVENT_BUY_YACHT_ID";

        public const string event_sell_gold_fish = "YOUR_GPGS_EVENT_SELL_GOLD_FISH_ID";

        public const string event_use_bait = "YOUR_GPGS_EVENT_USE_BAIT_ID";

        public const string event_earn_money = "YOUR_GPGS_EVENT_EARN_MONEY_ID";

        public const string event_buy_consumable_coins = "YOUR_GPGS_EVENT_BUY_CONSUMABLE_COINS_ID";

        public const string event_buy_yacht_class_s_coins = "YOUR_GPGS_EVENT_BUY_YACHT_CLASS_S_COINS_ID";

        public const string achievement_yacht_maniac = "YOUR_GPGS_ACHIEVEMENT_YACHT_MANIAC_ID";

        public const string event_buy_item_coins = "YOUR_GPGS_EVENT_BUY_ITEM_COINS_ID";

        public const string event_earn_money_buy = "YOUR_GPGS_EVENT_EARN_MONEY_BUY_ID";

        public const string event_sell_fish = "YOUR_GPGS_EVENT_SELL_FISH_ID";

        public const string event_buy_furniture_coins = "YOUR_GPGS_EVENT_BUY_FURNITURE_COINS_ID";

        public const string event_earn_coins_buy = "YOUR_GPGS_EVENT_EARN_COINS_BUY_ID";

        public const string event_roullete = "YOUR_GPGS_EVENT_ROULLETE_ID";

        public const string event_buy_yacht_class_c_coins = "YOUR_GPGS_EVENT_BUY_YACHT_CLASS_C_COINS_ID";

        public const string achievement_millionaire = "YOUR_GPGS_ACHIEVEMENT_MILLIONAIRE_ID";

        public const string event_earn_coins_mission = "YOUR_GPGS_EVENT_EARN_COINS_MISSION_ID";

        public const string event_buy_fish_ship_coins = "YOUR_GPGS_EVENT_BUY_FISH_SHIP_COINS_ID";

        public const string event_sell_bronze_fish = "YOUR_GPGS_EVENT_SELL_BRONZE_FISH_ID";

        public const string event_buy_bed_coins = "YOUR_GPGS_EVENT_BUY_BED_COINS_ID";

        public const string event_buy_yacht_class_b_coins = "YOUR_GPGS_EVENT_BUY_YACHT_CLASS_B_COINS_ID";

        public const string event_earn_coin_ads = "YOUR_GPGS_EVENT_EARN_COIN_ADS_ID";

        /// <summary>
        /// One of two leaderboard ids; the other, for the richest players, closes the list.
        /// </summary>
        public const string leaderboard_fishes_caught = "YOUR_GPGS_LEADERBOARD_FISHES_CAUGHT_ID";

        public const string event_buy_rod_coins = "YOUR_GPGS_EVENT_BUY_ROD_COINS_ID";

        public const string event_earn_stars = "YOUR_GPGS_EVENT_EARN_STARS_ID";

        public const string event_buy_rod = "YOUR_GPGS_EVENT_BUY_ROD_ID";

        public const string event_buy_item = "YOUR_GPGS_EVENT_BUY_ITEM_ID";

        public const string achievement_explorer = "YOUR_GPGS_ACHIEVEMENT_EXPLORER_ID";

        public const string event_buy_entmt_coins = "YOUR_GPGS_EVENT_BUY_ENTMT_COINS_ID";
        
        public const string event_use_powerup = "YOUR_GPGS_EVENT_USE_POWERUP_ID";
        
        public const string event_sell_simple_fish = "YOUR_GPGS_EVENT_SELL_SIMPLE_FISH_ID";
        
        public const string event_completed_mission = "YOUR_GPGS_EVENT_COMPLETED_MISSION_ID";
        
        public const string event_sell_silver_fish = "YOUR_GPGS_EVENT_SELL_SILVER_FISH_ID";
        
        public const string achievement_trophy_collector = "YOUR_GPGS_ACHIEVEMENT_TROPHY_COLLECTOR_ID";
        
        public const string leaderboard_richest_players = "YOUR_GPGS_LEADERBOARD_RICHEST_PLAYERS_ID";
}


namespace Com.Google.Android.Gms.Common.Api {
    /// <summary>
    /// Minimal contract for a result that reports its Status through getStatus.
    /// </summary>
    public interface Result {
        Status getStatus();
    }
    /// <summary>
    /// Callback receiving a typed result; the constraint on R guarantees onResult can read the
    /// status.
    /// </summary>
    public interface ResultCallback<R> where R: Result {
        void onResult (R result);
    }
}
