/*
 * Builds the mod's options page and the static holder that creates and registers it. Public
 * fields, grouped under Section attributes and labelled by Name, Description and Slider
 * attributes, become the page's entries. Confirming the page runs two one-shot console actions.
 * Any change re-runs a pass that shows or hides dependent entries under four master toggles. The
 * callbacks read Settings.options rather than this; Init assigns the same instance it registers,
 * so both refer to one object.
 */
using ModSettings;
using System.Reflection;
using UnityEngine;

namespace CompositeModLittle
{
    /// <summary>
    /// The field initializers are the values each entry holds until the page sets another. The int
    /// and float fields carrying a Slider attribute take values inside the given range. The KeyCode
    /// fields hold Unity key bindings, and the remaining fields are bool toggles.
    /// </summary>
    internal class CompositeModSettings : JsonModSettings
    {
        /// <summary>
        /// Runs when the player confirms the page. Both actions read the values held at that
        /// moment, and nothing here reverses them when a toggle is later switched off.
        /// </summary>
        protected override void OnConfirm()
        {
            // The base confirm handling runs first, so it has already completed before either
            // console action starts.
            base.OnConfirm();

            //只要点了确定按钮，就一次性强制治愈所有疾病
            if (Settings.options.godMode)
                if (GameUtils.Condition.HasAffliction() || GameUtils.Condition.HasRiskAffliction())
                    ConsoleManager.CONSOLE_afflictions_cure(); //治愈疾病

            //只要点了确定按钮，就一次性强制解锁所有徽章（注意：一旦开启后将无法有效关闭）
            if (Settings.options.unlockAllFeats) 
                ConsoleManager.CONSOLE_feat_unlock_all(); //解锁所有徽章
        }

        /// <summary>
        /// Ignores which field changed and its old and new values. Every change, even to an
        /// unrelated field, re-runs the whole visibility pass, so the result depends only on the
        /// current toggle states.
        /// </summary>
        protected override void OnChange(FieldInfo field, object oldValue, object newValue)
        {
            //当选项改变时调用
            RefreshFields();
        }

        /// <summary>
        /// Each master toggle maps to a fixed set of entries: flyMode to its key, showPlayerInfo to
        /// its key, itemCanAddAndDel to two keys, two counts and the restore key, and
        /// getEventAfterKilling to notOnlyPredator and both chance sliders. Entries are named by
        /// strings that must match the field names exactly, so renaming a field means renaming its
        /// string here too. Hiding only changes the menu, because no field value is touched.
        /// </summary>
        private void RefreshFields()
        {
            //根据选项true或false的状态，显示或隐藏详细MOD设置的选项（如果想专门隐藏某个选项，把下面代码关于该选项的代码删掉即可）
            if (Settings.options.flyMode)
                base.SetFieldVisible("enterFlyModeKeyCode", true);
            else
                base.SetFieldVisible("enterFlyModeKeyCode", false);

            // Example: with showPlayerInfo false, showPlayerInfoKeyCode is hidden. The next change
            // after it turns true shows that entry again.
            if (Settings.options.showPlayerInfo)
                base.SetFieldVisible("showPlayerInfoKeyCode", true);
            else
                base.SetFieldVisible("showPlayerInfoKeyCode", false);

            // The show branch and the hide branch must list the same five names. A name present in
            // only one branch would stay shown, or stay hidden, after the toggle flips.
            if (Settings.options.itemCanAddAndDel)
            {
                base.SetFieldVisible("addItemKeyCode", true);
                base.SetFieldVisible("addItemNum", true);
                base.SetFieldVisible("delItemKeyCode", true);
                base.SetFieldVisible("delItemNum", true);
                base.SetFieldVisible("setItemHPMaxKeyCode", true);
            }
            else
            {
                base.SetFieldVisible("addItemKeyCode", false);
                base.SetFieldVisible("addItemNum", false);
                base.SetFieldVisible("delItemKeyCode", false);
                base.SetFieldVisible("delItemNum", false);
                base.SetFieldVisible("setItemHPMaxKeyCode", false);
            }

            // notOnlyPredator is itself hidden here, but it is not a master toggle, so changing it
            // hides nothing else.
            if (Settings.options.getEventAfterKilling)
            {
                base.SetFieldVisible("notOnlyPredator", true);
                base.SetFieldVisible("spawnGearChance", true);
                base.SetFieldVisible("spawnAiChance", true);
            }
            else
            {
                base.SetFieldVisible("notOnlyPredator", false);
                base.SetFieldVisible("spawnGearChance", false);
                base.SetFieldVisible("spawnAiChance", false);
            }
        }

