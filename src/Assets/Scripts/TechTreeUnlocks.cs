/*
 * Runs a tech-tree shop for upgrades paid for with userData.stars, holding one int flag per
 * upgrade (1 bought, 0 not) together with a gated tree button, a buy button, a Luz image, a price
 * label and a price. Awake fills the labels, clears the flags, loads them from TechUnlocks.json in
 * StreamingAssets, then derives which tree buttons can be clicked and which Luz images show, and
 * re-derives the buttons every half second. Each Unlock method spends stars, sets its flag and
 * refreshes the buttons, but writes nothing to disk. SaveTechUpgrades merges the flags back into
 * the JSON file, then calls the ChequeoDeMejorasCompradas instance cached in TechStatus and
 * userData.Instance.SaveToSTARS.
 */
using UnityEngine;
using UnityEngine.UI;
 using System.IO;


/// <summary>
/// Within this class the public flag fields hold the ownership state. The unlock methods, the
/// button check and the light check all read them, and only LoadTechStatus,
/// inicializadorDeValoresFalse and the unlock methods write them.
/// </summary>
public class TechTreeUnlocks : MonoBehaviour
{
    /// <summary>
    /// Shape of TechUnlocks.json for JsonUtility: its field names are the JSON keys. Several are
    /// spelled differently from the MonoBehaviour flags, for example Wallmk3 against wallmk3,
    /// Tanksmk1 against TankMk1 and FrozenRaymk1 against FrozenMk1, so LoadTechStatus and
    /// SaveTechUpgrades map each pair by hand. Renaming a field here changes the file format.
    /// JsonUtility leaves a field at 0 when its key is absent.
    /// </summary>
    [System.Serializable] 
    public class TechUnlocks
    {
        /// <summary>
        /// Stored as ints. The rest of the class tests them against 0 and 1, so any other number
        /// read from the file matches none of the == 1 branches.
        /// </summary>
        public int teslaCoilmk1;
        public int teslaCoilmk3;

        public int Grindermk1;
        public int Grindermk3;

        public int AAmk1;
        public int AAmk3;
        public int Wallmk3;
        public int Tanksmk1;
        public int Tanksmk2;
        public int TanksArmormk1;
        public int TanksArmormk2;
        public int Tanksmk3;
        public int Tanksmk4;
        public int TanksFireRateMk1;
        public int Dronesmk1;
        public int Dronesmk2;
        public int DronesBatterymk1;
        /// <summary>
        /// No code here reads or writes DronesBatterymk2. Because SaveTechUpgrades edits the object
        /// parsed from the existing file, whatever value the file holds for this key survives each
        /// save.
        /// </summary>
        public int DronesBatterymk2;
        public int Dronesmk3;
        public int Dronesmk4;

        public int FrozenRaymk1;
        public int FrozenRaymk2;
        public int FrozenTimeMk1;
        
        public int ShieldRegenmk1;
        public int ShieldRegenmk2;
        public int ShieldRegenmk3;
        public int ShieldRegenmk4;
        public int WallShieldRegenmk1;
        public int WallShieldRegenmk2;
        /// <summary>
        /// This key feeds GrinderStopPowermk1, and DropPodsDamageMk1 below feeds DropshipDamageMk1.
        /// Existing files only load if these spellings stay as written.
        /// </summary>
        public int GrinderStopingPowerMk1;
        public int DropPodsDamageMk1;
        public int LABmk1;
        public int LABmk2;
        public int LABCapacitymk1;
        public int LABCapacitymk2;
        public int  ONUBountymk1;
        public int  ONUBountymk2;
        public int Misilesmk1;
        public int Misilesmk2;
        /// <summary>
        /// The key is spelled MisilesRadiumk1 while its flag is MisilesRadiusmk1, so a search by
        /// either name alone misses the other side of the mapping.
        /// </summary>
        public int  MisilesRadiumk1;
        public int MisilesRadiumk2;
        public int Goldmk1;
        public int  Goldmk2;
        public int GoldCapacitymk1;
        public int  GoldCapacitymk2;
        /// <summary>
        /// The recharge keys start at Mk2, and each maps to the flag of the same name.
        /// </summary>
        public int AbilitesRechargeTimeMk2;
         public int AbilitesRechargeTimeMk3;
    }

   /// <summary>
   /// notMonetSound plays when a purchase is refused for lack of stars, and upgradeComplete plays
   /// after a successful one. Both must be assigned, or the unlock methods throw when they reach
   /// them.
   /// </summary>
   public AudioSource notMonetSound,upgradeComplete;

    // _____________  tesla Coil mk1  Start(_____________)
    [Space]
    [Header("Tesla Coil mk1 Setup")]
    [HideInInspector]
    public int teslaCoilmk1;
    /// <summary>
    /// Tree button whose interactable state ChequeoInactiveBotonesComprados controls. As the root
    /// of the military tree it stays on while the flag is 0. Once teslaCoilmk1 is bought it turns
    /// off and opens Tank mk1, AA mk1 and Grinder mk1.
    /// </summary>
    public Button teslaCoilmk1Button;
    /// <summary>
    /// UnlockTeslaCoilmk1 deactivates this button's GameObject after a successful purchase. Nothing
    /// in this class activates it again, including RESET.
    /// </summary>
    public Button teslaCoilmk1ButtonBuy;
    /// <summary>
    /// Indicator whose Image component the purchase enables and ChequeodeLucess sets from the flag.
    /// The object must carry an Image, or those GetComponent calls return nothing usable and the
    /// lines throw.
    /// </summary>
    public GameObject teslaCoilmk1Luz;
    /// <summary>
    /// MostrarPrecios fills this label once in Awake, for example "$ 3" for the default price.
    /// </summary>
    public Text teslaCoilmk1PriceText;
    /// <summary>
    /// Star cost compared with userData.stars. The 3 is the field default, and a value set in the
    /// Inspector replaces it.
    /// </summary>
    public int teslaCoilmk1Price=3;

    // _____________  tesla Coil mk1  END(_____________)

    // _____________  tesla Coil mk3  Start(_____________)
    [Space]
    [Header("Tesla Coil mk3 Setup")]
    [HideInInspector]
    public int teslaCoilmk3;
    /// <summary>
    /// Opened once wallmk3 is bought. After teslaCoilmk3 is bought it opens Tank Armor mk1.
    /// </summary>
    public Button teslaCoilmk3Button;
    public Button teslaCoilmk3ButtonBuy;
    public GameObject teslaCoilmk3Luz;
    public Text teslaCoilmk3PriceText;
    public int teslaCoilmk3Price=3;

    
    // _____________  tesla Coil mk3  END(_____________)


      // _____________  Grinder mk1  Start(_____________)
    [Space]
    [Header("Grinder mk1 Setup")]
    [HideInInspector]
    public int Grindermk1;
    /// <summary>
    /// Opened by buying Tesla Coil mk1. When Grindermk1 is bought it closes and opens Grinder mk3.
    /// </summary>
    public Button GrinderButton;
    public Button GrinderButtonBuy;
    public GameObject Grinder1Luz;
    public Text GrinderPriceText;
    public int GrinderPrice=3;

    // _____________  Grinder mk1  END(_____________)


    // _____________  Grinder mk3  Start(_____________)
    [Space]
    [Header("Grinder mk3 Setup")]
    [HideInInspector]
    public int Grindermk3;
    /// <summary>
    /// Opened by Grinder mk1. It closes when bought and opens nothing further.
    /// </summary>
    public Button Grindermk3Button;
    public Button Grindermk3ButtonBuy;
    public GameObject Grinder3Luz;
    public Text Grindermk3PriceText;
    public int Grindermk3Price=3;

    // _____________  Grinder mk3  END(_____________)

    // _____________  Grinder Stop Power  Start(_____________)
    [Space]
    [Header("Grinder StopPwer Setup")]
    [HideInInspector]
    public int GrinderStopPowermk1;
    /// <summary>
    /// Opened once AbilitesRechargeTimeMk2 is bought. Buying this node opens Dropship damage.
    /// </summary>
    public Button GrinderStopPowerButton;
    public Button GrinderStopPowerButtonBuy;
    public GameObject Grinder1StopPowerLuz;
    public Text GrinderStopPowerPriceText;
    public int GrinderStopPowerPrice=3;

    // _____________  Grinder Stop Power  END(_____________)


    // _____________  AA mk1  Start(_____________)
    [Space]
    [Header("AA mk1 Setup")]
    [HideInInspector]
    public int AAmk1;
    /// <summary>
    /// Opened by Tesla Coil mk1. Buying AA mk1 opens both AA mk3 and wall mk3.
    /// </summary>
    public Button AAButton;
    public Button AAButtonBuy;
    public GameObject AA1Luz;
    public Text AAPriceText;
    public int AAPrice=3;

    // _____________  AA mk1  END(_____________)


    // _____________  AA mk3  Start(_____________)
    [Space]
    [Header("AA mk3 Setup")]
    [HideInInspector]
    public int AAmk3;
    /// <summary>
    /// Opened by AA mk1. It closes when bought and opens nothing.
    /// </summary>
    public Button AAmk3Button;
    public Button AAmk3ButtonBuy;
    public GameObject AAmk3Luz;
    public Text AAmk3PriceText;
    public int AAmk3Price=3;

    // _____________  AA mk3  END(_____________)

      // _____________  wall Sistem mk3  Start(_____________)
    [Space]
    [Header("wall mk3 Setup")]
    [HideInInspector]
    public int wallmk3;
    /// <summary>
    /// Opened by AA mk1. Buying it opens Tesla Coil mk3 and Frozen Ray mk1, the two branches below
    /// it.
    /// </summary>
    public Button wallmk3Button;
    public Button wallmk3ButtonBuy;
    public GameObject wallmk3Luz;
    public Text wallMk3PriceText;
    public int wallMk3Price=3;

    // _____________  wall mk3  END(_____________)


     // _____________  TANKS UNLOCK  START(_____________)

     // _____________  TANKS MK 1  START(_____________)

    [Space]
    [Header("TANKS Unlock mk1 Setup")]
    [HideInInspector]
    public int TankMk1;
    /// <summary>
    /// Opened by Tesla Coil mk1. Buying it opens Drones mk1.
    /// </summary>
    public Button TankMk1Button;
    public Button TankMk1ButtonBuy;
    public GameObject TankMk1Luz;
    public Text TankMk1PriceText;
    public int TankMk1Price=3;

    // _____________  TANKS MK 1  END(_____________)

      // _____________  TANKS MK2  START(_____________)

    [Header("TANKS Mk2 Setup")]
    [HideInInspector]
    public int TankMk2;
    /// <summary>
    /// Opened by Drones mk1, so the tank and drone nodes alternate: Tank mk1, Drones mk1, Tank mk2,
    /// Drones mk2.
    /// </summary>
    public Button TankMk2Button;
    public Button TankMk2ButtonBuy;
    public GameObject TankMk2Luz;
    public Text TankMk2PriceText;
    public int TankMk2Price=3;


    // _____________  TANKS MK2 END(_____________)


    // _____________  TANKS MK3  START(_____________)

    [Space]
    [Header("TANKS Mk3 Setup")]
    [HideInInspector]
    public int TankMk3;
    /// <summary>
    /// Opened by Tank Armor mk2. Buying it opens both Tank mk4 and Tank fire rate.
    /// </summary>
    public Button TankMk3Button;
    public Button TankMk3ButtonBuy;
    public GameObject TankMk3Luz;
    public Text TankMk3PriceText;
    public int TankMk3Price=3;


