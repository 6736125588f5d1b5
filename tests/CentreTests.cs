using com.sytelor;
using UnityEngine;
using Xunit;

public class CentreTests : Scene
{
    private static readonly string Sofas = Cases.Replace("goods_cases", "class");

    [Fact]
    public void CategoryToggleShowsTheClassAndReportsOneClick()
    {
        Run("category Category_Toggle " + Sofas + " 1", "rclick Category_Toggle");
        UILabel name = Get<UILabel>("Name_Label");
        Assert.Equal(("沙发 Sofa\ns", 179, -10f, true), (name.text, name.width, name.transform.localPosition.x, Program.Find("Popup_Sprite") != null));
        Run("click Category_Toggle", "click Category_Toggle");
        Assert.Equal(128, Get<UISprite>("Border_Sprite").color.g);
        Assert.Equal(2, Output.Split("category clicked: 沙发 Sofas, level 1").Length);
        Run("category Category_Toggle " + Json("{\"stc_name\":\"布艺沙发\"}") + " 2");
        Assert.Equal(("布艺沙发", 206, 0f, null, 255), (name.text, name.width, name.transform.localPosition.x, Program.Find("Popup_Sprite"), Get<UISprite>("Border_Sprite").color.g));
    }

    [Fact]
    public void CloseButtonReportsClicksUnlessItIsOff()
    {
        Run("category Close_Button " + Sofas + " 1", "rclick Close_Button", "click Close_Button");
        Assert.Equal("沙发 Sofas", GameUtility.FindChild(Program.Find("Close_Button").transform, "Name_Label").GetComponent<UILabel>().text);
        Assert.Equal(2, Output.Split("close clicked: 沙发 Sofas").Length);
        Run("category Close_Button " + Sofas + " 0", "click Close_Button");
        Assert.Equal((true, false), (Program.Find("Next_Sprite") != null, Get<CategoriesCloseButton>("Close_Button").enabled));
        Assert.Contains("nothing to touch: Close_Button", Output);
    }

    [Fact]
    public void PinchZoomsThePictureAndDragScrollsIt()
    {
        Run("open WindowID_FullView", "pinch 0 0 100 0 -25 0 25 0", "press Picture_Texture", "drag Picture_Texture 30 40");
        UITexture picture = Get<UITexture>("Picture_Texture");
        UIPanel panel = Get<UIPanel>("Picture_ScrollView");
        Assert.Equal((908, 681, 30f, 40f, -30f), (picture.width, picture.height, panel.transform.localPosition.x, panel.transform.localPosition.y, panel.clipOffset.x));
        Input.touches = [new Touch(), new Touch()];
        Run("drag Picture_Texture 30 40");
        Assert.Equal(30f, panel.transform.localPosition.x);
    }

    [Theory]
    [InlineData(1000, 1000, 250, -260, UIScrollView.Movement.Unrestricted, 200, -200)]
    [InlineData(1000, 500, 10, 10, UIScrollView.Movement.Horizontal, 10, 0)]
    [InlineData(500, 1000, 10, 10, UIScrollView.Movement.Vertical, 0, 10)]
    [InlineData(500, 500, 10, 10, UIScrollView.Movement.Horizontal, 0, 0)]
    [InlineData(30, 30, 0, 0, UIScrollView.Movement.Horizontal, 0, 0)]
    [InlineData(2500, 2500, 0, 0, UIScrollView.Movement.Unrestricted, 0, 0)]
    public void ZoomKeepsThePanelInsideThePicture(int width, int height, float x, float y, UIScrollView.Movement movement, float endX, float endY)
    {
        Run("open WindowID_FullView");
        UITexture picture = Get<UITexture>("Picture_Texture");
        UIPanel panel = Get<UIPanel>("Picture_ScrollView");
        (picture.width, picture.height, panel.transform.localPosition, panel.clipOffset) = (width, height, new Vector3(x, y), new Vector2(-x, -y));
        Run("pinch 0 0 100 0 0 0 0 0");
        Assert.Equal((movement, endX, endY, -endX), (Get<UIScrollView>("Picture_ScrollView").movement, panel.transform.localPosition.x, panel.transform.localPosition.y, panel.clipOffset.x));
        Assert.Equal(System.Math.Clamp(width, 50, 2000), picture.width);
    }

    [Fact]
    public void AudioPlaysOnlyWhileEnabled()
    {
        Run("audio play Theme");
        AudioSource source = AudioManager.Instance.GetComponent<AudioSource>();
        Assert.Equal(("Theme", true, false), (source.clip.name, source.loop, source.isPlaying));
        Run("audio enable");
        Assert.True(source.isPlaying);
        Run("audio disable");
        Assert.False(source.isPlaying);
        Run("audio stop");
        Assert.Null(source.clip);
        Assert.NotNull(AudioManager.Instance.GetComponent<AudioListener>());
    }
}
