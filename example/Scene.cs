// The game's scene, built from the project's real classes and wired as the editor's inspector
// would wire it. The tests build their scene with it too.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Keeps a handle to each object or component that Program and the tests read, so they can reach
/// them without a search; the fields stay null until Create has run.
/// </summary>
public class Scene
{
    /// <summary>
    /// The hub's GameController: Program reads scores and botNum from it, and Create hangs many UI
    /// parts on its fields.
    /// </summary>
    public GameController gc;
    public DataLoader loader;
    public BuildSaver saver;
    public GameObject player;
    /// <summary>
    /// The player object's own Player component, separate from the one on the bot template, which
    /// has isBot set.
    /// </summary>
    public Player playerHealth;
    public PlayerController pc;
    public PlayerData data;
    public WeaponController wc;
    public PlayIntro intro;
    public InventoryBackpack backpack;
    public InventoryHotPanel hot;
    public InventoryEquipped equipped;
    public InventoryCraft craft;
    public RecipeItem recipe;
    public RecipeDetails details;
    public AreaCraftButton[] tabs;
    public InventorySlot[] slots;
    public InventoryDragHandler dragItem;
    public Shop shop;
    public BuyRes buy;
    public GBNHZbtnReward reward;
    public StatBar[] bars;
    public LootJournal journal;
    public MapaPosition marker;
    public HideByTimer hint;
    public HistoryPhraseRemove phrase;
    public ShowHideUrls urls;
    public LateUpdateScale scroll;
    public BoatBtn boatBtn;
    public BotAdder adder;
    public BotHPBar hpBar;
    public Boat boat;
    public Coin coin;
    public HealthPack pack;
    public CraftArea area;
    public Sleeping bed;
    public PartOfMap mapPart;
    public Flower flower;
    public SpawnItems spawn;
    public FishItem fish;
    public WGranade grenade;
    public GameObject helic;
    public RandomSound sound;
    public ChangeObjectToPrefab changer;

    /// <summary>
    /// Engine.Reset runs first, then Create is handed to Engine.LoadScene rather than called here;
    /// Build returns the scene whose fields Create fills.
    /// </summary>
    public static Scene Build()
    {
        var scene = new Scene();
        Engine.Reset();
        Engine.LoadScene(scene.Create);
        return scene;
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        // With false the child keeps its local transform values rather than its world place, so it
        // sits at the parent's origin until it is moved.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        return g;
    }

    static T Make<T>(string name, GameObject parent = null) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Sets the world position and returns the same component, so a Make call can be placed inline.
    /// </summary>
    static T At<T>(T component, float x, float y, float z) where T : Component
    {
        component.transform.position = new Vector3(x, y, z);
        return component;
    }

