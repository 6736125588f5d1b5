/*
 * Drives one category entry in the goods center that moves the listing up one category level. It
 * shows the category name and passes each accepted click to the OnMouseClick subscriber, with
 * itself as the argument. The owner can show a downward arrow or block clicks by switching the
 * collider. Awake must run before Categories is assigned, because the setter writes to the label
 * that Awake finds.
 */
using UnityEngine;

/// <summary>
/// 商品中心的分类按钮，点击会上升一层分类
/// </summary>
public class CategoriesCloseButton : MonoBehaviour
{
    /// <summary>
    /// 当鼠标按键有效动作则会触发这个事件
    /// </summary>
    public onMouseClick OnMouseClick;

    /// <summary>
    /// 名称的Label控件
    /// </summary>
    private UILabel _nameLabel;
    /// <summary>
    /// 向下的箭头图片
    /// </summary>
    private UISprite _nextSprite;
    /// <summary>
    /// 碰撞器
    /// </summary>
    private BoxCollider _collider;

    /// <summary>
    /// 分类数据
    /// </summary>
    private com.sytelor.GoodsClassItemModel _categories;

    public com.sytelor.GoodsClassItemModel Categories
    {
        get { return _categories; }
        // Needs the name label found in Awake; assigning a null model throws when its name is
        // read.
        set
        {
            _categories = value;
            _nameLabel.text = _categories.stc_name;
        }
    }
    /// <summary>
    /// 设置当前对象只读属性，当对象不可用时对象的碰撞器会被禁用，外部不可触发鼠标事件
    /// </summary>
    public bool IsActive
    {
        // Write-only. False disables the box collider, so NGUI raycasts no longer reach this
        // object and OnClick is not raised; true restores it.
        set
        {
            SetActive(value);
        }
    }

    void Awake()
    {
        _nameLabel = GameUtility.FindChild(transform, "Name_Label").GetComponent<UILabel>();
        _nextSprite = GameUtility.FindChild(transform, "Next_Sprite").GetComponent<UISprite>();
        if (_nextSprite != null)
        {
            _nextSprite.gameObject.SetActive(false);
        }
        _collider = GetComponent<BoxCollider>();
    }
    /// <summary>
    /// 响应鼠标点击事件
    /// </summary>
    void OnClick()
    {
        // Clicks reported with touch ID -2 are dropped; every other click goes to the subscriber,
        // if one is set.
        if (UICamera.currentTouchID == -2)
        {
            return;
        }
        if (OnMouseClick != null)
        {
            OnMouseClick(this);
        }
    }
    /// <summary>
    /// 切换向下的箭头图片的显示状态及脚本的启用状态
    /// </summary>
    /// <param name="isShow"></param>
    public void SwitchNextIcon(bool isShow)
    {
        _nextSprite.gameObject.SetActive(isShow);
        // The arrow's visibility and this component's enabled flag are kept opposite, so showing
        // the arrow disables the script.
        enabled = !isShow;
    }
    /// <summary>
    /// 设置按钮的禁用和启用
    /// </summary>
    /// <param name="isActive"></param>
    private void SetActive(bool isActive)
    {
        _collider.enabled = isActive;
    }
    /// <summary>
    /// 鼠标事件的处理代理
    /// </summary>
    /// <param name="eventObj"></param>
    public delegate void onMouseClick(CategoriesCloseButton eventObj);
}
