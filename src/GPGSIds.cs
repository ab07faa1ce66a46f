/// <summary>
/// Holds 31 string identifier constants: 30 achievements and one best-score leaderboard. Callers
/// refer to them by field name instead of repeating the string literals. Each one is a const, so
/// its value is copied into every place that uses it at compile time. Changing a value therefore
/// only takes effect in code that is recompiled against the new value. The class is static, so it
/// cannot be instantiated and only serves as a namespace for these fields. The identifiers are
/// plain strings with no lookup or validation here. A typo in a value is only found when the string
/// is used.
/// </summary>
public static class GPGSIds
{
    public const string achievement_storm_friend = "ACHIEVEMENT_STORM_FRIEND_ID";
    public const string achievement_monster_hunter = "ACHIEVEMENT_MONSTER_HUNTER_ID";
    public const string achievement_savior_of__sharks = "ACHIEVEMENT_SAVIOR_OF_SHARKS_ID";
    public const string achievement_cookiecutter = "ACHIEVEMENT_COOKIECUTTER_ID";
    public const string achievement_sonic_shark = "ACHIEVEMENT_SONIC_SHARK_ID";
    public const string achievement_man_eater = "ACHIEVEMENT_MAN_EATER_ID";
    public const string achievement_master_of_empire = "ACHIEVEMENT_MASTER_OF_EMPIRE_ID";
    public const string achievement_squad_leader = "ACHIEVEMENT_SQUAD_LEADER_ID";
    public const string achievement_mighty_dragon = "ACHIEVEMENT_MIGHTY_DRAGON_ID";
    public const string achievement_defender = "ACHIEVEMENT_DEFENDER_ID";
    public const string achievement_imortal = "ACHIEVEMENT_IMORTAL_ID";
    public const string achievement_god_of_underwater = "ACHIEVEMENT_GOD_OF_UNDERWATER_ID";
    public const string achievement_wiki_winker = "ACHIEVEMENT_WIKI_WINKER_ID";
    public const string achievement_speed_monster = "ACHIEVEMENT_SPEED_MONSTER_ID";
    public const string achievement_rocketeer = "ACHIEVEMENT_ROCKETEER_ID";
    public const string achievement_superstar = "ACHIEVEMENT_SUPERSTAR_ID";
    public const string achievement_metaverse = "ACHIEVEMENT_METAVERSE_ID";
    public const string achievement_froza_fifty = "ACHIEVEMENT_FROZA_FIFTY_ID";
    public const string achievement_the_powerfull = "ACHIEVEMENT_THE_POWERFULL_ID";
    public const string achievement_the_streak = "ACHIEVEMENT_THE_STREAK_ID";
    public const string achievement_wind_waker = "ACHIEVEMENT_WIND_WAKER_ID";
    public const string achievement_warlord = "ACHIEVEMENT_WARLORD_ID";
    public const string achievement_master = "ACHIEVEMENT_MASTER_ID";
    public const string achievement_newbie = "ACHIEVEMENT_NEWBIE_ID";
    public const string achievement_the_key_holder = "ACHIEVEMENT_THE_KEY_HOLDER_ID";
    public const string achievement_secret_holder = "ACHIEVEMENT_SECRET_HOLDER_ID";
    public const string achievement_perfect_start = "ACHIEVEMENT_PERFECT_START_ID";
    public const string achievement_alien_executer = "ACHIEVEMENT_ALIEN_EXECUTER_ID";
    public const string achievement_super_heroic = "ACHIEVEMENT_SUPER_HEROIC_ID";
    public const string achievement_dark_achiever = "ACHIEVEMENT_DARK_ACHIEVER_ID";
    public const string leaderboard_best_score = "LEADERBOARD_BEST_SCORE_ID";
}