    // _____________  TANKS MK3 END(_____________)
     // _____________  TANKS MK4  START(_____________)

    [Space]
    [Header("TANKS Mk4 Setup")]
    [HideInInspector]
    public int TankMk4;
    /// <summary>
    /// Opened by Tank mk3. Buying it also meets one side of the Gold Capacity mk2 condition, which
    /// links the tank branch to the economy tree.
    /// </summary>
    public Button TankMk4Button;
    public Button TankMk4ButtonBuy;
    public GameObject TankMk4Luz;
    public Text TankMk4PriceText;
    public int TankMk4Price=3;


    // _____________  TANKS MK4 END(_____________)
    // _____________  TANKS ARMOR MK1  START(_____________)

    [Space]
    [Header("TANKS ARMOR mk1 Setup")]
    [HideInInspector]
    public int TankArmorMk1;
    /// <summary>
    /// Opened by Tesla Coil mk3, and leads to Tank Armor mk2.
    /// </summary>
    public Button TankArmorMk1Button;
    public Button TankArmorMk1ButtonBuy;
    public GameObject TankArmorMk1Luz;
    public Text TankArmorMk1PriceText;
    public int TankArmorMk1Price=3;


    // _____________  TANKS ARMOR MK1 END(_____________)


      // _____________  TANKS ARMOR MK2  START(_____________)

    [Space]
    [Header("TANKS ARMOR mk2 Setup")]
    [HideInInspector]
    public int TankArmorMk2;
    /// <summary>
    /// Opened by Tank Armor mk1, and leads to Tank mk3.
    /// </summary>
    public Button TankArmorMk2Button;
    public Button TankArmorMk2ButtonBuy;
    public GameObject TankArmorMk2Luz;
    public Text TankArmorMk2PriceText;
    public int TankArmorMk2Price=3;


    // _____________  TANKS ARMOR MK2 END(_____________)

    // _____________  TANK FIRE RATE  START(_____________)

    [Space]
    [Header("TANKS FIRERATE mk2 Setup")]
    [HideInInspector]
    public int TanksFireRateMk1;
    /// <summary>
    /// The flag is named TanksFireRateMk1, while its button, light, label and price use
    /// TankFireRate. The node is opened by Tank mk3.
    /// </summary>
    public Button TankFireRateMk1Button;
    public Button TankFireRateMk1ButtonBuy;
    public GameObject TankFireRateMk1Luz;
    public Text TankFireRateMk1PriceText;
    public int TankFireRateMk1Price=3;


    // _____________  TANK FIRE RATE END(_____________)

    // _____________  TANKS UNLOCK  END(_____________)


    // __________________DRONES UNLOCK  START(_____________)
     // _____________  DRONES MK 1  START(_____________)

    [Space]
    [Header("DRONES Unlock mk1 Setup")]
    [HideInInspector]
    public int DronesMk1;
    /// <summary>
    /// Opened by Tank mk1, and leads to Tank mk2.
    /// </summary>
    public Button DronesMk1Button;
    public Button DronesMk1ButtonBuy;
    public GameObject DronesMk1Luz;
    public Text DronesMk1PriceText;
    public int DronesMk1Price=3;

    // _____________  DRONES MK 1  END(_____________)

      // _____________  DRONES MK2  START(_____________)

    [Space]
    [Header("DRONES Mk2 Setup")]
    [HideInInspector]
    public int DronesMk2;
    /// <summary>
    /// Opened by Tank mk2. It closes when bought and opens nothing.
    /// </summary>
    public Button DronesMk2Button;
    public Button DronesMk2ButtonBuy;
    public GameObject DronesMk2Luz;
    public Text DronesMk2PriceText;
    public int DronesMk2Price=3;


    // _____________  DRONES MK2 END(_____________)


    // _____________  DRONES MK3  START(_____________)

    [Space]
    [Header("DRONES Mk3 Setup")]
    [HideInInspector]
    public int DronesMk3;
    /// <summary>
    /// Opened by Drones Battery mk1, and leads to Drones mk4.
    /// </summary>
    public Button DronesMk3Button;
    public Button DronesMk3ButtonBuy;
    public GameObject DronesMk3Luz;
    public Text DronesMk3PriceText;
    public int DronesMk3Price=3;


    // _____________  DRONES MK3 END(_____________)
     // _____________  DRONES MK4  START(_____________)

    [Space]
    [Header("DRONES Mk4 Setup")]
    [HideInInspector]
    public int DronesMk4;
    /// <summary>
    /// Opened by Drones mk3. It closes when bought and opens nothing.
    /// </summary>
    public Button DronesMk4Button;
    public Button DronesMk4ButtonBuy;
    public GameObject DronesMk4Luz;
    public Text DronesMk4PriceText;
    public int DronesMk4Price=3;


    // _____________  DRONES MK4 END(_____________)
    // _____________  DRONESBATTERY MK1  START(_____________)

    [Space]
    [Header("DRONES BATTERY mk1 Setup")]
    [HideInInspector]
    public int DronesBatteryMk1;
    /// <summary>
    /// Opened by Wall Shield mk1. Once bought it opens both the Frozen time node and Drones mk3.
    /// </summary>
    public Button DronesBatteryMk1Button;
    public Button DronesBatteryMk1ButtonBuy;
    public GameObject DronesBatteryMk1Luz;
    public Text DronesBatteryMk1PriceText;
    public int DronesBatteryMk1Price=3;


    // _____________  DRONESBATTERY MK1  END(_____________)

    // _____________ FROZEN RAY MK1  START(_____________)

    [Space]
    [Header("Unlock FROZEN Ray")]
    [HideInInspector]
    public int FrozenMk1;
    /// <summary>
    /// Opened by wall mk3, and leads to Wall Shield mk1.
    /// </summary>
    public Button FrozenMk1Button;
    public Button FrozenMk1ButtonBuy;
    public GameObject FrozenMk1Luz;
    public Text FrozenMk1PriceText;
    public int FrozenMk1Price=3;


    // _____________ FROZEN RAY MK1 END(_____________)

    // _____________ FROZEN RAY 2 START(_____________)

    [Space]
    [Header(" FROZEN Ray mk2 More prefabs 13")]
    [HideInInspector]
    public int FrozenMk2;
    /// <summary>
    /// Opened by the Frozen time node, not directly by Frozen mk1.
    /// </summary>
    public Button FrozenMk2Button;
    public Button FrozenMk2ButtonBuy;
    public GameObject FrozenMk2Luz;
    public Text FrozenMk2PriceText;
    public int FrozenMk2Price=3;


    // _____________ FROZEN RAY 2 END(_____________)


    // _____________ FROZEN RAY 3 START(_____________)

    [Space]
    [Header(" FROZEN Ray More time")]
    [HideInInspector]
    public int FrozenTimeMk1;
    /// <summary>
    /// Opened by Drones Battery mk1, and leads to Frozen mk2. Its label field is named
    /// FrozenMk1TimePriceText.
    /// </summary>
    public Button FrozenTimeMk1Button;
    public Button FrozenTimeMk1ButtonBuy;
    public GameObject FrozenTimeMk1Luz;
    public Text FrozenMk1TimePriceText;
    public int FrozenTimeMk1Price=3;


    // _____________ FROZEN RAY 3 END(_____________)

    // _____________ DROPSHIP mk1 START(_____________)
    [Space]
    [Header(" DropShip Damage")]
    [HideInInspector]
    public int DropshipDamageMk1;
    /// <summary>
    /// Opened by Grinder stopping power, and leads to Misiles radius mk1.
    /// </summary>
    public Button DropshipDamageMk1Button;
    public Button DropshipDamageMk1ButtonBuy;
    public GameObject DropshipDamageMk1Luz;
    public Text DropshipDamageMk1PriceText;
    public int DropshipDamageMk1Price=3;

     // _____________ DROPSHIP mk1 end(_____________)

     // _____________ Abilites Mk1 Recharge mk2 FASTER start(_____________)
      [Space]
    [Header(" Abilites mk1 faster Recharge")]
    [HideInInspector]
    public int AbilitesRechargeTimeMk2;
    /// <summary>
    /// Opened by LAB mk2. Once bought it opens Shield mk3 and Grinder stopping power, and also Gold
    /// Capacity mk2 if that is still unbought.
    /// </summary>
    public Button AbilitesRechargeTimeMk2Button;
    public Button AbilitesRechargeTimeMk2ButtonBuy;
    public GameObject AbilitesRechargeTimeMk2Luz;
    public Text AbilitesRechargeTimeMk2PriceText;
    public int AbilitesRechargeTimeMk2Price=3;


     // _____________ Abilites Mk1 Recharge mk2 FASTER END(_____________)

      // _____________ Abilites Mk1 Recharge mk3 FASTER start(_____________)
      [Space]
    [Header(" Abilites mk2 faster Recharge")]
    [HideInInspector]
    public int AbilitesRechargeTimeMk3;
    /// <summary>
    /// Opened only when both Misiles mk2 and LAB Capacity mk2 are bought.
    /// </summary>
    public Button AbilitesRechargeTimeMk3Button;
    public Button AbilitesRechargeTimeMk3ButtonBuy;
    public GameObject AbilitesRechargeTimeMk3Luz;
    public Text AbilitesRechargeTimeMk3PriceText;
    public int AbilitesRechargeTimeMk3Price=3;


     // _____________ Abilites Mk1 Recharge mk3 FASTER END(_____________)

    // _____________  ONU BOUNTY mk1  Start(_____________)
    [Space]
    [Header("ONU Bounty mk1 Setup")]
    [HideInInspector]
    public int ONUBountymk1;
    /// <summary>
    /// Opened when either Gold mk1 or LAB mk1 is bought, and leads to Misiles mk1.
    /// </summary>
    public Button ONUBountymk1Button;
    public Button ONUBountymk1ButtonBuy;
    public GameObject ONUBountymk1Luz;
    public Text ONUBountymk1PriceText;
    public int ONUBountymk1Price=3;

    // _____________  ONU  Bounty mk1  END(_____________)

    // _____________  ONU BOUNTY mk2  Start(_____________)
    [Space]
    [Header("ONU Bounty mk2 Setup")]
    [HideInInspector]
    public int ONUBountymk2;
    /// <summary>
    /// Opened by Gold Capacity mk1. It closes when bought and opens nothing.
    /// </summary>
    public Button ONUBountymk2Button;
    public Button ONUBountymk2ButtonBuy;
    public GameObject ONUBountymk2Luz;
    public Text ONUBountymk2PriceText;
    public int ONUBountymk2Price=3;

    // _____________  ONU  Bounty mk2  END(_____________)

    // _____________  LAB mk1  Start(_____________)
    [Space]
    [Header("LAB mk1 Setup")]
    [HideInInspector]
    public int LABmk1;
    /// <summary>
    /// Opened by Shield mk1 together with Gold mk1, and is one of the two ways to open ONU Bounty
    /// mk1.
    /// </summary>
    public Button LABmk1Button;
    public Button LABmk1ButtonBuy;
    public GameObject LABmk1Luz;
    public Text LABmk1PriceText;
    public int LABmk1Price=3;

    // _____________  LAB mk1  END(_____________)

      // _____________  LAB mk2  Start(_____________)
    [Space]
    [Header("LAB mk2 Setup")]
    [HideInInspector]
    public int LABmk2;
    /// <summary>
    /// Opened by Gold mk2, and leads to Abilites recharge mk2.
    /// </summary>
    public Button LABmk2Button;
    public Button LABmk2ButtonBuy;
    public GameObject LABmk2Luz;
    public Text LABmk2PriceText;
    public int LABmk2Price=3;

