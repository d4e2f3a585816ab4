using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's hub on the object named GameController: scores, the bot count, pause, the on-screen
/// controls, and the looted items that the backpack shows.
/// </summary>
public class GameController : MonoBehaviour {
    private static GameController _instance;
    public static GameController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<GameController> ();
            }
            return _instance;
        }
    }
    public int scores;
    public int scoresToNewLife;
    public Text textToNewLife;
    public GameObject ScreenLose;
    public PlayerData playerData;
    public WeaponController weaponController;
    public GameObject plaingpanel;
    public GameObject inventorypanel;
    public DayNightSurvival daynight;
    public GameObject textSleeping;
    public Image faderBlack1;
    public Image faderBlack2;
    public GameObject btnSleep;
    public GameObject joystick;
    public InventoryBackpack backpack;
    public InventoryItem inventoryItem;
    public LootJournal lootJournal;
    public int botNum;
    public int maxBots = 3;
    public bool CanMakeBot () {
        return botNum < maxBots;
    }
    public void SetPause (bool on) {
        Time.timeScale = on ? 0 : 1;
    }
    public void HideJOY () {
        joystick.SetActive (false);
    }
    public void ShowJOY () {
        joystick.SetActive (true);
    }
    /// <summary>
    /// Counts one more of the type; the backpack shows the count, on a new item the first time, and
    /// the journal the type's message after loot, if it has one (a one-time message only once).
    /// </summary>
    public void LootTheItem (ItemType type) {
        var count = ++playerData.counterGathered [(int)type];
        if (backpack.itemsDictionary.ContainsKey (type)) {
            backpack.itemsDictionary [type].count = count;
        } else {
            var item = Instantiate (inventoryItem);
            item.type = type;
            item.count = count;
            item.showCount = item.itemStats.showCount;
            item.GetComponent<Image> ().sprite = ItemsSetup.Instance.GetItemSprite (type);
            backpack.AddItemButton (item);
        }
        InventoryHotPanel.Instance.UpdateItemsCount ();
        var stats = ItemsSetup.Instance.itemsDictionary [type];
        if (stats.hasMessageAfterLoot) {
            lootJournal.AddText (stats.messageAfterLoot, true);
            stats.hasMessageAfterLoot = !stats.oneTimeMessageAfterLoot;
        }
    }
}