        /// <summary>
        /// A Section header groups every field after it until the next Section attribute. This one
        /// covers the eight action-speed toggles.
        /// </summary>
        [Section("生存者行为加速")]

        [Name("野外采集加速")]
        [Description("选择“是”后，生存者在野外采集树苗、灵芝、玫瑰果、胡须地衣、香蒲时的速度会加快。游戏默认“否”。")]
        public bool fastHarvest = false;

        [Name("拆解速度加速")]
        [Description("选择“是”后，生存者在拆解游戏场景内物品以及伐木时的速度会加快。游戏默认“否”。")]
        public bool fastBreakDown = false;

        [Name("搜刮容器加速")]
        [Description("选择“是”后，生存者在开关、搜刮、解锁容器时的速度会加快（包括取马桶水）。游戏默认“否”。建议将游戏设置辅助功能里的交互方式由“长按”改为“点击”。")]
        public bool fastOpenClose = false;

        [Name("生火速度加速")]
        [Description("选择“是”后，生存者生火时的速度会加快。游戏默认“否”。")]
        public bool fastStartFire = false;

        [Name("工作速度加速")]
        [Description("选择“是”后，生存者在背包内做回收、读书、擦枪、磨刀、修理等工作时的速度会加快。游戏默认“否”。")]
        public bool fastWorking = false;

        [Name("使用物品加速")]
        [Description("选择“是”后，生存者在吃食物、饮水、开罐器开罐头、给油灯添燃料、使用药品治疗、使用木炭画图等动作时的速度会加快。游戏默认“否”。")]
        public bool fastUsingItem = false;

        [Name("尸骸采集加速")]
        [Description("选择“是”后，生存者在采集、分解动物尸骸时的速度会加快。（提示：如开启此项，在采集的整个过程中请注意保持温暖。）游戏默认“否”。")]
        public bool fastBodyHarvest = false;

        [Name("破冰钓鱼加速")]
        [Description("选择“是”后，生存者使用工具破冰洞和钓鱼时的速度会加快。（提示：如开启此项，在钓鱼的整个过程中请注意保持温暖。）游戏默认“否”。")]
        public bool fastFishing = false;

        /// <summary>
        /// Besides being a toggle, godMode gates the cure step in OnConfirm. flyMode controls the
        /// visibility of enterFlyModeKeyCode even though that key is declared in a later section.
        /// </summary>
        [Section("游戏隐藏模式")]

        [Name("不死模式")]
        [Description("选择“是”后，强制开启游戏“永不死亡模式”，生存者不会因血量减为0%而死亡。（注意：当血量等于0%时，切换游戏场景后将会立刻重新开始新档。）游戏默认“否”。")]
        public bool neverDie = false;

        [Name("幽灵模式")]
        [Description("选择“是”后，强制开启游戏“幽灵模式”。所有其他动物将不会感知到生存者的存在，存活的动物不会与生存者产生任何交互。游戏默认“否”。")]
        public bool ghostMode = false;

        [Name("上帝模式")]
        [Description("选择“是”后，强制开启游戏“上帝模式”。生存者身体的各项状态会强制锁定为最佳，也会治愈所有疾病（治愈疾病：需在游戏“暂停菜单界面”关闭再开启一下此选项，再按“确认”后才能生效）。游戏默认“否”。")]
        public bool godMode = false;