    // _____________  LAB mk2  END(_____________)

   // _____________LAB CAPACITY MK1 START(_____________)
    [Space]
    [Header("LAB CAPACITY mk1 Setup")]
    [HideInInspector]
    public int LABCapacitymk1;
    /// <summary>
    /// Opened by Misiles mk1, and leads to Misiles mk2.
    /// </summary>
    public Button LABCapacitymk1Button;
    public Button LABCapacitymk1ButtonBuy;
    public GameObject LABCapacitymk1Luz;
    public Text LABCapacitymk1PriceText;
    public int LABCapacitymk1Price=3;

     // _____________LAB CAPACITY MK1 END(_____________)


   // _____________LAB CAPACITY MK2 START(_____________)
    [Space]
    [Header("LAB CAPACITY mk2 Setup")]
    [HideInInspector]
    public int LABCapacitymk2;
    /// <summary>
    /// Opened by Gold Capacity mk2. Together with Misiles mk2 it opens Abilites recharge mk3.
    /// </summary>
    public Button LABCapacitymk2Button;
    public Button LABCapacitymk2ButtonBuy;
    public GameObject LABCapacitymk2Luz;
    public Text LABCapacitymk2PriceText;
    public int LABCapacitymk2Price=3;

     // _____________LAB CAPACITY MK2 END(_____________)


    // _____________  Shield Mk1  Start(_____________)
    [Space]
    [Header("Shield mk1 Setup")]
    [HideInInspector]
    public int ShieldRegenmk1;
    /// <summary>
    /// Root of the economy tree. Like Tesla Coil mk1 it stays on while its flag is 0, and buying it
    /// opens Gold mk1 and LAB mk1.
    /// </summary>
    public Button ShieldRegenmk1Button;
    public Button ShieldRegenmk1ButtonBuy;
    public GameObject ShieldRegenmk1Luz;
    public Text ShieldRegenmk1PriceText;
    public int ShieldRegenmk1Price=3;

    // _____________  Shield mk1  END(_____________)

      // _____________  Shield mk2  Start(_____________)
    [Space]
    [Header("Shield mk2 Setup")]
    [HideInInspector]
    public int ShieldRegenmk2;
    /// <summary>
    /// Opened by Wall Shield mk1, and only while ShieldRegenmk2 is still 0. Buying it opens Gold
    /// mk2.
    /// </summary>
    public Button ShieldRegenmk2Button;
    public Button ShieldRegenmk2ButtonBuy;
    public GameObject ShieldRegenmk2Luz;
    public Text ShieldRegenmk2PriceText;
    public int ShieldRegenmk2Price=3;

    // _____________  Shield mk2    END(_____________)

      // _____________  Shield mk3  Start(_____________)
    [Space]
    [Header("Shield mk3 Setup")]
    [HideInInspector]
    public int ShieldRegenmk3;
    /// <summary>
    /// Opened by Abilites recharge mk2, and leads to Wall Shield mk2.
    /// </summary>
    public Button ShieldRegenmk3Button;
    public Button ShieldRegenmk3ButtonBuy;
    public GameObject ShieldRegenmk3Luz;
    public Text ShieldRegenmk3PriceText;
    public int ShieldRegenmk3Price=3;

    // _____________  Shield mk3  END(_____________)

      // _____________  Shield mk4  Start(_____________)
    [Space]
    [Header("Shield mk4 Setup")]
    [HideInInspector]
    public int ShieldRegenmk4;
    /// <summary>
    /// Opened by Wall Shield mk2. It closes when bought and opens nothing.
    /// </summary>
    public Button ShieldRegenmk4Button;
    public Button ShieldRegenmk4ButtonBuy;
    public GameObject ShieldRegenmk4Luz;
    public Text ShieldRegenmk4PriceText;
    public int ShieldRegenmk4Price=3;

    // _____________  Shield mk4  END(_____________)

    // _____________  WALL Shield mk1  Start(_____________)
    [Space]
    [Header("Wall Shield mk1 Setup")]
    [HideInInspector]
    public int WallShieldRegenmk1;
    /// <summary>
    /// Opened by Frozen mk1. Buying it opens Drones Battery mk1 and Shield mk2, which is where the
    /// military tree feeds the economy tree.
    /// </summary>
    public Button WallShieldRegenmk1Button;
    public Button WallShieldRegenmk1ButtonBuy;
    public GameObject WallShieldRegenmk1Luz;
    public Text WallShieldRegenmk1PriceText;
    public int WallShieldRegenmk1Price=3;

    // _____________  WALL Shield mk1  END(_____________)

      // _____________  WALL Shield mk2  Start(_____________)
    [Space]
    [Header("Shield mk2 Setup")]
    [HideInInspector]
    public int WallShieldRegenmk2;
    /// <summary>
    /// Opened by Shield mk3, and leads to Shield mk4.
    /// </summary>
    public Button WallShieldRegenmk2Button;
    public Button WallShieldRegenmk2ButtonBuy;
    public GameObject WallShieldRegenmk2Luz;
    public Text WallShieldRegenmk2PriceText;
    public int WallShieldRegenmk2Price=3;

    // _____________  WALL Shield mk2    END(_____________)

     // _____________GOLD START(_____________)

     // _____________Gold mk1 START(_____________)
    [Space]
    [Header("Gold mk1 Setup")]
    [HideInInspector]
    public int Goldmk1;
    /// <summary>
    /// Opened by Shield mk1, and buying it is one way to open ONU Bounty mk1. In this group the
    /// price field is spelled with a lowercase price.
    /// </summary>
    public Button Goldmk1Button;
    public Button Goldmk1ButtonBuy;
    public GameObject Goldmk1Luz;
    public Text Goldmk1PriceText;
    public int Goldmk1price=3;

     // _____________Gold mk1 END(_____________)

     // _____________Gold mk2 START(_____________)
    [Space]
    [Header("Gold mk2 Setup")]
    [HideInInspector]
    public int Goldmk2;
    /// <summary>
    /// Opened by Shield mk2, and leads to LAB mk2.
    /// </summary>
    public Button Goldmk2Button;
    public Button Goldmk2ButtonBuy;
    public GameObject Goldmk2Luz;
    public Text Goldmk2PriceText;
    public int Goldmk2price=3;

     // _____________Gold mk2 END(_____________)

    // _____________Gold Capacity mk1 START(_____________)
    [Space]
    [Header("Gold CAPACITY mk1 Setup")]
    [HideInInspector]
    public int GoldCapacitymk1;
    /// <summary>
    /// Opened by Misiles mk1, and leads to ONU Bounty mk2.
    /// </summary>
    public Button GoldCapacitymk1Button;
    public Button GoldCapacitymk1ButtonBuy;
    public GameObject GoldCapacitymk1Luz;
    public Text GoldCapacitymk1PriceText;
    public int GoldCapacitymk1price=3;

     // _____________Gold Capacity mk1 END(_____________)

     // _____________Gold Capacity mk2 START(_____________)
    [Space]
    [Header("Gold CAPACICY mk2 Setup")]
    [HideInInspector]
    public int GoldCapacitymk2;
    /// <summary>
    /// Opened when either Abilites recharge mk2 or Tank mk4 is bought while this flag is still 0.
    /// It leads to LAB Capacity mk2.
    /// </summary>
    public Button GoldCapacitymk2Button;
    public Button GoldCapacitymk2ButtonBuy;
    public GameObject GoldCapacitymk2Luz;
    public Text GoldCapacitymk2PriceText;
    public int GoldCapacitymk2price=3;

     // _____________Gold Capacity mk2 END(_____________)



     // _____________GOLD END(_____________)
  

     // _____________  misiles mk1  Start(_____________)

     [Space]
     [Header("Misiles mk1 Setup")]
    [HideInInspector]
    public int Misilesmk1;
    /// <summary>
    /// Opened by ONU Bounty mk1. Buying it opens both capacity mk1 nodes.
    /// </summary>
    public Button Misiles1Button;
    public Button Misiles1ButtonBuy;
    public GameObject Misilesmk1Luz;
    public Text Misilesmk1PriceText;
    public int Misilesmk1Price=3;

     // _____________  misiles mk1  END(_____________)

      // _____________  Misiles mk2  Start(_____________)

    [Space]
    [Header("Misiles mk2 Setup")]
    [HideInInspector]
    public int Misilesmk2;
    /// <summary>
    /// Opened by LAB Capacity mk1. It is also half of the condition for Abilites recharge mk3.
    /// </summary>
    public Button Misiles2Button;
    public Button Misiles2ButtonBuy;
    public GameObject Misilesmk2Luz;
    public Text Misilesmk2PriceText;
    public int Misilesmk2Price=3;

     // _____________  Misiles mk2  END(_____________)


      // _____________  Misiles Radio  mk1  Start(_____________)

     [Space]
     [Header("Misiles Explosion Radius mk1 Setup")]
    [HideInInspector]
    public int MisilesRadiusmk1;
    /// <summary>
    /// Opened by Dropship damage, and leads to Misiles radius mk2.
    /// </summary>
    public Button Misiles1RadiusButton;
    public Button Misiles1RadiusButtonBuy;
    public GameObject MisilesRadiusmk1Luz;
    public Text MisilesRadiusmk1PriceText;
    public int MisilesRadiusmk1Price=3;

     // _____________  Misiles Radius  mk1  END(_____________)

      // _____________  Misiles Radius mk2  Start(_____________)

    [Space]
    [Header("Misiles Explosion Radius mk2 Setup")]
    [HideInInspector]
    public int MisilesRadiusmk2;
    /// <summary>
    /// Opened by Misiles radius mk1. It closes when bought and opens nothing.
    /// </summary>
    public Button Misiles2RadiusButton;
    public Button Misiles2RadiusButtonBuy;
    public GameObject MisilesRadiusmk2Luz;
    public Text MisilesRadiusmk2PriceText;
    public int MisilesRadiusmk2Price=3;

     // _____________  Misiles Radius mk2  END(_____________)


     [Space]
     public static ChequeoDeMejorasCompradas TechStatus;



    /// <summary>
    /// Caches ChequeoDeMejorasCompradas.Instance in the static TechStatus, which every
    /// TechTreeUnlocks shares. Unity runs OnEnable after Awake and again whenever the component is
    /// re-enabled. SaveTechUpgrades depends on this having run while Instance was already set.
    /// </summary>
    void OnEnable()
    {
        TechStatus = ChequeoDeMejorasCompradas.Instance;
        
    }

