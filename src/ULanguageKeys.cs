/// <summary>
/// Declares public string constants whose values are the exact text of their own identifiers, so
/// other code can name these strings through the compiler instead of typing literals. The class
/// holds no instance state and no methods. Every member is a compile-time const, so there is no
/// initialisation or call order to respect. Unprefixed general entries come first, followed by
/// groups that share a prefix, such as UI labels and item, shop, food and stuff entries. C# copies
/// const values into each referencing assembly at compile time, so a changed value only reaches
/// callers once they are rebuilt.
/// </summary>
public class ULanguageKeys
{
    /// <summary>
    /// Writing ULanguageKeys.Upgrade instead of the literal "Upgrade" makes a deleted or renamed
    /// constant a compile error at every use, whereas a mistyped literal would compile and pass the
    /// wrong string at run time.
    /// </summary>
    public const string Upgrade = "Upgrade";
    /// <summary>
    /// Each value equals its identifier, and identifiers in a class are unique, so no two constants
    /// here share a value; adding one that copies an existing value would make switch case labels
    /// on these constants collide at compile time.
    /// </summary>
    public const string UpgradeComplete = "UpgradeComplete";
    public const string BuyComplete = "BuyComplete";
    public const string BuyTip = "BuyTip";
    /// <summary>
    /// Lower-case names such as coin and diamond sit beside capitalised ones like GetDiamond; each
    /// value follows its own identifier's case, so coin yields "coin", and an ordinal comparison
    /// with "Coin" fails.
    /// </summary>
    public const string coin = "coin";
    public const string diamond = "diamond";
    public const string staropen = "staropen";
    public const string chapterLevelOpen = "chapterLevelOpen";
    /// <summary>
    /// VideoBuffer, VideoPlayReach and VideoplayFail differ in the case of "play", and the values
    /// copy that case exactly, so under case-sensitive matching the three do not share a common
    /// "VideoPlay" prefix.
    /// </summary>
    public const string VideoBuffer = "VideoBuffer";
    public const string VideoPlayReach = "VideoPlayReach";
    public const string VideoplayFail = "VideoplayFail";
    /// <summary>
    /// NOOpen keeps both leading capitals in its value; respelling the identifier as NoOpen while
    /// leaving the literal alone would break the rule that value equals identifier.
    /// </summary>
    public const string NOOpen = "NOOpen";
    public const string NOPower = "NOPower";
    public const string BuySuccess = "BuySuccess";
    public const string AwardGetAlready = "AwardGetAlready";
    public const string NotAwardCondition = "NotAwardCondition";
    public const string ChapterNoOpen = "ChapterNoOpen";
    public const string ComingSoon = "ComingSoon";
    /// <summary>
    /// Because these members are const, they can be used as switch case labels and attribute
    /// arguments, which static readonly strings cannot.
    /// </summary>
    public const string GetGold = "GetGold";
    public const string GetDiamond = "GetDiamond";
    public const string HaveNoRole = "HaveNoRole";
    public const string LevelUpSuccess = "LevelUpSuccess";
    /// <summary>
    /// GoldNoEnought is used exactly as it stands: its value repeats the identifier letter for
    /// letter, so a caller comparing against any other spelling gets no match.
    /// </summary>
    public const string GoldNoEnought = "GoldNoEnought";
    public const string LevelNoOpen = "LevelNoOpen";
    public const string LevelUpFood = "LevelUpFood";
    public const string SkillCooling = "SkillCooling";
    /// <summary>
    /// The identifiers in this run are all lower case, and so are their values; doublekill, for
    /// example, gives "doublekill".
    /// </summary>
    public const string doublekill = "doublekill";
    public const string getaward = "getaward";
    public const string getawardready = "getawardready";
    public const string taskaleadyend = "taskaleadyend";
    /// <summary>
    /// Linup and NoLinUp differ in the case of the U, and "Linup" and "NoLinUp" are the exact
    /// strings they give.
    /// </summary>
    public const string Linup = "Linup";
    public const string NoLinUp = "NoLinUp";
    /// <summary>
    /// level, levelName, levelNum and lvOpen are separate strings. No constant in this class is
    /// built from another, so editing one leaves the rest untouched.
    /// </summary>
    public const string levelName = "levelName";
    public const string buy = "buy";
    public const string levelUp = "levelUp";
    public const string level = "level";
    public const string battleTimes = "battleTimes";
    public const string lvOpen = "lvOpen";
    public const string levelNum = "levelNum";
    public const string congratulation = "congratulation";
    public const string beinlinefor = "beinlinefor";
    public const string clickContinue = "clickContinue";
    public const string clickbackContinue = "clickbackContinue";
    public const string levelUpLock = "levelUpLock";
    /// <summary>
    /// Short general words like Hint, Free and OK are stored in the same casing as their
    /// identifiers; "OK" is two capitals, not "Ok".
    /// </summary>
    public const string Hint = "Hint";
    public const string Free = "Free";
    public const string OK = "OK";
    public const string Gotoshop = "Gotoshop";
    public const string foodStick = "foodStick";
    public const string npcLeave = "npcLeave";
    public const string npcanger = "npcanger";
    public const string foodDiffuse = "foodDiffuse";
    /// <summary>
    /// LvUpwatchVideo uses "Lv" where nearby entries such as levelUp spell the word out, so these
    /// strings cannot be matched by a shared prefix.
    /// </summary>
    public const string LvUpwatchVideo = "LvUpwatchVideo";
    public const string useroleskill = "useroleskill";
    public const string skillreducetime = "skillreducetime";
    public const string useskilltips = "useskilltips";
    public const string rolebuytips = "rolebuytips";
    public const string roleskillbuytips = "roleskillbuytips";
    public const string skilldailytime = "skilldailytime";
    public const string congratulationrole = "congratulationrole";
    public const string supplementpower = "supplementpower";
    public const string helppasslevel = "helppasslevel";
    public const string watchvideogetrole = "watchvideogetrole";
    public const string watchvideogetitem = "watchvideogetitem";
    public const string goldKeytips = "goldKeytips";
    public const string maxstartips = "maxstartips";
    public const string itemnotenought = "itemnotenought";
    public const string psuselevel = "psuselevel";
    /// <summary>
    /// getFavornum, getgoldnum and getordernum have taskdesc_ counterparts further down. Each pair
    /// consists of two independent constants, so renaming one does not rename the other.
    /// </summary>
    public const string getFavornum = "getFavornum";
    public const string getgoldnum = "getgoldnum";
    public const string getordernum = "getordernum";
    /// <summary>
    /// skill1task through skill4task are declared one by one. Nothing here maps an index to them,
    /// so code that needs "skill3task" from the number 3 must choose the constant itself.
    /// </summary>
    public const string skill1task = "skill1task";
    public const string skill2task = "skill2task";
    public const string skill3task = "skill3task";
    public const string skill4task = "skill4task";
    /// <summary>
    /// leveltasknum and leveluptasknum likewise pair with taskdesc_leveltasknum and
    /// taskdesc_leveluptasknum below.
    /// </summary>
    public const string leveltasknum = "leveltasknum";
    public const string leveluptasknum = "leveluptasknum";
    //Label前缀
    public const string AboutUI_about = "AboutUI_about";
    /// <summary>
    /// From here, most identifiers carry a prefix ending in an underscore, and the value repeats
    /// prefix and suffix together. AwardDisPlayUI_gettip, for example, gives
    /// "AwardDisPlayUI_gettip" and never just "gettip".
    /// </summary>
    public const string AwardDisPlayUI_gettip = "AwardDisPlayUI_gettip";
    public const string AwardDisPlayUI_get = "AwardDisPlayUI_get";
    public const string AwardDisPlayUI_ok = "AwardDisPlayUI_ok";
    /// <summary>
    /// AwardUI_ shares the suffixes gettip and get with AwardDisPlayUI_, but the full strings
    /// differ, so one set cannot stand in for the other.
    /// </summary>
    public const string AwardUI_gettip = "AwardUI_gettip";
    public const string AwardUI_get = "AwardUI_get";
    public const string BuyTipsUI_buttip = "BuyTipsUI_buttip";
    public const string BuyTipsUI_confirm = "BuyTipsUI_confirm";
    public const string BuyTipsUI_get = "BuyTipsUI_get";
    /// <summary>
    /// BuyUI_ and BuyTipsUI_ both have confirm and get entries, but their tip entries use different
    /// suffixes: tip here and buttip there.
    /// </summary>
    public const string BuyUI_tip = "BuyUI_tip";
    public const string BuyUI_get = "BuyUI_get";
    public const string BuyUI_confirm = "BuyUI_confirm";
    /// <summary>
    /// ChapterIcon_ and ChapterUI_ are different prefixes, even though both begin with "Chapter".
    /// </summary>
    public const string ChapterIcon_activity = "ChapterIcon_activity";
    public const string ChapterIcon_unlock = "ChapterIcon_unlock";
    public const string ChapterUI_worldres = "ChapterUI_worldres";
    public const string ConfirmUI_get = "ConfirmUI_get";
    public const string ConfirmUI_Confirm = "ConfirmUI_Confirm";
    public const string ConfirmUI_tip = "ConfirmUI_tip";
    /// <summary>
    /// DailyTask_tip1 and DailyTask_tip2 carry their digit as part of the value; there is no
    /// DailyTask_tip without a digit.
    /// </summary>
    public const string DailyTask_task = "DailyTask_task";
    public const string DailyTask_tip1 = "DailyTask_tip1";
    public const string DailyTask_tip2 = "DailyTask_tip2";
    public const string DailyTask_get = "DailyTask_get";
    /// <summary>
    /// DeLockUI_unlock and DeLockUI_unlock1 are distinct strings. delockui_keynum further down is
    /// all lower case, so it does not begin with "DeLockUI_" under ordinal comparison.
    /// </summary>
    public const string DeLockUI_unlock = "DeLockUI_unlock";
    public const string DeLockUI_tip1 = "DeLockUI_tip1";
    public const string DeLockUI_find = "DeLockUI_find";
    public const string DeLockUI_unlock1 = "DeLockUI_unlock1";
    public const string EndlessAccount_tip = "EndlessAccount_tip";
    public const string EndlessAccount_get = "EndlessAccount_get";
    public const string FailUI_tip = "FailUI_tip";
    public const string FindLevelUI_find1 = "FindLevelUI_find1";
    public const string FindLevelUI_find2 = "FindLevelUI_find2";
    public const string FindLevelUI_tip1 = "FindLevelUI_tip1";
    public const string FindLevelUI_tip2 = "FindLevelUI_tip2";
    /// <summary>
    /// Decorate_endless1_title keeps its digit inside the value, between two underscores.
    /// </summary>
    public const string Decorate_endless1_title = "Decorate_endless1_title";
    /// <summary>
    /// desBg1 to desBg4 each have tip1, tip2 and tip3, which makes twelve constants in the block,
    /// and every one is spelled out individually.
    /// </summary>
    public const string desBg1_tip1 = "desBg1_tip1";
    public const string desBg1_tip2 = "desBg1_tip2";
    public const string desBg1_tip3 = "desBg1_tip3";
    public const string desBg2_tip1 = "desBg2_tip1";
    public const string desBg2_tip2 = "desBg2_tip2";
    public const string desBg2_tip3 = "desBg2_tip3";
    public const string desBg3_tip1 = "desBg3_tip1";
    public const string desBg3_tip2 = "desBg3_tip2";
    public const string desBg3_tip3 = "desBg3_tip3";
    public const string desBg4_tip1 = "desBg4_tip1";
    public const string desBg4_tip2 = "desBg4_tip2";
    public const string desBg4_tip3 = "desBg4_tip3";
    /// <summary>
    /// ItemCostUI_ holds cancel and confirm as separate strings, alongside useprop.
    /// </summary>
    public const string ItemCostUI_useprop = "ItemCostUI_useprop";
    public const string ItemCostUI_cancel = "ItemCostUI_cancel";
    public const string ItemCostUI_confirm = "ItemCostUI_confirm";
    public const string LevelInfoUI_mission = "LevelInfoUI_mission";
    public const string LevelInfoUI_upgrade = "LevelInfoUI_upgrade";
    public const string LevelInfoUI_start = "LevelInfoUI_start";
    public const string LevelInfoUI_recommend = "LevelInfoUI_recommend";
    public const string LevelUp_upgrade = "LevelUp_upgrade";
    public const string StuffIcon_pan = "StuffIcon_pan";
    public const string StuffIcon_lock = "StuffIcon_lock";
    public const string StuffIcon_tip = "StuffIcon_tip";
    public const string StuffIcon_free = "StuffIcon_free";
    /// <summary>
    /// LoginUI_ and LogUI_ are different prefixes, so LoginUI_travel does not belong to the LogUI_
    /// pair that follows.
    /// </summary>
    public const string LoginUI_travel = "LoginUI_travel";
    public const string LogUI_close = "LogUI_close";
    public const string LogUI_information = "LogUI_information";
    /// <summary>
    /// LostUI_ has its own reward, double and upgrade entries; WinUI_reward and WinUI_double below
    /// are separate values.
    /// </summary>
    public const string LostUI_pass = "LostUI_pass";
    public const string LostUI_best = "LostUI_best";
    public const string LostUI_reward = "LostUI_reward";
    public const string LostUI_close = "LostUI_close";
    public const string LostUI_double = "LostUI_double";
    public const string LostUI_upgrade = "LostUI_upgrade";
    /// <summary>
    /// MenuUI_upgrade is declared much further down. Its position has no effect on its value, and
    /// menuUI_cityname, with a lower-case m, has a different prefix.
    /// </summary>
    public const string MenuUI_rest = "MenuUI_rest";
    public const string MenuUI_activity = "MenuUI_activity";
    public const string MenuUI_book = "MenuUI_book";
    public const string MenuUI_freedia = "MenuUI_freedia";
    public const string MenuUI_freecoin = "MenuUI_freecoin";
    public const string MenuUI_dailytask = "MenuUI_dailytask";
    public const string MenuUI_name = "MenuUI_name";
    /// <summary>
    /// Network_tip1 and Network_tip2 are numbered, while Network_get is not.
    /// </summary>
    public const string Network_tip1 = "Network_tip1";
    public const string Network_tip2 = "Network_tip2";
    public const string Network_get = "Network_get";
    /// <summary>
    /// PauseUI_paused and PauseUI_pause differ only by the final d, and both exist.
    /// </summary>
    public const string PauseUI_paused = "PauseUI_paused";
    public const string PauseUI_quit = "PauseUI_quit";
    public const string PauseUI_continue = "PauseUI_continue";
    public const string PauseUI_pause = "PauseUI_pause";
    public const string PayLoading_tip1 = "PayLoading_tip1";
    /// <summary>
    /// PowerTipsUI_tip and PowerTipsUI_tip2 are both declared, but there is no PowerTipsUI_tip1.
    /// </summary>
    public const string PowerTipsUI_tip2 = "PowerTipsUI_tip2";
    public const string PowerTipsUI_quit = "PowerTipsUI_quit";
    public const string PowerTipsUI_confirm = "PowerTipsUI_confirm";
    public const string PowerTipsUI_tip = "PowerTipsUI_tip";
    public const string PushIDUI_start = "PushIDUI_start";
    public const string RoleDisPlayUI_confirm = "RoleDisPlayUI_confirm";
    public const string RoleDisPlayUI_get = "RoleDisPlayUI_get";
    /// <summary>
    /// ShopUI_power is declared later in the class, yet it shares this prefix exactly.
    /// </summary>
    public const string ShopUI_prop = "ShopUI_prop";
    public const string ShopUI_diamond = "ShopUI_diamond";
    public const string SkillIcon_tip = "SkillIcon_tip";
    public const string TaskIcon_refresh = "TaskIcon_refresh";
    public const string TaskIcon_get = "TaskIcon_get";
    public const string UIHelp_help = "UIHelp_help";
    public const string UseItemUI_use = "UseItemUI_use";
    public const string UseItemUI_time = "UseItemUI_time";
    public const string UseItemUI_tip = "UseItemUI_tip";
    public const string WinUI_reward = "WinUI_reward";
    public const string WinUI_continue = "WinUI_continue";
    public const string WinUI_double = "WinUI_double";
    /// <summary>
    /// buypowerui_power and menuui_powertips use lower-case prefixes, so they differ from MenuUI_
    /// and from BuyPower_title.
    /// </summary>
    public const string buypowerui_power = "buypowerui_power";
    public const string menuui_powertips = "menuui_powertips";
    public const string ShopUI_power = "ShopUI_power";
    /// <summary>
    /// taskname1 to taskname8 are declared individually, one per digit.
    /// </summary>
    public const string taskname1 = "taskname1";
    public const string taskname2 = "taskname2";
    public const string taskname3 = "taskname3";
    public const string taskname4 = "taskname4";
    public const string taskname5 = "taskname5";
    public const string taskname6 = "taskname6";
    public const string taskname7 = "taskname7";
    public const string taskname8 = "taskname8";
    /// <summary>
    /// The taskdesc_ entries add the prefix to several of the earlier unprefixed names. Others,
    /// such as taskdesc_waiting, have no unprefixed partner.
    /// </summary>
    public const string taskdesc_getgoldnum = "taskdesc_getgoldnum";
    public const string taskdesc_getFavornum = "taskdesc_getFavornum";
    public const string taskdesc_getordernum = "taskdesc_getordernum";
    public const string taskdesc_waiting = "taskdesc_waiting";
    public const string taskdesc_notovercooking = "taskdesc_notovercooking";
    public const string taskdesc_reducecooktime = "taskdesc_reducecooktime";
    public const string taskdesc_leveltasknum = "taskdesc_leveltasknum";
    public const string taskdesc_leveluptasknum = "taskdesc_leveluptasknum";
    /// <summary>
    /// shopIcon_own has a capital I, while shopicon_diamond further down does not, so the two do
    /// not share a prefix under ordinal comparison.
    /// </summary>
    public const string shopIcon_own = "shopIcon_own";
    /// <summary>
    /// Item names use the UDataItem_ prefix. Their descriptions use UDataItemdesc_, with no
    /// underscore before "desc": UDataItem_coin, for example, pairs with UDataItemdesc_coin.
    /// </summary>
    public const string UDataItem_diamond = "UDataItem_diamond";
    public const string UDataItem_coin = "UDataItem_coin";
    public const string UDataItem_energy = "UDataItem_energy";
    public const string UDataItem_challenge_ticket = "UDataItem_challenge_ticket";
    /// <summary>
    /// UDataItem_buy_exp and UDataItem_buy_exp1 are both declared, and so is a separate
    /// UDataItem_exp.
    /// </summary>
    public const string UDataItem_buy_exp = "UDataItem_buy_exp";
    public const string UDataItem_buy_exp1 = "UDataItem_buy_exp1";
    public const string UDataItem_exp = "UDataItem_exp";
    /// <summary>
    /// UDataItem_EndlessEnergy and UDataItem_EndlessEnergy_Endless are distinct. The description of
    /// the latter, UDataItemdesc_EndlessEnergy_Endless, is declared near the end of the class.
    /// </summary>
    public const string UDataItem_EndlessEnergy = "UDataItem_EndlessEnergy";
    public const string UDataItem_EndlessEnergy_Endless = "UDataItem_EndlessEnergy_Endless";
    public const string UDataItemdesc_EndlessEnergy = "UDataItemdesc_EndlessEnergy";
    /// <summary>
    /// This class declares no UDataItemdesc_ entries for coin1 to coin4.
    /// </summary>
    public const string UDataItem_coin1 = "UDataItem_coin1";
    public const string UDataItem_coin2 = "UDataItem_coin2";
    public const string UDataItem_coin3 = "UDataItem_coin3";
    public const string UDataItem_coin4 = "UDataItem_coin4";
    /// <summary>
    /// The digits in these identifiers are literal characters of the value, and nothing in this
    /// class reads them as numbers.
    /// </summary>
    public const string UDataItem_100diamonds = "UDataItem_100diamonds";
    public const string UDataItem_600diamonds = "UDataItem_600diamonds";
    public const string UDataItem_1400diamonds = "UDataItem_1400diamonds";
    public const string UDataItem_3000diamonds = "UDataItem_3000diamonds";
    public const string UDataItem_8000diamonds = "UDataItem_8000diamonds";
    public const string UDataItem_17000diamonds = "UDataItem_17000diamonds";
    /// <summary>
    /// These item names say More_customers and More_time, whereas the matching shop_ entries say
    /// Add_customers and Add_time, so the suffix alone does not line the two groups up.
    /// </summary>
    public const string UDataItem_More_customers = "UDataItem_More_customers";
    public const string UDataItem_More_time = "UDataItem_More_time";
    public const string UDataItem_Retry_opportunities = "UDataItem_Retry_opportunities";
    public const string UDataItem_Fast_completion = "UDataItem_Fast_completion";
    public const string UDataItem_Time_frozen = "UDataItem_Time_frozen";
    public const string UDataItem_Superb_skills = "UDataItem_Superb_skills";
    /// <summary>
    /// UDataItem_Double_coins has a description entry but no shop_ counterpart in this class.
    /// </summary>
    public const string UDataItem_Double_coins = "UDataItem_Double_coins";
    public const string UDataItemdesc_diamond = "UDataItemdesc_diamond";
    public const string UDataItemdesc_coin = "UDataItemdesc_coin";
    public const string UDataItemdesc_energy = "UDataItemdesc_energy";
    public const string UDataItemdesc_100diamonds = "UDataItemdesc_100diamonds";
    public const string UDataItemdesc_600diamonds = "UDataItemdesc_600diamonds";
    public const string UDataItemdesc_1400diamonds = "UDataItemdesc_1400diamonds";
    public const string UDataItemdesc_3000diamonds = "UDataItemdesc_3000diamonds";
    public const string UDataItemdesc_8000diamonds = "UDataItemdesc_8000diamonds";
    public const string UDataItemdesc_17000diamonds = "UDataItemdesc_17000diamonds";
    public const string UDataItemdesc_More_customers = "UDataItemdesc_More_customers";
    public const string UDataItemdesc_More_time = "UDataItemdesc_More_time";
    public const string UDataItemdesc_Retry_opportunities = "UDataItemdesc_Retry_opportunities";
    public const string UDataItemdesc_Fast_completion = "UDataItemdesc_Fast_completion";
    public const string UDataItemdesc_Time_frozen = "UDataItemdesc_Time_frozen";
    public const string UDataItemdesc_Superb_skills = "UDataItemdesc_Superb_skills";
    public const string UDataItemdesc_Double_coins = "UDataItemdesc_Double_coins";
    /// <summary>
    /// shopicon_diamond sits apart from the shop_ entries; its prefix is shopicon_, not shop_.
    /// </summary>
    public const string shopicon_diamond = "shopicon_diamond";
    public const string shop_100diamonds = "shop_100diamonds";
    public const string shop_600diamonds = "shop_600diamonds";
    public const string shop_1400diamonds = "shop_1400diamonds";
    public const string shop_3000diamonds = "shop_3000diamonds";
    public const string shop_8000diamonds = "shop_8000diamonds";
    public const string shop_17000diamonds = "shop_17000diamonds";
    /// <summary>
    /// shop_Add_customers and shop_Add_time use "Add" where the UDataItem_ names use "More".
    /// </summary>
    public const string shop_Add_customers = "shop_Add_customers";
    public const string shop_Add_time = "shop_Add_time";
    public const string shop_Retry_opportunities = "shop_Retry_opportunities";
    public const string shop_Fast_completion = "shop_Fast_completion";
    public const string shop_Time_frozen = "shop_Time_frozen";
    public const string shop_Superb_skills = "shop_Superb_skills";
    /// <summary>
    /// shop__EndlessEnergy keeps two underscores in its value, so "shop_" + "EndlessEnergy" does
    /// not equal it.
    /// </summary>
    public const string shop__EndlessEnergy = "shop__EndlessEnergy";
    public const string shop_AddEnergy = "shop_AddEnergy";
    /// <summary>
    /// UDataFood_hotdog is lower case while UDataFood_Hotdog_bread is capitalised, and Kabob and
    /// Delicious_kebabs spell the word differently. The values copy each spelling.
    /// </summary>
    public const string UDataFood_Burger_bread = "UDataFood_Burger_bread";
    public const string UDataFood_Burger = "UDataFood_Burger";
    public const string UDataFood_Hotdog_bread = "UDataFood_Hotdog_bread";
    public const string UDataFood_hotdog = "UDataFood_hotdog";
    public const string UDataFood_Cola = "UDataFood_Cola";
    public const string UDataFood_Hairy_crab = "UDataFood_Hairy_crab";
    public const string UDataFood_Delicious_hairy_crab = "UDataFood_Delicious_hairy_crab";
    public const string UDataFood_Braised_fish = "UDataFood_Braised_fish";
    public const string UDataFood_Delicious_braised_fish = "UDataFood_Delicious_braised_fish";
    public const string UDataFood_Fruit_juice = "UDataFood_Fruit_juice";
    public const string UDataFood_Chicken_soup = "UDataFood_Chicken_soup";
    public const string UDataFood_Donut = "UDataFood_Donut";
    public const string UDataFood_Chocolate_donut = "UDataFood_Chocolate_donut";
    public const string UDataFood_Strawberry_donut = "UDataFood_Strawberry_donut";
    public const string UDataFood_Kabob = "UDataFood_Kabob";
    public const string UDataFood_Delicious_kebabs = "UDataFood_Delicious_kebabs";
    public const string UDataFood_Spicy_fish = "UDataFood_Spicy_fish";
    public const string UDataFood_Delicious_spicy_fish = "UDataFood_Delicious_spicy_fish";
    /// <summary>
    /// Food descriptions append "desc" directly to the name, with no separator: UDataFood_Burger
    /// becomes UDataFood_Burgerdesc.
    /// </summary>
    public const string UDataFood_Burger_breaddesc = "UDataFood_Burger_breaddesc";
    public const string UDataFood_Burgerdesc = "UDataFood_Burgerdesc";
    public const string UDataFood_Hotdog_breaddesc = "UDataFood_Hotdog_breaddesc";
    public const string UDataFood_hotdogdesc = "UDataFood_hotdogdesc";
    public const string UDataFood_Coladesc = "UDataFood_Coladesc";
    public const string UDataFood_Hairy_crabdesc = "UDataFood_Hairy_crabdesc";
    public const string UDataFood_Delicious_hairy_crabdesc = "UDataFood_Delicious_hairy_crabdesc";
    public const string UDataFood_Braised_fishdesc = "UDataFood_Braised_fishdesc";
    public const string UDataFood_Delicious_braised_fishdesc = "UDataFood_Delicious_braised_fishdesc";
    public const string UDataFood_Fruit_juicedesc = "UDataFood_Fruit_juicedesc";
    public const string UDataFood_Chicken_soupdesc = "UDataFood_Chicken_soupdesc";
    public const string UDataFood_Donutdesc = "UDataFood_Donutdesc";
    public const string UDataFood_Chocolate_donutdesc = "UDataFood_Chocolate_donutdesc";
    public const string UDataFood_Strawberry_donutdesc = "UDataFood_Strawberry_donutdesc";
    public const string UDataFood_Kabobdesc = "UDataFood_Kabobdesc";
    public const string UDataFood_Delicious_kebabsdesc = "UDataFood_Delicious_kebabsdesc";
    public const string UDataFood_Spicy_fishdesc = "UDataFood_Spicy_fishdesc";
    public const string UDataFood_Delicious_spicy_fishdesc = "UDataFood_Delicious_spicy_fishdesc";
    /// <summary>
    /// confirmui_paytip is all lower case, so it does not share the ConfirmUI_ prefix.
    /// </summary>
    public const string MenuUI_upgrade = "MenuUI_upgrade";
    public const string confirmui_paytip = "confirmui_paytip";
    /// <summary>
    /// Stuff entries carry their own prefix, so UDataStuff_Cola and UDataFood_Cola are different
    /// strings even though their suffixes match.
    /// </summary>
    public const string UDataStuff_Burger_bread = "UDataStuff_Burger_bread";
    public const string UDataStuff_Steak = "UDataStuff_Steak";
    public const string UDataStuff_Pan = "UDataStuff_Pan";
    public const string UDataStuff_Burger_dish = "UDataStuff_Burger_dish";
    public const string UDataStuff_Elliptical_bread = "UDataStuff_Elliptical_bread";
    public const string UDataStuff_Sausage = "UDataStuff_Sausage";
    /// <summary>
    /// UDataStuff_Pan, UDataStuff_Pan1 and UDataStuff_Fry_Pan are three separate values.
    /// </summary>
    public const string UDataStuff_Pan1 = "UDataStuff_Pan1";
    public const string UDataStuff_Hot_dog_dish = "UDataStuff_Hot_dog_dish";
    public const string UDataStuff_Cola = "UDataStuff_Cola";
    public const string UDataStuff_Cola_machine = "UDataStuff_Cola_machine";
    public const string UDataStuff_Hairy_crab = "UDataStuff_Hairy_crab";
    public const string UDataStuff_Hairy_crab_sauce = "UDataStuff_Hairy_crab_sauce";
    public const string UDataStuff_Steamer = "UDataStuff_Steamer";
    public const string UDataStuff_Hairy_crab_dish = "UDataStuff_Hairy_crab_dish";
    public const string UDataStuff_Fish = "UDataStuff_Fish";
    public const string UDataStuff_Braised_fish_garnish = "UDataStuff_Braised_fish_garnish";
    public const string UDataStuff_Wok = "UDataStuff_Wok";
    public const string UDataStuff_Braised_fish_dish = "UDataStuff_Braised_fish_dish";
    public const string UDataStuff_Juice = "UDataStuff_Juice";
    public const string UDataStuff_Juicer = "UDataStuff_Juicer";
    public const string UDataStuff_Chicken = "UDataStuff_Chicken";
    public const string UDataStuff_Soup_stock_pot = "UDataStuff_Soup_stock_pot";
    public const string UDataStuff_Chicken_soup = "UDataStuff_Chicken_soup";
    public const string UDataStuff_Donut_ingredients = "UDataStuff_Donut_ingredients";
    public const string UDataStuff_Chocolate_cream_bowl = "UDataStuff_Chocolate_cream_bowl";
    public const string UDataStuff_Strawberry_jam_bowl = "UDataStuff_Strawberry_jam_bowl";
    public const string UDataStuff_Fry_Pan = "UDataStuff_Fry_Pan";
    public const string UDataStuff_Donut_box = "UDataStuff_Donut_box";
    public const string UDataStuff_Kabob = "UDataStuff_Kabob";
    public const string UDataStuff_Kabob_pan = "UDataStuff_Kabob_pan";
    public const string UDataStuff_Kabob_dish = "UDataStuff_Kabob_dish";
    public const string UDataStuff_Kebab_vegetables = "UDataStuff_Kebab_vegetables";
    public const string UDataStuff_Spicy_fish = "UDataStuff_Spicy_fish";
    public const string UDataStuff_Spicy_fish_pan = "UDataStuff_Spicy_fish_pan";
    public const string UDataStuff_Spicy_fish_dish = "UDataStuff_Spicy_fish_dish";
    public const string UDataStuff_Spicy_fish_vegetables = "UDataStuff_Spicy_fish_vegetables";
    /// <summary>
    /// StuffIcon_max is distinct from the bare max declared near the end.
    /// </summary>
    public const string StuffIcon_max = "StuffIcon_max";
    /// <summary>
    /// The PropTitle descriptions append "Desc" with a capital D, unlike the lower-case "desc" used
    /// by the UDataItem and UDataFood entries.
    /// </summary>
    public const string PropTitleTime = "PropTitleTime";
    public const string PropTitleCustomers = "PropTitleCustomers";
    public const string PropTitleAngry = "PropTitleAngry";
    public const string PropTitleEnergy = "PropTitleEnergy";
    public const string PropTitleTicket = "PropTitleTicket";
    public const string PropTitleTimeDesc = "PropTitleTimeDesc";
    public const string PropTitleCustomersDesc = "PropTitleCustomersDesc";
    public const string PropTitleAngryDesc = "PropTitleAngryDesc";
    public const string PropTitleEnergyDesc = "PropTitleEnergyDesc";
    public const string PropTitleTicketDesc = "PropTitleTicketDesc";
    /// <summary>
    /// upgradeui_money_des ends in "des", not "desc".
    /// </summary>
    public const string upgradeui_money_des = "upgradeui_money_des";
    /// <summary>
    /// UIInputCode_ entries use one prefix, while uicode_writecode below uses a different,
    /// lower-case one.
    /// </summary>
    public const string UIInputCode_title = "UIInputCode_title";
    public const string UIInputCode_input = "UIInputCode_input";
    public const string UIInputCode_OK = "UIInputCode_OK";
    public const string uicode_writecode = "uicode_writecode";
    /// <summary>
    /// SpecialDes also ends in "Des", with a capital D.
    /// </summary>
    public const string SpecialDes = "SpecialDes";
    public const string delockui_keynum = "delockui_keynum";
    /// <summary>
    /// txtwin and txtlose have no prefix, while the lose_btn entries use "lose_".
    /// </summary>
    public const string txtwin = "txtwin";
    public const string txtlose = "txtlose";
    public const string npcdesc = "npcdesc";
    public const string timedesc = "timedesc";
    public const string retrydesc = "retrydesc";
    public const string lose_btntryagain = "lose_btntryagain";
    public const string lose_btnupgrade = "lose_btnupgrade";
    /// <summary>
    /// help and about are bare words, distinct from UIHelp_help and AboutUI_about.
    /// </summary>
    public const string help = "help";
    public const string about = "about";
    public const string menuUI_cityname = "menuUI_cityname";
    public const string stuffnoopen = "stuffnoopen";
    public const string BuyPower_title = "BuyPower_title";
    /// <summary>
    /// gpcommoent and the GPCommentUI_ entries are unrelated strings under any exact comparison.
    /// </summary>
    public const string gpcommoent = "gpcommoent";
    public const string UDataItemdesc_EndlessEnergy_Endless = "UDataItemdesc_EndlessEnergy_Endless";
    /// <summary>
    /// The digits in levelOpenin12 are fixed characters of the value. Nothing in this class
    /// substitutes a number into it.
    /// </summary>
    public const string levelOpenin12 = "levelOpenin12";
    public const string itemopenlevel = "itemopenlevel";
    public const string FoodCompetition = "FoodCompetition";
    public const string loading = "loading";
    public const string GPCommentUI_txt = "GPCommentUI_txt";
    public const string GPCommentUI_dislike = "GPCommentUI_dislike";
    public const string GPCommentUI_like = "GPCommentUI_like";
    /// <summary>
    /// max is the shortest value here, and no other constant in this class equals it.
    /// </summary>
    public const string max = "max";

    /// <summary>
    /// The UDataItem_ and UDataItemdesc_ naming pattern continues after the blank line.
    /// </summary>
    public const string UDataItem_VIP = "UDataItem_VIP";
    public const string UDataItemdesc_VIP = "UDataItemdesc_VIP";
    /// <summary>
    /// The "Str" suffix is part of each of these three values.
    /// </summary>
    public const string NoADSStr = "NoADSStr";
    public const string PayFailStr = "PayFailStr";
    public const string FailCodeStr = "FailCodeStr";
    /// <summary>
    /// ExitWindows_no and ExitWindows_yes are separate strings, alongside title and desc.
    /// </summary>
    public const string ExitWindows_title = "ExitWindows_title";
    public const string ExitWindows_desc = "ExitWindows_desc";
    public const string ExitWindows_no = "ExitWindows_no";
    public const string ExitWindows_yes = "ExitWindows_yes";


}
