/*
 * Lets a pinch gesture resize a texture inside an NGUI scroll view and keeps the view's panel
 * within the image's bounds. Each frame, Update asks the touch manager whether a pinch is active.
 * If one is, the texture width changes by the pinch amount and is clamped to 50–2000. MoveAxle
 * then picks the scroll direction and clamps the panel offset on every axis where the image is
 * larger than the fixed clip region. Press and drag events are forwarded to the scroll view, but
 * drags are dropped while pinching.
 */
using UnityEngine;

public class CloneTexture : MonoBehaviour
{
    /// <summary>
    ///产品模型图 组件
    /// </summary>
    private UIScrollView _scrollView;

    private UIPanel _panel;

    private SpringPanel _springPanel;

    /// <summary>
    /// Size of the panel's clip region. It is set once in InitCloneTexture and used as the visible
    /// area in every bounds check.
    /// </summary>
    [SerializeField]
    private Vector2 _panelRegion;

    /// <summary>
    ///产品模型图 的img
    /// </summary>
    private UITexture _texture;

    /// <summary>
    /// Multiplier from pinch scale to pixels. With 60, a pinch scale of 0.5 adds 30 to the width in
    /// that frame; the int cast drops fractions, so 0.01 gives 0.6 and then 0.
    /// </summary>
    [SerializeField]
    private float _constant = 60;

    private int _minWidth = 50;

    private int _maxWidth = 2000;

    void Start()
    {
        InitCloneTexture();
    }
    //加载 组件
    void InitCloneTexture()
    {
        _texture =
            GetComponent<UITexture>();
        _scrollView = GetComponentInParent<UIScrollView>();
        _panel = 
            _scrollView.GetComponent<UIPanel>();
        // The clip region is centred on the panel origin, so the limits computed in Adapt are
        // symmetric around zero.
        _panel.baseClipRegion = new Vector4(0, 0, _panelRegion.x, _panelRegion.y);
        _springPanel = _scrollView.GetComponent<SpringPanel>();
    }

    // Update is called once per frame
    void Update()
    {
        ZoomImage();
    }

    /// <summary>
    /// 缩放图片大小
    /// </summary>
    void ZoomImage()
    {
        if (!com.sytelor.TouchManager.HasScale)
            return;

        SetImageSize((int)(com.sytelor.TouchManager.PinchScale * _constant));

    }
    /// <summary>
    ///  增加或者减少图片的大小
    /// </summary>
    void SetImageSize(int size)
    {
        _texture.width += size;
        SizeRange();

        var texWidth = _texture.width;
        var texHeight = _texture.height;
        var px = _panel.transform.localPosition.x;
        var py = _panel.transform.localPosition.y;
        MoveAxle(texWidth, texHeight, px, py);
    }


    void SizeRange()
    {
        var width = _texture.width;

        if (width <= _minWidth)
        {
            _texture.width = _minWidth;
        }
        else if (width >= _maxWidth)
        {
            _texture.width = _maxWidth;
        }
    }

    /// <summary>
    /// Four cases, by which sides exceed the clip region. Both sides allow free movement and clamp
    /// both axes. Width only resets y to zero and scrolls horizontally. Height only resets x and
    /// scrolls vertically. Neither puts the panel back at the origin. The positions passed in are
    /// read before any reset, and they are used only on axes that are not reset.
    /// </summary>
    void MoveAxle(int texWidth, int texHeight, float px, float py)
    {
        if (texWidth > _panelRegion.x)
        {
            if (texHeight > _panelRegion.y)
            {

                _scrollView.movement = UIScrollView.Movement.Unrestricted;
                Adapt(px, texWidth, _panelRegion.x, AdaptX);
                Adapt(py, texHeight, _panelRegion.y, AdaptY);

            }
            else
            {
                _panel.transform.localPosition = new Vector3(_panel.transform.localPosition.x, 0, 0);
                _panel.clipOffset = new Vector2(_panel.clipOffset.x, 0);

                Adapt(px, texWidth, _panelRegion.x, AdaptX);
                _scrollView.movement = UIScrollView.Movement.Horizontal;
            }
        }
        else if (texHeight > _panelRegion.y)
        {

            _panel.transform.localPosition = new Vector3(0, _panel.transform.localPosition.y, 0);
            _panel.clipOffset = new Vector2(0, _panel.clipOffset.y);

            _scrollView.movement = UIScrollView.Movement.Vertical;
            Adapt(py, texHeight, _panelRegion.y, AdaptY);
        }
        else
        {
             _panel.transform.localPosition = Vector3.zero;
             _panel.clipOffset = Vector2.zero;
        }
    }

    void Adapt(float pos, int texSize, float region, System.Action<float> adapt)
    {
        // Stops the spring animation so it cannot keep moving the panel after the position is
        // clamped here.
        _springPanel.enabled = false;
        // Half the overflow is the furthest the panel may sit from centre on this axis. For
        // example, texture 1000 and region 800 give 100: pos 150 is pulled back to 100, pos -130
        // to -100, and pos 60 is left alone. Callers only pass sizes larger than the region, so
        // this value is positive.
        float minBorder = (texSize - region) * 0.5F;

        if (pos > 0)
        {
            var displacement = pos - minBorder;
            if (displacement > 0)
            {
                adapt(pos - displacement);
            }
        }
        else
        {
            var displacement = -pos - minBorder;
            if (displacement > 0)
            {
                adapt(pos + displacement);
            }
        }
    }

    void AdaptX(float posX)
    {

        _panel.transform.localPosition = new Vector3(posX, _panel.transform.localPosition.y, 0);
        // The clip offset moves opposite to the panel transform, so the clipped area stays fixed
        // on screen while the content shifts.
        _panel.clipOffset = new Vector2(-posX, _panel.clipOffset.y);
    }

    void AdaptY(float posY)
    {

        _panel.transform.localPosition = new Vector3(
            _panel.transform.localPosition.x, posY, 0);
        _panel.clipOffset = new Vector2(_panel.clipOffset.x, -posY);
    }

    void OnPress(bool pressed)
    {
        if (_scrollView && enabled && NGUITools.GetActive(gameObject))
        {
            _scrollView.Press(pressed);

            // On release, the scroll view reference is looked up again from the parents.
            if (!pressed) _scrollView = NGUITools.FindInParents<UIScrollView>(transform);
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Dragging is ignored during a pinch, so zoom and scroll never move the panel in the same
        // frame.
        if (com.sytelor.TouchManager.HasScale)
            return;

        if (_scrollView && NGUITools.GetActive(this)) _scrollView.Drag();
    }

}