    /// <summary>
    /// Startup sequence. The order matters because each step uses what the one before it produced.
    /// </summary>
    void Awake()
    {
        // The labels depend only on the Inspector prices, so they can be written before any flag
        // is known.
        MostrarPrecios();
        // LoadTechStatus below overwrites every flag cleared here. The zeros only remain if the
        // file read throws, and that exception also ends Awake before the button and light checks
        // run.
        inicializadorDeValoresFalse();
        // Must come before both checks, because they derive the UI state from the loaded flags.
        LoadTechStatus();
        // Example: a file with teslaCoilmk1 1 and AAmk1 1 closes Tesla mk1 and opens Tank mk1, AA
        // mk1 and Grinder mk1. The AA block then closes AA mk1 and opens AA mk3 and wall mk3.
        ChequeoInactiveBotonesComprados();

        // The lights are synced once here. After this, only the purchases and RESET change them.
        ChequeodeLucess();
        
        // Re-runs the button check at once and then every 0.5 seconds, so a change to the public
        // flags made outside the unlock methods reaches the buttons within half a second. The
        // method is looked up by this string, so renaming it without updating the literal stops
        // the refresh.
        InvokeRepeating ("ChequeoInactiveBotonesComprados",0,0.5f);
        
    }
    


/// <summary>
/// Shared by LoadTechStatus and SaveTechUpgrades. Both reassign these fields before use, so they
/// hold only the last path and JSON text handled.
/// </summary>
string filePath , jsonString;


/// <summary>
/// Copies each key of TechUnlocks.json into its flag. File.ReadAllText throws when the file is
/// absent, and nothing here catches that exception.
/// </summary>
public void LoadTechStatus()
    {
        
        filePath = Application.streamingAssetsPath + "/TechUnlocks.json";

        // Leer el archivo JSON y convertirlo en un objeto  
        
        jsonString=File.ReadAllText(filePath);
        // JsonUtility matches keys to field names, ignores unknown keys and leaves missing ones at
        // 0. For example, the text {"teslaCoilmk1":1} gives teslaCoilmk1 = 1 and every other flag
        // 0.
        TechUnlocks techUnlocks = JsonUtility.FromJson<TechUnlocks> (jsonString);
        // Asignar los valores del JSON a las variables
         teslaCoilmk1 = techUnlocks.teslaCoilmk1;
         teslaCoilmk3 = techUnlocks.teslaCoilmk3;
        
         Grindermk1 = techUnlocks.Grindermk1;
         Grindermk3 = techUnlocks.Grindermk3;
        
       
         AAmk1 = techUnlocks.AAmk1;
         AAmk3 = techUnlocks.AAmk3;
        
         // The case differs: key Wallmk3 feeds flag wallmk3.
         wallmk3 = techUnlocks.Wallmk3;
        
         WallShieldRegenmk1 = techUnlocks.WallShieldRegenmk1;
         WallShieldRegenmk2 = techUnlocks.WallShieldRegenmk2;

         

        // The tank keys are Tanksmk* and TanksArmormk*, and the flags are TankMk* and
        // TankArmorMk*. Each assignment is independent, so their order does not matter.
        TankMk1 = techUnlocks.Tanksmk1;
        TankMk2 = techUnlocks.Tanksmk2;

        TankArmorMk1 = techUnlocks.TanksArmormk1;
        TankMk3 = techUnlocks.Tanksmk3;
        TankMk4 = techUnlocks.Tanksmk4;
        TankArmorMk2 = techUnlocks.TanksArmormk2;


        TanksFireRateMk1 = techUnlocks.TanksFireRateMk1;
         DronesMk1 = techUnlocks.Dronesmk1;
         DronesMk2 = techUnlocks.Dronesmk2;
         DronesMk3 = techUnlocks.Dronesmk3;
         DronesMk4 = techUnlocks.Dronesmk4;
         DronesBatteryMk1 = techUnlocks.DronesBatterymk1;

         // The FrozenRaymk* keys feed the FrozenMk* flags.
         FrozenMk1 = techUnlocks.FrozenRaymk1;
         FrozenMk2 = techUnlocks.FrozenRaymk2;
         FrozenTimeMk1 = techUnlocks.FrozenTimeMk1;

         
         ShieldRegenmk1 = techUnlocks.ShieldRegenmk1;
         ShieldRegenmk2 = techUnlocks.ShieldRegenmk2;
         ShieldRegenmk3 = techUnlocks.ShieldRegenmk3;
         ShieldRegenmk4 = techUnlocks.ShieldRegenmk4;

         ONUBountymk1 = techUnlocks.ONUBountymk1;
        ONUBountymk2 = techUnlocks.ONUBountymk2;

        LABmk1 = techUnlocks.LABmk1;
        LABmk2 = techUnlocks.LABmk2;
        LABCapacitymk1 = techUnlocks.LABCapacitymk1;
        LABCapacitymk2 = techUnlocks.LABCapacitymk2;


        Goldmk1 = techUnlocks.Goldmk1;
        Goldmk2 = techUnlocks.Goldmk2;
        GoldCapacitymk1 = techUnlocks.GoldCapacitymk1;
        GoldCapacitymk2 = techUnlocks.GoldCapacitymk2;
        

        Misilesmk1 = techUnlocks.Misilesmk1;
        Misilesmk2 = techUnlocks.Misilesmk2;
        // The MisilesRadiumk* keys feed the MisilesRadiusmk* flags.
        MisilesRadiusmk1 = techUnlocks.MisilesRadiumk1;
        MisilesRadiusmk2 = techUnlocks.MisilesRadiumk2;

        // These two pairs differ in wording, not only in case: DropPods becomes Dropship, and
        // StopingPower becomes StopPower.
        DropshipDamageMk1 = techUnlocks.DropPodsDamageMk1;
        GrinderStopPowermk1 = techUnlocks.GrinderStopingPowerMk1;

        AbilitesRechargeTimeMk2 = techUnlocks.AbilitesRechargeTimeMk2;
        AbilitesRechargeTimeMk3 = techUnlocks.AbilitesRechargeTimeMk3;
       



    }
    

    /// <summary>
    /// Saves the flags by read, modify and write. The current file is parsed, each mapped field is
    /// replaced, and the whole object is serialized again. The unlock methods do not call this
    /// method, so purchases last only for the session unless it runs.
    /// </summary>
    public void SaveTechUpgrades()
    {
     Debug.Log("TechTree Save Upgrades");
     filePath = Application.streamingAssetsPath + "/TechUnlocks.json";
     // Reading first keeps the values of keys this class does not map, such as DronesBatterymk2.
     // It also means the save throws when the file is missing.
     jsonString = File.ReadAllText(filePath);
     TechUnlocks techUnlock = JsonUtility.FromJson<TechUnlocks>(jsonString);


     // These are the same key-to-flag pairs as in LoadTechStatus, in the opposite direction. A
     // flag added to one method must be added to the other, or it will not round-trip.
     techUnlock.teslaCoilmk1 = teslaCoilmk1;
     techUnlock.teslaCoilmk3 = teslaCoilmk3;


     techUnlock.Grindermk1 = Grindermk1;
     techUnlock.Grindermk3 = Grindermk3;


     techUnlock.AAmk1 = AAmk1;
     techUnlock.AAmk3 = AAmk3;


     techUnlock.Wallmk3 = wallmk3;

    
     techUnlock.Tanksmk1 = TankMk1;
     techUnlock.Tanksmk2 = TankMk2;
     techUnlock.Tanksmk3 = TankMk3;
     techUnlock.Tanksmk4 = TankMk4;
        techUnlock.TanksArmormk1 = TankArmorMk1;
        techUnlock.TanksArmormk2 = TankArmorMk2;
         techUnlock.TanksFireRateMk1 = TanksFireRateMk1;


        techUnlock.Dronesmk1 = DronesMk1;
        techUnlock.Dronesmk2 = DronesMk2;
        techUnlock.Dronesmk3 = DronesMk3;
        techUnlock.Dronesmk4 = DronesMk4;
        techUnlock.DronesBatterymk1 = DronesBatteryMk1;
        
        techUnlock.FrozenRaymk1 = FrozenMk1;
        techUnlock.FrozenRaymk2 = FrozenMk2;
        techUnlock.FrozenTimeMk1 = FrozenTimeMk1;
        techUnlock.DropPodsDamageMk1 = DropshipDamageMk1;
        techUnlock.GrinderStopingPowerMk1 = GrinderStopPowermk1;

        techUnlock.WallShieldRegenmk1 = WallShieldRegenmk1;
        techUnlock.WallShieldRegenmk2 = WallShieldRegenmk2;

        techUnlock.ShieldRegenmk1 = ShieldRegenmk1;
        techUnlock.ShieldRegenmk2 = ShieldRegenmk2;
        techUnlock.ShieldRegenmk3 = ShieldRegenmk3;
        techUnlock.ShieldRegenmk4 = ShieldRegenmk4;


        techUnlock.ONUBountymk1 = ONUBountymk1;
        techUnlock.ONUBountymk2 = ONUBountymk2;

        techUnlock.Goldmk1 = Goldmk1;
        techUnlock.Goldmk2 = Goldmk2;

        techUnlock.LABmk1 = LABmk1;
        techUnlock.LABmk2 = LABmk2;

        techUnlock.GoldCapacitymk1 = GoldCapacitymk1;
        techUnlock.GoldCapacitymk2 = GoldCapacitymk2;
        techUnlock.LABCapacitymk1 = LABCapacitymk1;
        techUnlock.LABCapacitymk2 = LABCapacitymk2;



        techUnlock.Misilesmk1 = Misilesmk1;
        techUnlock.Misilesmk2 = Misilesmk2;
        techUnlock.MisilesRadiumk1 = MisilesRadiusmk1;
        techUnlock.MisilesRadiumk2 = MisilesRadiusmk2;

        techUnlock.AbilitesRechargeTimeMk2 = AbilitesRechargeTimeMk2;
        techUnlock.AbilitesRechargeTimeMk3 = AbilitesRechargeTimeMk3;



        
        
        // ToJson writes every public field of TechUnlocks without indentation, and WriteAllText
        // replaces the whole file.
        jsonString= JsonUtility.ToJson(techUnlock);
        File.WriteAllText(filePath , jsonString);
        // Called on the instance cached by OnEnable after the file is written. If TechStatus is
        // null this line throws and the userData call is skipped, while the file already holds the
        // new flags.
        TechStatus.ActualizacionDeTechUnlocks();
        // Stars spent by the unlock methods were taken from userData.stars in memory. This call on
        // userData.Instance comes only after the tech file and the TechStatus call.
        userData.Instance.SaveToSTARS();

        Debug.Log("TECH SAVED!");
    }

   

