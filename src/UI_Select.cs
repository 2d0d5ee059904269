using UnityEngine;
using System.Collections;

/// <summary>
/// Car select screen that shows one of 26 cars, buys cars, colors and upgrades, and opens the coin
/// shop. State is kept in PlayerPrefs under SelectedCar, Gold, CarUnlock{id}, Car{id}Color{n},
/// ColorSelected{id}, Car{id}Upgrade{p}, ADEnabled and DoubleCoins.
/// </summary>
public class UI_Select : MonoBehaviour {
    // Link varible to transform
    #region Linking variable
    private Transform _ButtonPrev;                  // <summary>Chuyển xe ra trái</summary>
    private Transform _ButtonNext;                  // <summary>Chuyển xe ra phải</summary>
    private Transform _ButtonLevel;                 // <summary>Chuyển qua map</summary>
    private Transform _SpriteTop;                   // <summary>Thanh topBar</summary>
    private Transform _SpriteBuyCar;                // <summary>Buy car</summary>
    private Transform _SpriteCustom;                // <summary>Custom</summary>
    private Transform _SpriteColor;                 // <summary>Choose Color</summary>
    private Transform _SpriteUpgrade;               // <summary>Upgrade</summary>
    private Transform _PanelConfirm;                // <summary>Hiện confirm</summary>
    private Transform _SpriteConfirm;               // <summary>BackGround của confirm</summary>
    private Transform _LabelConfirm;                // <summary>BackGround của confirm</summary>
    private Transform _ButtonConfirmYes;            // <summary>Button_Yes:click qua shop</summary>
    private Transform _ButtonComfirmNo;             // <summary>Button_No:close confirm</summary>
    private Transform _PanelShop;                   // <summary>Show Shop</summary>
    private Transform _SpriteShopBg;                // <summary>Background Shop</summary>
    private Transform _SpriteTopBgShop;             // <summary>Thanh coin trong shop</summary>
    private Transform _GridShop;                    // <summary>Các items</summary>
    private UILabel _LabelShopTotalGold;            // <summary>Hiện số coin trong shop</summary>

    #endregion
    // Refresh
    private bool _ShowColor = false;    // <summary>Thanh Change Color</summary>
    private bool _ShowUpgrade = false;  // <summary>Thanh Change Upgrade</summary>

    #region Config
    private UILabel _LabelTotalGold;    // <summary>Hiện tổng thể tiền</summary>
    private UILabel _LabelCarPrice;     // <summary>Hiện giá hiện tại của xe</summary>

    /// <summary>
    /// Index into _Car and _CarData. Prev and Next clamp it to 0..25.
    /// </summary>
    private int _CurCarID;              // <summary>ID xe hiện tại</summary>
    #endregion
    // -----
    #region LocalizationTool
    private UILabel _LabelSpeed0;           // <summary>ID_SPEED</summary>
    private UILabel _LabelAcc0;             // <summary>ID_ACCELERATION</summary>
    private UILabel _LabelHandle0;          // <summary>ID_HANDLE</summary>
    private UILabel _LabelBrake0;           // <summary>ID_BRAKE</summary>
    private UILabel _LabelSpeed1;           // <summary>ID_SPEED</summary>
    private UILabel _LabelAcc1;             // <summary>ID_ACCELERATION</summary>
    private UILabel _LabelHandle1;          // <summary>ID_HANDLE</summary>
    private UILabel _LabelBrake1;           // <summary>ID_BRAKE</summary>
    private UILabel _LabelDouble;           // <summary>ID_DOUBLECOINS</summary>
    private UILabel _LabelRemoveAds;        // <summary>ID_REMOVEADS</summary>
    private UILabel _LabelCoinNotEnough;    // <summary>ID_COINSNOTENOUGH</summary>
    private UILabel _LabelYes;              // <summary>ID_YES</summary>
    private UILabel _LabelNo;               // <summary>ID_NO</summary>
    #endregion
    // Color expression
    #region ShopColor
    private UILabel[] _LabelColorPrice = new UILabel[5];     // <summary>Giá tiền color 1 - 5</summary>
    private Transform[] _SpriteColorPrice = new Transform[5];  // <summary>Hiện item trên tien</summary>
    #endregion
    // Upgrade expression
    #region UpgradeShop              // <summary>Constains : Giá - Cấp độ - Thông báo Max</summary>
    private UILabel[] _LabelUpgradePrice = new UILabel[4];          // <summary>Giá tiền upgrade (Speed:Acc:Handle:Brake)</summary>
    private UILabel[] _LabelUpgradeLevel = new UILabel[4];          // <summary>Hiện Upgrade</summary>
    private Transform[] _LabelUpgradeMax = new Transform[4];        // <summary>Hiện thông báo Max</summary>
    private Transform[] _SpriteUpgradePrice = new Transform[4];     // <summary>Hiện Upgrade và Giá bên dưới</summary>
    #endregion
    // Safety
    #region Color - Src
    private UISprite[] _ButtonColorSprite = new UISprite[6];    // <summary>Change nút màu</summary>    
    private Transform[] _SpriteColorLock = new Transform[5];    // <summary>Hiện Khóa màu</summary>
    private Transform[] _LabelColorInUse = new Transform[6];    // <summary>Màu đang dùng</summary>  
    #endregion
    #region Status - Src
    /// <summary>
    /// Shows the car's stat without upgrades. _CarStatusSlider shows the same stat after upgrades,
    /// so the gap between the two bars shows the upgrade gain.
    /// </summary>
    private UISlider[] _CarStatusSliderBase = new UISlider[4];      // <summary>Xem status này "gốc"</summary>    
    private UISlider[] _CarStatusSlider = new UISlider[4];          // <summary>Xem status này đã dc thêm</summary>    
    /// <summary>
    /// Holds 26 entries; entry i is the child named "Car" + (i + 1) under CarList.
    /// </summary>
    private Transform[] _Car = new Transform[26];                   // <summary>ID Xe</summary>  
    #endregion
    private UILabel[] _LabelMax = new UILabel[4];           // <summary>Ghi chữ Max ngắn</summary>    

