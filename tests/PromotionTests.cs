/*
 * Checks that XmlImage shows the promotion pictures LoadXmlImage reads from a list file, that it
 * opens the store link, and that it hides when offline or when the list, a picture or an id is
 * missing. Load builds a scene whose LoadAdsApp object points TestConnect and LoadXmlImage at the
 * same file and gives them 0.1 s to load. Image then adds an XmlImage, either the first or the end
 * one.
 */
using UnityEngine;
using Xunit;

public class PromotionTests {
    LoadXmlImage Load(string list) {
        Play.NewScene();
        GameObject ads = Play.Make("LoadAdsApp", 0, 0);
        ads.AddComponent<TestConnect>().url = Play.Url(list);
        LoadXmlImage load = ads.AddComponent<LoadXmlImage>();
        load.url = Play.Url(list);
        Play.Run(0.1f);
        return load;
    }

    static GameObject Image(bool isFirst) {
        GameObject go = Play.Make("XmlImage", 0, 0, true);
        // The object stays inactive while isFirst and myXmlImage are set, so the component sees
        // both once it is switched on.
        go.SetActive(false);
        XmlImage image = go.AddComponent<XmlImage>();
        image.isFirst = isFirst;
        image.myXmlImage = go.AddComponent<SpriteRenderer>();
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void PromotionImageShowsAndItsLinkOpensTheStore() {
        LoadXmlImage load = Load("stubs/promotion/apps.xml");
        GameObject first = Image(true), end = Image(false);
        Assert.True(first.activeSelf && end.activeSelf);
        Assert.Same(load.mySprite, first.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(load.mySpriteEnd, end.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(1, load.mySprite.texture.width);

        // gotoLink is expected to open the store page for the end entry and remove the end image
        // by the next frame.
        end.SendMessage("gotoLink", SendMessageOptions.DontRequireReceiver);
        Host.Frame(Play.Step);
        Assert.True(end == null);
        Assert.Equal("market://details?id=com.example.end", Application.openedURL);
    }

    [Fact]
    public void PromotionImageHidesWhenOfflineUnconnectedOrMissingItsImageOrId() {
        Load("stubs/promotion/apps.xml");
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.False(Image(true).activeSelf);

        LoadXmlImage unread = Load("stubs/promotion/missing.xml");
        Assert.False(unread.GetComponent<TestConnect>().Connected);
        Assert.True(unread.mySprite == null);
        Assert.False(Image(true).activeSelf);

        // partial.xml connects but yields only the end picture and no end id, so neither image is
        // expected to show.
        LoadXmlImage partial = Load("tests/partial.xml");
        Assert.True(partial.GetComponent<TestConnect>().Connected);
        Assert.True(partial.mySprite == null);
        Assert.True(partial.mySpriteEnd != null);
        Assert.Null(partial.GooglePlayIdEnd);
        Assert.False(Image(true).activeSelf);
        Assert.False(Image(false).activeSelf);
    }
}
