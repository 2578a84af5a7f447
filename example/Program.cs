/*
 * Builds one scene from the game's scripts and sets their fields in code. It then steps the scene
 * through 1/60 s frames and changes shared state between runs, printing what each watched object
 * shows after every step. Add creates and parents components, and Run turns seconds into a whole
 * number of Engine.Frame calls. Print reads back the arrow, cloud, stars, trails, buttons, camera
 * and banner. The two events at the end are raised and printed with no frame in between, so their
 * handlers' effects show directly.
 */
using System;
using Pribetor.UtilityBelt.Event;
using Pribetor.UtilityBelt.Native;
using Pribetor.WW;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: one scene built in code, its serialized fields set as a scene file would,
// then frames of 1/60 s.
var motor = Add<HorizontalMotor>("HorizontalMotor");
motor.BackgroundSpeedLevel1 = 0.4f;
motor.BackgroundSpeedLevel5 = 6;
motor.EnginePowerOutput = 2;
motor.CameraZBias = 2;
var time = Add<TimeFlowManager>("TimeFlowManager");
var mana = Add<ManaManager>("ManaManager");
Add<EventManager>("EventManager");
// On IOS the platform test expects the rate button to be deactivated in the first frame, so the
// printout shows the non-Google case.
Add<PlatformManager>("PlatformManager").CurrentPlatform = PlatformManager.Platform.IOS;
// CloudManager.RecycleCloud puts clouds back at this manager's position, which is the spawn point
// named in the later run.
Add<CloudManager>("CloudManager").transform.position = new Vector3(20, 6, 15);

var player = Add<Player>("Player");
player.transform.position = new Vector3(2, 3, 0);
player.gameObject.AddComponent<TiltController>().PlayerTransform = player.transform;
player.gameObject.AddComponent<TiltUserControl1Axis>();
player.gameObject.AddComponent<BoostingTrail>();
// Both particle systems are parented to the player and carry the same tags the BoostingTrail test
// uses.
var boostTrail = Add<ParticleSystem>("BoostTrail", player);
boostTrail.gameObject.tag = "BoostTrail";
var trail = Add<ParticleSystem>("PlayerTrail", player);
trail.gameObject.tag = "PlayerTrail";
var camera = Add<FollowPlayer>("Camera");

var cloud = Add<AutomaticCloud>("Cloud");
cloud.transform.position = new Vector3(-24, 6, 15);
// This is the same call RecycleCloud makes, given here the cloud's own starting point instead of
// the manager's.
cloud.UpdateSpawnPosition(cloud.transform.position);
var stars = Add<Renderer>("Stars");
stars.gameObject.AddComponent<BackgroundScrolling>().BackgroundType = BackgroundScrolling.Background.Stars;

var arrow = Add<RectTransform>("Arrow");
var animator = arrow.gameObject.AddComponent<ArrowAnimator>();
// SetField writes the private fields by reflection and converts the int when the field is an enum;
// the arrow test uses 1 to slide along y.
Engine.SetField(animator, "_2dAxis", 0);
Engine.SetField(animator, "_distance", 30f);
Engine.SetField(animator, "_speed", 2f);
Engine.SetField(animator, "_halfSpeedOnWayBack", true);
var banner = Add<RectTransform>("Banner");
Engine.SetField(banner.gameObject.AddComponent<ForceGuiPosition>(), "_position", new Vector2(0, 120));
var rateButton = Add<DeactivateOnAwakeIfNotGoogle>("RateButton");
var shopButton = Add<Button>("ManaButton");
shopButton.gameObject.AddComponent<DeactivateOnMaxLevel>().Upgrade = Upgrades.Mana;
var price = Add<Text>("Price", shopButton);
var coin = Add<Image>("CoinIcon", shopButton);
var upgradeIcon = Add<Image>("UpgradeIcon", shopButton);

Run(0.5f, "0.5 s of play");
// Boost is switched on while paused; the trail test expects the trails to change only on the first
// unpaused frame, which the following one-frame run gives.
mana.IsBoosting = true;
time.IsPaused = true;
// Moving the banner checks that ForceGuiPosition puts it back at (0, 120) during the next run.
banner.anchoredPosition = new Vector2(300, 0);
Run(0.5f, "boost on, paused, banner moved to (300, 0), 0.5 s");
time.IsPaused = false;
Run(1 / 60f, "resumed, one frame");
// Level 15 is where the DeactivateOnMaxLevel test expects the button to lock.
player.PlayerData.ManaLevel = 15;
Run(1, "mana level 15, 1 s of play; clouds spawn at 20, 6, 15");
// The level is lowered before raising, because the ResetUpgrades handler is expected to restore
// the button at once, without a frame running.
player.PlayerData.ManaLevel = 0;
EventManager.Instance["ResetUpgrades"].Raise();
Print("levels reset and \"ResetUpgrades\" raised");
// The revive test expects the camera to snap to the player's x, here 2, as soon as this event is
// raised.
EventManager.Instance[InGameEvents.ReviveUseAttemptSuccess].Raise();
Print("ReviveUseAttemptSuccess raised, player at x = 2");

// Parenting goes through component.transform, which for a RectTransform is the replacement the
// object now uses; a null parent leaves the object at the root.
T Add<T>(string name, Component parent = null) where T : Component, new() {
    var component = new GameObject(name).AddComponent<T>();
    component.transform.parent = parent?.transform;
    return component;
}

void Run(float seconds, string moment) {
    // Frames are counted by rounding, so 0.5 s gives 30 frames and 1/60 s gives exactly 1, even
    // when the float product lands just under a whole number.
    for (var i = 0; i < Math.Round(seconds * 60); i++)
        Engine.Frame(1 / 60f);
    Print(moment);
}

void Print(string moment) {
    Console.WriteLine($"-- {moment}");
    // The format 0.## keeps at most two decimals and drops trailing zeros, so 30.00 prints as 30.
    Console.WriteLine($"ArrowAnimator: arrow at {arrow.anchoredPosition.x:0.##}, {arrow.anchoredPosition.y:0.##}");
    Console.WriteLine($"AutomaticCloud: cloud at {Format(cloud.transform.position)}");
    Console.WriteLine($"BackgroundScrolling: stars offset {stars.material.mainTextureOffset.x:0.###}, z {stars.transform.position.z:0.###}");
    Console.WriteLine($"BoostingTrail: boost trail {boostTrail.enableEmission}, normal trail {trail.enableEmission}");
    Console.WriteLine($"DeactivateOnAwakeIfNotGoogle: rate button shown {rateButton.gameObject.activeSelf} on {PlatformManager.Instance.CurrentPlatform}");
    Console.WriteLine($"DeactivateOnMaxLevel: interactable {shopButton.interactable}, price shown {price.gameObject.activeSelf}, coin shown {coin.gameObject.activeSelf}, upgrade icon {upgradeIcon.color.r}, {upgradeIcon.color.g}, {upgradeIcon.color.b}");
    Console.WriteLine($"FollowPlayer: camera at {Format(camera.transform.position)}");
    Console.WriteLine($"ForceGuiPosition: banner at {banner.anchoredPosition.x}, {banner.anchoredPosition.y}");
}

// Rounds each axis to two decimals in the same way, so float drift does not show in the printout.
static string Format(Vector3 v) => $"{v.x:0.##}, {v.y:0.##}, {v.z:0.##}";
