/*
 * Plays levels through the bike's on-screen controls and the passenger commands, checking speed,
 * steering, gears, cameras, progress and end windows. Ride starts a level and picks a control
 * type; the control window closes and the bike can move only after that choice. Deliver, from
 * GameTest, walks each passenger through pickup and dropdown.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	static BikeControl Bike { get { return Get<BikeControl>("Bike"); } }

	static void Ride(string control) {
		StartLevel();
		// Forty frames let the control window close after the choice; twenty do not.
		Run("send " + control + " OnPress true", "frames 40");
	}

	[Fact]
	public void DeliveringEveryPassengerWinsTheLevel() {
		StartLevel();
		Deliver(1);
		// With one of three passengers delivered the label shows 2 of 3, so its first number is
		// the next passenger.
		Assert.Equal("Levels:2/3", Label("LevelCount"));
		Deliver(3, 2);
		Assert.Equal("Victory", State);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, PlayerInfo.currentUnlockedLevel);
		Assert.Equal(1, Printed("Analytics screen Victory level 1"));
		Assert.Equal(1, Printed("createBanner BANNER BOTTOM_CENTER"));
		// One interstitial request came at start-up and the second with the victory.
		Assert.Equal(2, Printed("requestInterstital"));
		Assert.False(Get<AudioSource>("Bike").isPlaying || Get<AudioSource>("Main Camera").isPlaying);
		Assert.Equal("sfx_cheering", Get<AudioSource>("WindowVictory(Clone)").clip.name);
		// The first RateMe click only shows a second text; the second records the answer and
		// closes the popup.
		Run("send RateMe OnClick");
		Assert.True(Find("TextTwo").activeSelf);
		Run("send RateMe OnClick", "frames 1");
		Assert.Equal(1, Printed("Analytics event Rate Screen: Yes"));
		Assert.Null(Find("PopUpRateMe(Clone)"));

		Run("send Next OnClick", "frames 5");
		Assert.Equal("ActionPhase", State);
		Assert.Equal("Levels:1/6", Label("LevelCount"));
		Deliver(6);
		Assert.NotNull(Find("WindowEndGame(Clone)"));
		Assert.Null(Find("PopUpRateMe(Clone)"));
		Run("send Menu OnClick", "frames 5");
		Assert.Equal("Initial", State);
		Assert.NotNull(Find("WindowMainMenu(Clone)"));
	}

	[Fact]
	public void TheButtonsRideTheBike() {
		Ride("Buttons");
		Run("send Up OnPress true", "frames 60");
		Assert.InRange(Bike.speed, 14f, 16f);
		// The label is the speed cast to int, so 15.7 reads 15 km/h.
		Assert.Equal((int)Bike.speed + " km/h", Label("Speed"));
		Assert.True(Find("Bike").transform.position.z > 0f);
		Run("send Right OnPress true", "frames 30");
		Assert.InRange(Find("Bike").transform.eulerAngles.y, 1f, 90f);
		Run("send Right OnPress false", "send Up OnPress false");
		Assert.Equal(0f, Bike.accelButtons);
		Assert.Equal(0f, Bike.steerButtons);
	}

	[Fact]
	public void BoostBrakeAndReverse() {
		Ride("Buttons");
		Run("send Boost OnPress true", "frames 1");
		// Boost gives full bike power at once; after sixty frames of Up the torque has become the
		// shift power.
		Assert.Equal(Bike.bikeSetting.bikePower, Bike.curTorque);
		Run("send Up OnPress true", "frames 60");
		Assert.Equal(Bike.bikeSetting.shiftPower, Bike.curTorque);
		// Holding Down steps from gear 1 to gear 0 and then drives backwards: speed stays positive
		// while z goes below zero.
		Run("send Boost OnPress false", "send Down OnPress true", "frames 10");
		Assert.Equal(1, Bike.currentGear);
		Run("frames 60");
		Assert.Equal(0, Bike.currentGear);
		Run("frames 120");
		Assert.True(Bike.speed > 2f);
		Assert.True(Find("Bike").transform.position.z < 0f);
	}

	[Fact]
	public void NothingMovesWhileTheControlWindowIsOpen() {
		StartLevel();
		// With no control chosen the window stays open, so even full accelerator input leaves the
		// speed at 0.
		Bike.accelButtons = 1f;
		Run("frames 60");
		Assert.Equal(0f, Bike.speed);
	}

	[Fact]
	public void ChoosingTiltHidesTheSteeringButtonsAndSteersByTilt() {
		StartLevel();
		Assert.False(Find("Up").activeSelf);
		Run("send Tilt OnPress true", "frames 20");
		Assert.NotNull(Find("WindowControl"));
		Run("frames 20");
		Assert.Null(Find("WindowControl"));
		Assert.True(Find("Up").activeSelf && Find("Camera").activeSelf);
		Assert.False(Find("Left").activeSelf || Find("Right").activeSelf);
		Run("tilt -0.5", "send Up OnPress true", "frames 60");
		// Yaw is read in 0 to 360, so a left turn from 0 lands between 270 and 359.
		Assert.InRange(Find("Bike").transform.eulerAngles.y, 270f, 359f);
	}

	[Fact]
	public void AnotherControlTypeDoesNothing() {
		StartLevel();
		Get<ButtonControlType>("Tilt").buttonType = "other";
		Run("send Tilt OnPress true", "frames 60");
		Assert.NotNull(Find("WindowControl"));
	}

	[Fact]
	public void TheBikeCameraChasesBlursTurnsAndSwitches() {
		Ride("Buttons");
		Run("send Up OnPress true", "send Boost OnPress true", "frames 60");
		Transform cam = Find("Main Camera").transform, bike = Find("Bike").transform;
		Assert.True(cam.position.y > bike.position.y && cam.position.z < bike.position.z);
		// Worked: at speed 150 the field of view is 150/10 + 60 = 75, held between 60 and 90.
		Assert.Equal(Mathf.Clamp(Bike.speed / 10 + 60, 60, 90), Get<Camera>("Main Camera").fieldOfView);
		Assert.True(Get<MotionBlur>("Main Camera").blurAmount > 0.7f);
		Run("send Boost OnPress false", "frames 60");
		Assert.True(Get<MotionBlur>("Main Camera").blurAmount < 0.3f);

		Run("send Up OnPress false", "send Down OnPress true", "frames 300");
		Assert.InRange(cam.eulerAngles.y, 170f, 190f);
		// The C key and the Camera button step through one cycle of fixed views: View1, View2,
		// then on.
		Run("key C");
		Assert.Equal(Find("View1").transform.position, cam.position);
		Run("send Camera OnPress true", "frames 1");
		Assert.Equal(Find("View2").transform.position, cam.position);
		Run("key C");
		Assert.NotEqual(Find("View2").transform.position, cam.position);
	}

	[Fact]
	public void TheSwitchButtonCyclesTheVehicleCameras() {
		StartLevel();
		Transform cam = Find("Main Camera").transform;
		SmoothFollow follow = Get<SmoothFollow>("Main Camera");
		Run("send SwitchCamera OnClick");
		// Index 1 mounts the camera on Vehicle at Mount2 and drops the follow target; the third
		// click wraps to 0 and restores both.
		Assert.Equal(1, Game.GetCurrentCameraIndex());
		Assert.Null(follow.target);
		Assert.Equal("Vehicle", cam.parent.gameObject.name);
		Assert.Equal(Find("Mount2").transform.position, cam.position);
		Run("send SwitchCamera OnClick");
		Assert.Equal(Find("Mount3").transform.position, cam.position);
		Run("send SwitchCamera OnClick");
		Assert.Equal(0, Game.GetCurrentCameraIndex());
		Assert.Equal("CameraTarget", follow.target.gameObject.name);
		Assert.Null(cam.parent);

		Run("send SwitchCamera OnClick");
		// The chosen vehicle view is kept across a level load.
		Game.LoadLevel(1);
		Run("frames 5");
		Assert.Equal("Vehicle", Find("Main Camera").transform.parent.gameObject.name);
	}

	[Fact]
	public void APassengerBoardsAndGetsOff() {
		StartLevel();
		Run("send Person1 setState pickup", "frames 100");
		MovePerson person = Get<MovePerson>("Person1");
		Assert.Equal("inbus", person.getState());
		Assert.Equal("BusGate", person.transform.parent.gameObject.name);
		Assert.Equal(Find("BusGate").transform.position, person.transform.position);
		// Getting off unparents and hides the person, five units along x from the gate.
		Run("send Person1 setState dropdown", "frames 200");
		Assert.Equal("done", person.getState());
		Assert.False(person.gameObject.activeSelf);
		Assert.Null(person.transform.parent);
		Assert.Equal(Find("BusGate").transform.position + new Vector3(5, 0, 0), person.transform.position);
	}
}
