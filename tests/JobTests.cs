/*
 * Covers the remaining scripts one at a time: the wave controller that turns spawners on in turn,
 * the enemy pool, the two dragons, the health bar, the camera's aspect fitting, the scrolling
 * credits and textures, the propeller, shots, timed effects and the saved round flags. Each test
 * builds a small scene, steps the engine by frames or seconds and reads positions, animator flags,
 * drawn GUI rectangles, loaded levels or PlayerPrefs. Timings are bracketed by one run that stops
 * just short of an event and a short run past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests : Scene
{
	[Fact]
	public void WavesTurnTheSpawnersOnInTurnAndTheFlagComesAtFifty()
	{
		var waves = Add<SpawnControler>("ondas");
		waves.timeSpawn = 1;
		waves.spawner = Enumerable.Range(0, 4).Select(i => new GameObject("spawner" + i)).ToArray();
		waves.bandeira = Prefab("bandeira");
		Engine.Run(0.5f);
		// Select is lazy, so this sampling runs only when ToArray enumerates it below. Each step
		// records which spawners are active and then advances 1 s, which gives samples at 0.5,
		// 1.5, 2.5, 3.5 and 4.5 s.
		var seen = Enumerable.Range(0, 5).Select(i =>
		{
			var active = string.Concat(waves.spawner.Select(s => s.activeSelf ? 1 : 0));
			Engine.Run(1);
			return active;
		});
		Assert.Equal(new[] { "1000", "0100", "0010", "1001", "1000" }, seen.ToArray());
		// Score 50 makes the controller place one flag and remove itself within a single frame.
		PlayerController.pontuacao = 50;
		Engine.Frame();
		Assert.Single(All("bandeira"));
		Assert.False(waves.gameObject);
	}

	[Fact]
	public void EnemyPoolLaunchesOneEachRateAfterItsWaitAndWaitsAgainAfterAFullBatch()
	{
		Add<infoGlobal>("infoGlobal");
		var spawner = Add<SpawnInimigo>("spawner", 10);
		spawner.y = -3;
		spawner.rateSpawn = 0.5f;
		spawner.timedospawn = 1;
		spawner.maxSpawnTubes = 2;
		spawner.tubePrefab = Prefab("inimigo");
		int Launched() => spawner.tubes.Count(t => t.activeSelf);
		// The first frame builds a pool of maxSpawnTubes tubes, and a launch shows up as a tube
		// turning active.
		Engine.Frame();
		Assert.Equal(2, spawner.tubes.Count);
		// The first launch falls between 1.4 and 1.6 s, about timedospawn 1 plus rateSpawn 0.5,
		// and the second comes one rate later.
		Engine.Run(1.4f);
		Assert.Equal(0, Launched());
		Engine.Run(0.2f);
		Assert.Equal(1, Launched());
		Assert.Equal((10f, -3f), (spawner.tubes[0].transform.position.x, spawner.tubes[0].transform.position.y));
		Engine.Run(0.5f);
		Assert.Equal(2, Launched());

		// Freeing a tube after the full batch at about 2.1 s starts the wait again, so the
		// relaunch falls between 3.4 and 3.8 s, close to 2.1 + 1 + 0.5 = 3.6.
		spawner.tubes[0].SetActive(false);
		Engine.Run(1.3f);
		Assert.Equal(1, Launched());
		Engine.Run(0.4f);
		Assert.Equal(2, Launched());
	}

	[Fact]
	public void FallingDragonGrowsAndOpensTheCredits()
	{
		Engine.levels = new[] { "creditos", "creditos1" };
		var dragon = Add<morteDragao>("dragao");
		Engine.Run(1);
		// The dragon grows to 1.5 times its size in the first second, and level index -1 below
		// means nothing has opened yet; credits1 then opens between 3.4 and 3.6 s.
		Assert.Equal(1.5f, dragon.transform.localScale.x, 0.001f);
		Engine.Run(2.4f);
		Assert.Equal(-1, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal("creditos1", Application.loadedLevelName);
	}

	[Fact]
	public void StageDragonStopsToSpitFireThenBacksOffToThrowFireballsUntilScoreFive()
	{
		var dragon = Add<dragonControl>("dragao", 8);
		dragon.speed = -4;
		dragon.Anime = dragon.gameObject.AddComponent<Animator>();
		dragon.firePrefab = Prefab("fogo");
		dragon.fogoPrefab = Prefab("bola");
		dragon.rateSpawn = dragon.rateSpawnFogo = 1;
		dragon.minY = Point("minY", 0, -2);
		dragon.maxY = Point("maxY", 0, 2);
		// Moving at -4 from x 8, the dragon stops near 6.92 with its mouth open after spitting two
		// fires at (4.4, -2.43). Two seconds later it has backed off to about 12.5 with its mouth
		// shut.
		Engine.Run(2.5f);
		Assert.Equal(6.92f, dragon.transform.position.x, 0.1f);
		Assert.True(dragon.Anime.GetBool("boca"));
		var fire = All("fogo");
		Assert.Equal(2, fire.Count);
		Assert.Equal((4.4f, -2.43f), (fire[0].transform.position.x, fire[0].transform.position.y));

		Engine.Run(2);
		Assert.Equal(12.5f, dragon.transform.position.x, 0.1f);
		Assert.False(dragon.Anime.GetBool("boca"));
		Engine.Run(2);
		var balls = All("bola");
		Assert.Equal(3, balls.Count);
		Assert.All(balls, b => Assert.True(b.activeSelf && b.transform.position.y >= -2 && b.transform.position.y <= 2));
		Assert.True(dragon.fogoPrefab.activeSelf);
		// Score 5 turns the fireball prefab off, and the next ball thrown is expected to be
		// inactive.
		PlayerController.pontuacao = 5;
		Engine.Run(1);
		Assert.False(dragon.fogoPrefab.activeSelf);
		balls = All("bola");
		Assert.Equal(4, balls.Count);
		Assert.False(balls[3].activeSelf);
	}

	[Fact]
	public void TestDragonBobsAndSpitsFireAtItsHeight()
	{
		var dragon = Add<testeDragon>("dragao", 9, -1);
		dragon.vel = 0.05f;
		dragon.Anime = dragon.gameObject.AddComponent<Animator>();
		dragon.firePrefab = Prefab("fogo");
		dragon.rateSpawn = 0.5f;
		var heights = Enumerable.Range(0, 200).Select(i =>
		{
			Engine.Frame();
			return dragon.transform.position.y;
		}).ToList();
		// Over 200 frames the dragon, starting at y -1, bobs between about -3 and 0, and each fire
		// starts at x 4.4 at a height the dragon has passed through.
		Assert.Equal(-3, heights.Min(), 0.06f);
		Assert.Equal(0, heights.Max(), 0.06f);
		Assert.True(dragon.Anime.GetBool("boca"));
		var fire = All("fogo");
		Assert.Equal(8, fire.Count);
		Assert.Equal(4.4f, fire[0].transform.position.x);
		Assert.Contains(fire[0].transform.position.y, heights);
	}

	[Fact]
	public void HealthStaysWithinItsBoundsAndSizesTheBar()
	{
		var vida = Add<VIDA>("vida");
		Engine.Frame();
		// The widths imply a full value of 100: 150 fills the bar, 50 fills half, and -10 empties
		// it and is stored as 0. A full bar is 1280 / 5.5, about 232.7 wide.
		foreach (var (health, width) in new[] { (150f, 1f), (50f, 0.5f), (-10f, 0f) })
		{
			vida.VidaDoPersonagem = health;
			Engine.Frame();
			Assert.Equal(1280 / 5.5f * width, GUI.draws[0].position.width, 0.01f);
		}
		Assert.Equal(0, vida.VidaDoPersonagem);
	}

	/// <summary>
	/// 1280x960 is 4:3, narrower than 16:9, so the view keeps full width and (4/3)/(16/9) = 0.75 of
	/// the height, centred at y 0.125. 2560x720 is 32:9, so the view takes half the width, centred
	/// at x 0.25.
	/// </summary>
	[Theory]
	[InlineData(1280, 960, 0, 0.125f, 1, 0.75f)]
	[InlineData(2560, 720, 0.25f, 0, 0.5f, 1)]
	public void CameraLetterboxesOrPillarboxesTo16By9(int width, int height, float x, float y, float w, float h)
	{
		(Screen.width, Screen.height) = (width, height);
		var view = Add<Camera>("Main Camera");
		view.gameObject.AddComponent<camera>();
		Engine.Frame();
		Assert.Equal((x, y, w, h), (view.rect.x, view.rect.y, view.rect.width, view.rect.height));
	}

	[Fact]
	public void CreditsScrollAndOpenTheTitleAfterFortySeconds()
	{
		Engine.levels = new[] { "titulo" };
		var credits = Add<Renderer>("creditos");
		credits.gameObject.AddComponent<creditos>().speed = 0.1f;
		// At speed 0.1 the credits texture moves up 0.1 per second, and the title opens between
		// 39.8 and 40.2 s.
		Engine.Run(1);
		Assert.Equal(0.1f, credits.material.GetTextureOffset("_MainTex").y, 0.001f);
		Engine.Run(38.8f);
		Assert.Equal(-1, Application.loadedLevel);
		Engine.Run(0.4f);
		Assert.Equal("titulo", Application.loadedLevelName);
	}

	[Fact]
	public void BackgroundScrollsAndTheVideoWrapsAfterItsLastFrame()
	{
		var background = Add<Renderer>("fundo");
		background.gameObject.AddComponent<moveOffset>().speed = 0.5f;
		var video = Add<Renderer>("video");
		var frames = video.gameObject.AddComponent<VideoPlay>().NovaTextura = Enumerable.Range(0, 101).Select(i => new Texture2D()).ToArray();
		// An offset of 1.01 at speed 0.5 means 2.02 s, or 101 frames of 0.02 s, have passed. With
		// one texture per frame across 101 textures, that is why the video is back at index 0 then
		// and at index 1 one frame later.
		Engine.Frame();
		Assert.Same(frames[1], video.material.mainTexture);
		Engine.Run(2);
		Assert.Equal(1.01f, background.material.GetTextureOffset("_MainTex").x, 0.001f);
		Assert.Same(frames[0], video.material.mainTexture);
		Engine.Frame();
		Assert.Same(frames[1], video.material.mainTexture);
	}

	[Fact]
	public void PropellersSpinFasterAtScoresOneToFour()
	{
		var helice = Add<rotation>("helice");
		helice.helice = true;
		helice.rotationSpeed = -1;
		// Each sample is the turn made over 0.04 s at one score, and the gaps between the expected
		// angles are 2, 2.2, 2.6, 3.0, 3.4 and 3.6 degrees.
		var angles = Enumerable.Range(0, 6).Select(score =>
		{
			PlayerController.pontuacao = score;
			Engine.Run(0.04f);
			return (float)System.Math.Round(helice.transform.eulerAngles.z, 1);
		});
		Assert.Equal(new[] { 358f, 355.8f, 353.2f, 350.2f, 346.8f, 343.2f }, angles.ToArray());
	}

	/// <summary>
	/// Enemy shots are removed when they touch the player and pass through enemies, while blue
	/// shots do the reverse. Any shot moved past maxX 5 is removed.
	/// </summary>
	[Theory]
	[InlineData("TiroInimigo", "Player", false)]
	[InlineData("TiroInimigo", "Inimigo", true)]
	[InlineData("BlueShot", "Inimigo", false)]
	[InlineData("BlueShot", "Player", true)]
	public void ShotsSpinAndGoOnlyOnTheirTargetOrPastTheirBounds(string shotTag, string targetTag, bool goesOn)
	{
		var shot = Add<shotController>("tiro");
		shot.gameObject.tag = shotTag;
		(shot.minX, shot.maxX, shot.rotationSpeed) = (-5, 5, 10);
		shot.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		shot.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
		Add<BoxCollider2D>("alvo").gameObject.tag = targetTag;
		Engine.Frame();
		Assert.Equal(10, shot.transform.eulerAngles.z);
		Assert.Equal(goesOn, (bool)shot.gameObject);
		shot.transform.position = new Vector3(6, 0, 0);
		Engine.Frame();
		Assert.False(shot.gameObject);
	}

	[Fact]
	public void EffectsAreGoneTwoSecondsAfterTheyAppear()
	{
		var effect = Add<destroy>("fumaca");
		// The effect is still there at 1.9 s and gone by 2.1 s.
		Engine.Run(1.9f);
		Assert.True(effect.gameObject);
		Engine.Run(0.2f);
		Assert.False(effect.gameObject);
	}

	[Fact]
	public void RoundsTwoToFiveSaveTheirFlags()
	{
		var info = Add<infoGlobal>("infoGlobal");
		string[] keys = { "c44", "c46", "c47", "c48" };
		Engine.Frame();
		for (int round = 1; round <= 5; round++)
		{
			info.rodada = round;
			Engine.Frame();
			// Key i is 1 once the round reaches i + 2, so c44 is set from round 2 and c48 from
			// round 5, and each key stays set as the rounds go up.
			Assert.Equal(keys.Select((key, i) => i + 2 <= round ? 1 : 0), keys.Select(PlayerPrefs.GetInt));
		}
	}
}