        [Name("飞行模式")]
        [Description("选择“是”后，开启游戏“飞行模式”的键盘按键控制。进入“飞行模式”后，Esc返回起始地点，空格键Space传送至游戏镜头所在位置。（鼠标左右键可加速或减速。）游戏默认“否”。")]
        public bool flyMode = false;

        /// <summary>
        /// Despite its heading, this section runs on through notOnlyPredator and includes the world
        /// and event toggles as well as the starting-gear ones.
        /// </summary>
        [Section("开局物品添加")]

        [Name("高科技背包")]
        [Description("任何游戏模式下，每次游戏开局时添加高科技背包的数量。0个表示默认不添加，最多可以添加100个。（注意：每个高科技背包都会让负重上限永久增加5公斤。）")]
        [Slider(0f, 100f, NumberFormat = "{0}个")]
        public int numTechnicalBackpack = 0;

        [Name("初始物品")]
        [Description("选择“是”后，非剧情模式下，每次游戏开局时背包内不会添加任何游戏初始物品。")]
        public bool noStartGear = false;

        [Name("武器")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的武器和弹药，各类可堆叠的弹药默认各添加100个。")]
        public bool startWeaponAndAmmo = false;

        [Name("工具")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的工具。")]
        public bool startTools = false;

        [Name("衣物")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的衣物。")]
        public bool startClothing = false;

        [Name("药品")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的药品，各类可堆叠的药品默认各添加100个。")]
        public bool startFirstAid = false;

        [Name("食物")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的人造食物，各类人造食物卡路里比默认值各增加8000卡。")]
        public bool startFood = false;

        [Name("材料")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的材料，各类可堆叠的材料默认各添加100个。")]
        public bool startMaterial = false;

        [Name("技能书")]
        [Description("选择“是”后，任何游戏模式下，每次游戏开局时背包内会添加常用的技能书。")]
        public bool startSkillBook = false;

        [Name("制造物品没有条件限制")]
        [Description("选择“是”后，游戏中在制造列表界面制造所有物品时，没有地点、材料、工具的条件限制。游戏默认“否”。")]
        public bool canCraftAnyWhere = false;

        [Name("强制每个夜晚产生极光")]
        [Description("选择“是”后，游戏中每个夜晚都会产生极光天气，极光开始时间不固定。")]
        public bool forceAuroraEveryNight = false;

        [Name("强制游戏内的风速为零")]
        [Description("选择“是”后，游戏中强制将游戏内的风速锁定为零，即永远不会刮风。")]
        public bool forceWindSpeed = false;

        [Name("强制血量低时回复血量")]
        [Description("选择“是”后，当生存者的血量低于10%时，血量会自动回复至50%。")]
        public bool forceTpPlayer = false;

        [Name("关闭生存者的呼吸模拟")]
        [Description("选择“是”后，会强制关闭生存者的呼吸模拟，关闭呼吸喘气的音效以及嘴里呼出的白雾。")]
        public bool stopBreathEffect = false;

        [Name("动物被猎杀时出现提示信息")]
        [Description("选择“是”后，每当动物被生存者猎杀时，生存者会立即获得一次提示信息。")]
        public bool showInfoAfterAiDead = false;

        [Name("一次性强制解锁上锁的物体")]
        [Description("选择“是”后，所有已上锁的门和容器（不包括保险箱）全部强制解锁。因为工具耐久过低而导致的容器毁坏也可以解除。（注意：一旦开启将无法有效关闭！除非重新开始新档。钢锯和撬棍的可用性将大幅降低，剧情模式谨慎使用。）")]
        public bool noLocked = false;

        /// <summary>
        /// While this stays true, each confirm of the page calls the unlock-all command again.
        /// </summary>
        [Name("一次性强制解锁所有的徽章")]
        [Description("选择“是”后，所有徽章的完成进度将会强制达到百分百。（注意：一旦开启将无法有效关闭！除非删除游戏存档目录下的用户配置文件。建议不要随意使用。）")]
        public bool unlockAllFeats = false;

        /// <summary>
        /// This is the master toggle for notOnlyPredator, spawnGearChance and spawnAiChance. Those
        /// three entries are hidden whenever it is false.
        /// </summary>
        [Name("生存者击杀动物后出现随机事件")]
        [Description("娱乐功能，选择“是”后，生存者猎杀动物后，有几率会获得随机物品，同时也会有几率遇到掠食者。")]
        public bool getEventAfterKilling = false;

        [Name("击杀非掠食者也会出现随机事件")]
        [Description("选择“是”后，生存者击杀鹿、兔子后，也会有几率获得随机物品或遇到随机物种的掠食者。")]
        public bool notOnlyPredator = false;

        /// <summary>
        /// itemWeight and itemHP are ints from 0 to 10 that default to 1. Their descriptions run
        /// opposite to a plain multiplier: a larger value means lighter items or slower decay.
        /// </summary>
        [Section("全局参数修改")]

        [Name("物品的全局重量大小倍率")]
        [Description("倍率数值越大，所有物品的重量越小。游戏默认值是1倍，0倍为所有物品的重量为零，最高可设置为10倍。")]
        [Slider(0f, 10f, NumberFormat = "{0}倍")]
        public int itemWeight = 1;

        [Name("物品的耐久衰减速度倍率")]
        [Description("倍率数值越大，所有物品的耐久衰减速度越慢，工具、衣物会更耐用，食物更不易腐坏。游戏默认值是1倍，0倍为物品耐久不衰减，最高可设置为10倍。")]
        [Slider(0f, 10f, NumberFormat = "{0}倍")]
        public int itemHP = 1;

        /// <summary>
        /// This is a percent offset from the default speed of 0, with a range from -100 to 500. Per
        /// its description, -100 stops animals and 200 would mean triple speed.
        /// </summary>
        [Name("所有动物的全局移动速度")]
        [Description("数值越大，动物的移动速度越快；数值越小，动物的移动速度越慢（不包括动物的普通寻找路径模式）。默认是0%，表示游戏默认速度，-100%表示动物会原地不动。")]
        [Slider(-100f, 500f, NumberFormat = "{0}%")]
        public int aiMoveSpeed = 0;

        /// <summary>
        /// This uses the same percent-offset scheme as aiMoveSpeed but a narrower range, from -100
        /// to 100.
        /// </summary>
        [Name("所有动物可采集的肉数量")]
        [Description("数值越大，动物尸骸可采集的肉越多；数值越小，动物尸骸可采集的肉越少。默认是0%，表示游戏默认数量，-100%表示动物尸骸不产生肉。")]
        [Slider(-100f, 100f, NumberFormat = "{0}%")]
        public int meatAvailableKG = 0;

        /// <summary>
        /// This is a degree offset from 0 rather than a multiplier. For example, -50 means 50
        /// degrees below the game's temperature.
        /// </summary>
        [Name("天气系统的全局气温高低")]
        [Description("数值越大，气温越高；数值越小，气温越低。默认是0℃，表示游戏默认气温数值，-50℃表示比游戏默认气温低50℃。")]
        [Slider(-50f, 50f, NumberFormat = "{0}℃")]
        public int unistormTemperature = 0;

        [Name("所有容器的空间容量无限")]
        [Description("选择“是”后，所有普通容器的空间容量变成无限大（注意：每当改动此项后，需退出重进一次存档后才能生效）。游戏默认“否”。")]
        public bool containerCapacityKG = false;

        [Name("物品在容器内可恢复状态")]
        [Description("选择“是”后，除耐久为0%的毁坏物品外，其他在容器内的物品可瞬间恢复满耐久（不包括衣物、普通工具）。食物锁定新鲜，枪恢复满弹，煤油灯恢复满油等。游戏默认“否”。")]
        public bool itemCanRestoreState = false;

        [Name("背包内的物品可键盘控制")]
        [Description("选择“是”后，在游戏“背包”界面或“容器”界面中按相应快捷按键，可对已选中的背包内物品进行增删，以及恢复背包内所有物品的耐久度。游戏默认“否”。")]
        public bool itemCanAddAndDel = false;

        /// <summary>
        /// This key entry and the next four are shown only while itemCanAddAndDel is true.
        /// </summary>
        [Name("复制已选中的背包内物品")]
        [Description("点击此项可自定义快捷按键，在游戏“背包”界面或“容器”界面中按此项快捷键后，会复制背包内已选中的物品（复制的物品是满耐久）。默认快捷键小键盘数字0。")]
        public KeyCode addItemKeyCode = KeyCode.Keypad0;

        /// <summary>
        /// The count's lowest value is 1, so each key press copies at least one item. delItemNum
        /// has the same range.
        /// </summary>
        [Name("复制数量")]
        [Description("每次在游戏“背包”界面或“容器”界面中按相应快捷键后，所复制物品的数量。（仅限于可堆叠物品，不包含液体。）")]
        [Slider(1f, 1000f, NumberFormat = "{0}个")]
        public int addItemNum = 1;

        [Name("删除已选中的背包内物品")]
        [Description("点击此项可自定义快捷按键，在游戏“背包”界面或“容器”界面中按此项快捷键后，会删除背包内已选中的物品。默认快捷键Delete。")]
        public KeyCode delItemKeyCode = KeyCode.Delete;

        [Name("删除数量")]
        [Description("每次在游戏“背包”界面或“容器”界面中按相应快捷键后，所删除物品的数量。（仅限于可堆叠物品，不包含液体。）")]
        [Slider(1f, 1000f, NumberFormat = "{0}个")]
        public int delItemNum = 1;

        [Name("背包内物品恢复满耐久度")]
        [Description("点击此项可自定义快捷按键，在游戏“背包”界面或“容器”界面中按此项快捷键后，背包内所有的物品会恢复满耐久。默认快捷键小键盘数字1。")]
        public KeyCode setItemHPMaxKeyCode = KeyCode.Keypad1;

        /// <summary>
        /// fuelHoursBurned may be 0 while the later multipliers start at 1. Per its description, 0
        /// is a special unlimited case rather than a multiplier.
        /// </summary>
        [Section("具体参数修改")]

        [Name("煤油灯燃料燃烧效率倍率")]
        [Description("倍率数值越大，煤油每小时可供煤油灯燃烧更长的时间。游戏默认值是1倍，0倍为煤油灯不消耗煤油可无限点亮，最高可设置为100倍。")]
        [Slider(0f, 100f, NumberFormat = "{0}倍")]
        public int fuelHoursBurned = 1;

        /// <summary>
        /// The upper bound of 240 hours equals the ten days in the description (10 × 24). The
        /// default is 12, and 0 is documented as unlimited.
        /// </summary>
        [Name("篝火炉火燃烧时间最大值")]
        [Description("数值越大，篝火和炉火可以燃烧更长的时间。游戏默认值是12小时，最高可设置为10天。0小时表示最大值可以达到无限，可以无限添柴火。")]
        [Slider(0f, 240f, NumberFormat = "{0}小时")]
        public int fireMaxTime = 12;

        [Name("单个柴火的燃烧效率倍率")]
        [Description("倍率数值越大，单个柴火每小时可让篝火和炉火燃烧更长的时间。游戏默认值是1倍，最高可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int fireBurnDurationHours = 1;

        [Name("受潮衣物的烘干速度倍率")]
        [Description("倍率数值越大，受潮或冰封的衣物在火旁和室内的干燥速度越快。游戏默认值是1倍，最快可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int clothingDrySpeed = 1;

        [Name("制噪器的伤害和范围倍率")]
        [Description("倍率数值越大，制噪器的爆炸伤害越高，同时伤害范围也越大。（仅对动物有效，对生存者无效。）游戏默认值是1倍，最高可设置为10倍。")]
        [Slider(1f, 10f, NumberFormat = "{0}倍")]
        public int noiseMakerDamage = 1;

        [Name("可加工物品加工速度倍率")]
        [Description("倍率数值越大，可加工物品的加工速度越快。游戏默认值是1倍，最快可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int evolvingTime = 1;

        /// <summary>
        /// This is a percent offset limited to -50 to 50, so the catch interval can at most be
        /// halved or increased by half.
        /// </summary>
        [Name("钓鱼时鱼上钩的间隔时间")]
        [Description("数值越大，鱼上钩的间隔时间越长，越不容易钓到鱼；数值越小，鱼上钩的间隔时间越短，越容易钓到鱼。默认是0%，表示游戏默认时间，-50%表示比游戏默认时间减少50%。")]
        [Slider(-50f, 50f, NumberFormat = "{0}%")]
        public int fishingNextCatchTime = 0;

        /// <summary>
        /// This value is added to the game's own count rather than replacing it. A value of 0 keeps
        /// the default number of caches per map.
        /// </summary>
        [Name("地图岩石贮藏处建造上限")]
        [Description("数值越大，每张地图可以建造越多的岩石贮藏处。0个表示是游戏默认数量，295个表示在游戏默认数量的基础上多加295个。（请在游戏生存开始前设置此项。）")]
        [Slider(0f, 295f, NumberFormat = "{0}个")]
        public int maxRockCachesPerRegion = 0;

        [Name("加工物品在任意地点加工")]
        [Description("选择“是”后，可加工的物品可以在任意地点加工，无需只限于室内环境的地上。游戏默认“否”。")]
        public bool canEvolveAnyWhere = false;

        [Name("火绒在背包内可自动销毁")]
        [Description("选择“是”后，生存者达到三级生火技能后，火引子、香蒲顶穗、纸张等会在背包内自动销毁。游戏默认“否”。")]
        public bool noTinder = false;

        [Name("保险柜立即跳过旋钮解锁")]
        [Description("选择“是”后，保险柜在“开锁”界面无需旋钮开锁而直接显示“打开”按钮。游戏默认“否”。")]
        public bool unlockSafeCraking = false;

        [Name("手电筒电量无限随时使用")]
        [Description("选择“是”后，手电筒无需充电，可在任何天气条件下随时使用。游戏默认“否”。")]
        public bool betterFlashlight = false;

        [Name("放大镜在室内环境可使用")]
        [Description("选择“是”后，放大镜在天气好的情况下，室内也可以使用。（天气不好仍然无法使用。）游戏默认“否”。")]
        public bool betterMagnifyingLens = false;

        [Name("生肉在火旁可以批量烹饪")]
        [Description("选择“是”后，丢弃在火旁的生肉可以批量烹饪（注意：生肉丢到火旁后，在食物烹饪好前，尽量不要移动，否则只能多移动几次或者重新丢！）。游戏默认“否”。")]
        public bool autoCookRawMeat = false;

        [Name("烹煮水和食物都不会失败")]
        [Description("选择“是”后，即使烹饪超时，水也不会烧干，食物也不会烤焦。游戏默认“否”。")]
        public bool noCookingRuined = false;

        [Name("火把和火柴不会被风吹灭")]
        [Description("选择“是”后，火把和火柴不会被强风吹灭。游戏默认“否”。")]
        public bool noWindyForPlayerAction = false;

        [Name("枪在射击时不会造成卡壳")]
        [Description("选择“是”后，枪在射击时不会因为自身耐久低而卡壳。游戏默认“否”。")]
        public bool noJam = false;

        [Name("部分物品可以无限制摆放")]
        [Description("选择“是”后，部分物品可以在任意地点无限制摆放，如篝火可以在房间内升起（但不包括雪屋）。游戏默认“否”。")]
        public bool allowPlaceItem = false;

        [Name("调查地图后迷雾全图解锁")]
        [Description("选择“是”后，使用一个木炭调查地图、或使用油漆喷罐一次绘制地图后，生存者所在的地图迷雾全解锁。游戏默认“否”。")]
        public bool unlockMapRadius = false;

        [Name("生存模式地图显示位置小箭头")]
        [Description("选择“是”后，生存模式打开“地图”界面会显示生存者所在位置的小箭头图标（即剧情模式下的地图GPS）。游戏默认“否”。")]
        public bool showPlayerPos = false;

        [Name("地图显示生存者世界XYZ坐标")]
        [Description("选择“是”后，打开“地图”界面会显示生存者所在位置的世界XYZ坐标。游戏默认“否”。")]
        public bool showPlayerXYZPos = false;

        [Name("使用武器及部分工具时显示焦点")]
        [Description("选择“是”后，在使用武器及使用部分工具时、或在瞄准时，屏幕中心的焦点不会消失（仅在瞄准时作为辅助参考）。游戏默认“否”。")]
        public bool showCrosshair = false;

        /// <summary>
        /// playerMoveSpeed and playerClimbSpeed are the only float fields in the class. The rest of
        /// this section is ints and bools.
        /// </summary>
        [Section("生存者参数修改")]

        [Name("攻击战力倍率")]
        [Description("倍率数值越大，生存者的对动物远程与近战的攻击战斗力越高。游戏默认值是1倍，最高可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int playerDamage = 1;

        /// <summary>
        /// Like itemWeight, a larger value means less scent, and 0 means none.
        /// </summary>
        [Name("气味扩散倍率")]
        [Description("倍率数值越大，生存者流血及背包内物品吸引敌对生物所散发的气味越小。游戏默认值是1倍，0倍为无气味，最高可设置为100倍。")]
        [Slider(0f, 100f, NumberFormat = "{0}倍")]
        public int playerScent = 1;

        [Name("移动速度倍率")]
        [Description("倍率数值越大，生存者的走路移动速度越快。游戏默认值是1倍，最快可设置为10倍。")]
        [Slider(1f, 10f, NumberFormat = "{0:F1}倍")]
        public float playerMoveSpeed = 1f;

        [Name("攀绳速度倍率")]
        [Description("倍率数值越大，生存者的攀绳速度越快，但是因攀绳所增加的疲劳值不会加倍。游戏默认值是1倍，最快可设置为5倍。")]
        [Slider(1f, 5f, NumberFormat = "{0:F1}倍")]
        public float playerClimbSpeed = 1f;

        [Name("技能经验倍率")]
        [Description("倍率数值越大，生存者的技能经验提升速度越快。游戏默认值是1倍，最快可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int playerSkillPoints = 1;

        [Name("互动距离倍率")]
        [Description("倍率数值越大，生存者可以在更远处与可互动的物体互动，例如可在更远的距离拾取物品、进出游戏场景、选择床铺休息等。游戏默认值是1倍，最远可设置为100倍。")]
        [Slider(1f, 100f, NumberFormat = "{0}倍")]
        public int playerMaxPickupRange = 1;

        [Name("不疲劳也可以睡觉")]
        [Description("选择“是”后，即使生存者精力充沛，也可以继续接着睡。游戏默认“否”。")]
        public bool unlimitedSleep = false;

        [Name("奔跑攀绳无限耐力")]
        [Description("选择“是”后，生存者在奔跑及攀岩时耐力不会减少（强制开启强心针的效果，但不会有强心针的回血效果）。游戏默认“否”。")]
        public bool stimInject = false;

        [Name("薄冰区内不会坠落")]
        [Description("选择“是”后，生存者在薄冰区域内不会收到冰层断裂警告，也不会落入水中。游戏默认“否”。")]
        public bool noIceCracking = false;

        [Name("毒气环境中不窒息")]
        [Description("选择“是”后，生存者在毒气环境下不会窒息。游戏默认“否”。")]
        public bool noSuffocation = false;

        [Name("关闭重力跌落伤害")]
        [Description("选择“是”后，生存者从高处跌落后不会受到伤害，衣物也不会受损（提示：开启游戏“上帝模式”后，生存者也不会受到高处跌落伤害）。游戏默认“否”。")]
        public bool noFallDamage = false;

        [Name("无视黑暗工作")]
        [Description("选择“是”后，生存者可以在无光亮的情况下进行建造、拆解、修理、读书等工作。游戏默认“否”。")]
        public bool noDarkForAction = false;

        /// <summary>
        /// This is the master toggle for showPlayerInfoKeyCode on the next line.
        /// </summary>
        [Name("信息辅助显示")]
        [Description("选择“是”后，在游戏内按相应快捷按键时，就可以显示游戏昼夜小时时间、室外天气以及生存者各项百分比参数（游戏“显示”设置内的HUD需开启才能显示）。游戏默认“否”。")]
        public bool showPlayerInfo = false;

        [Name("信息辅助按键")]
        [Description("点击此项可自定义生存者信息辅助显示的快捷按键。默认快捷键Tab。")]
        public KeyCode showPlayerInfoKeyCode = KeyCode.Tab;

        /// <summary>
        /// This key is shown only while flyMode is true.
        /// </summary>
        [Name("开启飞行模式")]
        [Description("点击此项可自定义快捷按键，在游戏进行中按此项快捷键后，会进入游戏“飞行模式”。默认快捷键Home。")]
        public KeyCode enterFlyModeKeyCode = KeyCode.Home;

        /// <summary>
        /// RefreshFields never hides the three keys in this section. The two chance sliders appear
        /// only with getEventAfterKilling.
        /// </summary>
        [Section("其他修改")]

        [Name("在游戏进行中快速存档")]
        [Description("点击此项可自定义快捷按键，在游戏进行中按此项快捷键后，游戏会不限时间和地点快速存档。默认快捷键F4。")]
        public KeyCode fastSaveKeyCode = KeyCode.F4;

        [Name("一键找回场景中的物品")]
        [Description("点击此项可自定义快捷按键，在游戏进行中按此项快捷键后，可一键找回当前场景中的所有箭支和弹壳。（不包括在容器内的物品。）默认快捷键小键盘数字9。")]
        public KeyCode fastGiveBackKeyCode = KeyCode.Keypad9;

        [Name("一键拾取视野中的物品")]
        [Description("点击此项可自定义快捷按键，在游戏进行中按此项快捷键后，可一键拾取屏幕视野范围内的所有物品。（无视障碍物拾取，不包括在容器内、以及需要野外采集的物品。）默认快捷键小键盘数字8。")]
        public KeyCode fastPickupKeyCode = KeyCode.Keypad8;

        /// <summary>
        /// This chance is independent of spawnAiChance, so the two do not need to add up to 100.
        /// With the defaults of 90 and 10, both outcomes can happen after the same kill.
        /// </summary>
        [Name("击杀动物后刷出随机物品的几率")]
        [Description("数值越大，击杀掠食者后刷到随机物品的几率越高。默认是90%，0%表示不会刷随机物品，100%表示一定会刷到随机物品。")]
        [Slider(0f, 100f, NumberFormat = "{0}%")]
        public int spawnGearChance = 90;

        [Name("击杀动物后刷出新掠食者的几率")]
        [Description("数值越大，击杀动物后刷出新掠食者的几率越高。默认是10%，0%表示不会刷出掠食者，100%表示一定会刷出掠食者。（极光夜会百分百刷出极光掠食者。）")]
        [Slider(0f, 100f, NumberFormat = "{0}%")]
        public int spawnAiChance = 10;
    }

    /// <summary>
    /// Holds the single page instance that the callbacks above read.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// This stays null until Init runs. OnConfirm and RefreshFields dereference it without a
        /// null check.
        /// </summary>
        public static CompositeModSettings options;

        /// <summary>
        /// The instance is assigned before AddToModSettings registers it, so Settings.options is
        /// already set before any page callback can run.
        /// </summary>
        public static void Init()
        {
            options = new ();
            // The page title is BuildInfo's display name and version plus whatever
            // CompositeModUtils.GetModBetaString returns.
            options.AddToModSettings(BuildInfo.CNName + " ( v" + BuildInfo.Version + CompositeModUtils.GetModBetaString() + ")");
        }
    }
}
