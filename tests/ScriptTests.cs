/*
 * Checks the game's scripts one at a time, each in a fresh scene stepped in quarter-second frames.
 * The constructor empties Engine's static state, Add creates and parents components, SetField
 * fills private fields, and Run calls Engine.Frame. A behaviour's first frame runs its Awake,
 * Start and Update. Between runs the tests change singletons or raise events, then assert
 * positions, flags and colours.
 */
using Pribetor.UtilityBelt.Event;
using Pribetor.UtilityBelt.Native;
using Pribetor.WW;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScriptTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so this clears the objects and Awake/Start
    /// bookkeeping left by the previous test; otherwise FindObjectOfType could return another
    /// test's singleton.
    /// </summary>
    public ScriptTests() {
        Engine.Clear();
    }

    private static T Add<T>(string name, Component parent = null) where T : Component, new() {
        var component = new GameObject(name).AddComponent<T>();
        component.transform.parent = parent?.transform;
        return component;
    }

    /// <summary>
    /// Quarter-second frames keep the expected numbers exact in float: a speed of 4 moves exactly 1
    /// per frame.
    /// </summary>
    private static void Run(int frames) {
        for (var i = 0; i < frames; i++)
            Engine.Frame(0.25f);
    }

    [Fact]
    public void ArrowAnimatorSlidesAlongYAndBackAtHalfSpeed() {
        var rect = Add<RectTransform>("Arrow");
        rect.anchoredPosition = new Vector2(5, 1);
        var arrow = rect.gameObject.AddComponent<ArrowAnimator>();
        // The value 1 makes the arrow slide along y; SetField converts it when the field is an
        // enum.
        Engine.SetField(arrow, "_2dAxis", 1);
        Engine.SetField(arrow, "_distance", 10f);
        Engine.SetField(arrow, "_speed", 2f);
        Engine.SetField(arrow, "_halfSpeedOnWayBack", true);

        // Two frames reach the far end, y 1 + 10 = 11. At half speed on the way back, two frames
        // cover only half the way, to 6, and two more return to 1.
        Run(2);
        Assert.Equal(new Vector2(5, 11), rect.anchoredPosition);
        Run(2);
        Assert.Equal(new Vector2(5, 6), rect.anchoredPosition);
        Run(2);
        Assert.Equal(new Vector2(5, 1), rect.anchoredPosition);
    }

    [Theory]
    [InlineData(CloudManager.CloudDistance.Front, 5f)]
    [InlineData(CloudManager.CloudDistance.Mid, 4f)]
    [InlineData(CloudManager.CloudDistance.Back, 3f)]
    public void AutomaticCloudDriftsLeftAtItsLayersSpeed(CloudManager.CloudDistance distance, float speed) {
        var motor = Add<HorizontalMotor>("Motor");
        // Front, Mid and Back are expected to use levels 5, 4 and 3, so each cloud drifts speed ×
        // 2 × 0.25. For example, Front moves 5 × 0.5 = 2.5 left.
        motor.BackgroundSpeedLevel3 = 3;
        motor.BackgroundSpeedLevel4 = 4;
        motor.BackgroundSpeedLevel5 = 5;
        var cloud = Add<AutomaticCloud>("Cloud");
        cloud.CurrentCloudDistance = distance;

        Run(2);
        Assert.Equal(new Vector3(-speed / 2, 0, 0), cloud.transform.position);
    }

    [Fact]
    public void AutomaticCloudPastMinus30GoesBackWhereCloudsSpawn() {
        Add<HorizontalMotor>("Motor").BackgroundSpeedLevel5 = 4;
        Add<CloudManager>("Clouds").transform.position = new Vector3(20, 5, 10);
        var cloud = Add<AutomaticCloud>("Cloud");
        // Just past -30, the first frame is expected to put the cloud at CloudManager's position
        // (20, 5, 10), and the second to move it 4 × 0.25 = 1 left.
        cloud.transform.position = new Vector3(-30.5f, 0, 0);

        Run(1);
        Assert.Equal(new Vector3(20, 5, 10), cloud.transform.position);
        Run(1);
        Assert.Equal(new Vector3(19, 5, 10), cloud.transform.position);
    }

    [Fact]
    public void CloudAndFollowerStandStillWhilePaused() {
        var motor = Add<HorizontalMotor>("Motor");
        motor.BackgroundSpeedLevel5 = 4;
        motor.EnginePowerOutput = 2;
        // While paused, neither the cloud past -30 nor the follower is expected to move, and the
        // cloud is not sent back to spawn either.
        Add<TimeFlowManager>("Time").IsPaused = true;
        var cloud = Add<AutomaticCloud>("Cloud");
        cloud.transform.position = new Vector3(-31, 0, 0);
        var follower = Add<FollowPlayer>("Camera");
        follower.transform.position = new Vector3(3, 0, 0);

        Run(2);
        Assert.Equal(new Vector3(-31, 0, 0), cloud.transform.position);
        Assert.Equal(new Vector3(3, 0, 0), follower.transform.position);
    }

    [Fact]
    public void BackgroundScrollingKeepsItsOffsetWithinZeroToOneAndShiftsZ() {
        var motor = Add<HorizontalMotor>("Motor");
        motor.BackgroundSpeedLevel2 = 0.5f;
        motor.EnginePowerOutput = 1.5f;
        motor.CameraZBias = 100;
        var background = Add<Renderer>("Landscape").gameObject.AddComponent<BackgroundScrolling>();
        background.BackgroundType = BackgroundScrolling.Background.Landscape;

        // The offset grows 0.5 × 1.5 × 0.25 = 0.1875 per frame. Five frames give 0.9375, and the
        // sixth gives 1.125, which wraps to 0.125.
        Run(5);
        Assert.Equal(new Vector2(0.9375f, 0), background.renderer.material.mainTextureOffset);
        Run(1);
        Assert.Equal(new Vector2(0.125f, 0), background.renderer.material.mainTextureOffset);
        // z is compared to four decimals because float steps need not land exactly on -0.6.
        Assert.Equal(-0.6f, background.transform.position.z, 4);
    }

    [Fact]
    public void BoostingTrailSwitchesOnTheFirstUnpausedFrame() {
        var boost = Add<ParticleSystem>("Boost");
        boost.gameObject.tag = "BoostTrail";
        // The trails carry the tags but are not parented to the BoostingTrail object.
        var trail = Add<ParticleSystem>("Trail");
        trail.gameObject.tag = "PlayerTrail";
        Add<BoostingTrail>("Player");
        var time = Add<TimeFlowManager>("Time");
        var mana = Add<ManaManager>("Mana");

        Run(1);
        Assert.True(trail.enableEmission && !boost.enableEmission);
        // Boost turns on while paused; the trails are expected to stay as they are until a frame
        // runs unpaused.
        mana.IsBoosting = true;
        time.IsPaused = true;
        Run(1);
        Assert.True(trail.enableEmission && !boost.enableEmission);
        time.IsPaused = false;
        Run(1);
        Assert.True(boost.enableEmission && !trail.enableEmission);
    }

    [Theory]
    [InlineData(PlatformManager.Platform.AndroidGoogle, true)]
    [InlineData(PlatformManager.Platform.IOS, false)]
    public void DeactivateOnAwakeIfNotGoogleHidesItsObjectOffGoogle(PlatformManager.Platform platform, bool shown) {
        // AndroidGoogle keeps the button active, and IOS deactivates it within the first frame.
        Add<PlatformManager>("Platform").CurrentPlatform = platform;
        var rateButton = Add<DeactivateOnAwakeIfNotGoogle>("Rate");

        Run(1);
        Assert.Equal(shown, rateButton.gameObject.activeSelf);
    }

    [Fact]
    public void DeactivateOnMaxLevelLocksAtLevel15UntilResetUpgrades() {
        var button = Add<Button>("BoostButton");
        button.gameObject.AddComponent<DeactivateOnMaxLevel>().Upgrade = Upgrades.Boost;
        // Price, coin icon and upgrade icon are children of the button, and they are the objects
        // expected to hide or change colour.
        var price = Add<Text>("Price", button);
        var coin = Add<Image>("CoinIcon", button);
        var icon = Add<Image>("UpgradeIcon", button);
        var data = Add<Player>("Player").PlayerData;

        data.BoostLevel = 14;
        Run(1);
        Assert.True(button.interactable);
        // Level 14 leaves the button usable and 15 locks it, so 15 is the maximum checked here.
        data.BoostLevel = 15;
        Run(1);
        Assert.False(button.interactable || price.gameObject.activeSelf || coin.gameObject.activeSelf);
        Assert.Equal(new Color32(255, 223, 0, 255), icon.color);

        // No frame runs after raising, so the event handler itself must restore the button, show
        // the children again and turn the icon back to white; GameEvent.Raise calls its
        // subscribers at once.
        data.BoostLevel = 0;
        EventManager.Instance["ResetUpgrades"].Raise();
        Assert.True(button.interactable && price.gameObject.activeSelf && coin.gameObject.activeSelf);
        Assert.Equal(new Color32(255, 255, 255, 255), icon.color);
    }

    [Fact]
    public void FollowPlayerAdvancesByEnginePowerOnTheXAxis() {
        // Two frames at power 2 move x from 3 to 3 + 2 × 0.5 = 4, while y and z are expected to
        // end at 0.
        Add<HorizontalMotor>("Motor").EnginePowerOutput = 2;
        var follower = Add<FollowPlayer>("Camera");
        follower.transform.position = new Vector3(3, 4, 5);

        Run(2);
        Assert.Equal(new Vector3(4, 0, 0), follower.transform.position);
    }

    [Fact]
    public void FollowPlayerSnapsToThePlayerOnRevive() {
        var player = Add<Player>("Player");
        player.transform.position = new Vector3(7, 2, 0);
        Add<TiltController>("Tilt").PlayerTransform = player.transform;
        // No HorizontalMotor is added here, so a HorizontalMotor.Instance lookup would create one
        // with all settings at 0.
        var follower = Add<FollowPlayer>("Camera");
        follower.transform.position = new Vector3(30, 0, 0);

        // One frame runs Awake and Start first, so whatever they set up is in place before the
        // event. The camera is then expected at the player's x, 7, with y at 0.
        Run(1);
        EventManager.Instance[InGameEvents.ReviveUseAttemptSuccess].Raise();
        Assert.Equal(new Vector3(7, 0, 0), follower.transform.position);
    }

    [Fact]
    public void ForceGuiPositionPinsAMovedElement() {
        var rect = Add<RectTransform>("Banner");
        // After one frame the element is moved away, and the next frame is expected to pin it back
        // at the position set through SetField.
        Engine.SetField(rect.gameObject.AddComponent<ForceGuiPosition>(), "_position", new Vector2(100, 50));

        Run(1);
        rect.anchoredPosition = new Vector2(0, 0);
        Run(1);
        Assert.Equal(new Vector2(100, 50), rect.anchoredPosition);
    }
}