    // Use this for initialization
    void Start() 
    {
        // GetInt returns 0 when the key is absent, so a first run starts on car 0.
        _CurCarID = PlayerPrefs.GetInt("SelectedCar");              // <summary>Lưu ID xe đã chọn</summary>
        GameObject uiRoot = GameObject.Find("UI Root");
        #region Link variable
        _ButtonLevel = uiRoot.transform.Find("Btn_Level");
        _ButtonPrev = uiRoot.transform.Find("Btn_Prev");
        _ButtonNext = uiRoot.transform.Find("Btn_Next");

        _SpriteTop = uiRoot.transform.Find("SpriteTopBg");
        _SpriteBuyCar = uiRoot.transform.Find("Sprite_BuyCar");
        _SpriteCustom = uiRoot.transform.Find("Sprite_Custom");
        _SpriteColor = uiRoot.transform.Find("Sprite_Color");
        _SpriteUpgrade = uiRoot.transform.Find("Sprite_Upgrade");

        _PanelConfirm = uiRoot.transform.Find("Panel_Confirm");
        _SpriteConfirm = _PanelConfirm.Find("Sprite");
        _LabelConfirm = _PanelConfirm.Find("Label");
        _ButtonConfirmYes = _PanelConfirm.Find("Btn_Yes");
        _ButtonComfirmNo = _PanelConfirm.Find("Btn_No");

        _PanelShop = uiRoot.transform.Find("Panel_Shop");
        _SpriteShopBg = _PanelShop.Find("Sprite");
        _SpriteTopBgShop = _PanelShop.Find("SpriteTopBgShop");
        _GridShop = _PanelShop.Find("Grid");
        // Transform.Find accepts a slash-separated path to reach nested children.
        _LabelShopTotalGold = _PanelShop.Find("SpriteTopBgShop/Label_TotalGold").GetComponent<UILabel>();
        #endregion
        #region Config
        _LabelTotalGold = _SpriteTop.Find("Label_TotalGold").GetComponent<UILabel>();           // <summary>Lưu tổng tiền</summary>
        _LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                                 // <summary>Hiện số gold lưu đc</summary>
        _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                             // <summary>Hiện số gold lưu đc trong shop</summary>
        _LabelCarPrice = _SpriteBuyCar.Find("Label_CarPrice").GetComponent<UILabel>();          // <summary>Lưu giá xe hiện tại</summary>
        #region Config Color
        for (int i = 0; i < 5; i++)
        {
            // Price and lock paths use Btn_Color1 to Btn_Color5, while the loop below walks
            // Btn_Color0 to Btn_Color5.
            _LabelColorPrice[i] = _SpriteColor.Find("Grid/Btn_Color" + (i + 1) + "/Sprite_ColorGold/Label").GetComponent<UILabel>();           // <summary>Lưu giá của Color` đó</summary>
            _SpriteColorPrice[i] = _SpriteColor.Find("Grid/Btn_Color" + (i + 1) + "/Sprite_ColorGold");                                         // <summary>Kiểm tra xem xem item hiện tại = giá gốc</summary>
            _SpriteColorLock[i] = _SpriteColor.Find("Grid/Btn_Color" + (i + 1) + "/Sprite_Lock");                                               // <summary>Kiểm tra xem xem item hiện tại = khóa hay mua</summary>
        }
        for (int i = 0; i < 6; i++)
        {
            _ButtonColorSprite[i] = _SpriteColor.Find("Grid/Btn_Color" + i).GetComponent<UISprite>();                                           // <summary>Change Color Button`</summary>
            _LabelColorInUse[i] = _SpriteColor.Find("Grid/Btn_Color" + i + "/Label_InUse");                                                     // <summary>Kiểm tra xem xem item hiện tại = đang dùng</summary>
        }
        #endregion
        #region Config Upgrade
        _LabelUpgradePrice[0] = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Sprite_ColorGold/Label").GetComponent<UILabel>();                       // <summary>Get
        _LabelUpgradePrice[1] = _SpriteUpgrade.Find("Grid/Btn_AccUp/Sprite_ColorGold/Label").GetComponent<UILabel>();                        // <summary>Get                        
        _LabelUpgradePrice[2] = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Sprite_ColorGold/Label").GetComponent<UILabel>();                 // <summary>Get      
        _LabelUpgradePrice[3] = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Sprite_ColorGold/Label").GetComponent<UILabel>();                       // <summary>Get
        _LabelUpgradeLevel[0] = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Label/Label").GetComponent<UILabel>();                            // <summary>Get                     
        _LabelUpgradeLevel[1] = _SpriteUpgrade.Find("Grid/Btn_AccUp/Label/Label").GetComponent<UILabel>();                             // <summary>Get
        _LabelUpgradeLevel[2] = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Label/Label").GetComponent<UILabel>();                       // <summary>Get
        _LabelUpgradeLevel[3] = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Label/Label").GetComponent<UILabel>();                            // <summary>Get
        _LabelUpgradeMax[0] = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Label_Max");                            // <summary>Get
        _LabelUpgradeMax[1] = _SpriteUpgrade.Find("Grid/Btn_AccUp/Label_Max");                              // <summary>Get
        _LabelUpgradeMax[2] = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Label_Max");                           // <summary>Get
        _LabelUpgradeMax[3] = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Label_Max");                            // <summary>Get
        _SpriteUpgradePrice[0] = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Sprite_ColorGold");                      // <summary>Get
        _SpriteUpgradePrice[1] = _SpriteUpgrade.Find("Grid/Btn_AccUp/Sprite_ColorGold");                        // <summary>Get
        _SpriteUpgradePrice[2] = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Sprite_ColorGold");                     // <summary>Get
        _SpriteUpgradePrice[3] = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Sprite_ColorGold");                      // <summary>Get
        #endregion

        #endregion
        #region Car Base Status
        _CarStatusSliderBase[0] = _SpriteTop.Find("Label_Speed/Progress0").GetComponent<UISlider>();     // <summary>Lưu Status gốc</summary>
        _CarStatusSliderBase[1] = _SpriteTop.Find("Label_Acc/Progress0").GetComponent<UISlider>();      // <summary>Lưu Status gốc</summary> 
        _CarStatusSliderBase[2] = _SpriteTop.Find("Label_Handle/Progress0").GetComponent<UISlider>();   // <summary>Lưu Status gốc</summary> 
        _CarStatusSliderBase[3] = _SpriteTop.Find("Label_Brake/Progress0").GetComponent<UISlider>();    // <summary>Lưu Status gốc</summary> 
        #endregion
        #region Car Upgrade Status
        _CarStatusSlider[0] = _SpriteTop.Find("Label_Speed/Progress").GetComponent<UISlider>();     // <summary>Lưu Status gộp</summary>
        _CarStatusSlider[1] = _SpriteTop.Find("Label_Acc/Progress").GetComponent<UISlider>();        // <summary>Lưu Status gộp</summary>
        _CarStatusSlider[2] = _SpriteTop.Find("Label_Handle/Progress").GetComponent<UISlider>();     // <summary>Lưu Status gộp</summary>
        _CarStatusSlider[3] = _SpriteTop.Find("Label_Brake/Progress").GetComponent<UISlider>();      // <summary>Lưu Status gộp</summary>
        #endregion
        #region Active Next - Prev
        // Cars 0 and 25 are the ends of the list. The Prev and Next handlers keep these buttons in
        // step after this point.
        if (_CurCarID == 0) _ButtonPrev.gameObject.SetActive(false);                // <summary>Nếu ID = 0 -> Prev = false</summary>
        if (_CurCarID == 25) _ButtonNext.gameObject.SetActive(false);               // <summary>Nếu Id = 25 -> Next = false</summary>
        #endregion
        #region ShowRootCar
        for (int i = 0; i < 26; i++)                        // <summary>Lưu ID mua xe</summary>
        {
            GameObject car = GameObject.Find("CarList");    // <summary>Lưu tất cả xe</summary>
            _Car[i] = car.transform.Find("Car" + (i+1));    // <summary>Xe = Car[i]</summary>
        }
        #endregion
        #region LocalizationTool
        _LabelSpeed0 = _SpriteTop.Find("Label_Speed").GetComponent<UILabel>();                              // <summary>(LocalizationTool) Thanh status</summary>
        _LabelAcc0 = _SpriteTop.Find("Label_Acc").GetComponent<UILabel>();                                  // <summary>(LocalizationTool) Thanh status</summary>
        _LabelHandle0 = _SpriteTop.Find("Label_Handle").GetComponent<UILabel>();                            // <summary>(LocalizationTool) Thanh status</summary>
        _LabelBrake0 = _SpriteTop.Find("Label_Brake").GetComponent<UILabel>();                              // <summary>(LocalizationTool) Thanh status</summary>
        _LabelSpeed1 = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Label").GetComponent<UILabel>();               // <summary>(LocalizationTool) Label Upgrade</summary>
        _LabelAcc1 = _SpriteUpgrade.Find("Grid/Btn_AccUp/Label").GetComponent<UILabel>();                   // <summary>(LocalizationTool) Label Upgrade</summary>
        _LabelHandle1 = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Label").GetComponent<UILabel>();             // <summary>(LocalizationTool) Label Upgrade</summary>
        _LabelBrake1 = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Label").GetComponent<UILabel>();               // <summary>(LocalizationTool) Label Upgrade</summary>
        // These find the same Label_Max objects as _LabelUpgradeMax, here fetched as UILabel to
        // set their text.
        _LabelMax[0] = _SpriteUpgrade.Find("Grid/Btn_SpeedUp/Label_Max").GetComponent<UILabel>();           // <summary>(LocalizationTool) Label Max all`</summary>
        _LabelMax[1] = _SpriteUpgrade.Find("Grid/Btn_AccUp/Label_Max").GetComponent<UILabel>();             // <summary>(LocalizationTool) Label Max all`</summary>
        _LabelMax[2] = _SpriteUpgrade.Find("Grid/Btn_HandleUp/Label_Max").GetComponent<UILabel>();          // <summary>(LocalizationTool) Label Max all`</summary>
        _LabelMax[3] = _SpriteUpgrade.Find("Grid/Btn_BrakeUp/Label_Max").GetComponent<UILabel>();           // <summary>(LocalizationTool) Label Max all`</summary>
        _LabelDouble = _PanelShop.Find("Grid/Btn_BuyDoubleGold/Label_BuyGold").GetComponent<UILabel>();     // <summary>(LocalizationTool) Text promo 4 lần</summary>
        _LabelRemoveAds = _PanelShop.Find("Grid/Btn_BuyNoAd/Label_BuyGold").GetComponent<UILabel>();        // <summary>(LocalizationTool) Text promo 2 lần</summary>
        // This is the same "Label" object as _LabelConfirm. One field is used for the tween, the
        // other for the text.
        _LabelCoinNotEnough = _PanelConfirm.Find("Label").GetComponent<UILabel>();                          // <summary>(LocalizationTool) Not enough</summary>
        _LabelYes = _PanelConfirm.Find("Btn_Yes/Label_yes").GetComponent<UILabel>();                        // <summary>(LocalizationTool) Yes/No</summary>
        _LabelNo = _PanelConfirm.Find("Btn_No/Label_No").GetComponent<UILabel>();                           // <summary>(LocalizationTool) Yes/No</summary>
        #endregion
        #region RemoveAds
        // GetInt returns 0 for a missing key, so the remove-ads button stays hidden until
        // ADEnabled has been saved as nonzero.
        if (PlayerPrefs.GetInt("ADEnabled") == 0) _PanelShop.Find("Grid/Btn_BuyNoAd").gameObject.SetActive(false);       // <summary>Nếu ad enable = 0, set Button false</summary>
        #endregion
        #region DoubleCoin
        // Once DoubleCoins is stored as 1, the double-coins offer is no longer shown.
        if (PlayerPrefs.GetInt("DoubleCoins") == 1) _PanelShop.Find("Grid/Btn_BuyDoubleGold").gameObject.SetActive(false);     // <summary>Nếu dc promo rồi, button set false</summary>
        #endregion
        // Runs after every lookup above, because it writes to all of those references.
        // RefreshLocalization comes last because it needs the label fields assigned in the
        // LocalizationTool region.
        ShowCarManager();
        RefreshLocalization();
    }
	// Update is called once per frame
	void Update () {
        
	}
    #region LocalizationTool
    /// <summary>
    /// Useful for reset localization when language changing
    /// </summary>
    public void RefreshLocalization()
    {
        _LabelSpeed0.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEED);
        _LabelAcc0.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ACCELERATION);
        _LabelHandle0.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HANDLING);
        _LabelBrake0.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BRAKE);
        _LabelSpeed1.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEED);
        _LabelAcc1.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ACCELERATION);
        _LabelHandle1.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HANDLING);
        _LabelBrake1.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BRAKE);
        for (int i = 0; i < 4; i++) _LabelMax[i].GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.MAX);
        for (int i = 0; i < 6; i++) _LabelColorInUse[i].GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.INUSE);
        // Nhồi vào từ LocalizationTool
        _LabelDouble.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DOUBLECOINS);
        _LabelRemoveAds.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REMOVEADS);
        _LabelCoinNotEnough.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.COINSNOTENOUGH);
        _LabelYes.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.YES);
        _LabelNo.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NO);     
    }
    #endregion
    #region Function selct-buy car
    /// <summary>
    /// Function used to show the car which user select
    /// </summary>
    void ShowCarManager()
    {
        for (var i = 0; i < 26; i++) // <summary>Tắt xe k dùng</summary>
        {
            // Exactly one car stays active, the one at _CurCarID.
            if (i != _CurCarID)
                _Car[i].gameObject.SetActive(false);
            else                    // <summary>BẬt xe đc dùng</summary>
                _Car[i].gameObject.SetActive(true);
        }
        // Writing through sharedMaterials changes the material that other renderers share, so
        // every renderer using that material takes the color. The index comes from
        // ColorSelected{id}, which reads as 0 when it was never saved.
        _Car[_CurCarID].Find("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[PlayerPrefs.GetInt("ColorSelected" + _CurCarID)]; // <summary>Màu xe đang dùng</summary>
        _SpriteColor.gameObject.SetActive(false);           // <summary>Tắt thanh đổi màu bên shop</summary>
        _SpriteUpgrade.gameObject.SetActive(false);         // <summary>Tắt thanh đổi Upgrade bên shop</summary>
        _ShowColor = false;
        _ShowUpgrade = false;
        #region Show Status Original
        _CarStatusSliderBase[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax / 250;                 // <summary>Status gốc</summary> 
        _CarStatusSliderBase[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc / 55;                       // <summary>Status gốc</summary>
        // Maps _XSensitivity linearly so that 0.012 fills nothing and 0.030 fills the bar. For
        // example, 0.021 gives (0.021 - 0.012) / 0.018 = 0.5.
        _CarStatusSliderBase[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity - 0.012f) / 0.018f;           // <summary>Status gốc</summary>
        _CarStatusSliderBase[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec / 150;                       // <summary>Status gốc</summary>
        #endregion
        #region Show Status Upgraded
        // Each upgrade level adds 5% to the base stat before it is scaled, so levels 0 to 5 give
        // factors from 1.00 to 1.25. The handling bar applies the factor before the 0.012 offset
        // is subtracted.
        _CarStatusSlider[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade0")) / 250;     // <summary>Status gốc * Level ( 1-5 );</summary>
        _CarStatusSlider[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade1")) / 55;           // <summary>Status gốc * Level ( 1-5 );</summary>
        _CarStatusSlider[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade2")) - 0.012f) / 0.018f;    // <summary>Status gốc * Level ( 1-5 );</summary>
        _CarStatusSlider[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade3")) / 150;          // <summary>Status gốc * Level ( 1-5 );</summary>
        # endregion

        // For an owned car, Custom and Level are offered. Otherwise only the buy panel with its
        // price is shown.
        if (PlayerPrefs.GetInt("CarUnlock" + _CurCarID) == 1)                       // <summary>Vào xe, nếu xe mua rồi</summary>                   
        {
            _SpriteBuyCar.gameObject.SetActive(false);
            _SpriteCustom.gameObject.SetActive(true);
            _ButtonLevel.gameObject.SetActive(true);
        }
        else                                                                        // <summary>Nếu chưa mua</summary>
        {
            _SpriteBuyCar.gameObject.SetActive(true);
            _SpriteCustom.gameObject.SetActive(false);
            _ButtonLevel.gameObject.SetActive(false);
            _LabelCarPrice.text = "" + DataInGame.Instance._CarData[_CurCarID]._CarPrice;      // <summary>Show Giá xe muốn mua</summary>
        }
        #region Color
        for (int i = 0; i < 5; i++)         // <summary>5 màu bên shop</summary>
        {           
            // The color price is 20% of the car price and is shown as a float string. A price of
            // 10003 displays as 2000.6, while ColorSelect deducts the rounded 2001.
            _LabelColorPrice[i].text = "" + DataInGame.Instance._CarData[_CurCarID]._CarPrice * 0.2f;       // <summary>Giá Màu lên</summary>
            if (PlayerPrefs.GetInt("Car" + _CurCarID + "Color" + (i+1)) == 1)                               // <summary>Màu đã mua</summary>
            {
                _SpriteColorLock[i].gameObject.SetActive(false);                                            // <summary>Tắt khóa màu</summary>
                _SpriteColorPrice[i].gameObject.SetActive(false);                                           // <summary>Tắt hiện giá</summary>
            }
            else
            {
                _SpriteColorLock[i].gameObject.SetActive(true);                                             // <summary>Mở khóa màu</summary>
                _SpriteColorPrice[i].gameObject.SetActive(true);                                            // <summary>Mở giá màu</summary>
            }
        }      
        // Button colors are copied into the UIButton state colors as well, so hover and press keep
        // the car's palette instead of tinting the button.
        for (int i = 0; i < 6; i++)         // <summary>6 màu bên manager</summary>
        {
            _ButtonColorSprite[i].color = DataInGame.Instance._CarData[_CurCarID]._Color[i];                // <summary>Truyền màu Data vào sprite</summary>
            _ButtonColorSprite[i].GetComponent<UIButton>().defaultColor = DataInGame.Instance._CarData[_CurCarID]._Color[i];    // <summary>Giữ nguyên màu sprite lúc không tương tác</summary>
            _ButtonColorSprite[i].GetComponent<UIButton>().hover = DataInGame.Instance._CarData[_CurCarID]._Color[i];           // <summary>Chuyển màu khi di chuyển ngón tay</summary>
            _ButtonColorSprite[i].GetComponent<UIButton>().pressed = DataInGame.Instance._CarData[_CurCarID]._Color[i];         // <summary>Chuyển màu khi chọn màu</summary>
            // The in-use marker goes only on the color matching ColorSelected{id}, which is color
            // 0 when nothing was saved.
            if (PlayerPrefs.GetInt("ColorSelected" + _CurCarID) == i)
            {
                _LabelColorInUse[i].gameObject.SetActive(true);                                             // <summary>Nếu dùng, bật sprite in use</summary>
            }
            else
            {
                _LabelColorInUse[i].gameObject.SetActive(false);                                            // <summary>Nếu không dùng, tắt sprite in use</summary>
            }
        }
        #endregion
        #region Upgrade
        for (int i = 0; i < 4; i++)         // <summary>4 level bên schop</summary>
        {
            // Same formula as UpgradeCar uses. Level 0 shows 25% of the car price and level 4
            // shows 45%.
            _LabelUpgradePrice[i].text = "" + DataInGame.Instance._CarData[_CurCarID]._CarPrice * (0.25f + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + i));        // <summary>Giá tiền update tương ứng với level</summary>
            // Upgrade levels run from 0 to 5. At 5 the level text and price are hidden and the Max
            // label is shown instead.
            if (PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + i) == 5)     // <summary>Nếu ở level Max</summary>
            {
                _LabelUpgradeLevel[i].gameObject.SetActive(false);              // <summary>Tắt nếu = 5</summary>
                _LabelUpgradeMax[i].gameObject.SetActive(true);                 // <summary>Bật nếu = 5</summary>
                _SpriteUpgradePrice[i].gameObject.SetActive(false);             // <summary>Tắt bản hiện giá nếu = 5</summary>
            }
            else                                                                // <summary>Level chưa đạt Max</summary>
            {
                _LabelUpgradeLevel[i].gameObject.SetActive(true);               // <summary>Hiện level lên</summary>
                _LabelUpgradeMax[i].gameObject.SetActive(false);                // <summary>Tắt hiện thông báo Max</summary>
                _SpriteUpgradePrice[i].gameObject.SetActive(true);              // <summary>Hiện giá lên</summary>
            }
        }
        # endregion
    }
    #endregion
    #region Show Confirm
    /// <summary>
    /// Show the Confirm 
    /// </summary>
    void ShowConfirmPanel()
    {
        // The panel is activated before the tweens play, because components on an inactive object
        // do not update.
        _PanelConfirm.gameObject.SetActive(true);                                   //lưu panel xem có active ko
        _SpriteConfirm.GetComponent<TweenAlpha>().Play();                           // truyền alpha
        _LabelConfirm.GetComponent<TweenPosition>().Play();                         // Vị trí bên ngoài
        _ButtonConfirmYes.GetComponent<TweenPosition>().Play();                     // Nút yes bên ngoài
        _ButtonComfirmNo.GetComponent<TweenPosition>().Play();                      // Nút no bên ngoài
    }
    /// <summary>
    /// Close the Confirm
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseConfirmPanel()
    {
        _LabelConfirm.GetComponent<TweenPosition>().PlayReverse();                  // Play lùi vị trí
        _ButtonConfirmYes.GetComponent<TweenPosition>().PlayReverse();              // Play lùi nút yes
        _ButtonComfirmNo.GetComponent<TweenPosition>().PlayReverse();               // Play lùi nút no
        // The label and buttons slide out for 0.15 s before the background fades. The panel is
        // deactivated 0.35 s later, after the fade has run.
        yield return new WaitForSeconds(0.15f);                                     // Delay {0.15s}
        _SpriteConfirm.GetComponent<TweenAlpha>().PlayReverse();                    // Play lùi alpha
        yield return new WaitForSeconds(0.35f);                                     // Delay {0.35}
        _PanelConfirm.gameObject.SetActive(false);                                  // Active panel/.=false;
    }
     
    /// <summary>
    /// Confirm Yes button -> go to shop
    /// </summary>
    public void Button_ConfirmYes()
    {
        AudioController.Instance.playSFXButtonClick();
        // Started by name, so StopCoroutine("CloseConfirmPanel") can stop it.
        StartCoroutine("CloseConfirmPanel");                                        // Chạy lệnh close
        // The shop opens while the confirm panel is still closing; the two animations overlap.
        ShowShopPanel();
    }
    /// <summary>
    /// Confirm No button -> close confirm
    /// </summary>
    public void Button_ConfirmNo()
    {
        AudioController.Instance.playSFXButtonClick();
        StartCoroutine("CloseConfirmPanel");                                        // Chạy lệnh close                              
    }
    #endregion
    #region Show Shop
    /// <summary>
    /// Show Shop
    /// </summary>
    void ShowShopPanel()
    {
        _PanelShop.gameObject.SetActive(true);
        _SpriteShopBg.GetComponent<TweenAlpha>().Play();                            // truyền alpha bên trong shop
        _SpriteTopBgShop.GetComponent<TweenPosition>().Play();                      // play chuyển động topBar bên trong shop
        _GridShop.GetComponent<TweenPosition>().Play();                             // play chuyển động som Items bên trong
    }
    /// <summary>
    /// Close shop :D
    /// </summary>
    /// <returns></returns>
    IEnumerator CloseShopPanel()
    {
        _SpriteTopBgShop.GetComponent<TweenPosition>().PlayReverse();               // Play lùi topbar
        _GridShop.GetComponent<TweenPosition>().PlayReverse();                      // Play lùi items
        // Same timing as the confirm panel: content slides out first, the background fades, and
        // the panel is deactivated after 0.5 s in total.
        yield return new WaitForSeconds(0.15f);                                     // Delay {0.15s}
        _SpriteShopBg.GetComponent<TweenAlpha>().PlayReverse();                     // Play lùi alpha
        yield return new WaitForSeconds(0.35f);                                     // Delay {0.35s}
        _PanelShop.gameObject.SetActive(false);                                     // Tắt shop panel
    }
    /// <summary>
    /// Handles the event of a button click.
    /// </summary>
    public void ButtonShowShop()                                             
    {
        AudioController.Instance.playSFXButtonClick();
        ShowShopPanel();                                                             
    }
    /// <summary>
    /// Close the shop
    /// </summary>
    public void ButtonCloseShop()
    {
        AudioController.Instance.playSFXButtonClick();
        StartCoroutine("CloseShopPanel");
    }
    #endregion
    #region Button
    /// <summary>
    /// Back to Menu button
    /// </summary>
    public void Button_BackToMain()
    {
        AudioController.Instance.playSFXButtonClick();
        // LoadLevel loads by scene name, so that scene has to be in the build.
        Application.LoadLevel("UIMain");                                        // UIMain
    }
    /// <summary>
    /// Chose Map button -> go to map " UILevel "
    /// </summary>
    public void Button_SelectLevel()
    {
        AudioController.Instance.playSFXButtonClick();
        // The Level button is shown only for an unlocked car in this class, so the saved ID comes
        // from that state.
        PlayerPrefs.SetInt("SelectedCar", _CurCarID);                           // Lưu car hiện tại
        Application.LoadLevel("UILevel");                                       // Chuyển qua map
    }
    /// <summary>
    /// Prev function
    /// </summary>
    public void Button_Prev()
    {
        AudioController.Instance.playSFXButtonClick();
        // ShowCarManager runs before the button checks. Moving back to 0 hides Prev, and arriving
        // at 24 shows Next again after it was hidden at 25.
        _CurCarID = Mathf.Clamp(_CurCarID - 1, 0, 25);                          // Clamp ID = 0 -> 25
        ShowCarManager();                                                       // Show car
        if (_CurCarID == 0)
        {
            _ButtonPrev.gameObject.SetActive(false);                            // Nếu ID == 0 , button prev = false
        }
            if (_CurCarID == 24)
            {
                 _ButtonNext.gameObject.SetActive(true);                        // Nếu ID == 24, button next = true
            }
        
    }
    /// <summary>
    /// Next function
    /// </summary>
        public void Button_Next(){
        AudioController.Instance.playSFXButtonClick();
        // Arriving at 1 shows Prev again after it was hidden at 0, and arriving at 25 hides Next.
        _CurCarID = Mathf.Clamp(_CurCarID + 1, 0, 25);                          // Clamp ID = 0 -> 25
        ShowCarManager();                                                       // Show car
        if (_CurCarID == 1)
            {
                _ButtonPrev.gameObject.SetActive(true);                         // Nếu ID == 1 , button prev = true
            }
            if (_CurCarID == 25)
            {
                _ButtonNext.gameObject.SetActive(false);                        // Nếu ID == 25, button next = false
            }
        
    }
    /// <summary>
    /// Buy car button (next to check conditions)
    /// </summary>
    public void Button_BuyCar()                                                 
    {
        AudioController.Instance.playSFXButtonClick();
        int gold = PlayerPrefs.GetInt("Gold");                                  // Tổng tiền
        int carPrice = DataInGame.Instance._CarData[_CurCarID]._CarPrice;       // Giá xe
        if (gold >= carPrice)
        {
            gold -= carPrice;                                                   // Mua xe, trừ tiền
            PlayerPrefs.SetInt("Gold", gold);
            PlayerPrefs.SetInt("CarUnlock" + _CurCarID, 1);                     // Lưu xe mua
            // A newly bought car also becomes the saved selection.
            PlayerPrefs.SetInt("SelectedCar", _CurCarID);
            _SpriteBuyCar.gameObject.SetActive(false);                          // Tắt sprite buy
            _SpriteCustom.gameObject.SetActive(true);                           // Bật sprite custom
            _ButtonLevel.gameObject.SetActive(true);                            // Bật select level button
            _LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");             // Lưu tổng mới
            _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");         // Refresh tiền trong shop
        }
        else
            ShowConfirmPanel();
    }
    /// <summary>
    /// Change Color Menu Button
    /// </summary>
    public void Button_Color()
    {
        AudioController.Instance.playSFXButtonClick();
        if (_ShowColor == false)                                                // Nếu chưa bật thanh Change Color -> Hiện
        {
            _SpriteColor.gameObject.SetActive(true);
            _SpriteUpgrade.gameObject.SetActive(false);
            _ShowColor = true;
            _ShowUpgrade = false;
        }
        else                                                                    // Nếu đã bật thanh Change Color -> Tắt
        {
            _SpriteColor.gameObject.SetActive(false);
            _SpriteUpgrade.gameObject.SetActive(false);
            _ShowColor = false;
            _ShowUpgrade = false;
        }
    }
    /// <summary>
    /// Upgrade Car Menu Button
    /// </summary>
    public void Button_Upgrade()
    {
        AudioController.Instance.playSFXButtonClick();
        if (_ShowUpgrade == false)                                                // Nếu chưa bật thanh Upgrade -> Hiện
        {
            _SpriteColor.gameObject.SetActive(false);
            _SpriteUpgrade.gameObject.SetActive(true);
            _ShowColor = false;
            _ShowUpgrade = true;
        }
        else                                                                      // Nếu đã bật thanh Upgrade -> Tắt
        {
            _SpriteColor.gameObject.SetActive(false);
            _SpriteUpgrade.gameObject.SetActive(false);
            _ShowColor = false;
            _ShowUpgrade = false;
        }
    }
    # endregion
    // Color Tuning
    #region Color
    /// <summary>
    /// Function used to change/select/unlock color depend on the color's id
    /// </summary>
    void ColorSelect(int colorID)
    {
        AudioController.Instance.playSFXButtonClick();
        if (PlayerPrefs.GetInt("Car" + _CurCarID + "Color" + colorID) == 0) // Nếu chưa mua color ấy
        {
            int gold = PlayerPrefs.GetInt("Gold");
            // The check compares against the unrounded float price, while the deduction below uses
            // the rounded one. A price of 10003 gives 2000.6, so the player needs at least 2001
            // gold and pays 2001.
            if (gold >= DataInGame.Instance._CarData[_CurCarID]._CarPrice * 0.2f)
            {
                gold -= Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice * 0.2f);
                PlayerPrefs.SetInt("Gold", gold);
                PlayerPrefs.SetInt("Car" + _CurCarID + "Color" + colorID, 1);           // Mua	
                // The purchase also selects the color, so the in-use markers and the car body are
                // updated as well.
                PlayerPrefs.SetInt("ColorSelected" + _CurCarID, colorID);
                // The price and lock arrays only cover colors 1 to 5, so color n sits at index n -
                // 1. The in-use array and _Color are indexed by the color ID directly.
                _SpriteColorPrice[colorID - 1].gameObject.SetActive(false);             // Tắt giá
                _SpriteColorLock[colorID - 1].gameObject.SetActive(false);              // Tắt khóa
                _LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                 // Lưu topbar tốtal gold
                _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");             // Lưu tiền ở shop  
                for (int i = 0; i < 6; i++)                                             // Chuyển màu dùng
                {
                    if (i == colorID)
                        _LabelColorInUse[i].gameObject.SetActive(true);                 // Nếu dùng, bật 
                    else
                        _LabelColorInUse[i].gameObject.SetActive(false);                // Nếu k dùng, tắt
                }
                _Car[_CurCarID].Find("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[colorID]; // Màu xe chọn
            }
            else
            {
                ShowConfirmPanel();
            }
        }
        else if (PlayerPrefs.GetInt("ColorSelected" + _CurCarID) != colorID) 
        {
            PlayerPrefs.SetInt("ColorSelected" + _CurCarID, colorID);                   // Lưu color đã dùng
            for (int i = 0; i < 6; i++)                                                 // For, nếu = true thì bật in use, nếu k thì tắt
            {
                if (i == colorID)
                    _LabelColorInUse[i].gameObject.SetActive(true);                     // Nếu dùng, bật 
                else
                    _LabelColorInUse[i].gameObject.SetActive(false);                    // Nếu k dùng, tắt
            }
            _Car[_CurCarID].Find("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[colorID]; // Chuyển màu
        }
    }

    /// <summary>
    /// Entry points for the six color buttons; the number is the color ID.
    /// </summary>
    public void Button_ColorSelect0()
    {
        ColorSelect(0);
    }
    public void Button_ColorSelect1()
    {
        ColorSelect(1);
    }
    public void Button_ColorSelect2()
    {
        ColorSelect(2);
    }
    public void Button_ColorSelect3()
    {
        ColorSelect(3);
    }
    public void Button_ColorSelect4()
    {
        ColorSelect(4);
    }
    public void Button_ColorSelect5()
    {
        ColorSelect(5);
    }
    #endregion
    // Upgrade Tuning Car
    #region Upgrades
    /// <summary>
    /// Used to upgrade car's status depend on the status's Id
    /// </summary>
    void UpgradeCar(int partID)
    {
        AudioController.Instance.playSFXButtonClick();
        if (PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + partID) < 5)                 // Nếu chỉ số tăng < 5
        {
            // Price is read before the level is raised, so buying level L+1 costs _CarPrice *
            // (0.25 + 0.05 * L). With a price of 10000 the five steps cost 2500, 3000, 3500, 4000
            // and 4500, which is 17500 in all, or 1.75 times the car price.
            int upgradePrice = Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice * (0.25f + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + partID)));                // Giá sẽ bằng ban đầu*(0.25 + 0.05 * level)
            int gold = PlayerPrefs.GetInt("Gold");
            if (gold >= upgradePrice)                                                       // thì còn tiền mua
            {
                gold -= upgradePrice;                                                       // Bán
                PlayerPrefs.SetInt("Gold", gold);                                           // Tổng tiền = cuòi lại
                int upgradeStep = PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + partID);
                PlayerPrefs.SetInt("Car" + _CurCarID + "Upgrade" + partID, upgradeStep + 1);// Tăng level cho chỉ số đó
                _LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                     // Lưu tổng mới
                _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                 // Lưu tiền mới bên shop
            }
            else
            {
                ShowConfirmPanel();
            }
            
            // Recomputed after the increment, so the label shows the cost of the next level. At
            // level 5 this value is still written, but the price sprite is hidden below.
            _LabelUpgradePrice[partID].text = "" + DataInGame.Instance._CarData[_CurCarID]._CarPrice * (0.25f + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + partID)); // Cap lại giá mới
            if (PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade" + partID) == 5)            // Nếu bằng 5 (Max)
            {
                _LabelUpgradeLevel[partID].gameObject.SetActive(false);                     // Tắt hiện level nâng cấp
                _LabelUpgradeMax[partID].gameObject.SetActive(true);                        // Hiện chữ max
                _SpriteUpgradePrice[partID].gameObject.SetActive(false);                    // Tắt giá
            }
            else
            {
                _LabelUpgradeLevel[partID].gameObject.SetActive(true);                      // Hiện level nâng cấp
                _LabelUpgradeMax[partID].gameObject.SetActive(false);                       // Tắt hiện thông báo max
                _SpriteUpgradePrice[partID].gameObject.SetActive(true);                     // Hiện giá mới
            }
            // All four bars are recomputed, although only partID changed.
            _CarStatusSlider[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade0")) / 250;            // progress bar
            _CarStatusSlider[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade1")) / 55;                 // progress bar
            _CarStatusSlider[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade2")) - 0.012f) / 0.018f;          // progress bar
            _CarStatusSlider[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec * (1 + 0.05f * PlayerPrefs.GetInt("Car" + _CurCarID + "Upgrade3")) / 150;                // progress bar
        }
    }

    /// <summary>
    /// partID 0 to 3 stands for Speed, Acc, Handle, Brake.
    /// </summary>
    public void Button_Upgrade0()
    {
        UpgradeCar(0);
    }
    public void Button_Upgrade1()
    {
        UpgradeCar(1);
    }
    public void Button_Upgrade2()
    {
        UpgradeCar(2);
    }
    public void Button_Upgrade3()
    {
        UpgradeCar(3);
    }
    #endregion
    // Shop item [ IAP]
    #region In_AppPurchase
    /// <summary>
    /// Bought RemoveAd button 
    /// </summary>
    public void Button_RemoveAds()
    {
        AudioController.Instance.playSFXButtonClick();
        // Only passes a product identifier to AndroidSDK.Instance.purchase. Gold is changed in
        // this class only by onPaymentSuccess.
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.removeads");
    }
    /// <summary>
    /// Bought Double Coins button
    /// </summary>
    public void Button_DoubleCoins()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.doublecoins");
    }
    /// <summary>
    /// Bought 25k Coin button
    /// </summary>
    public void Button_Coin25000()
    {
        AudioController.Instance.playSFXButtonClick();
        // Uses Unity's Android bridge to call the no-argument "purchase" method on the current
        // activity.
        AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = pluginClass.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("purchase");

        // Both labels are re-read from the stored Gold as soon as the call returns.
        this._LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                   // Lưu tổng mới
        this._LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");               // Lưu tiền mới bên shop
    }
    /// <summary>
    /// Bought 100k Coin button
    /// </summary>
    public void Button_Coin100000()
    {
        AudioController.Instance.playSFXButtonClick();

        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.buycoins_9.99");
    }
    /// <summary>
    /// Bought 400k Coin button
    /// </summary>
    public void Button_Coin400000()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.buycoins_29.99");
    }
    /// <summary>
    /// Bought 1500k Coin button
    /// </summary>
    public void Button_Coin1500000()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.buycoins_89.99");
    }

    /// <summary>
    /// Handle events when purchasing this and update gold
    /// </summary>
    /// <param name="itemID">Item I.</param>
    public void onPaymentSuccess(string itemID)
    {
         int gold = PlayerPrefs.GetInt("Gold");
         PlayerPrefs.SetInt("Gold", gold + 25000);                                // Lưu vào
         _LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");                  // Lưu tổng mới
         _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold");              // Lưu tiền mới bên shop
    }
    #endregion
}
