/*
 * Shows one product's details and handles its actions. Assigning Product rebinds the widgets and
 * starts asynchronous loads of the main image, QR code, type text, favourite state, first scene
 * thumbnail and share thumbnail URL; each callback fills its widget. On mobile, a sliding share
 * panel sends the product link, name, thumbnail URL and the store name from Start to the chosen
 * target. The favourite toggle adds or removes the product remotely and may refresh the window
 * that opened this one. Logout closes the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.sytelor;
using UIFrameWork;
using PathologicalGames;

public class WindowProduct : BaseWindow
{
    /// <summary>
    /// 指向当前对象的指针引用，用于开放给外部窗体对象使用
    /// </summary>
    public static WindowProduct Instance;
    /// <summary>
    /// 控件对象
    /// </summary>
    private WindowWidget _backButton;
    private WindowWidget _mallButton;
    private WindowWidget _shareButton;
    private WindowWidget _collectButton;
    private WindowWidget _textureButton;
    private UITexture _productTexture;
    private UITexture _qrTexture;
    private UITexture _effectTexture;
    private UILabel _effectLabel;
    private UILabel _productModelLabel;
    private UILabel _seriesLabel;
    private UILabel _sizeLabel;
    private UILabel _useLabel;
    private UILabel _priceLabel;
    private UILabel _collectLabel;
    private UIToggle _favoriteToggle;
    /// <summary>
    /// 产品模型图
    /// </summary>
    private GameObject _fullPage;
    /// <summary>
    /// 产品模型图 的texture
    /// </summary>
    [HideInInspector]
    public Texture2D Image;
    /// <summary>
    /// 分享面板动画
    /// </summary>
    private TweenPosition _shareTween;
    /// <summary>
    /// 分享按钮的下层透明按钮
    /// </summary>
    private WindowWidget _shareBgButton;
    /// <summary>
    /// 微信朋友圈按钮
    /// </summary>
    private WindowWidget _toWeChatFriendButton;
    /// <summary>
    /// QQ好友按钮
    /// </summary>
    private WindowWidget _toQQButton;
    /// <summary>
    /// 取消按钮
    /// </summary>
    private WindowWidget _cancelButton;

    /// <summary>
    /// 用于记录分享的目标类型
    /// </summary>
    private ShareType _shareTo;
    /// <summary>
    /// 实景图url列表
    /// </summary>
    private List<string> _effectTexUrls;

    /// <summary>
    /// 商品数据模型
    /// </summary>
    private GoodsCommonItemModel _product;
    /// <summary>
    /// 记录自己是从主页还是商品中心打开
    /// </summary>
    private UIFrameWork.WindowID _fromWindowID;
    /// <summary>
    /// 用于区分是否从主页打开
    /// </summary>
    public bool isMain;
    /// <summary>
    /// 门店名
    /// </summary>
    private string _storeName;
    /// <summary>
    /// 分享的封面图url
    /// </summary>
    private string _thumbnailUrl;

    /// <summary>
    /// 多语言
    /// </summary>
    private string _noRendering;          //暂无实景
    private string _unit;                      //件
    private string _collected;               //已收藏
    private string _toCollect;               //点击收藏
    private string _leftRender;            //查看
    private string _rightRender;         //张实景
    private string _failure;                    //操作失败，请稍后再试

    public GoodsCommonItemModel Product
    {
        get { return _product; }
        set
        {
            // InitWidgets runs on every assignment and must come before ShowProductDetails, which
            // writes to the widgets it resolves. Handlers are assigned with = rather than added,
            // so repeated assignment does not stack them.
            _product = value;
            InitWidgets();
            ShowProductDetails();
        }
    }

    public UIFrameWork.WindowID FromWindowID
    {
        get { return _fromWindowID; }
        set { _fromWindowID = value; }
    }

    /// <summary>
    /// 设置窗体ID
    /// </summary>
    protected override void SetWindowID()
    {
        ID = WindowID.WindowID_Product;
    }
    /// <summary>
    /// 重写窗口初始化函数
    /// </summary>
    protected override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();

        //初始化静态对象
        Instance = this;

        Type = WindowType.Normal;
    }

    void Start()
    {
        // Paired with the removal in OnDestroy; a logout then closes this window through
        // OnCloseWindow.
        ModelManager.onLogoutEvent += OnCloseWindow;
        // The store name comes from the store info when the lookup succeeds and falls back to the
        // experience-store prompt otherwise. It is null until this callback returns.
        ModelInfo.GetStoreInfo((storeKV) =>
        {
            if(storeKV.Key)
            {
                _storeName = storeKV.Value.name;
            }
            else 
            {
                _storeName = Configuration.Prompts[PromptID.ExperienceStore];				//体验店
            }                       
        });
        
    }

    /// <summary>
    /// 初始化所有UI控件
    /// </summary>
    private void InitWidgets()
    {
        _backButton = GetWidget("Back_Button");
        if (_backButton != null)
        {
            _backButton.OnMouseClick = OnBackButtonClick;
        }

        _mallButton = GetWidget("Mall_Button");
        if (_mallButton != null)
        {
            _mallButton.OnMouseClick = OnMallButtonClick;
        }

        _shareBgButton = GetWidget("ShareBg_Button");
        if (_shareBgButton != null)
        {
            _shareBgButton.OnMouseClick = OnShareBgButtonClick;
            _shareBgButton.gameObject.SetActive(false);
        }

        _shareButton = GetWidget("Share_Button");
        if (_shareButton != null)
        {
            // Off mobile platforms the share button is hidden and InitSharePage never runs, so the
            // share tween and share target buttons stay unset there.
            if (!Application.isMobilePlatform)
            {
                _shareButton.gameObject.SetActive(false);
            }
            else
            {
                _shareButton.OnMouseClick = OnShareButtonClick;
                InitSharePage();
            }
            
        }

        _collectButton = GetWidget("Collect_Toggle");
        if (_collectButton != null)
        {
            _collectButton.OnMouseClick = OnCollectButtonClick;
        }

        _textureButton = GetWidget("Product_Texture");
        if (_textureButton != null)
        {
            _textureButton.OnMouseClick = OnTextureButtonClick;
        }
        _productTexture = GameUtility.FindChild(transform, "Product_Texture").GetComponent<UITexture>();
        _qrTexture = GameUtility.FindChild(transform, "QR_Texture").GetComponent<UITexture>();
        _effectTexture = GameUtility.FindChild(transform, "Effect_Texture").GetComponent<UITexture>();
        if (_effectTexture != null)
        {
            // The scene thumbnail is hidden on every rebind until ShowProductDetails finds a
            // non-empty case list; clicking it opens the display window.
            UIEventListener.Get(_effectTexture.gameObject).onClick = OnEffectClick;
            _effectTexture.gameObject.SetActive(false);
        }
        _effectLabel = GameUtility.FindChild(transform, "Effect_Label").GetComponent<UILabel>();
        if (_effectLabel != null)
        {
            // Default text for products without scene images, reset on every rebind;
            // ShowProductDetails overwrites it when scene images exist.
            _effectLabel.text = Configuration.Prompts[PromptID.NoneRendering];      //暂无实景
        }
        _productModelLabel = GameUtility.FindChild(transform, "ProductModel_Label").GetComponent<UILabel>();
        _seriesLabel = GameUtility.FindChild(transform, "Series_Label").GetComponent<UILabel>();
        _sizeLabel = GameUtility.FindChild(transform, "Size_Label").GetComponent<UILabel>();
        _useLabel = GameUtility.FindChild(transform, "Use_Label").GetComponent<UILabel>();
        _priceLabel = GameUtility.FindChild(transform, "Price_Label").GetComponent<UILabel>();
        _collectLabel = _collectButton.GetComponentInChildren<UILabel>();
        _favoriteToggle = _collectButton.GetComponent<UIToggle>();
    }

    private void OnTextureButtonClick(WindowWidget eventObj)
    {
        Singleton<WindowManager>.Instance.CreatWindow(WindowID.WindowID_FullView);
    }

    /// <summary>
    /// 分享面板的初始化
    /// </summary>
    private void InitSharePage()
    {
        // The share panel and its buttons are looked up only here, from the mobile branch of
        // InitWidgets.
        _shareTween = GameUtility.FindChild(transform, "SharePage").GetComponent<TweenPosition>();
        _toWeChatFriendButton = GetWidget("WeChatFriendButton");
        if (_toWeChatFriendButton != null)
        {
            _toWeChatFriendButton.OnMouseClick = OnWeChatFriendButtonClick;
        }
        _toQQButton = GetWidget("QQ_Button");
        if (_toQQButton != null)
        {
            _toQQButton.OnMouseClick = OnQQButtonClick;
        }
        _cancelButton = GetWidget("Cancel_Button");
        if (_cancelButton != null)
        {
            _cancelButton.OnMouseClick = OnCancelButtonClick;
        }
    }

    /// <summary>
    /// 从服务端获取产品详情
    /// </summary>
    private void ShowProductDetails()
    {
        // The shared thumbnail is shown at once and stays if the full image is unusable. A null
        // result or an 8×8 texture leaves the placeholder in place and Image unchanged.
        _productTexture.mainTexture = Global.Thumbnail;
        _product.GetImage_1024((tex) =>
        {
            if (tex == null)
            {
                return;
            }

            if (tex.width == 8 && tex.height == 8) 
            {
                return;
            }

            _productTexture.mainTexture = tex;
            // Fits the loaded texture to the widget with 848 as the size argument; the scene
            // thumbnail is fitted the same way with 336.
            GameUtility.AdjustImageSize(848, tex, _productTexture);
            Image = tex;
        });
        _product.GetQRCode((tex) =>
        {
            _qrTexture.mainTexture = tex;
        });
        _productModelLabel.text = _product.goods_name;
        _seriesLabel.text = _product.goods_class_name;
        _sizeLabel.text = _product.goods_size;
        _product.GetProductType(type =>
        {
            _useLabel.text = type;
        });
        // The price text is the raw price followed by the localized unit prompt.
        _priceLabel.text = _product.goods_price + Configuration.Prompts[PromptID.PriceUnit];      //元
        // Both the toggle value and its label follow the server's favourite answer, so they agree
        // when the product is shown.
        _product.IsInFavorite((favorite) =>
        {
            if (favorite)
            {
                _favoriteToggle.value = true;
                _collectLabel.text = Configuration.Prompts[PromptID.Collected];  //已收藏
            }
            else
            {
                _favoriteToggle.value = false;
                _collectLabel.text =  Configuration.Prompts[PromptID.ToCollect];       //点击收藏
            }
        });
        // All scene URLs are kept, but only the first is loaded as a thumbnail. With three URLs
        // the label reads the left prompt, 3, then the right prompt. A null or empty list leaves
        // the reset state from InitWidgets.
        if (_product.case_list != null && _product.case_list.Count > 0)
        {
            _effectTexUrls = _product.case_list;
            _effectLabel.text =  Configuration.Prompts[PromptID.RenderingLeft] + _product.case_list.Count + Configuration.Prompts[PromptID.RenderingRight];   //查看 张实景
            _effectTexture.gameObject.SetActive(true);
            _product.GetCaseThumbnail(_effectTexUrls[0], (tex) =>
            {
                if (tex != null)
                {
                    _effectTexture.mainTexture = tex;
                    GameUtility.AdjustImageSize(336, tex, _effectTexture);
                }
            });
        }
        // The share thumbnail URL arrives asynchronously and is kept for ShareProductInfo.
        _product.GetThumbnailUrl(thumbnailUrl =>
        {
            _thumbnailUrl = thumbnailUrl;
        });
    }

    /// <summary>
    /// 实景按钮的点击事件
    /// </summary>
    /// <param name="go"></param>
    private void OnEffectClick(GameObject go)
    {
        Singleton<WindowManager>.Instance.CreatWindow(WindowID.WindowID_Display);
    }

    /// <summary>
    /// 退出按钮的点击事件
    /// </summary>
    /// <param name="eventObj"></param>
    void OnBackButtonClick(WindowWidget eventObj)
    {
        Singleton<WindowManager>.Instance.CloseWindow(WindowID.WindowID_Product);
    }

    /// <summary>
    /// 商城地址按钮的点击事件
    /// </summary>
    /// <param name="eventObj"></param>
    void OnMallButtonClick(WindowWidget eventObj)
    {
        NativeManager.OpenURL(_product.goods_url);
    }

    void OnShareButtonClick(WindowWidget eventObj)
    {
        // The transparent background button appears with the panel, so a tap outside the panel
        // closes it through OnShareBgButtonClick.
        _shareBgButton.gameObject.SetActive(true);
        _shareTween.PlayForward();
    }

    void OnCollectButtonClick(WindowWidget eventObj)
    {
        // The toggle's value when this handler runs is taken as the requested state: true adds the
        // product to favourites, false removes it. If the request fails, the toggle is set back
        // and a failure toast appears. If it succeeds, the favourite list is fetched again and
        // RefreshUI updates the label.
        if (_favoriteToggle.value)
        {
            ModelInfo.OnAddGoodsFavorite(_product.goods_commonid, (favoriteKV) => 
            {
                if (favoriteKV.Key)
                {
                    ModelInfo.GetGoodsFavorite((newGoodFavoriteListKV) =>
                    {
                        RefreshUI(newGoodFavoriteListKV, true);
                    }, true);
                }
                else
                {
                    _favoriteToggle.value = false;
                    PopupsManager.ShowToastShortTime(Configuration.Prompts[PromptID.FailureOperation]);
                }          
            });
        }
        else
        {
            ModelInfo.OnDelGoodsFavorite(_product.goods_commonid, (favoriteKV) => 
            {
                if (favoriteKV.Key)
                {
                    ModelInfo.GetGoodsFavorite((newGoodFavoriteListKV) =>
                    {
                        RefreshUI(newGoodFavoriteListKV, false);
                    }, true);
                }
                else
                {
                    _favoriteToggle.value = true;
                    PopupsManager.ShowToastShortTime(Configuration.Prompts[PromptID.FailureOperation]);
                }                
            });
        }
    }

    private void RefreshUI(KeyValuePair<bool, GoodsFavoriteResponseModel> newGoodFavoriteListKV, bool add)
    {
        // The label changes only after the refreshed list is fetched. If that fetch fails, a toast
        // appears and the label keeps its old text while the toggle keeps its new value.
        if (newGoodFavoriteListKV.Key)
        {
            if (add)
            {
                _collectLabel.text = Configuration.Prompts[PromptID.Collected];    //已收藏
            }
            else
            {
                _collectLabel.text =  Configuration.Prompts[PromptID.ToCollect];   //点击收藏
            }

            // Other windows are notified only when this window was opened from the main window.
            // isMain then picks between the main window and the product center, both reached
            // through their static Instance.
            if (_fromWindowID == WindowID.WindowID_Main)
            {
                if (isMain)
                {
                    WindowMain.Instance.RefreshFavorite();
                }
                else
                {
                    WindowProductCenter.Instance.RefreshFavorite();
                }
                
            }
        }
        else
        {
            PopupsManager.ShowToastShortTime(Configuration.Prompts[PromptID.FailureOperation]);				//操作失败
        }
    }

    /// <summary>
    /// 设备为PC时隐藏分享按钮
    /// </summary>
    private void HideMobileShare()
    {
        _toWeChatFriendButton.gameObject.SetActive(false);
        _toQQButton.gameObject.SetActive(false);
    }

    void OnWeChatFriendButtonClick(WindowWidget eventObj)
    {
        // The target is stored and the panel slides back before sharing, which runs 0.3 seconds
        // later. Invoke finds ShareProductInfo by its string name, so renaming that method breaks
        // both share buttons without a compile error.
        _shareTo = ShareType.ToWeChatFriend;
        _shareTween.PlayReverse();
        Invoke("ShareProductInfo", 0.3f);
    }

    void OnQQButtonClick(WindowWidget eventObj)
    {
        _shareTo = ShareType.ToQQ;
        _shareTween.PlayReverse();
        Invoke("ShareProductInfo", 0.3f);
    }

    void OnShareBgButtonClick(WindowWidget eventObj)
    {
        // Tapping outside the panel and pressing Cancel close it the same way, without sharing.
        _shareTween.PlayReverse();
        _shareBgButton.gameObject.SetActive(false);
    }

    void OnCancelButtonClick(WindowWidget eventObj)
    {
        _shareTween.PlayReverse();
        _shareBgButton.gameObject.SetActive(false);
    }

    private void ShareProductInfo()
    {
        _shareBgButton.gameObject.SetActive(false);
        // Sends the product link, name, share thumbnail URL and store name to the target recorded
        // by the last share button pressed.
        switch (_shareTo)
        {
            case ShareType.ToWeChatFriend:
                Singleton<ShareManager>.Instance.ShareUrlToWeChatFriend(_thumbnailUrl, _storeName, _product.goods_url, _product.goods_name);
                break;
            case ShareType.ToWeChatMoment:
                Singleton<ShareManager>.Instance.ShareUrlToWeChatMoment(_thumbnailUrl, _storeName, _product.goods_url, _product.goods_name);
                break;
            case ShareType.ToQQ:
                Singleton<ShareManager>.Instance.ShareUrlToQQ(_thumbnailUrl, _storeName, _product.goods_url, _product.goods_name);
                break;
        }   
    }

    void OnCloseWindow()
    {
        // Runs on logout through the event subscribed in Start and closes this window by its own
        // ID.
        Singleton<WindowManager>.Instance.CloseWindow(ID);
    }

    void OnDestroy() {
        ModelManager.onLogoutEvent -= OnCloseWindow;
    }

}
