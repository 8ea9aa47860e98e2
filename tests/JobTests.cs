// One test a job of the scripts, through the example's scene, then the rules the jobs rest on.
using System;
using UnityEngine;
using Xunit;

//The engine stand-in is one world: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts on a fresh Scene, whose
	/// constructor resets the engine's scripts, ground and quit flag.
	/// </summary>
	Scene scene = new Scene();
	
	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);
	}
	
	[Fact]
	public void AntZigzagsForwardOnTheGround () {
		scene.Run("");
		int turns = 0;
		float lastSide = 0f;
		for(int i = 0; i < 600; i++) {
			Vector3 position = scene.ant.transform.position, facing = scene.ant.transform.forward;
			scene.Run("");
			Vector3 heading = scene.ant.transform.forward;
			// The y of the cross product of the old and new facing is the sine of this frame's
			// yaw. A value of 0.00725 is about 0.415 degrees, near 25 degrees a second at 60
			// frames a second, and its sign gives the side.
			float side = Vector3.Cross(facing, heading).y;
			Assert.InRange(Math.Abs(side), 0.0072f, 0.0073f);
			// The first pass always counts, since Math.Sign of the starting 0 is 0.
			if(Math.Sign(side) != Math.Sign(lastSide))
				turns++;
			lastSide = side;
			// The ant moves 10/60 per frame along its new facing, that is 10 units a second.
			Near(position + heading * (10f / 60f), scene.ant.transform.position);
		}
		//Each turn lasts at most turnRandomTime
		Assert.InRange(turns, 4, 600);
	}
	
	[Theory]
	[InlineData(0f, 1f, 0f)]
	[InlineData(0.3f, 1f, -0.2f)]
	public void AntBodyTakesTheGroundsUp (float x, float y, float z) {
		Vector3 normal = new Vector3(x, y, z).normalized;
		scene.Run("30;ground=" + x + "," + y + "," + z);
		Transform body = scene.ant.antRotateParent;
		Near(normal, body.up);
		// The expected body forward is the ant's backward direction, carried onto the tilted
		// ground and projected into its plane; on flat ground it is the ant's facing reversed and
		// flattened.
		Vector3 heading = Quaternion.FromToRotation(Vector3.up, normal) * -scene.ant.transform.forward;
		Near((heading - normal * Vector3.Dot(heading, normal)).normalized, body.forward);
	}
	
	[Fact]
	public void TextureOffsetGrowsWithoutWrap () {
		scene.texture.ySpeed = 0.5f;
		scene.Run("600");
		Vector2 offset = scene.texture.renderer.material.GetTextureOffset("_MainTex");
		// 600 frames of 1/60 s make 10 s, so an offset of 10 means an x speed of 1 a second, and a
		// ySpeed of 0.5 gives 5; neither wraps back into 0 to 1.
		Assert.Equal(10f, offset.x, 2);
		Assert.Equal(5f, offset.y, 2);
	}
	
	[Fact]
	public void PlayerFallsThenWalksInItsFacing () {
		scene.player.transform.position = new Vector3(0f, 5f, 0f);
		scene.Run("3;Mouse X=1");
		// Three frames of Mouse X turn the player toward +x. The 123 frames in all let it fall
		// from y 5 and stand still with the walk volume at 0.
		scene.Run("120");
		Assert.Equal(0f, scene.player.transform.position.y, 3);
		Assert.Equal(0f, scene.player.audio.volume, 3);
		scene.Run("300;Vertical=1");
		Vector3 position = scene.player.transform.position;
		Assert.InRange(position.x, 15f, 25f);
		Assert.Equal(0f, position.z, 1);
		Assert.InRange(scene.player.audio.volume, 0.99f, 1f);
		scene.Run("600");
		Assert.Equal(0f, scene.player.audio.volume, 2);
	}
	
	[Fact]
	public void WalkAxesAreClampedToOne () {
		scene.Run("60;Vertical=5;Horizontal=-5");
		Vector3 clamped = scene.player.transform.position;
		// With both axes clamped to a size of 1, the strafe covers a fifth of the forward
		// distance, so x/z is -0.2.
		Assert.Equal(-0.2f, clamped.x / clamped.z, 3);
		scene = new Scene();
		scene.Run("60;Vertical=1;Horizontal=-1");
		Near(scene.player.transform.position, clamped);
	}
	
	[Theory]
	[InlineData(1f)]
	[InlineData(-1f)]
	public void CameraTiltIsHeldAtMaxYLook (float mouseY) {
		scene.Run("10;Mouse Y=" + mouseY);
		scene.Run("120");
		// Either way the tilt stops at 80 degrees, so forward.y is about ±0.985.
		Assert.Equal(mouseY * Mathf.Sin(80f * Mathf.Deg2Rad), scene.playerCamera.transform.forward.y, 3);
	}
	
	[Fact]
	public void HeadJawAndAntennaFollowTheTurnThenSettle () {
		scene.Run("10;Mouse X=0.2");
		Assert.InRange((scene.player.headSwivel.localRotation * Vector3.forward).x, 0.05f, 1f);
		Assert.InRange(scene.player.jawTransform.localPosition.x, 0.01f, 1f);
		Assert.InRange(scene.player.antenaTransform.localPosition.x, 0.01f, 1f);
		scene.Run("300");
		Near(Vector3.forward, scene.player.headSwivel.localRotation * Vector3.forward);
		Near(Vector3.zero, scene.player.jawTransform.localPosition);
	}
	
	[Fact]
	public void CameraBobsOnTheGroundWithAGraceOffIt () {
		Transform view = scene.playerCamera.transform;
		scene.Run("60;Vertical=1");
		float bob = view.localPosition.y;
		Assert.Equal(-bob / 2f, scene.player.antenaTransform.localPosition.y, 4);
		scene.player.transform.position = new Vector3(0f, 50f, 0f);
		scene.Run("10;Vertical=1");
		// Off the ground, the bob still changes during the first ten frames, then holds.
		Assert.NotEqual(bob, view.localPosition.y);
		scene.Run("10;Vertical=1");
		bob = view.localPosition.y;
		scene.Run("10;Vertical=1");
		Assert.Equal(bob, view.localPosition.y);
	}
	
	[Fact]
	public void PauseOpensAndClosesTheMenu () {
		Assert.DoesNotContain("menu:", scene.Run(""));
		Assert.True(Screen.lockCursor);
		Assert.Contains("menu: Audio Volume 0.75 FOV 60.00 Look Sensitivity 0.50 [Quit]", scene.Run("Pause;60;Vertical=1;Mouse X=1;Mouse Y=1"));
		Assert.False(Screen.lockCursor);
		//The menu takes no walk or look
		Near(Vector3.zero, scene.player.transform.position);
		Near(Vector3.forward, scene.playerCamera.transform.forward);
		Assert.DoesNotContain("menu:", scene.Run("Pause"));
		Assert.True(Screen.lockCursor);
	}
	
	[Fact]
	public void SlidersSetVolumeFovAndSensitivity () {
		scene.Run("Pause;click=10,10");
		Assert.Equal(0.75f, AudioListener.volume);
		scene.Run("click=400,250");
		Assert.Equal(0.5f, AudioListener.volume, 3);
		scene.Run("click=345,300");
		Assert.Equal(60f, scene.playerCamera.fieldOfView);
		scene.Run("click=400,370");
		Assert.Equal(84.75f, scene.playerCamera.fieldOfView, 2);
		Assert.Equal(84.75f, scene.sky.camera.fieldOfView, 2);
		scene.Run("Pause;Mouse X=0.1");
		scene.Run("120");
		// The expected yaw is 0.1 × 60 × 2.505 = 15.03 degrees, whose sine is about 0.259.
		Assert.Equal(Mathf.Sin(0.1f * 60f * 2.505f * Mathf.Deg2Rad), scene.player.transform.forward.x, 3);
	}
	
	[Fact]
	public void QuitEndsTheGameAndCreditOpensTheChannel () {
		scene.Run("Pause;click=400,520");
		Assert.EndsWith("/SampleTutorials", Application.openedURL);
		Assert.False(Application.quit);
		scene.Run("click=400,410");
		Assert.True(Application.quit);
		float time = Time.time;
		// Program's frame loop checks Application.quit, so a quit scene runs no frames and
		// Time.time stays put.
		scene.Run("60");
		Assert.Equal(time, Time.time);
	}
	
	[Fact]
	public void SkyCameraTakesTheViewsRotationOnly () {
		scene.Run("30;Vertical=1;Mouse X=0.1;Mouse Y=0.1");
		Transform sky = scene.sky.transform, view = scene.playerCamera.transform;
		Near(view.forward, sky.forward);
		Near(view.up, sky.up);
		// The sky camera copies the view's rotation but stays at the origin, while the view has
		// walked away.
		Near(Vector3.zero, sky.position);
		Assert.InRange(view.position.magnitude, 0.1f, 100f);
	}
}
