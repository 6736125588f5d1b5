/*
 * Builds each prefab of the scene in code and registers it with Resources under the path that
 * windows, popups and cells load it from. Resources.Load of that path then gives an object tree
 * with the named children, components and private fields the scripts look up. Node makes each
 * object, optionally under a parent and with a UILabel child, and Set writes private serialized
 * fields by reflection. Program.Start calls Register before it opens the first window.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene's prefabs, built in code under their Resources paths, with their serialized fields set.
/// </summary>
public static class Prefabs
{
    public static void Register()
    {
        // The main and product-center windows share one shape: a root with the window script and a
        // Favorite_Label child, which FavoriteWindow.RefreshFavorite finds by name.
        Resources.Register("Windows/WindowID_Main", () => Node(null, "WindowID_Main", "Favorite_Label", typeof(WindowMain)));
        Resources.Register("Windows/WindowID_ProductCenter", () => Node(null, "WindowID_ProductCenter", "Favorite_Label", typeof(WindowProductCenter)));
        Resources.Register("Windows/WindowID_Product", Product);
        Resources.Register("Windows/WindowID_FullView", FullView);
        Resources.Register("Windows/WindowID_Display", () => new GameObject("WindowID_Display"));
        Resources.Register("Popups/Toast", () => Node(null, "Toast", "Toast_Label"));
        // The inner Node is the button and the outer one is its Next_Sprite child; going back up
        // through transform.parent returns the button, not the sprite, as the prefab root.
        Resources.Register("Cells/Close_Button", () => Node(Node(null, "Close_Button", "Name_Label", typeof(CategoriesCloseButton), typeof(BoxCollider)), "Next_Sprite", null, typeof(UISprite)).transform.parent.gameObject);
        Resources.Register("Cells/Category_Toggle", () =>
        {
            GameObject cell = Node(null, "Category_Toggle", "Name_Label", typeof(ProductCategoriesToggle), typeof(BoxCollider));
            UILabel label = cell.GetComponentInChildren<UILabel>();
            (label.fontSize, label.height) = (24, 48);
            Node(cell, "Border_Sprite", null, typeof(UISprite));
            Node(cell, "Popup_Sprite", null, typeof(UISprite));
            // The toggle's colour fields are private, so they are written through Set.
            Set(cell.GetComponent<ProductCategoriesToggle>(), "_activeColor", new Color32(255, 128, 0, 255));
            Set(cell.GetComponent<ProductCategoriesToggle>(), "_inactiveColor", new Color32(255, 255, 255, 255));
            return cell;
        });
    }

    private static GameObject Product()
    {
        GameObject root = new("WindowID_Product", typeof(WindowProduct));
        // These buttons carry only a BoxCollider, which Program.Send needs before it delivers a
        // click.
        foreach (string name in "Back_Button Mall_Button ShareBg_Button Share_Button".Split(' ')) Node(root, name, null, typeof(BoxCollider));
        foreach (string name in "Product_Texture QR_Texture Effect_Texture".Split(' ')) Node(root, name, null, typeof(UITexture), typeof(BoxCollider));
        foreach (string name in "Effect_Label ProductModel_Label Series_Label Size_Label Use_Label Price_Label".Split(' ')) Node(root, name, null, typeof(UILabel));
        Node(root, "Collect_Toggle", "Collect_Label", typeof(UIToggle), typeof(BoxCollider));
        GameObject page = Node(root, "SharePage", null, typeof(TweenPosition));
        TweenPosition tween = page.GetComponent<TweenPosition>();
        (tween.from, tween.to, page.transform.localPosition) = (new Vector3(0, -400), Vector3.zero, new Vector3(0, -400));
        foreach (string name in "WeChatFriendButton QQ_Button Cancel_Button".Split(' ')) Node(page, name, null, typeof(BoxCollider));
        return root;
    }

    private static GameObject FullView()
    {
        // The window root is made inline and stays reachable only as the scroll view's parent,
        // which is why the method returns that parent.
        GameObject scroll = Node(new GameObject("WindowID_FullView"), "Picture_ScrollView", null, typeof(UIPanel), typeof(UIScrollView), typeof(SpringPanel));
        GameObject picture = Node(scroll, "Picture_Texture", null, typeof(UITexture), typeof(BoxCollider), typeof(CloneTexture));
        UITexture texture = picture.GetComponent<UITexture>();
        (texture.width, texture.height, texture.keepAspectRatio) = (848, 636, true);
        // _panelRegion is a private field of CloneTexture, so it is written by reflection.
        Set(picture.GetComponent<CloneTexture>(), "_panelRegion", new Vector2(600, 600));
        return scroll.transform.parent.gameObject;
    }

    /// <summary>
    /// An object under parent, with a child label of that name where label is given.
    /// </summary>
    private static GameObject Node(GameObject parent, string name, string label, params Type[] components)
    {
        // The GameObject constructor adds every listed component to the new object.
        GameObject node = new(name, components);
        // A null parent leaves the object at the scene root.
        node.transform.parent = parent?.transform;
        // The label child is made with a null label, so it gets no label of its own and the
        // recursion ends there.
        if (label != null) Node(node, label, null, typeof(UILabel));
        return node;
    }

    /// <summary>
    /// GetField returns null for a name that is not a non-public instance field, so a misspelt name
    /// makes this line throw NullReferenceException.
    /// </summary>
    private static void Set(object target, string field, object value) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
