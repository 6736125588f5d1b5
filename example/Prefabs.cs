using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The prefabs of the scene, built in code under their Resources paths, with their serialized fields set.
/// </summary>
public static class Prefabs
{
    public static void Register()
    {
        Resources.Register("Windows/WindowID_Main", () => Window("WindowID_Main", typeof(WindowMain)));
        Resources.Register("Windows/WindowID_ProductCenter", () => Window("WindowID_ProductCenter", typeof(WindowProductCenter)));
        Resources.Register("Windows/WindowID_Product", Product);
        Resources.Register("Windows/WindowID_FullView", FullView);
        Resources.Register("Windows/WindowID_Display", () => new GameObject("WindowID_Display"));
        Resources.Register("Popups/Toast", () => Child(new GameObject("Toast"), "Toast_Label", typeof(UILabel)).transform.parent.gameObject);
        Resources.Register("Cells/Category_Toggle", () =>
        {
            GameObject cell = new GameObject("Category_Toggle", typeof(ProductCategoriesToggle), typeof(BoxCollider));
            UILabel label = Child(cell, "Name_Label", typeof(UILabel)).GetComponent<UILabel>();
            label.fontSize = 24;
            label.height = 48;
            Child(cell, "Border_Sprite", typeof(UISprite));
            Child(cell, "Popup_Sprite", typeof(UISprite));
            Set(cell.GetComponent<ProductCategoriesToggle>(), "_activeColor", new Color32(255, 128, 0, 255));
            Set(cell.GetComponent<ProductCategoriesToggle>(), "_inactiveColor", new Color32(255, 255, 255, 255));
            return cell;
        });
        Resources.Register("Cells/Close_Button", () =>
        {
            GameObject button = new GameObject("Close_Button", typeof(CategoriesCloseButton), typeof(BoxCollider));
            Child(button, "Name_Label", typeof(UILabel));
            Child(button, "Next_Sprite", typeof(UISprite));
            return button;
        });
    }

    private static GameObject Window(string name, Type window)
    {
        GameObject root = new GameObject(name, window);
        Child(root, "Favorite_Label", typeof(UILabel));
        return root;
    }

    private static GameObject Product()
    {
        GameObject root = new GameObject("WindowID_Product", typeof(WindowProduct));
        foreach (string name in "Back_Button Mall_Button ShareBg_Button Share_Button".Split(' ')) Child(root, name, typeof(BoxCollider));
        foreach (string name in "Product_Texture QR_Texture Effect_Texture".Split(' ')) Child(root, name, typeof(UITexture), typeof(BoxCollider));
        foreach (string name in "Effect_Label ProductModel_Label Series_Label Size_Label Use_Label Price_Label".Split(' ')) Child(root, name, typeof(UILabel));
        Child(Child(root, "Collect_Toggle", typeof(UIToggle), typeof(BoxCollider)), "Collect_Label", typeof(UILabel));
        GameObject page = Child(root, "SharePage", typeof(TweenPosition));
        TweenPosition tween = page.GetComponent<TweenPosition>();
        tween.from = page.transform.localPosition = new Vector3(0, -400);
        tween.to = Vector3.zero;
        foreach (string name in "WeChatFriendButton QQ_Button Cancel_Button".Split(' ')) Child(page, name, typeof(BoxCollider));
        return root;
    }

    private static GameObject FullView()
    {
        GameObject root = new GameObject("WindowID_FullView");
        GameObject scroll = Child(root, "Picture_ScrollView", typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
        GameObject picture = Child(scroll, "Picture_Texture", typeof(UITexture), typeof(BoxCollider), typeof(CloneTexture));
        UITexture texture = picture.GetComponent<UITexture>();
        texture.width = 848;
        texture.height = 636;
        texture.keepAspectRatio = true;
        Set(picture.GetComponent<CloneTexture>(), "_panelRegion", new Vector2(600, 600));
        return root;
    }

    private static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        child.transform.parent = parent.transform;
        return child;
    }

    private static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
