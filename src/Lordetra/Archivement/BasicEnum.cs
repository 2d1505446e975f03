/// <summary>
/// Shared enums for settings, judgments, ranks, story progress, categories, cards and achievements.
/// Many end in a Count or COUNT member equal to the number of real members. Many start with None =
/// -1, so the real members still number from zero.
/// </summary>
public enum TOP_MENU
{
    File, Edit
}

public enum MODE
{
    None = -1,
    Messi, Angel, Wakgood, Minsu,
    /// <summary>
    /// Count is 4, so it can size arrays over the four modes; None at -1 is not counted.
    /// </summary>
    Count
}

public enum RANK
{
    /// <summary>
    /// Mark and None sit below the ranks, so Noob through Kagae are 0 to 5, the indices
    /// Record.GetScoreBase casts from its grade table.
    /// </summary>
    Mark = -2,
    None = -1,
    Noob, Chicken, Pro, Bob, Hacker, Kagae
}

public enum STORY_STATE
{
    None = -1, Invite,
    Main1, Main2, Main3,
    Win1, Win2, Win3,
    Defeat1, Defeat2, Defeat3,
    Clear
}

public enum STORY_DIFFICULT
{
    Easy, Normal, Hard, Hell,
    Count
}

public enum MUSIC_CATEGORY
{
    None = -1,
    /// <summary>
    /// The first eight names here share values 0 to 7 with STORY_CATEGORY, but Count is 11 here and
    /// 8 there.
    /// </summary>
    INE, JINGBURGER, LILPA, JURURU, GOSEGU, VIICHAN, ISEDOL, WAKGOOD, WAKTAVERSE, REMIX, Short,
    Count
}

public enum STORY_CATEGORY
{
    DontShow = -1,
    INE, JINGBURGER, LILPA, JURURU, GOSEGU, VIICHAN, ISEDOL, WAKGOOD,
    Count
}

public enum NORMAL_CATEGORY
{
    All,
    Isedol, Wakgood, Waktaverse, Remix, Short, New,
    Count
}

public enum JUDGE
{ 
    None = -1,
    /// <summary>
    /// Perfect through Miss are 0 to 4, ordered best to worst. Record indexes its rate table by
    /// these values and treats a larger value as a worse judgment.
    /// </summary>
    Perfect, Great, Good, Bad, Miss, 
    Count
}

public enum BEAT_METER
{
    None = -1,
    BEAT3, BEAT4
}

public enum NOTE
{
    Single, Long
}

public enum PATTERN
{
    OFF, MIRROR, RANDOM,
    COUNT
}

public enum KEY
{
    Key4,
    Key5
}

public enum GAMEMODE
{
    OFF, PLUS, AUTO, MINUS,
    COUNT
}

public enum DISPLAY_MODE
{
    FullScreen,
    Window, Count
}

/// <summary>
/// The eight rates are 0 to 7, so COUNT is 8.
/// </summary>
public enum REFRESH_RATE
{
    RATE60,
    RATE90,
    RATE120,
    RATE144,
    RATE165,
    RATE180,
    RATE200,
    RATE240,
    COUNT
}

public enum SE_HIT
{
    SNARE, CHAP, CLAP,
    COUNT
}

public enum SKIN_MEMBER
{
    DEFAULT,
    INE, JINGBURGER, LILPA, JURURU, GOSEGU, VIICHAN, WAKGOOD,
    COUNT
}

public enum CARD
{ 
    /// <summary>
    /// Unlike most enums here there is no Count member; Break through Wakcho2 are 0 to 23.
    /// </summary>
    None = -1,
    Break, 
    Tree, 
    Noobpro,
    Snail,
    TrueEye,
    FalseEye,
    Penchi,
    Tool,
    Bmw,
    Water,
    Gomem,
    Subscribe,
    Pop,
    Thief,
    Drops,
    Wakcho,
    Tree2,
    Snail2,
    Break2,
    Tool2,
    Bmw2,
    Noobpro2,
    TrueEye2,
    Wakcho2,
}

public enum CARD_TYPE
{ 
    Passive1, Passive2, Passive3,
    Debuff,
    Item,
    Equip,
    Nothing
}

public enum CLOSET_OPTION
{ 
    MODE, PATTERN, RATE, CIRCLE_NOTE, HIT, SKIN
}

namespace Lordetra.Archivement
{
    public enum ARCHIVEMENT
    {
        /// <summary>
        /// Values are explicit, 0 to 24, so Count is 25; Clear.name stores these member names via
        /// ToString.
        /// </summary>
        WJPlayer = 0,
        Ninety_nine = 1,
        WJStreamer = 2,
        RhythmGhost = 3,
        WhyClear = 4,
        RankCollector = 5,
        PerfectPlay = 6,
        RandomPlayer = 7,
        FailMother = 8,
        PointRich = 9,
        AlsoWakgood = 10,
        SoManyMinsu = 11,
        OhMyEye = 12,
        HideOnLordetra = 13,
        Thats_It = 14,
        SuperRepeat = 15,
        HereIsItLink = 16,
        Snail = 17,
        Waksrada = 18,
        HelpMe = 19,
        ThankYou = 20,
        Noooo = 21,
        Hentai = 22,
        GoodBye = 23,
        AreYouThere = 24,
        Count
    }

    public enum ARCHIVE_RANK
    {
        /// <summary>
        /// Count is 3.
        /// </summary>
        Noob = 0, Pro = 1, Hacker = 2,
        Count
    }
}

public enum MUSIC_STATE
{
    Challenge, Clear, Fail
}