      /// <summary>
      /// Purchase steps shared by every Unlock method below. If userData.stars covers the price,
      /// the method hides the buy button, sets the flag to 1, deducts the price, shows the Luz
      /// image, re-runs the button check and plays upgradeComplete. Otherwise only notMonetSound
      /// plays and nothing changes. Example: with stars 5 and price 3 the result is stars 2 and
      /// teslaCoilmk1 = 1, while stars 2 is refused. Nothing is saved to disk.
      /// </summary>
      public void UnlockTeslaCoilmk1()
    {
        
        // The test is >=, so exactly the price is enough: stars 3 and price 3 leave 0.
        if (userData.stars>=teslaCoilmk1Price )
        {
            teslaCoilmk1ButtonBuy.gameObject.SetActive(false);
            teslaCoilmk1=1;
            userData.stars -=teslaCoilmk1Price;
            teslaCoilmk1Luz.GetComponent<Image>().enabled=true;
            // Running the check right away closes this node and opens its children in the same
            // click, without waiting for the half-second refresh.
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }

      /// <summary>
      /// Tesla Coil mk3 purchase. Success opens Tank Armor mk1.
      /// </summary>
      public void UnlockTeslaCoilmk3()
    {
        
        if (userData.stars>=teslaCoilmk3Price)
        {
            teslaCoilmk3ButtonBuy.gameObject.SetActive(false);
            teslaCoilmk3=1;
            userData.stars -=teslaCoilmk3Price;
            teslaCoilmk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }
    

    /// <summary>
    /// Grinder mk1 purchase, using GrinderPrice. Success opens Grinder mk3.
    /// </summary>
    public void UnlockGrindermk1()
    {
        
        if (userData.stars>=GrinderPrice)
        {
            GrinderButtonBuy.gameObject.SetActive(false);
            Grindermk1=1;
            userData.stars -=GrinderPrice;
            Grinder1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }

    /// <summary>
    /// Grinder mk3 purchase. This node opens nothing further.
    /// </summary>
    public void UnlockGrindermk3()
    {
        
        if (userData.stars>=Grindermk3Price)
        {
            Grindermk3ButtonBuy.gameObject.SetActive(false);
            Grindermk3=1;
            userData.stars -=Grindermk3Price;
            Grinder3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }

     /// <summary>
     /// AA mk1 purchase, using AAPrice. Success opens AA mk3 and wall mk3.
     /// </summary>
     public void UnlockAAmk1()
    {
        
        if (userData.stars>=AAPrice )
        {
            AAButtonBuy.gameObject.SetActive(false);
            AAmk1=1;
            userData.stars -=AAPrice;
            AA1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }

     /// <summary>
     /// AA mk3 purchase. This node opens nothing further.
     /// </summary>
     public void UnlockAAmk3()
    {
        
        if (userData.stars>=AAmk3Price)
        {
            AAmk3ButtonBuy.gameObject.SetActive(false);
            AAmk3=1;
            userData.stars -=AAmk3Price;
            AAmk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    }
    

    
     // _____________wall mk3 START(_____________)
    public void UnlockWallmk3()
    {
        
        // Wall mk3 purchase. Success opens Tesla Coil mk3 and Frozen mk1.
        if (userData.stars>=wallMk3Price)
        {
            wallmk3ButtonBuy.gameObject.SetActive(false);
            wallmk3=1;

            userData.stars -= wallMk3Price;
            
            wallmk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
       
        
    }



    /// <summary>
    /// Grinder stopping power purchase. Success opens Dropship damage.
    /// </summary>
    public void UnlockGrinderStopingPowermk1()
    {
        
        if (userData.stars>=GrinderStopPowerPrice)
        {
            GrinderStopPowerButtonBuy.gameObject.SetActive(false);
            GrinderStopPowermk1=1;
            userData.stars -=GrinderStopPowerPrice;
            Grinder1StopPowerLuz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
    } 

     
     /// <summary>
     /// Tank mk1 purchase. Success opens Drones mk1.
     /// </summary>
     public void UnlockTanksMk1()
    {
        
        if (userData.stars >=TankMk1Price)
        {
            TankMk1ButtonBuy.gameObject.SetActive(false);
            TankMk1 =1;
            userData.stars -=TankMk1Price;
            TankMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();

        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// Tank mk2 purchase. Success opens Drones mk2.
    /// </summary>
    public void UnlockTanksMk2()
    {
        
        if (userData.stars >=TankMk2Price)
        {
            TankMk2ButtonBuy.gameObject.SetActive(false);
            TankMk2 =1;
            userData.stars -=TankMk2Price;
            TankMk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Tank mk3 purchase. Success opens Tank mk4 and Tank fire rate.
     /// </summary>
     public void UnlockTanksMk3()
    {
        
        if (userData.stars >=TankMk3Price)
        {
            TankMk3ButtonBuy.gameObject.SetActive(false);
            TankMk3 =1;
            userData.stars -=TankMk3Price;
            TankMk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Tank mk4 purchase. Success opens Gold Capacity mk2 if that is still unbought.
     /// </summary>
     public void UnlockTanksMk4()
    {
        
        if (userData.stars >=TankMk4Price)
        {
            TankMk4ButtonBuy.gameObject.SetActive(false);
            TankMk4 =1;
            userData.stars -=TankMk4Price;
            TankMk4Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
     /// <summary>
     /// Tank Armor mk1 purchase. Success opens Tank Armor mk2.
     /// </summary>
     public void UnlockTanksArmorMk1()
    {
        
        if (userData.stars >=TankArmorMk1Price)
        {
            TankArmorMk1ButtonBuy.gameObject.SetActive(false);
            TankArmorMk1 =1;
            userData.stars -=TankArmorMk1Price;
            TankArmorMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    } 
    /// <summary>
    /// Tank Armor mk2 purchase. Success opens Tank mk3.
    /// </summary>
    public void UnlockTanksArmorMk2()
    {
        
        if (userData.stars >=TankArmorMk2Price)
        {
            TankArmorMk2ButtonBuy.gameObject.SetActive(false);
            TankArmorMk2 =1;
            userData.stars -=TankArmorMk2Price;
            TankArmorMk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    } 

    /// <summary>
    /// Tank fire rate purchase. It sets TanksFireRateMk1 and opens nothing further.
    /// </summary>
    public void UnlockTanksFireRateMk1()
    {
        
        if (userData.stars >=TankFireRateMk1Price)
        {
            TankFireRateMk1ButtonBuy.gameObject.SetActive(false);
            TanksFireRateMk1 =1;
            userData.stars -=TankFireRateMk1Price;
            TankFireRateMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }






      /// <summary>
      /// Drones mk1 purchase. Success opens Tank mk2.
      /// </summary>
      public void UnlockDronesMk1()
    {
        
        if (userData.stars >=DronesMk1Price)
        {
            DronesMk1ButtonBuy.gameObject.SetActive(false);
            DronesMk1 =1;
            userData.stars -=DronesMk1Price;
            DronesMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
    
      /// <summary>
      /// Drones mk2 purchase. This node opens nothing further.
      /// </summary>
      public void UnlockDronesMk2()
    {
        
        if (userData.stars >=DronesMk2Price)
        {
            DronesMk2ButtonBuy.gameObject.SetActive(false);
            DronesMk2 =1;
            userData.stars -=DronesMk2Price;
            DronesMk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// Drones mk3 purchase. Success opens Drones mk4.
    /// </summary>
    public void UnlockDronesMk3()
    {
        
        if (userData.stars >=DronesMk3Price)
        {
            DronesMk3ButtonBuy.gameObject.SetActive(false);
            DronesMk3 =1;
            userData.stars -=DronesMk3Price;
            DronesMk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
    /// <summary>
    /// Drones mk4 purchase. This node opens nothing further.
    /// </summary>
    public void UnlockDronesMk4()
    {
        
        if (userData.stars >=DronesMk4Price)
        {
            DronesMk4ButtonBuy.gameObject.SetActive(false);
            DronesMk4 =1;
            userData.stars -=DronesMk4Price;
            DronesMk4Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Drones Battery mk1 purchase. Success opens Frozen time and Drones mk3.
     /// </summary>
     public void UnlockDronesBatteryMk1()
    {
        
        if (userData.stars >=DronesBatteryMk1Price)
        {
            DronesBatteryMk1ButtonBuy.gameObject.SetActive(false);
            DronesBatteryMk1 =1;
            userData.stars -=DronesBatteryMk1Price;
            DronesBatteryMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
    /// <summary>
    /// Frozen Ray mk1 purchase. Success opens Wall Shield mk1.
    /// </summary>
    public void UnlockFrozenRayMk1()
    {
        
        if (userData.stars >=FrozenMk1Price)
        {
            FrozenMk1ButtonBuy.gameObject.SetActive(false);
            FrozenMk1 =1;
            userData.stars -=FrozenMk1Price;
            FrozenMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
           upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
     /// <summary>
     /// Frozen Ray mk2 purchase. This node opens nothing further.
     /// </summary>
     public void UnlockFrozenRayMk2()
    {
        
        if (userData.stars >=FrozenMk2Price)
        {
            FrozenMk2ButtonBuy.gameObject.SetActive(false);
            FrozenMk2 =1;
            userData.stars -=FrozenMk2Price;
            FrozenMk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }
/// <summary>
/// Frozen time purchase. Success opens Frozen Ray mk2.
/// </summary>
public void UnlockFrozenRayTimeMk1()
    {
        
        if (userData.stars >=FrozenTimeMk1Price)
        {
            FrozenTimeMk1ButtonBuy.gameObject.SetActive(false);
            FrozenTimeMk1 =1;
            userData.stars -=FrozenTimeMk1Price;
            FrozenTimeMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Despite the name, this buys the Mk2 recharge flag. Success opens Shield mk3 and Grinder
     /// stopping power, and Gold Capacity mk2 if that is unbought.
     /// </summary>
     public void UnlockAbilitesRechargeTime()
    {
        
        if (userData.stars >= AbilitesRechargeTimeMk2Price)
        {
            AbilitesRechargeTimeMk2ButtonBuy.gameObject.SetActive(false);
            AbilitesRechargeTimeMk2=1;
            userData.stars -=AbilitesRechargeTimeMk2Price;
            AbilitesRechargeTimeMk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

  /// <summary>
  /// Buys the Mk3 recharge flag. This node opens nothing further.
  /// </summary>
  public void UnlockAbilitesRechargeTime2()
    {
        
        if (userData.stars >= AbilitesRechargeTimeMk3Price)
        {
            AbilitesRechargeTimeMk3ButtonBuy.gameObject.SetActive(false);
            AbilitesRechargeTimeMk3=1;
            userData.stars -=AbilitesRechargeTimeMk3Price;
            AbilitesRechargeTimeMk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// ONU Bounty mk1 purchase. Success opens Misiles mk1.
    /// </summary>
    public void UnlockONUmk1()
    {
        
        if (userData.stars >=ONUBountymk1Price)
        {
            ONUBountymk1ButtonBuy.gameObject.SetActive(false);
            ONUBountymk1 =1;
            userData.stars -=ONUBountymk1Price;
            ONUBountymk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// ONU Bounty mk2 purchase. This node opens nothing further.
    /// </summary>
    public void UnlockONUmk2()
    {
        
        if (userData.stars >=ONUBountymk2Price)
        {
            ONUBountymk2ButtonBuy.gameObject.SetActive(false);
            ONUBountymk2 =1;
            userData.stars -=ONUBountymk2Price;
            ONUBountymk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// LAB mk1 purchase. Success opens ONU Bounty mk1, the same as buying Gold mk1.
    /// </summary>
    public void UnlockLABmk1()
    {
        
        if (userData.stars >=LABmk1Price)
        {
            LABmk1ButtonBuy.gameObject.SetActive(false);
            LABmk1 =1;
           userData.stars -=LABmk1Price;
            LABmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// LAB mk2 purchase. Success opens Abilites recharge mk2.
     /// </summary>
     public void UnlockLABmk2()
    {
        
        if (userData.stars >=LABmk2Price)
        {
            LABmk2ButtonBuy.gameObject.SetActive(false);
            LABmk2 =1;
            userData.stars -=LABmk2Price;
            LABmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        } 
        else
        {
            notMonetSound.Play();
        }
        
    }

    /// <summary>
    /// Gold mk1 purchase, using Goldmk1price. Success opens ONU Bounty mk1.
    /// </summary>
    public void UnlockGOLDmk1()
    {
        
        if (userData.stars >=Goldmk1price)
        {
            Goldmk1ButtonBuy.gameObject.SetActive(false);
            Goldmk1 =1;
            userData.stars -=Goldmk1price;
            Goldmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }


    /// <summary>
    /// Gold mk2 purchase. Success opens LAB mk2.
    /// </summary>
    public void UnlockGOLDmk2()
    {
        
        if (userData.stars >=Goldmk2price)
        {
            Goldmk2ButtonBuy.gameObject.SetActive(false);
            Goldmk2 =1;
            userData.stars -=Goldmk2price;
            Goldmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }
    /// <summary>
    /// LAB Capacity mk1 purchase. Success opens Misiles mk2.
    /// </summary>
    public void UnlockCapacityLABmk1()
    {
        
        if (userData.stars >=LABCapacitymk1Price)
        {
           LABCapacitymk1ButtonBuy.gameObject.SetActive(false);
            LABCapacitymk1 =1;
            userData.stars -=LABCapacitymk1Price;
            LABCapacitymk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }

     /// <summary>
     /// LAB Capacity mk2 purchase. Success opens Abilites recharge mk3 once Misiles mk2 is also
     /// bought.
     /// </summary>
     public void UnlockCapacityLABmk2()
    {
        
        if (userData.stars >=LABCapacitymk2Price)
        {
            LABCapacitymk2ButtonBuy.gameObject.SetActive(false);
            LABCapacitymk2 =1;
            userData.stars -=LABCapacitymk2Price;
            LABCapacitymk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }




    /// <summary>
    /// Gold Capacity mk1 purchase. Success opens ONU Bounty mk2.
    /// </summary>
    public void UnlockCapacityGOLDmk1()
    {
        
        if (userData.stars >=GoldCapacitymk1price)
        {
           GoldCapacitymk1ButtonBuy.gameObject.SetActive(false);
            GoldCapacitymk1 =1;
            userData.stars -=GoldCapacitymk1price;
            GoldCapacitymk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }


    /// <summary>
    /// Gold Capacity mk2 purchase. Success opens LAB Capacity mk2.
    /// </summary>
    public void UnlockCapacityGOLDmk2()
    {
        
        if (userData.stars >=GoldCapacitymk2price)
        {
            GoldCapacitymk2ButtonBuy.gameObject.SetActive(false);
            GoldCapacitymk2 =1;
            userData.stars -=GoldCapacitymk2price;
            GoldCapacitymk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }

    

    /// <summary>
    /// Wall Shield mk1 purchase. Here the buy button is hidden after the sound instead of first,
    /// but all the steps run in the same call, so the end state matches the other methods.
    /// </summary>
    public void UnlockWallSHIELDmk1()
    {
        
        if (userData.stars >=WallShieldRegenmk1Price)
        {
            
            WallShieldRegenmk1 =1;
            userData.stars -=WallShieldRegenmk1Price;
            WallShieldRegenmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
            WallShieldRegenmk1ButtonBuy.gameObject.SetActive(false);
        }
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Wall Shield mk2 purchase. Success opens Shield mk4.
     /// </summary>
     public void UnlockWallSHIELDmk2()
    {
        
        if (userData.stars >=WallShieldRegenmk2Price)
         {
            WallShieldRegenmk2ButtonBuy.gameObject.SetActive(false);
            WallShieldRegenmk2 =1;
            userData.stars -=WallShieldRegenmk2Price;
            WallShieldRegenmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Shield mk1 purchase, with the buy button hidden last. Success opens Gold mk1 and LAB mk1.
     /// </summary>
     public void UnlockSHIELDmk1()
    {
        
        if (userData.stars >=ShieldRegenmk1Price)
        {
            
            ShieldRegenmk1 =1;
            userData.stars -=ShieldRegenmk1Price;
            ShieldRegenmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
            ShieldRegenmk1ButtonBuy.gameObject.SetActive(false);
        }
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Shield mk2 purchase. Success opens Gold mk2.
     /// </summary>
     public void UnlockSHIELDmk2()
    {
        
        if (userData.stars >=ShieldRegenmk2Price)
         {
            ShieldRegenmk2ButtonBuy.gameObject.SetActive(false);
            ShieldRegenmk2 =1;
            userData.stars -=ShieldRegenmk2Price;
            ShieldRegenmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
        
    }

     /// <summary>
     /// Shield mk3 purchase, with the buy button hidden last. Success opens Wall Shield mk2.
     /// </summary>
     public void UnlockSHIELDmk3()
    {
        
        if (userData.stars >=ShieldRegenmk3Price)
        {
            
            ShieldRegenmk3 =1;
            userData.stars -=ShieldRegenmk3Price;
            ShieldRegenmk3Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
            ShieldRegenmk3ButtonBuy.gameObject.SetActive(false);
        }
        else
        {
            notMonetSound.Play();
        }
        
    }
     /// <summary>
     /// Shield mk4 purchase. This node opens nothing further.
     /// </summary>
     public void UnlockSHIELDmk4()
    {
        
        if (userData.stars >=ShieldRegenmk4Price)
         {
            ShieldRegenmk4ButtonBuy.gameObject.SetActive(false);
            ShieldRegenmk4 =1;
            userData.stars -=ShieldRegenmk4Price;
            ShieldRegenmk4Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
        
    }

    

     /// <summary>
     /// Misiles mk1 purchase. Success opens Gold Capacity mk1 and LAB Capacity mk1.
     /// </summary>
     public void UnlockMisilesmk1()
    {
        
        if (userData.stars >=Misilesmk1Price)
        {
            Misiles1ButtonBuy.gameObject.SetActive(false);
            Misilesmk1 =1;
            userData.stars -=Misilesmk1Price;
            Misilesmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }
    /// <summary>
    /// Misiles mk2 purchase. Success opens Abilites recharge mk3 once LAB Capacity mk2 is also
    /// bought.
    /// </summary>
    public void UnlockMisilesmk2()
    {
        
        if (userData.stars >=Misilesmk2Price)
        {
            Misiles2ButtonBuy.gameObject.SetActive(false);
            Misilesmk2 =1;
            userData.stars -=Misilesmk2Price;
            Misilesmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }

      /// <summary>
      /// Misiles radius mk1 purchase. Success opens Misiles radius mk2.
      /// </summary>
      public void UnlockMisilesRadiusmk1()
    {
        
        if (userData.stars >=MisilesRadiusmk1Price)
        {
            Misiles1RadiusButtonBuy.gameObject.SetActive(false);
            MisilesRadiusmk1 =1;
            userData.stars -=MisilesRadiusmk1Price;
            MisilesRadiusmk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }

     /// <summary>
     /// Misiles radius mk2 purchase. This node opens nothing further.
     /// </summary>
     public void UnlockMisilesRadiusmk2()
    {
        
        if (userData.stars >=MisilesRadiusmk2Price)
        {
            Misiles2RadiusButtonBuy.gameObject.SetActive(false);
            MisilesRadiusmk2 =1;
            userData.stars -=MisilesRadiusmk2Price;
            MisilesRadiusmk2Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
           upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }



     /// <summary>
     /// Dropship damage purchase. Success opens Misiles radius mk1.
     /// </summary>
     public void UnlockDropShipDamagemk1()
    {
        
        if (userData.stars >=DropshipDamageMk1Price)
        {
            DropshipDamageMk1ButtonBuy.gameObject.SetActive(false);
            DropshipDamageMk1 =1;
            userData.stars -=DropshipDamageMk1Price;
            DropshipDamageMk1Luz.GetComponent<Image>().enabled=true;
            ChequeoInactiveBotonesComprados();
            upgradeComplete.Play();
        }
        else
        {
            notMonetSound.Play();
        }
    }

    

    /// <summary>
    /// Derives each tree button's interactable state from the flags, top to bottom. A bought parent
    /// switches its children on, and a node's own flag of 1 switches that node off. Only the two
    /// roots are also switched on while unbought. Every other button is only switched on here and
    /// never switched back off while its own flag is 0, so its starting state comes from the scene
    /// setup. Later statements override earlier ones, so the blocks must keep their order.
    /// </summary>
    public void ChequeoInactiveBotonesComprados()
    {
       
        // Root of the economy tree. It is set both ways, so it reopens whenever its flag is 0
        // again, for example after RESET.
        if(ShieldRegenmk1 == 0)
            ShieldRegenmk1Button.interactable = true;
        else
            ShieldRegenmk1Button.interactable = false;

        // Opens two children. If they are already bought, the next two blocks close them again,
        // which is why those blocks must come after this one.
        if(ShieldRegenmk1 == 1)
        {
            Goldmk1Button.interactable = true;
            LABmk1Button.interactable = true;
        }
        
        if(Goldmk1 == 1)
        {   
            Goldmk1Button.interactable = false;
        }
        
        if(LABmk1 == 1)
        {
            LABmk1Button.interactable = false;
        }
        
        // Either parent is enough: Gold mk1 = 1 with LAB mk1 = 0 still opens ONU Bounty mk1. The
        // block below closes it again once it is bought.
        if(Goldmk1 == 1 || LABmk1==1)
        {
            ONUBountymk1Button.interactable = true;
        }

        // ONU Bounty mk1 leads to Misiles mk1.
        if(ONUBountymk1 == 1)
        {
            ONUBountymk1Button.interactable = false;
            Misiles1Button.interactable = true;
        }

        // Misiles mk1 opens both capacity mk1 nodes.
        if(Misilesmk1 == 1)
        {
            Misiles1Button.interactable = false;
            GoldCapacitymk1Button.interactable = true;
            LABCapacitymk1Button.interactable = true;
        }
        // Gold Capacity mk1 leads to ONU Bounty mk2.
        if (GoldCapacitymk1 == 1)
        {
            GoldCapacitymk1Button.interactable = false;
            ONUBountymk2Button.interactable = true;
        }

        if(GoldCapacitymk2 == 1)
        {
            GoldCapacitymk2Button.interactable = false;
        }
        
         // LAB Capacity mk1 leads to Misiles mk2, which the Misilesmk2 block further down closes
         // once bought.
         if(LABCapacitymk1 == 1)
        {
            LABCapacitymk1Button.interactable = false;
            Misiles2Button.interactable = true;
        }
      
        
      
      
        // Shield mk2, which is opened later by the Wall Shield mk1 block, leads to Gold mk2.
        if(ShieldRegenmk2 == 1)
        {
            ShieldRegenmk2Button.interactable = false;
            Goldmk2Button.interactable = true;
        }

        // Gold mk2 leads to LAB mk2.
        if(Goldmk2 == 1)
        {
            Goldmk2Button.interactable = false;
            LABmk2Button.interactable = true;
        }

        // LAB mk2 leads to Abilites recharge mk2.
        if(LABmk2 == 1)
        {
            LABmk2Button.interactable = false;
            AbilitesRechargeTimeMk2Button.interactable = true;
        }

        if(ONUBountymk2 == 1)
        {
            ONUBountymk2Button.interactable = false;
        }

        if(Misilesmk2 == 1)
        {
            Misiles2Button.interactable = false;
        }

        // Needs both flags. With Misiles mk2 = 1 and LAB Capacity mk2 = 0, only the close in the
        // block above takes effect.
        if(Misilesmk2 == 1 && LABCapacitymk2 == 1)
        {
            Misiles2Button.interactable = false;
            AbilitesRechargeTimeMk3Button.interactable = true;
        }

        if(AbilitesRechargeTimeMk3 == 1)
        {
            AbilitesRechargeTimeMk3Button.interactable = false;
        }
        
        
        // Abilites recharge mk2 opens Shield mk3 and Grinder stopping power. This flag is also one
        // side of the Gold Capacity mk2 condition further down.
        if(AbilitesRechargeTimeMk2 == 1)
        {
            AbilitesRechargeTimeMk2Button.interactable = false;
            ShieldRegenmk3Button.interactable = true;
            GrinderStopPowerButton.interactable = true;
        }

        if(WallShieldRegenmk2 == 1)
        {
            WallShieldRegenmk2Button.interactable = false;
            ShieldRegenmk4Button.interactable = true;
           
        }
        
        // Shield mk3 leads to Wall Shield mk2.
        if(ShieldRegenmk3 == 1)
        {
            ShieldRegenmk3Button.interactable = false;
            WallShieldRegenmk2Button.interactable = true;
           
        }
        
        if(WallShieldRegenmk2 == 1)
        {
            WallShieldRegenmk2Button.interactable = false;
            ShieldRegenmk4Button.interactable = true;
           
        }
        
        if(ShieldRegenmk4 == 1)
        {
            ShieldRegenmk4Button.interactable = false;

        }


        
        // Grinder stopping power leads to Dropship damage, and from there the chain runs through
        // both Misiles radius nodes.
        if(GrinderStopPowermk1 == 1)
        {
            GrinderStopPowerButton.interactable = false;
            DropshipDamageMk1Button.interactable = true;
        }
        if (DropshipDamageMk1 == 1)
        {
            DropshipDamageMk1Button.interactable = false;
            Misiles1RadiusButton.interactable = true;
        }

         if(MisilesRadiusmk1 == 1)
        {
            Misiles1RadiusButton.interactable = false;
            Misiles2RadiusButton.interactable = true;
        }
          if(MisilesRadiusmk2 == 1)
        {
            Misiles2RadiusButton.interactable = false;

        }
        // Guarded by GoldCapacitymk2 == 0 because the block that closes a bought Gold Capacity mk2
        // runs earlier. Without the guard, a bought node would reopen. Example: Tank mk4 = 1 with
        // GoldCapacitymk2 = 0 opens it, but once it is 1 this block is skipped.
        if((AbilitesRechargeTimeMk2 == 1 || TankMk4 == 1) && GoldCapacitymk2 == 0)
        {
            GoldCapacitymk2Button.interactable = true;
       }

        // Gold Capacity mk2 leads to LAB Capacity mk2, which closes in the next block once bought.
        if(GoldCapacitymk2 == 1)
        {
            LABCapacitymk2Button.interactable = true;
       }
        if(LABCapacitymk2 == 1)
        {
            LABCapacitymk2Button.interactable = false;

       }



        //   _____________   CheckEraPrefab   _____________
       if(teslaCoilmk1 == 0)
                    teslaCoilmk1Button.interactable = true;
       else  
      
       teslaCoilmk1Button.interactable = false;
        // Tesla Coil mk1 is the root of the military tree, and the if/else above is the same
        // two-way toggle as Shield mk1. This block opens its three children.
        if(teslaCoilmk1 == 1)
        {
        teslaCoilmk1Button.interactable = false;
        TankMk1Button.interactable = true;
        AAButton.interactable = true;
        GrinderButton.interactable = true;
        }
        // Tank mk1 leads to Drones mk1.
        if(TankMk1 == 1)
        {
        TankMk1Button.interactable = false;
        DronesMk1Button.interactable = true;
        }

        // Drones mk1 leads to Tank mk2.
        if(DronesMk1 == 1)
        {
        DronesMk1Button.interactable = false;
        TankMk2Button.interactable = true;
        }

        // Tank mk2 leads to Drones mk2.
        if(TankMk2 == 1)
        {
        TankMk2Button.interactable = false;
        DronesMk2Button.interactable = true;
        
        }
        if(DronesMk2 == 1)
        {
        DronesMk2Button.interactable = false;
        }
        




        // Grinder mk1 leads to Grinder mk3.
        if(Grindermk1 == 1)
        {
        GrinderButton.interactable = false;
        Grindermk3Button.interactable = true;
        }
        if(Grindermk3 == 1)
        {
        Grindermk3Button.interactable = false;
        }
       
        // AA mk1 opens AA mk3 and wall mk3.
        if(AAmk1 == 1)
        {
        AAButton.interactable = false;
        AAmk3Button.interactable = true;
        wallmk3Button.interactable = true;
        }
        
        if(AAmk3 == 1)
        {
        AAmk3Button.interactable = false;
        }
   
       
        // Wall mk3 splits into the Tesla Coil mk3 line and the Frozen line.
        if(wallmk3 == 1)
        {
        wallmk3Button.interactable = false;
        teslaCoilmk3Button.interactable = true;
        FrozenMk1Button.interactable = true;
        }
        
        // Tesla Coil mk3 starts the armor chain: Armor mk1, then Armor mk2, then Tank mk3.
        if(teslaCoilmk3 == 1)
        {
        teslaCoilmk3Button.interactable = false;
        TankArmorMk1Button.interactable = true;
   
       
        }
        // Tank Armor mk1 leads to Tank Armor mk2.
        if(TankArmorMk1 == 1)
        {
        TankArmorMk1Button.interactable = false;
        TankArmorMk2Button.interactable = true;
        }
        // Tank Armor mk2 leads to Tank mk3.
        if(TankArmorMk2 == 1)
        {
        TankArmorMk2Button.interactable = false;
        TankMk3Button.interactable = true;
        }
        // Tank mk3 opens Tank mk4 and Tank fire rate.
        if(TankMk3 == 1)
        {
        TankMk3Button.interactable = false;
        TankMk4Button.interactable = true;
        TankFireRateMk1Button.interactable = true;
    }
     if(TankMk4 == 1)
        {
        TankMk4Button.interactable = false;
        }

        if(TanksFireRateMk1 == 1)
        {
        TankFireRateMk1Button.interactable = false;
        }

        // Frozen mk1 leads to Wall Shield mk1.
        if(FrozenMk1 == 1)
        {
        FrozenMk1Button.interactable = false;
        WallShieldRegenmk1Button.interactable = true;
        
        }

        // Wall Shield mk1 opens Drones Battery mk1 and, through the guard below, Shield mk2 in the
        // economy tree.
        if(WallShieldRegenmk1 == 1)
        {
        WallShieldRegenmk1Button.interactable = false;
        DronesBatteryMk1Button.interactable = true;
        // The Shield mk2 block above has already closed that button if it was bought. This guard
        // keeps the block from reopening it.
        if(ShieldRegenmk2 == 0)
        ShieldRegenmk2Button.interactable = true;
        }
        // Drones Battery mk1 opens Frozen time and Drones mk3, then closes itself. The three
        // statements touch different buttons, so their order inside the block does not matter.
        if(DronesBatteryMk1 == 1)
        {
            FrozenTimeMk1Button.interactable = true;
            DronesMk3Button.interactable = true;
            DronesBatteryMk1Button.interactable = false;
        }

        // Drones mk3 leads to Drones mk4.
        if(DronesMk3 == 1)
        {
        DronesMk3Button.interactable = false;
        DronesMk4Button.interactable = true;
        }

        if(DronesMk4 == 1)
        {
        DronesMk4Button.interactable = false;
        }

        // Frozen time leads to Frozen mk2.
        if(FrozenTimeMk1 == 1)
        {
        FrozenTimeMk1Button.interactable = false;
        FrozenMk2Button.interactable = true;
        }
        if(FrozenMk2 == 1)
        {
        FrozenMk2Button.interactable = false;
        }

           
    


    }
    

    /// <summary>
    /// Makes each Luz image match its flag: enabled for 1 and disabled otherwise, so any other
    /// value shows as unlit. Awake and RESET call this method. It is not part of the half-second
    /// refresh, and purchases light their own image directly.
    /// </summary>
    public void ChequeodeLucess()
    {
        if(teslaCoilmk1 == 1){teslaCoilmk1Luz.GetComponent<Image>().enabled = true;} else {teslaCoilmk1Luz.GetComponent<Image>().enabled = false;}
        if(teslaCoilmk3 == 1){teslaCoilmk3Luz.GetComponent<Image>().enabled = true;} else {teslaCoilmk3Luz.GetComponent<Image>().enabled = false;}
        
        if(Grindermk1 == 1){Grinder1Luz.GetComponent<Image>().enabled = true;} else {Grinder1Luz.GetComponent<Image>().enabled = false;}
        if(Grindermk3 == 1){Grinder3Luz.GetComponent<Image>().enabled = true;} else {Grinder3Luz.GetComponent<Image>().enabled = false;}

        if(AAmk1 == 1){AA1Luz.GetComponent<Image>().enabled = true;} else {AA1Luz.GetComponent<Image>().enabled = false;}
        if(AAmk3 == 1){AAmk3Luz.GetComponent<Image>().enabled = true;} else {AAmk3Luz.GetComponent<Image>().enabled = false;}


        if(wallmk3 == 1){wallmk3Luz.GetComponent<Image>().enabled = true;} else {wallmk3Luz.GetComponent<Image>().enabled = false;}
       
       if(GrinderStopPowermk1 == 1){Grinder1StopPowerLuz.GetComponent<Image>().enabled = true;} else {Grinder1StopPowerLuz.GetComponent<Image>().enabled = false;}
       if(DropshipDamageMk1 == 1){DropshipDamageMk1Luz.GetComponent<Image>().enabled = true;} else {DropshipDamageMk1Luz.GetComponent<Image>().enabled = false;}
       
       if(WallShieldRegenmk1 == 1){WallShieldRegenmk1Luz.GetComponent<Image>().enabled = true;} else {WallShieldRegenmk1Luz.GetComponent<Image>().enabled = false;}
       if(WallShieldRegenmk2 == 1){WallShieldRegenmk2Luz.GetComponent<Image>().enabled = true;} else {WallShieldRegenmk2Luz.GetComponent<Image>().enabled = false;}
       


        if(TankMk1 == 1){TankMk1Luz.GetComponent<Image>().enabled = true;} else {TankMk1Luz.GetComponent<Image>().enabled = false;}
        if(TankMk2 == 1){TankMk2Luz.GetComponent<Image>().enabled = true;} else {TankMk2Luz.GetComponent<Image>().enabled = false;}
        if(TankMk3 == 1){TankMk3Luz.GetComponent<Image>().enabled = true;} else {TankMk3Luz.GetComponent<Image>().enabled = false;}
        if(TankMk4 == 1){TankMk4Luz.GetComponent<Image>().enabled = true;} else {TankMk4Luz.GetComponent<Image>().enabled = false;}


        if(TankArmorMk1 == 1){TankArmorMk1Luz.GetComponent<Image>().enabled = true;} else {TankArmorMk1Luz.GetComponent<Image>().enabled = false;}
        if(TankArmorMk2 == 1){TankArmorMk2Luz.GetComponent<Image>().enabled = true;} else {TankArmorMk2Luz.GetComponent<Image>().enabled = false;}

        if(TanksFireRateMk1 == 1){TankFireRateMk1Luz.GetComponent<Image>().enabled = true;} else {TankFireRateMk1Luz.GetComponent<Image>().enabled = false;}


        if(DronesMk1 == 1){DronesMk1Luz.GetComponent<Image>().enabled = true;} else {DronesMk1Luz.GetComponent<Image>().enabled = false;}
        if(DronesMk2 == 1){DronesMk2Luz.GetComponent<Image>().enabled = true;} else {DronesMk2Luz.GetComponent<Image>().enabled = false;}
        if(DronesMk3 == 1){DronesMk3Luz.GetComponent<Image>().enabled = true;} else {DronesMk3Luz.GetComponent<Image>().enabled = false;}
        if(DronesMk4 == 1){DronesMk4Luz.GetComponent<Image>().enabled = true;} else {DronesMk4Luz.GetComponent<Image>().enabled = false;}

        if(DronesBatteryMk1 == 1){DronesBatteryMk1Luz.GetComponent<Image>().enabled = true;} else {DronesBatteryMk1Luz.GetComponent<Image>().enabled = false;}

        if(FrozenMk1 == 1){FrozenMk1Luz.GetComponent<Image>().enabled = true;} else {FrozenMk1Luz.GetComponent<Image>().enabled = false;}
        if(FrozenMk2 == 1){FrozenMk2Luz.GetComponent<Image>().enabled = true;} else {FrozenMk2Luz.GetComponent<Image>().enabled = false;}
        if(FrozenTimeMk1 == 1){FrozenTimeMk1Luz.GetComponent<Image>().enabled = true;} else {FrozenTimeMk1Luz.GetComponent<Image>().enabled = false;}

        if(ShieldRegenmk1 == 1){ShieldRegenmk1Luz.GetComponent<Image>().enabled = true;} else {ShieldRegenmk1Luz.GetComponent<Image>().enabled = false;}
        if(ShieldRegenmk2 == 1){ShieldRegenmk2Luz.GetComponent<Image>().enabled = true;} else {ShieldRegenmk2Luz.GetComponent<Image>().enabled = false;}
        if(ShieldRegenmk3 == 1){ShieldRegenmk3Luz.GetComponent<Image>().enabled = true;} else {ShieldRegenmk3Luz.GetComponent<Image>().enabled = false;}
        if(ShieldRegenmk4 == 1){ShieldRegenmk4Luz.GetComponent<Image>().enabled = true;} else {ShieldRegenmk4Luz.GetComponent<Image>().enabled = false;}
      
        if(ONUBountymk1 == 1){ONUBountymk1Luz.GetComponent<Image>().enabled = true;} else {ONUBountymk1Luz.GetComponent<Image>().enabled = false;}
        if(ONUBountymk2 == 1){ONUBountymk2Luz.GetComponent<Image>().enabled = true;} else {ONUBountymk2Luz.GetComponent<Image>().enabled = false;}

        if(Goldmk1 == 1){Goldmk1Luz.GetComponent<Image>().enabled = true;} else {Goldmk1Luz.GetComponent<Image>().enabled = false;}
        if(Goldmk2 == 1){Goldmk2Luz.GetComponent<Image>().enabled = true;} else {Goldmk2Luz.GetComponent<Image>().enabled = false;}
        if(LABmk1 == 1){LABmk1Luz.GetComponent<Image>().enabled = true;} else {LABmk1Luz.GetComponent<Image>().enabled = false;}
        if(LABmk2 == 1){LABmk2Luz.GetComponent<Image>().enabled = true;} else {LABmk2Luz.GetComponent<Image>().enabled = false;}
      
        if(Misilesmk1 == 1){Misilesmk1Luz.GetComponent<Image>().enabled = true;} else {Misilesmk1Luz.GetComponent<Image>().enabled = false;}
        if(Misilesmk2 == 1){Misilesmk2Luz.GetComponent<Image>().enabled = true;} else {Misilesmk2Luz.GetComponent<Image>().enabled = false;}
        if(MisilesRadiusmk1 == 1){MisilesRadiusmk1Luz.GetComponent<Image>().enabled = true;} else {MisilesRadiusmk1Luz.GetComponent<Image>().enabled = false;}
        if(MisilesRadiusmk2 == 1){MisilesRadiusmk2Luz.GetComponent<Image>().enabled = true;} else {MisilesRadiusmk2Luz.GetComponent<Image>().enabled = false;}


        if(GoldCapacitymk1 == 1){GoldCapacitymk1Luz.GetComponent<Image>().enabled = true;} else {GoldCapacitymk1Luz.GetComponent<Image>().enabled = false;}
        if(GoldCapacitymk2 == 1){GoldCapacitymk2Luz.GetComponent<Image>().enabled = true;} else {GoldCapacitymk2Luz.GetComponent<Image>().enabled = false;}
        if(LABCapacitymk1 == 1){LABCapacitymk1Luz.GetComponent<Image>().enabled = true;} else {LABCapacitymk1Luz.GetComponent<Image>().enabled = false;}
        if(LABCapacitymk2 == 1){LABCapacitymk2Luz.GetComponent<Image>().enabled = true;} else {LABCapacitymk2Luz.GetComponent<Image>().enabled = false;}

        if(MisilesRadiusmk1 == 1){MisilesRadiusmk1Luz.GetComponent<Image>().enabled = true;} else {MisilesRadiusmk1Luz.GetComponent<Image>().enabled = false;}
        if(MisilesRadiusmk2 == 1){MisilesRadiusmk2Luz.GetComponent<Image>().enabled = true;} else {MisilesRadiusmk2Luz.GetComponent<Image>().enabled = false;}

        if(AbilitesRechargeTimeMk2 == 1){AbilitesRechargeTimeMk2Luz.GetComponent<Image>().enabled = true;} else {AbilitesRechargeTimeMk2Luz.GetComponent<Image>().enabled = false;}
        if(AbilitesRechargeTimeMk3 == 1){AbilitesRechargeTimeMk3Luz.GetComponent<Image>().enabled = true;} else {AbilitesRechargeTimeMk3Luz.GetComponent<Image>().enabled = false;}
        
        
      }

    


    
    /// <summary>
    /// Clears all flags in memory and redraws the lights and buttons. It does not change
    /// userData.stars or TechUnlocks.json, so the file keeps the old flags until SaveTechUpgrades
    /// runs.
    /// </summary>
    public void RESET()
    {
        // Clearing must come first so that both checks read the zeroed flags.
        inicializadorDeValoresFalse();
        ChequeodeLucess();
        ChequeoInactiveBotonesComprados();
    }

    /// <summary>
    /// Sets every in-memory flag to 0. Awake calls it before LoadTechStatus, and RESET calls it on
    /// its own.
    /// </summary>
    public void inicializadorDeValoresFalse()
    {
        teslaCoilmk1 = 0;       teslaCoilmk3 = 0;
        Grindermk1 = 0;           Grindermk3 = 0;
        
        AAmk1 = 0;              AAmk3 = 0;


        wallmk3 = 0;

        GrinderStopPowermk1 = 0;

        WallShieldRegenmk1 = 0;
        WallShieldRegenmk2 = 0;

        DropshipDamageMk1 = 0;


        TankMk1 = 0;
        TankMk2 = 0;
        TankArmorMk1 = 0;
        TankMk3 = 0;
        TankMk4 = 0;
        TankArmorMk2 = 0;
        TanksFireRateMk1 = 0;

         DronesMk1 = 0;
         DronesMk2 = 0;
         DronesMk3 = 0;
         DronesMk4 = 0;
         DronesBatteryMk1 = 0;

         FrozenMk1 = 0;
         FrozenMk2 = 0;
         FrozenTimeMk1 = 0;

         ShieldRegenmk1 = 0;
        ShieldRegenmk2 = 0;
        ShieldRegenmk3 = 0;
        ShieldRegenmk4 = 0;

         LABmk1 = 0;
        LABmk2 = 0;
        LABCapacitymk1 = 0;
        LABCapacitymk2 = 0;

        ONUBountymk1 = 0;
        ONUBountymk2 = 0;

        Goldmk1 = 0;
        Goldmk2 = 0;

        GoldCapacitymk1 = 0;
        GoldCapacitymk2 = 0;

        Misilesmk1 = 0;
        Misilesmk2 = 0;
        MisilesRadiusmk1 = 0;
        MisilesRadiusmk2 = 0;

        AbilitesRechargeTimeMk2 = 0;
        AbilitesRechargeTimeMk3 = 0;
      
    }
    /// <summary>
    /// Writes each price label from its price field. For example, GrinderPrice 3 gives "$ 3". It
    /// runs once in Awake, so a price changed later at runtime keeps its old label until this
    /// method is called again.
    /// </summary>
    public void MostrarPrecios()
    {
        teslaCoilmk1PriceText.text = "$ " + teslaCoilmk1Price.ToString();
        teslaCoilmk3PriceText.text = "$ " + teslaCoilmk3Price.ToString();

        GrinderPriceText.text = "$ " + GrinderPrice.ToString();
        Grindermk3PriceText.text = "$ " + Grindermk3Price.ToString();

        AAPriceText.text = "$ " + AAPrice.ToString();
        AAmk3PriceText.text = "$ " + AAmk3Price.ToString();

        wallMk3PriceText.text = "$" + wallMk3Price.ToString();

        TankMk1PriceText.text = "$ " + TankMk1Price.ToString();
        TankMk2PriceText.text = "$ " + TankMk2Price.ToString();
        TankArmorMk1PriceText.text = "$" + TankArmorMk1Price.ToString();
        TankMk3PriceText.text = "$ " + TankMk3Price.ToString();
        TankMk4PriceText.text = "$ " + TankMk4Price.ToString();
        TankArmorMk2PriceText.text = "$" + TankArmorMk2Price.ToString();
        TankFireRateMk1PriceText.text = "$ " + TankFireRateMk1Price.ToString();

        DronesMk1PriceText.text = "$" + DronesMk1Price.ToString();
        DronesMk2PriceText.text = "$" + DronesMk2Price.ToString();
        DronesMk3PriceText.text = "$" + DronesMk3Price.ToString();
        DronesMk4PriceText.text = "$" + DronesMk4Price.ToString();
        DronesBatteryMk1PriceText.text = "$" + DronesBatteryMk1Price.ToString();

        FrozenMk1PriceText.text = "$" + FrozenMk1Price.ToString();
        FrozenMk2PriceText.text = "$" + FrozenMk2Price.ToString();
        FrozenMk1TimePriceText.text = "$" + FrozenTimeMk1Price.ToString();

        GrinderStopPowerPriceText.text = "$ " + GrinderStopPowerPrice.ToString();

        ONUBountymk1PriceText.text = "$ " + ONUBountymk1Price.ToString();
        ONUBountymk2PriceText.text = "$ " + ONUBountymk2Price.ToString();

        Goldmk1PriceText.text = "$ " + Goldmk1price.ToString();
        Goldmk2PriceText.text = "$ " + Goldmk2price.ToString();

        GoldCapacitymk1PriceText.text = "$ " + GoldCapacitymk1price.ToString();
        GoldCapacitymk2PriceText.text = "$ " + GoldCapacitymk2price.ToString();


        WallShieldRegenmk1PriceText.text = "$ " + WallShieldRegenmk1Price.ToString();
        WallShieldRegenmk2PriceText.text = "$ " + WallShieldRegenmk2Price.ToString();

        ShieldRegenmk1PriceText.text = "$ " + ShieldRegenmk1Price.ToString();
        ShieldRegenmk2PriceText.text = "$ " + ShieldRegenmk2Price.ToString();
        ShieldRegenmk3PriceText.text = "$ " + ShieldRegenmk3Price.ToString();
        ShieldRegenmk4PriceText.text = "$ " + ShieldRegenmk4Price.ToString();


        WallShieldRegenmk1PriceText.text = "$ " + WallShieldRegenmk1Price.ToString();
        WallShieldRegenmk2PriceText.text = "$ " + WallShieldRegenmk2Price.ToString();


        LABmk1PriceText.text = "$ " + LABmk1Price.ToString();
        LABmk2PriceText.text = "$ " + LABmk2Price.ToString();
        LABCapacitymk1PriceText.text = "$ " + LABCapacitymk1Price.ToString();
        LABCapacitymk2PriceText.text = "$ " + LABCapacitymk2Price.ToString();

        Misilesmk1PriceText.text = "$ " + Misilesmk1Price.ToString();
        Misilesmk2PriceText.text = "$ " + Misilesmk2Price.ToString();
        MisilesRadiusmk1PriceText.text = "$ " + MisilesRadiusmk1Price.ToString();
        MisilesRadiusmk2PriceText.text = "$ " + MisilesRadiusmk2Price.ToString();



        DropshipDamageMk1PriceText.text = "$ " + DropshipDamageMk1Price.ToString();

        AbilitesRechargeTimeMk2PriceText.text = "$" + AbilitesRechargeTimeMk2Price.ToString();
        AbilitesRechargeTimeMk3PriceText.text = "$" + AbilitesRechargeTimeMk3Price.ToString();

    }
    
}
