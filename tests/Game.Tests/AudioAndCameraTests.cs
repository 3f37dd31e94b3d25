/*
 * Runs the game in process and checks two components frame by frame: the audio manager hands a
 * preloaded clip to its source, and the ad camera turns about a detached target only while its
 * touch pad is held.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[Collection("InProcess")]
public class AudioAndCameraTests
{
    [Fact]
    public void PlayGivesTheSourceTheNamedClip()
    {
        InProcess.Start();
        AudioManager.PreLoad("win", "lost");
        AudioManager.Play("lost");
        AudioSource source = InProcess.Find<AudioManager>().GetComponent<AudioSource>();
        // Placeholder clips are named by their load path, so this name shows the clip came from
        // Audios/lost.
        Assert.Equal("Audios/lost", source.clip.name);
        Assert.True(source.isPlaying);
    }

    // Held up, the camera turns about its target every step; released, it stays where it is.
    [Fact]
    public void AdCameraTurnsWhileThePadIsHeldAndStopsOnRelease()
    {
        AdCamera camera = new GameObject("AdCamera").AddComponent<AdCamera>();
        camera.target.transform.SetParent(null);
        camera.transform.position = new Vector3(0, 0, -10);
        InProcess.Frames(1);
        camera.touchPad.OnPointerDown(new PointerEventData { position = Vector2.zero });
        camera.touchPad.OnDrag(new PointerEventData { position = new Vector2(0, 100) });
        InProcess.Frames(30);
        float turned = camera.transform.localEulerAngles.y;
        InProcess.Frames(30);
        Assert.InRange(camera.transform.localEulerAngles.y - turned, 4.5f, 5.5f);
        camera.touchPad.OnPointerUp(new PointerEventData());
        turned = camera.transform.localEulerAngles.y;
        InProcess.Frames(30);
        // With the pad released the angle must not change at all, so exact equality is asserted.
        Assert.Equal(turned, camera.transform.localEulerAngles.y);
        Object.Destroy(camera.target);
        Object.Destroy(camera.gameObject);
        InProcess.Frames(1);
    }
}
