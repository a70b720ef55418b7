/*
 * Holds the default English text for every on-screen string. Each field name is the lookup key for
 * Localize: GetMemberName turns a field such as Messages.oops into the key "oops", and
 * SaveDefaultLanguage uses reflection to write every field as a "name,value" line. At runtime the
 * shown text comes from the language resource, so a new string needs both a field here and a
 * matching line in each language file.
 */
using UnityEngine;

public class Messages
{
    public static string avg = "AVERAGE";
    public static string achievement = "ACHIEVEMENT";
    /// <summary>
    /// Because the field name is the key, renaming a field changes its key and breaks lookups until
    /// every language file is updated to match.
    /// </summary>
    public static string are_you_sure = "Are you sure you want to exit from game?";
    public static string back = "BACK";
    public static string best = "BEST";
    public static string best_score = "BEST SCORE";
    public static string characters = "CHARACTERS";
    public static string cancel = "CANCEL";
    public static string congratulation = "CONGRATULATION!";
    public static string dont_tap = "!DONT SWIPE";
    public static string download_this_amazing_game = "Download this amazing game! https://download.example/game";
    public static string exit = "EXIT";
    public static string google_play_service = "GOOGLE PLAY SERVICE";
    public static string game_center = "GAME CENTER";
    public static string game_over = "GAME OVER!";
    public static string game_played = "GAME PLAYED";
    public static string help = "HELP";
    public static string highest_score = "BEST SCORE!";
    public static string home = "HOME";
    public static string hey_im_in_level_pt_1 = "Hey now i am in level-";
    /// <summary>
    /// The value contains a line break. Because Localize splits files into lines, this text would
    /// take up two lines if written as "name,value".
    /// </summary>
    public static string hey_im_in_level_pt_2 = "in this game.\n It's so addictive.  You must try this!!!";
    public static string its_so_addictive = "Swiperoo is so much FUN!!!";
    /// <summary>
    /// This value contains a comma. It still loads whole, because Localize splits each line only at
    /// the first comma.
    /// </summary>
    public static string if_you_like_this_game = "If you like the game, would you please leave a review?";
    public static string leaderboard = "LEADERBOARD";
    public static string language = "LANGUAGE";
    public static string level_complete = "LEVEL COMPLETE!";
    public static string level = "LEVEL";
    public static string my_score = "MY SCORE";
    public static string more = "MORE";
    public static string more_games = "OTHER GAMES";
    /// <summary>
    /// The music_on and music_off keys are also written into the label's object name by
    /// SoundManager.
    /// </summary>
    public static string music_on = "MUSIC [ON]";
    public static string music_off = "MUSIC [OFF]";
    public static string no = "NO";
    /// <summary>
    /// Used as the title of the popup AdService shows when a rewarded video is not watched to the
    /// end.
    /// </summary>
    public static string oops = "OOPS!";
    public static string ouch = "!OUCH";
    public static string ok = "OK";
    public static string play = "PLAY";
    public static string play_next_level = "NEXT LEVEL";
    public static string resume_game = "RESUME GAME?";
    public static string retake = "RETAKE";
    public static string remove_ads = "REMOVE ADS";
    public static string rate = "RATE";
    public static string restore = "RESTORE PURCHASE";
    public static string replay = "REPLAY";
    public static string resume = "RESUME";
    public static string removed_all_ad = "Removed all ADS!!";
    public static string restored_all_items = "Restored all items!";
    public static string successfully_purchased = "Successfully Purchased";
    public static string shared_title = "#swiperoo";
    public static string score = "SCORE";
    public static string stats = "STATS";
    public static string share = "SHARE";
    public static string settings = "SETTINGS";
    public static string swipe_to_the_direction = "SWIPE AGAINST THE ARROWS";
    /// <summary>
    /// These two start empty; any text must come from the language file.
    /// </summary>
    public static string stat_share_title = string.Empty;
    public static string stat_share_detail = string.Empty;
    public static string tutorial = "TUTORIAL";
    public static string total_score = "TOTAL SCORE";
    public static string time_spent = "TIME SPENT";
    public static string times_up = "!TIME UP";
    public static string there_was_a_problem_connection_to_the_network = "There was a problem connecting to the network! Try again.";
    public static string there_was_a_problem_during_purchase = "There was a problem during purchase! Please try again.";
    public static string there_was_a_problem_during_restore_purchase = "There was a problem during restore purchase! Please try again.";
    /// <summary>
    /// Shown as the popup body when a rewarded video ends early, so no revive is given.
    /// </summary>
    public static string video_stopped_by_user = "Video cancelled - No bonus life acquired";
    public static string yes = "YES";
    public static string you_must_try = "You must try this game today";
}
