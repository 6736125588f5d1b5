/*
 * Helpers shared by windows: a depth-first name search, aspect-preserving resizing and label
 * wrapping.
 */
using UnityEngine;

/// <summary>
/// 通用工具方法
/// </summary>
public static class GameUtility
{
    /// <summary>
    /// 按名称查找子孙对象，找不到时返回null
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            // The search is depth first: a child's whole subtree is searched before its next
            // sibling, so the first match in that order wins.
            Transform found = child.gameObject.name == name ? child : FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// 调整图片尺寸，较长的一边为max，保持宽高比
    /// </summary>
    public static void AdjustImageSize(int max, Texture2D tex, UITexture uiTexture)
    {
        // Integer maths: with max 240, a 400x300 picture gives 240x180 and a 300x400 picture gives
        // 180x240.
        int width = tex.width >= tex.height ? max : max * tex.width / tex.height;
        int height = tex.width >= tex.height ? max * tex.height / tex.width : max;
        uiTexture.width = width;
        uiTexture.height = height;
    }

    /// <summary>
    /// 把文字按Label的宽高折行后显示
    /// </summary>
    public static void LabelWarp(UILabel label, string text)
    {
        string final;
        label.Wrap(text, out final);
        label.text = final;
    }
}
