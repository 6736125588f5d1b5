/*
 * Holds the store server's base URL and the texts keyed by PromptID. ServerUrl is null until
 * Program.Start sets it, and ModelInfo puts it in front of every request and image path.
 */
using System.Collections.Generic;

namespace com.sytelor
{
    /// <summary>
    /// 提示文字ID
    /// </summary>
    public enum PromptID
    {
        ExperienceStore,
        NoneRendering,
        PriceUnit,
        Collected,
        ToCollect,
        RenderingLeft,
        RenderingRight,
        FailureOperation
    }

    /// <summary>
    /// 配置：服务器地址及多语言提示文字
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// 商城服务器地址，启动时设置
        /// </summary>
        public static string ServerUrl;

        /// <summary>
        /// Every PromptID has an entry, so a lookup by any of them succeeds.
        /// </summary>
        public static readonly Dictionary<PromptID, string> Prompts = new Dictionary<PromptID, string>
        {
            { PromptID.ExperienceStore, "体验店" },
            { PromptID.NoneRendering, "暂无实景" },
            { PromptID.PriceUnit, "元" },
            { PromptID.Collected, "已收藏" },
            { PromptID.ToCollect, "点击收藏" },
            { PromptID.RenderingLeft, "查看" },
            { PromptID.RenderingRight, "张实景" },
            { PromptID.FailureOperation, "操作失败，请稍后再试" }
        };
    }
}