    // A prefab: an inactive template that Instantiate copies.
    static GameObject Template(string name)
    {
        var g = Make(name);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The item name and the sprite name both come from the enum name: ItemType.Axe gives an item
    /// named Axe with a sprite named Axe. The new() constraint lets the same helper build FoodStats
    /// as well as ItemStats.
    /// </summary>
    static T Item<T>(ItemType type, ItemClass itemClass, ItemUsingType usingType) where T : ItemStats, new()
    {
        return new T { type = type, itemClass = itemClass, usingType = usingType, itemName = type.ToString(), inventoryItemSprite = new Sprite { name = type.ToString() } };
    }

    /// <summary>
    /// The weapon is a child of its owner, so copies of a bot template carry their guns with them.
    /// Magazines start full: a Pistol armed with 12 and 3 fires 12 rounds, then the next Fire
    /// spends a spare and reloads to 12, leaving 2 spares.
    /// </summary>
    static Weapon Arm(GameObject owner, ItemType type, GameObject bullet = null, int magSize = 0, int mags = 0)
    {
        var weapon = Make<Weapon>(type.ToString(), owner);
        weapon.type = type;
        weapon.bullet = bullet;
        weapon.bulletsInMag = weapon.bulletsMagSize = magSize;
        weapon.bulletsMag = mags;
        // WeaponController.Fire treats a weapon with no bullet as melee and enables its trigger,
        // so every melee weapon needs one. The trigger starts disabled, so it can hit only during
        // a swing.
        if (bullet == null)
        {
            weapon.trigger = Make<Collider>("Trigger", weapon.gameObject);
            weapon.trigger.enabled = false;
        }
        return weapon;
    }

    static GameObject Bullet(string tag)
    {
        // One template per side, shared by all of that side's guns; the tag tells player shots
        // from bot shots.
        var bullet = Template("Bullet");
        bullet.tag = tag;
        var explosive = bullet.AddComponent<WGranade>();
        explosive.isBullet = true;
        explosive.delay = 2;
        explosive.energy = 20;
        explosive.postEffect = Template("Explosion");
        explosive.explSnd = Template("ExplosionSound");
        // Without gravity the bullet keeps to the line of the force that Fire applies along its
        // forward direction.
        bullet.AddComponent<Rigidbody>().useGravity = false;
        bullet.AddComponent<Collider>().radius = 0.1f;
        return bullet;
    }

    static Coin MakeCoin()
    {
        // Serves both for the loose coin in the world and for the bot's coin template, each with
        // addMoney 10.
        var c = Make<Coin>("Coin");
        c.addMoney = 10;
        c.gameObject.AddComponent<Collider>();
        return c;
    }

    static Text[] Texts(string name, GameObject parent, int count)
    {
        // Each name carries its index, so Ammo with a count of 7 gives Ammo0 to Ammo6 under the
        // parent.
        return Enumerable.Range(0, count).Select(i => Make<Text>(name + i, parent)).ToArray();
    }

    void Create()
    {
        // The hub object carries GameController, ItemsSetup, DataLoader, BuildSaver and
        // DayNightSurvival together.
        var hub = Make("GameController");
        gc = hub.AddComponent<GameController>();
        var setup = hub.AddComponent<ItemsSetup>();
        // The seven weapons are listed in the same order as wc.weapons and the shop's arrays
        // below.
        setup.weapons = new[] { ItemType.Fists, ItemType.Knife, ItemType.Axe, ItemType.Pistol, ItemType.Rifle, ItemType.Bow, ItemType.Spear }
            .Select(t => Item<ItemStats>(t, ItemClass.Weapon, ItemUsingType.Equip)).ToArray();
        setup.foods = new[] { Item<FoodStats>(ItemType.Coconut, ItemClass.Food, ItemUsingType.Eat), Item<FoodStats>(ItemType.Banana, ItemClass.Food, ItemUsingType.Eat),
            Item<FoodStats>(ItemType.Meat, ItemClass.Food, ItemUsingType.Eat), Item<FoodStats>(ItemType.HealthPack, ItemClass.Food, ItemUsingType.Use) };
        // Six plain materials come first, then ClothShirt and Campfire, so index 0 is Wood and
        // index 4 is Flower in the lines below.
        setup.others = new[] { ItemType.Wood, ItemType.Stone, ItemType.Stick, ItemType.Fiber, ItemType.Flower, ItemType.Rope }
            .Select(t => Item<ItemStats>(t, ItemClass.Others, ItemUsingType.None))
            .Concat(new[] { Item<ItemStats>(ItemType.ClothShirt, ItemClass.Others, ItemUsingType.Equip), Item<ItemStats>(ItemType.Campfire, ItemClass.Others, ItemUsingType.Use) }).ToArray();
        // Wood keeps its message, so every loot logs +1 Wood. Flower is one-time: after its first
        // loot, LootTheItem clears hasMessageAfterLoot, and later flowers log nothing.
        setup.others[0].hasMessageAfterLoot = setup.others[4].hasMessageAfterLoot = setup.others[4].oneTimeMessageAfterLoot = true;
        setup.others[0].messageAfterLoot = "+1 Wood";
        setup.others[4].messageAfterLoot = "You found a flower";
        loader = hub.AddComponent<DataLoader>();
        saver = hub.AddComponent<BuildSaver>();
        // Three build slots, each marked ItemType.None.
        saver.builds = Enumerable.Range(0, 3).Select(i => new Build { it = ItemType.None }).ToArray();
        gc.daynight = hub.AddComponent<DayNightSurvival>();

        player = Make("FPSController");
        player.tag = "Player";
        playerHealth = player.AddComponent<Player>();
        pc = player.AddComponent<PlayerController>();
        // A single PlayerData is shared by GameController and PlayerController, so stats changed
        // through either are the same values.
        data = gc.playerData = pc.playerData = player.AddComponent<PlayerData>();
        // The same WeaponController is reached from the hub, from the player and from
        // AnimationEventsHelper.
        wc = gc.weaponController = player.AddComponent<WeaponController>();
        player.AddComponent<Rigidbody>();
        player.AddComponent<FirstPersonController>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>();
        player.AddComponent<AnimationEventsHelper>().weaponController = wc;
        pc.getHitSound = Make<AudioSource>("sndHit", player);
        var playerBullet = Bullet("PlayerBullet");
        // The three guns share one bullet template; the melee weapons get none, so Arm gives each
        // of them a trigger.
        wc.weapons = new[] { Arm(player, ItemType.Fists), Arm(player, ItemType.Knife), Arm(player, ItemType.Axe), Arm(player, ItemType.Pistol, playerBullet, 12, 3),
            Arm(player, ItemType.Rifle, playerBullet, 30, 2), Arm(player, ItemType.Bow, playerBullet, 1, 10), Arm(player, ItemType.Spear) };
        // Only Fists stays active, which matches currentWeaponId starting at 0; ChangeWeaponTo
        // later switches weapons the same way.
        foreach (var w in wc.weapons.Skip(1)) w.gameObject.SetActive(false);
        var cam = Make("Main Camera", player);
        // The tag lets Camera.main find this camera. As a child of the player it sits 1.6 above
        // the player's origin and moves with it.
        cam.tag = "MainCamera";
        cam.transform.localPosition = new Vector3(0, 1.6f, 0);
        cam.AddComponent<Camera>();
        cam.AddComponent<BlurOptimized>();
        cam.AddComponent<Animator>();
        intro = cam.AddComponent<PlayIntro>();

        Make<LANRIDORFlurry>("LANRIDORFlurry");
        var sndCoin = Make<AudioSource>("sndCoin");
        Make<AudioSource>("sndDie");
        Make<AudioSource>("sndHealthPack");

        var canvas = Make("Canvas");
        var game = gc.plaingpanel = Make("Game", canvas);
        Make<Text>("Scores", game).gameObject.AddComponent<ScoresText>();
        // The bars are made in the order Health, Energy, Food, Water, Oxygen, which matches the
        // PlayerData assignments below.
        bars = new[] { "Health", "Energy", "Food", "Water", "Oxygen" }.Select(n => Make<StatBar>(n + "Bar", game)).ToArray();
        foreach (var bar in bars)
        {
            bar.BarIndicator = Make<Image>("Indicator", bar.gameObject).gameObject;
            bar.BarBack = Make<Image>("Back", bar.gameObject).gameObject;
            // Both are 100, matching PlayerData's default current and maximum for each stat.
            // PlayerData.Update pushes its values to all five bars every frame, so none may be
            // left null.
            bar.pmax = bar.pcur = 100;
        }
        data.healthBar = bars[0];
        data.energyBar = bars[1];
        data.foodBar = bars[2];
        data.waterBar = bars[3];
        data.oxygenBar = bars[4];
        // Seven ammo texts, one per player weapon.
        pc.wtxt = Texts("Ammo", game, 7);
        journal = gc.lootJournal = Make<LootJournal>("LootJournal", game);
        Make<Text>("Text", journal.gameObject);
        gc.btnSleep = Make<Button>("btnSleep", game).gameObject;
        gc.btnSleep.SetActive(false);
        gc.joystick = Make("Joystick", game);
        reward = Make<GBNHZbtnReward>("btnReward", game);
        // GBNHZbtnReward toggles interactable on a Button on its own object, so one is added here.
        reward.gameObject.AddComponent<Button>();
        boatBtn = Make<BoatBtn>("btnBoatSkip", game);
        boatBtn.gameObject.AddComponent<Image>();
        phrase = Make<HistoryPhraseRemove>("Phrase", game);
        hint = Make<HideByTimer>("Hint", game);
        scroll = Make<Scrollbar>("Scrollbar", canvas).gameObject.AddComponent<LateUpdateScale>();
        hot = Make<InventoryHotPanel>("HotPanel", canvas);

        var inventory = gc.inventorypanel = Make("Inventory", canvas);
        // The same panel is gc.backpack, whose itemsDictionary LootTheItem fills and updates.
        backpack = gc.backpack = Make<InventoryBackpack>("Backpack", inventory);
        backpack.gameObject.AddComponent<GridLayoutGroup>();
        equipped = Make<InventoryEquipped>("Equipped", inventory);
        craft = Make<InventoryCraft>("Craft", inventory);
        recipe = Make<RecipeItem>("Recipe", inventory);
        recipe.gameObject.AddComponent<Button>();
        Make<Text>("Text", recipe.gameObject);
        // An Axe from 2 Wood and 1 Stone; RecipeDetails.Set would show Axe, then Wood x2 and Stone
        // x1, each on a line of its own.
        recipe.craftingRecipe = new CraftingRecipe { result = ItemType.Axe, ingredients = new[] {
            new CraftingIngredient { type = ItemType.Wood, count = 2 }, new CraftingIngredient { type = ItemType.Stone, count = 1 } } };
        details = Make<RecipeDetails>("RecipeDetails", inventory);
        // The text sits on the details object itself, not on a child.
        details.text = details.gameObject.AddComponent<Text>();
        var tabImages = new[] { Make<Image>("TabMain", inventory), Make<Image>("TabArea", inventory) };
        tabs = tabImages.Select(i => i.gameObject.AddComponent<AreaCraftButton>()).ToArray();
        foreach (var tab in tabs)
        {
            // Both tabs share the same two images and the same on and off sprites.
            tab.buttons = tabImages;
            tab.spOn = new Sprite { name = "TabOn" };
            tab.spOff = new Sprite { name = "TabOff" };
        }
        var slotGrid = Make("Slots", inventory);
        slots = new[] { Make<InventorySlot>("Slot0", slotGrid), Make<InventorySlot>("Slot1", slotGrid) };
        // The drag handler sits on an object under the first slot, with a CanvasGroup beside it.
        dragItem = Make<InventoryDragHandler>("Item", slots[0].gameObject);
        dragItem.gameObject.AddComponent<CanvasGroup>();
        // The panel is hidden only after all its parts are made, and its children go inactive with
        // it.
        inventory.SetActive(false);

        // LootTheItem copies this template for each new item type. The Image receives the item's
        // sprite, the child Text shows the count on each Update, and the CanvasGroup lets a drag
        // stop blocking raycasts.
        var itemTemplate = Template("InventoryItem");
        gc.inventoryItem = itemTemplate.AddComponent<InventoryItem>();
        itemTemplate.AddComponent<Image>();
        itemTemplate.AddComponent<CanvasGroup>();
        Make<Text>("Count", itemTemplate);

        var mag = Make("Mag", canvas);
        shop = mag.AddComponent<Shop>();
        // The weapon names come from the player's weapons, so the shop's seven-entry arrays line
        // up with them: price 100 at index 3 is the Pistol and 150 at index 4 is the Rifle.
        shop.weaponName = wc.weapons.Select(w => w.type.ToString()).ToArray();
        shop.btnImg = Enumerable.Range(0, 7).Select(i => Make<Image>("btnWeapon" + i, mag)).ToArray();
        shop.btnTxt = Texts("txtWeapon", mag, 7);
        shop.btnTxt2 = Texts("txtMags", mag, 7);
        // Every shop array has 7 entries, one per weapon.
        shop.mags = new int[7];
        shop.price = new[] { 0, 20, 40, 100, 150, 60, 30 };
        buy = Make<BuyRes>("BuyWood", mag);
        buy.gc = gc;
        buy.imgRes = Make<Image>("Image", buy.gameObject);
        buy.txtRes = Make<Text>("Name", buy.gameObject);
        buy.txtCount = Make<Text>("Count", buy.gameObject);
        buy.txtCost = Make<Text>("Cost", buy.gameObject);
        buy.itemt = ItemType.Wood;
        // The offer is 5 Wood for a cost of 100.
        buy.count = 5;
        buy.cost = 100;
        buy.txt = "Wood";
        buy.sp = new Sprite { name = "Wood" };
        mag.SetActive(false);

        urls = Make<ShowHideUrls>("Urls", canvas);
        // The inventory and the shop are both made hidden above.
        urls.menu = new[] { inventory, mag };
        urls.btn1 = Make("btnUrl1", canvas);
        urls.btn2 = Make("btnUrl2", canvas);
        gc.ScreenLose = Make("ScreenLose", canvas);
        gc.textToNewLife = Make<Text>("NewLife", gc.ScreenLose);
        gc.ScreenLose.SetActive(false);
        gc.faderBlack1 = Make<Image>("FaderBlack1", canvas);
        gc.faderBlack2 = Make<Image>("FaderBlack2", canvas);
        // Alpha 0 makes both black faders start fully transparent.
        gc.faderBlack1.color = gc.faderBlack2.color = new Color(0, 0, 0, 0);
        gc.textSleeping = Make<Text>("TextSleeping", canvas).gameObject;
        gc.textSleeping.SetActive(false);
        var map = Make("Map", canvas);
        marker = Make<MapaPosition>("Marker", map);
        // This cover image is handed to mapPart.partmapa below, together with the map and the coin
        // sound.
        var mapCover = Make<Image>("Part1", map).gameObject;
        map.SetActive(false);

        // An inactive bot template for BotAdder, tagged Animal, whose Player is marked as a bot.
        var bot = Template("Bot");
        bot.tag = "Animal";
        var shooter = bot.AddComponent<ShootingBotController>();
        bot.AddComponent<Player>().isBot = true;
        bot.AddComponent<NavMeshAgent>();
        bot.AddComponent<Collider>();
        shooter.weapons = bot.AddComponent<WeaponController>();
        var botBullet = Bullet("Bullet");
        // Four guns (Pistol, Rifle, Pistol, Rifle), each with 30 rounds and 100 spare magazines,
        // all sharing the bots' bullet template; weaponsMesh has one object per gun.
        shooter.weapons.weapons = new[] { ItemType.Pistol, ItemType.Rifle, ItemType.Pistol, ItemType.Rifle }.Select(t => Arm(bot, t, botBullet, 30, 100)).ToArray();
        shooter.weaponsMesh = Enumerable.Range(0, 4).Select(i => Make("WeaponMesh" + i, bot)).ToArray();
        shooter.animator = bot.AddComponent<Animator>();
        shooter.animatorW = Make<Animator>("WeaponAnimator", bot);
        shooter.meshObj = Make<SkinnedMeshRenderer>("Mesh", bot);
        shooter.Shaders = new[] { new Material { name = "Skin0" }, new Material { name = "Skin1" } };
        // The coin is not a child of the bot: it is made at the root and then set inactive, so it
        // stands alone as a template.
        shooter.coin = MakeCoin().gameObject;
        shooter.coin.SetActive(false);
        shooter.BotRagDoll = Template("BotRagDoll");
        shooter.BotRagDoll.AddComponent<MaterialChanger>().meshObj = Make<SkinnedMeshRenderer>("Mesh", shooter.BotRagDoll);
        shooter.sndDeath = Template("sndDeath");
        shooter.sndDeath.AddComponent<AudioSource>();
        // Placed at (20, 0, 0) with radius 3 and a delay of 5. GameController.CanMakeBot answers
        // true only while botNum is below maxBots, which is 3 by default.
        adder = At(Make<BotAdder>("BotAdder"), 20, 0, 0);
        adder.bot = bot;
        adder.radius = 3;
        adder.botTimeDelay = 5;
        adder.makeNewBots = true;

        var animal = At(Make<BotController>("Deer"), 10, 0, -10);
        // The deer starts wounded, at 30 of a maximum of 120.
        animal.healthCurrent = 30;
        animal.healthMax = 120;
        hpBar = Make<BotHPBar>("HPBar", animal.gameObject);
        hpBar.gameObject.AddComponent<Renderer>();
        hpBar.redBar = Make("Red", hpBar.gameObject).transform;
        hpBar.whiteBar = Make("White", hpBar.gameObject).transform;

        boat = At(Make<Boat>("Boat"), 0, 0, 10);
        boat.speed = 10;
        boat.speedRot = 2;
        // Without gravity the boat stays at its height.
        boat.gameObject.AddComponent<Rigidbody>().useGravity = false;
        boat.gameObject.AddComponent<Collider>();
        // A loose coin 3 units along x from the origin where the player starts, raised 0.5.
        coin = At(MakeCoin(), 3, 0.5f, 0);
        pack = At(Make<HealthPack>("HealthPack"), 0, 0, 5);
        pack.addH = 50;
        // Both fields point at the player: its Player component and its transform.
        pack.player = playerHealth;
        pack.pos = player.transform;
        area = At(Make<CraftArea>("CraftArea"), -5, 0, 0);
        area.recList = RecipeList.Weapons;
        area.gameObject.AddComponent<Collider>();
        bed = At(Make<Sleeping>("Bed"), -5, 0, 5);
        bed.gameObject.AddComponent<Collider>();
        mapPart = At(Make<PartOfMap>("MapPart"), 5, 0, 5);
        mapPart.iPart = 1;
        mapPart.mapa = map;
        mapPart.partmapa = mapCover;
        mapPart.coin = sndCoin;
        mapPart.gameObject.AddComponent<Collider>();
        var palm = At(Make<TreeController>("Palm"), 8, 0, 8);
        // Gives one coconut by default.
        palm.loot = new CraftingRecipe { result = ItemType.Coconut, ingredients = new[] { new CraftingIngredient { type = ItemType.Coconut, count = 1 } } };
        flower = Make<Flower>("Flower", palm.gameObject);
        flower.treec = palm;
        flower.gethealthmax = 15;
        spawn = At(Make<SpawnItems>("BerryBush"), -8, 0, -8);
        // The bush's item is its own Berries child, which carries a LootItem.
        spawn.itemGO = Make<LootItem>("Berries", spawn.gameObject).gameObject;
        fish = At(Make<FishItem>("Fish"), 0, 0, 15);
        grenade = At(Make<WGranade>("Grenade"), 30, 0, 30);
        // Slower and stronger than a bullet: delay 3 and energy 100, against 2 and 20.
        grenade.delay = 3;
        grenade.energy = 100;
        grenade.postEffect = Template("Explosion");
        grenade.explSnd = Template("ExplosionSound");
        grenade.gameObject.AddComponent<Rigidbody>();
        // Floats without gravity at height 20, tagged Helic, with a collider of radius 3 rather
        // than the default 0.5.
        helic = At(Make<Rigidbody>("Helicopter"), 0, 20, 40).gameObject;
        helic.tag = "Helic";
        helic.GetComponent<Rigidbody>().useGravity = false;
        helic.AddComponent<helicmove>();
        helic.AddComponent<Collider>().radius = 3;
        Make<helicfire>("Gun", helic);
        sound = Make<RandomSound>("Birds");
        sound.snd = sound.gameObject.AddComponent<AudioSource>();
        // Two bird clips to choose from.
        sound.sounds = new[] { new AudioClip { name = "Bird0" }, new AudioClip { name = "Bird1" } };
        changer = Make<ChangeObjectToPrefab>("Trees");
        // Three Tree markers at x of -20, spaced 4 apart along z (0, 4, 8), under the changer,
        // with PalmTree as its prefab template.
        for (int i = 0; i < 3; i++) At(Make<Tree>("Tree" + i, changer.gameObject), -20, 0, i * 4);
        changer.prefab = Template("PalmTree");
    }
}
