/*
 * Draws one category tab in the goods center as a two-state toggle, colouring its border sprite
 * with an active or inactive colour. SetToggle loads a category and its level, shows a popup arrow
 * and narrows the label when the category has children, and always leaves the tab inactive. A
 * click on an inactive tab marks it active and passes it to the OnMouseClick subscriber. Clicks on
 * an already active tab do nothing, so turning a tab off is left to the owner through Value or
 * SetToggle.
 */
using UnityEngine;

/// <summary>
/// 商品中心分类切换按钮
/// </summary>
public class ProductCategoriesToggle : MonoBehaviour
{
    /// <summary>
    /// 当鼠标按键有效动作则会触发这个事件
    /// </summary>
    public onMouseClick OnMouseClick;

    /// <summary>
    /// 激活状态颜色
    /// </summary>
    [SerializeField]
    private Color32 _activeColor;
    /// <summary>
    /// 非激活状态背景颜色
    /// </summary>
    [SerializeField]
    private Color32 _inactiveColor;

    /// <summary>
    /// 分类数据
    /// </summary>
    private com.sytelor.GoodsClassItemModel _categories;
    /// <summary>
    /// 记录自己的属于什么层级的cell
    /// </summary>
    private int _level;
    /// <summary>
    /// 记录当前state state是否是激活状态
    /// </summary>
    private bool _value;
    /// <summary>
    /// 控件对象-按钮名称
    /// </summary>
    private UILabel _nameLabel;
    /// <summary>
    /// 背景图
    /// </summary>
    private UISprite _borderSprite;
    /// <summary>
    /// 弹出框中箭头图
    /// </summary>
    private UISprite _popupSprite;

    public com.sytelor.GoodsClassItemModel Categories
    {
        get { return _categories; }
    }

    public int Level
    {
        get { return _level; }
    }

    public bool Value
    {
        get { return _value; }
        set
        {
            // Unlike OnClick and SetToggle, which write the field and colour separately, this
            // setter does both in one step.
            _value = value;
            SwitchToggle(_value);
        }
    }

    void Awake()
    {
        InitWidgets();
    }
    /// <summary>
    /// 初始化所有的UI控件
    /// </summary>
    private void InitWidgets()
    {
        _nameLabel = GetComponentInChildren<UILabel>();
        _borderSprite = GameUtility.FindChild(transform, "Border_Sprite").GetComponent<UISprite>();
        // The border sprite must already be found here, since SwitchToggle colours it.
        SwitchToggle(false);
        _popupSprite = GameUtility.FindChild(transform, "Popup_Sprite").GetComponent<UISprite>();
    }

    /// <summary>
    /// 按钮的点击响应
    /// </summary>
    void OnClick()
    {
        if (UICamera.currentTouchID == -2)
        {
            return;
        }
        // The tab becomes active only when a subscriber exists; with no handler the click leaves
        // it unchanged. The state is set before the event fires, so the handler already sees Value
        // as true.
        if (!_value)
        {
            if (OnMouseClick != null)
            {
                SwitchToggle(true);
                _value = true;
                OnMouseClick(this);
            }           
        }
    }

    /// <summary>
    /// 设置cell状态
    /// </summary>
    /// <param name="categories"></param>
	/// <param name="level"></param>
    public void SetToggle(com.sytelor.GoodsClassItemModel categories, int level)
    {
        _categories = categories;
        _level = level;
        // A category with a non-null, non-empty child list gets the arrow; null or empty lists get
        // the full-width label.
        if (categories.stc_children != null && categories.stc_children.Count > 0)
        {
            _popupSprite.gameObject.SetActive(true);
            // With the arrow shown, the label is 179 instead of the plain 206 and is shifted 10 to
            // the left.
            _nameLabel.width = 179;//206-25
            _nameLabel.transform.localPosition = new Vector3(-10, 0, 0);
        }
        else
        {
            _popupSprite.gameObject.SetActive(false);
            _nameLabel.width = 206;
            _nameLabel.transform.localPosition = Vector3.zero;
        }
        _nameLabel.text = _categories.stc_name;
		GameUtility.LabelWarp(_nameLabel, _nameLabel.text);
        // Reloading a tab with new data always resets it to inactive, recolouring only if it was
        // active.
        if (_value)
        {
            SwitchToggle(false);
            _value = false;
        }
    }
    /// <summary>
    /// 切换激活状态
    /// </summary>
    /// <param name="isActive"></param>
    private void SwitchToggle(bool isActive)
    {
        if (isActive)
        {
            _borderSprite.color = _activeColor;
        }
        else
        {
            _borderSprite.color = _inactiveColor;
        }
    }
    /// <summary>
    /// 鼠标事件的处理代理
    /// </summary>
    /// <param name="eventObj"></param>
    public delegate void onMouseClick(ProductCategoriesToggle eventObj);
}
