using System.Linq;
using com.sytelor;
using UnityEngine;
using Xunit;
using ZXing;

public class ProductWindowTests : Scene
{
    private const string Sofa = "北欧布艺沙发 | https://mall.example/goods/101 | ";

    [Fact]
    public void ShowsTheGoodsFromTheServer()
    {
        Run("product " + Cases + " WindowID_Main true");
        Assert.Equal(new[] { "北欧布艺沙发", "北欧系列", "2100*900*850mm", "客厅", "5980元", "点击收藏", "查看2张实景" },
            "ProductModel_Label Series_Label Size_Label Use_Label Price_Label Collect_Label Effect_Label".Split(' ').Select(Text));
        UITexture product = Get<UITexture>("Product_Texture"), effect = Get<UITexture>("Effect_Texture");
        Assert.Equal((848, 636, 1024, 336, 224), (product.width, product.height, product.mainTexture.width, effect.width, effect.height));
    }

    [Fact]
    public void GoodsWithoutCasesOrPictureKeepTheThumbnailAndNoRendering()
    {
        Run("product " + Json("{\"goods_commonid\":\"9\",\"goods_url\":\"u\",\"goods_image\":\"bad\"}") + " WindowID_Main true");
        Assert.Same(Global.Thumbnail, Get<UITexture>("Product_Texture").mainTexture);
        Assert.Null(Get<UITexture>("Effect_Texture"));
        Assert.Equal("暂无实景", Text("Effect_Label"));
    }

    [Fact]
    public void QrCodeDecodesToTheGoodsUrl()
    {
        Run("product " + Cases + " WindowID_Main true");
        Texture2D qr = (Texture2D)Get<UITexture>("QR_Texture").mainTexture;
        byte[] rgba = qr.GetPixels32().SelectMany(c => new[] { c.r, c.g, c.b, c.a }).ToArray();
        LuminanceSource source = new RGBLuminanceSource(rgba, qr.width, qr.height, RGBLuminanceSource.BitmapFormat.RGBA32);
        Assert.Equal("https://mall.example/goods/101", new BarcodeReaderGeneric().Decode(source).Text);
    }

    [Fact]
    public void CollectingAndRemovingRefreshesTheParentWindow()
    {
        Run("open WindowID_ProductCenter", "product " + Cases + " WindowID_Main true", "click Collect_Toggle");
        Assert.Equal(("已收藏", "1"), (Text("Collect_Label"), Text("Favorite_Label")));
        Run("product " + Cases + " WindowID_Main false", "click Collect_Toggle");
        UILabel centre = GameUtility.FindChild(WindowProductCenter.Instance.transform, "Favorite_Label").GetComponent<UILabel>();
        Assert.Equal(("点击收藏", "0", "1"), (Text("Collect_Label"), centre.text, Text("Favorite_Label")));
    }

    [Theory]
    [InlineData("/favorite")]
    [InlineData("/favorite/add")]
    public void FailedFavouriteRequestsLeaveTheLabel(string down)
    {
        Server.Down.Add(down);
        Run("product " + Cases + " WindowID_Main true", "click Collect_Toggle");
        Assert.Equal(("点击收藏", ""), (Text("Collect_Label"), Text("Favorite_Label")));
        Assert.Equal("操作失败，请稍后再试", Get<UILabel>("Toast_Label")?.text);
        Run("frame 2");
        Assert.Null(Program.Find("Toast"));
    }

    [Fact]
    public void SharesToWeChatOnceThePanelHasSlidOut()
    {
        Run("mobile", "product " + Cases + " WindowID_Main true", "click Share_Button");
        Assert.Equal(0, Get<Transform>("SharePage").localPosition.y);
        Run("click WeChatFriendButton");
        Assert.Equal((-400f, false), (Get<Transform>("SharePage").localPosition.y, Output.Contains("share to")));
        Run("frame 0.3");
        Assert.Contains("share to WeChatSession: 滨江体验店 | " + Sofa + Configuration.ServerUrl + "/image/p1_240.png", Output);
        Assert.Null(Program.Find("ShareBg_Button"));
    }

    [Fact]
    public void ShareIsHiddenOffMobileAndTitledWithTheDefaultWhenTheStoreFails()
    {
        Run("product " + Cases + " WindowID_Main true");
        Assert.Null(Program.Find("Share_Button"));
        Server.Down.Add("/store");
        Run("click Back_Button", "mobile", "product " + Cases + " WindowID_Main true", "click Share_Button", "click QQ_Button", "frame 0.3");
        Assert.Contains("share to QQ: 体验店 | " + Sofa, Output);
    }

    [Fact]
    public void MallBackFullViewDisplayAndLogout()
    {
        Run("product " + Cases + " WindowID_Main true", "click Mall_Button", "click Product_Texture", "click Effect_Texture");
        Assert.Contains("OpenURL https://mall.example/goods/101", Output);
        Assert.NotNull(Program.Find("WindowID_FullView"));
        Assert.NotNull(Program.Find("WindowID_Display"));
        Run("click Back_Button");
        Assert.Null(Program.Find("WindowID_Product"));
        Assert.DoesNotContain(ModelManager.onLogoutEvent.GetInvocationList(), d => d.Target is WindowProduct);
        Run("product " + Cases + " WindowID_Main true", "logout");
        Assert.Null(Program.Find("WindowID_Product"));
    }
}
