/*
 * Drives the example's screen components on objects built by each test, stepping the player frame
 * by frame and checking transforms, camera, UI state and handed-over data. Frames advances time in
 * fixed Scene.FrameTime steps, so turn, spin and drag amounts grow with the frame count.
 * Input.touches set before a step stays in place for every later step until it is replaced.
 * Private ButtonEvent state is read through reflection.
 */
using System;
using PelvaTra.AvatarSdkSamples.Cloud;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The screens and the input that turns, raises and zooms.
/// </summary>
public class ScreenTests : SceneTest
{
    /// <summary>
    /// Each step advances by Scene.FrameTime, so a count here is a duration, and the rotation and
    /// drag expectations below are multiples of it.
    /// </summary>
    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Player.Step(Scene.FrameTime);
    }

    [Fact]
    public void SubmitBodyDateLeavesTheMenuForInputAndChangePoseCounts()
    {
        // The fields are wired by hand with fresh objects, each starting in the opposite state
        // from the one asserted, so every assertion shows a change made by SubmitBodyDate.
        ButtonEvent buttons = new GameObject("Buttons").AddComponent<ButtonEvent>();
        buttons.currentBut = new[] { new GameObject("menu") };
        buttons.otherBut = new[] { new GameObject("input") };
        buttons.otherBut[0].SetActive(false);
        buttons.BodyDnaHolder = new GameObject("BodyDnaHolder");
        buttons.summer = new GameObject("summer").AddComponent<CanvasGroup>();
        buttons.winter = new GameObject("winter").AddComponent<CanvasGroup>();
        buttons.summer.interactable = buttons.winter.interactable = false;
        buttons.cloth1 = new GameObject("cloth1");
        buttons.cloth2 = new GameObject("cloth2");
        buttons.cloth1.SetActive(false);
        buttons.SubmitBodyDate();
        buttons.ChangePose();
        buttons.ChangePose();

        Assert.False(buttons.currentBut[0].activeSelf);
        Assert.True(buttons.otherBut[0].activeSelf);
        Assert.False(buttons.BodyDnaHolder.activeSelf);
        Assert.True(buttons.summer.interactable && buttons.winter.interactable);
        Assert.True(buttons.cloth1.activeSelf && buttons.cloth2.activeSelf);
        // animCount is private, so it is read by reflection; two ChangePose calls on a fresh
        // component leave it at 2.
        Assert.Equal(2, typeof(ButtonEvent).GetField("animCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(buttons));
    }

    [Fact]
    public void OnLongPressTurnsTheFigureOnlyWhileHeld()
    {
        OnLongPress press = new GameObject("Left").AddComponent<OnLongPress>();
        press.human = new GameObject("Male");
        // left() only picks the turn direction; nothing turns until the pointer goes down.
        press.left();
        press.OnPointerDown(null);
        Frames(30);
        // Thirty held frames give 30 degrees; the two-decimal tolerance absorbs float drift from
        // the Euler conversion.
        Assert.Equal(30f, press.human.transform.rotation.eulerAngles.y, 2);

        // Leaving the button stops the turn as releasing it would, so the next 30 frames add
        // nothing.
        press.OnPointerExit(null);
        Frames(30);
        Assert.Equal(30f, press.human.transform.rotation.eulerAngles.y, 2);

        press.Right();
        press.OnPointerDown(null);
        Frames(15);
        press.OnPointerUp(null);
        Frames(15);
        // Right() turns the other way: 15 held frames undo half of the earlier turn, 30 - 15 = 15,
        // and the 15 frames after OnPointerUp add nothing.
        Assert.Equal(15f, press.human.transform.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void TestInputTurnsRaisesAndZooms()
    {
        Camera camera = Camera.main;
        camera.transform.position = new Vector3(0, 1.5f, -3);
        camera.orthographicSize = 1f;
        // TestInput turns its own transform and moves Camera.main, so the camera is first set to
        // height 1.5 and size 1.
        TestInput input = new GameObject("Male").AddComponent<TestInput>();

        // A horizontal drag turns the figure at 30 degrees per pixel per second.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-3, 1) } };
        Frames(1);
        // A drag of -3 pixels in x gives +3 degrees, so the turn runs against the drag direction;
        // the number works out only if a frame lasts 1/30 s.
        Assert.Equal(3f, input.transform.rotation.eulerAngles.y, 3);

        // A vertical drag lowers the camera, no lower than 1.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, 30) } };
        Frames(1);
        // Worked: 30 pixels times 0.07, divided by 30, is 0.07 per frame, so y falls from 1.5 to
        // 1.43.
        Assert.Equal(1.5f - 30 * 0.07f / 30, camera.transform.position.y, 4);
        Frames(30);
        // The same touch stays for 30 more frames, which would carry y to about -0.6 without the
        // floor at 1.
        Assert.Equal(1f, camera.transform.position.y);

        // Spreading two fingers by 50 pixels zooms in by 0.5; the first frame only seeds the distance.
        Touch still = new Touch { phase = TouchPhase.Stationary, position = new Vector2(0, 0) };
        Input.touches = new[] { still, new Touch { phase = TouchPhase.Moved, position = new Vector2(100, 0) } };
        Frames(1);
        Assert.Equal(1f, camera.orthographicSize);
        Input.touches = new[] { still, new Touch { phase = TouchPhase.Moved, position = new Vector2(150, 0) } };
        Frames(1);
        // The fingers go from 100 to 150 pixels apart, 50 more, and the size drops from 1 to 0.5,
        // which is 0.01 per pixel.
        Assert.Equal(0.5f, camera.orthographicSize, 4);
    }

    [Fact]
    public void UILoadSpinsTheSpinner()
    {
        UILoad load = new GameObject("Loading").AddComponent<UILoad>();
        load.Load = new GameObject("Spinner").transform;
        Frames(15);

        // Unity reports Euler angles in the range 0 to 360, so 270 after 15 frames also matches a
        // turn of 90 degrees backwards.
        Assert.Equal(270f, load.Load.localRotation.eulerAngles.z, 2);
    }

    [Fact]
    public void LoadNextSceneShowsTheProgress()
    {
        LoadNextScene loader = new GameObject("Loader").AddComponent<LoadNextScene>();
        loader.mProgressBar = new GameObject("Progress").AddComponent<Slider>();
        Frames(1);

        // A single frame is enough for the bar to show full progress.
        Assert.Equal(1f, loader.mProgressBar.value);
    }

    [Fact]
    public void ImageItemShowsARescaledPreviewAndHandsOverThePhoto()
    {
        byte[] photo = Convert.FromBase64String(Photo400x300);
        GameObject item = new GameObject("ImageItem");
        Image image = item.AddComponent<Image>();
        // The image starts fully transparent, so the alpha check shows that showing the preview
        // makes it opaque.
        image.color = new Color(1, 1, 1, 0);
        ImageItem imageItem = item.AddComponent<ImageItem>();
        imageItem.image = image;
        imageItem.photoAsset = new TextAsset(photo);
        byte[] selected = null;
        imageItem.imageSelectedHandler = bytes => selected = bytes;
        // Scene.Run keeps running frames while a coroutine is waiting, so the preview is already
        // in place before the click.
        Scene.Run();
        imageItem.OnPointerClick(null);

        // The preview sprite is expected to be 200 by 150 pixels.
        Assert.Equal(200, image.overrideSprite.rect.width);
        Assert.Equal(150, image.overrideSprite.rect.height);
        Assert.Equal(1f, image.color.a);
        // Assert.Same requires the handler to receive the photo array object itself, not equal
        // bytes held in another array.
        Assert.Same(photo, selected);
    }

    /// <summary>
    /// Base64 image data, decoded in the test above into the photo bytes.
    /// </summary>
    private const string Photo400x300 = "iVBORw0KGgoAAAANSUhEUgAAAZAAAAEsCAYAAADtt+XCAAADbElEQVR42u3VIQEAAAjAMJKQk4i0ggwY1MQK3DyyegDgKkQAwEAAMBAADAQAAwEAAwHAQAAwEAAMBAADAQADAcBAADAQAAwEAAMBAAMBwEAAMBAADAQAAwEAAwHAQAAwEAAMBAADAQADAcBAADAQAAwEAAMBAAMBwEAAMBAADAQAAwEAAwHAQAAwEAAMBAAMBAADAcBAADAQAAwEAAwEAAMBwEAAMBAADAQADAQAAwHAQAAwEAAMBAAMBAADAcBAADAQAAwEAAwEAAMBwEAAMBAADAQADAQAAwHAQAAwEAAMBAAMBAADAcBAADAQAAxEBAAMBAADAcBAADAQADAQAAwEAAMBwEAAMBAAMBAADAQAAwHAQAAwEAAwEAAMBAADAcBAADAQADAQAAwEAAMBwEAAMBAAMBAADAQAAwHAQAAwEAAwEAAMBAADAcBAADAQADAQAAwEAAMBwEAAwEAAMBAADAQAAwHAQADAQAAwEAAMBAADAcBAAMBAADAQAAwEAAMBwEAAwEAAMBAADAQAAwHAQADAQAAwEAAMBAADAcBAAMBAADAQAAwEAAMBwEAAwEAAMBAADAQAAwHAQEQAwEAAMBAADAQAAwEAAwHAQAAwEAAMBAADAQADAcBAADAQAAwEAAMBAAMBwEAAMBAADAQAAwEAAwHAQAAwEAAMBAADAQADAcBAADAQAAwEAAMBAAMBwEAAMBAADAQAAwEAAwHAQAAwEAAMBAAMBAADAcBAADAQAAwEAAwEAAMBwEAAMBAADAQADAQAAwHAQAAwEAAMBAAMBAADAcBAADAQAAwEAAwEAAMBwEAAMBAADAQADAQAAwHAQAAwEAAMBAAMBAADAcBAADAQAAxECAAMBAADAcBAADAQADAQAAwEAAMBwEAAMBAAMBAADAQAAwHAQAAwEAAwEAAMBAADAcBAADAQADAQAAwEAAMBwEAAMBAAMBAADAQAAwHAQAAwEAAwEAAMBAADAcBAADAQADAQAAwEAAMBwEAAMBARADAQAAwEAAMBwEAAwEAAMBAADAQAAwHAQADAQAAwEAAMBAADAcBAAMBAADAQAAwEAAMBwEAAwEAAMBAADAQAAwHAQADAQAAwEAAMBAADAcBAAMBAADAQAAwEAAMBwEAAwEAAMBAADAQAAwEAAwHAQAD4tGBzCq1rfBf3AAAAAElFTkSuQmCC";
}
