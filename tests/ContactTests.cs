/*
 * Builds small scenes of ground, a player, enemies, weapons, flags, a checkpoint and a one-way
 * platform, then runs frames. It checks the level loaded, the values saved in PlayerPrefs, the
 * score and which objects are still alive. Each test sets Engine.levels so that the level indices
 * the scripts load by have names.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ContactTests : Scene
{
	[Fact]
	public void EnemyReachingThePlayerSavesTheScoreAndOpensTheGameOverScreen()
	{
		Engine.levels = new[] { "fase1", "gameover" };
		gameOver screen = null;
		// Each level load builds a gameOver with its two texts, so screen ends up as the game-over
		// scene's.
		Engine.build = name =>
		{
			screen = Add<gameOver>(name);
			screen.pontos = screen.gameObject.AddComponent<Text>();
			screen.recorde = screen.gameObject.AddComponent<Text>();
		};
		// A record of 2, below the score of 3, is expected to be replaced by 3.
		PlayerPrefs.SetInt("recorde", 2);
		Ground();
		var player = Player();
		Engine.Frame();
		PlayerController.pontuacao = 3;
		Enemy(0, -3);
		Engine.Frame();
		Assert.Equal("3", player.pontos.text);

		Engine.Run(2);
		Assert.Equal("gameover", Application.loadedLevelName);
		Assert.Equal(("3", "3"), (screen.pontos.text, screen.recorde.text));
	}

	/// <summary>
	/// Rows: a trigger enemy leaves a record of 5, above the score of 3, in place; a trigger tagged
	/// Arma ends nothing, yet 2 still becomes 3; a solid enemy also ends the run and raises 2 to 3.
	/// </summary>
	[Theory]
	[InlineData("inimigo", true, 5, "gameover", 5)]
	[InlineData("Arma", true, 2, "", 3)]
	[InlineData("inimigo", false, 2, "gameover", 3)]
	public void ARecordStaysUnlessBeatenAndOnlyAnEnemyEndsTheRun(string tag, bool trigger, int record, string level, int savedRecord)
	{
		Engine.levels = new[] { "fase1", "gameover" };
		PlayerPrefs.SetInt("recorde", record);
		Ground();
		Player();
		Engine.Frame();
		PlayerController.pontuacao = 3;
		var enemy = Enemy(-3, -3);
		enemy.gameObject.tag = tag;
		enemy.GetComponent<Collider2D>().isTrigger = trigger;
		Engine.Run(1);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(savedRecord, PlayerPrefs.GetInt("recorde"));
	}

	[Fact]
	public void EnemyFliesAndDiesOnceToAWeapon()
	{
		var sound = Sound();
		var enemy = Enemy(3, 0);
		var weapon = Add<BoxCollider2D>("arma", 1, 0);
		weapon.isTrigger = true;
		weapon.gameObject.tag = "Arma";
		Engine.Run(0.2f);
		// Ten frames at 3 units a second leftward give x 2.4, still short of the weapon at x 1.
		Assert.Equal(3 - 3 * 0.2f, enemy.transform.position.x, 0.01f);
		Assert.Empty(sound.played);

		Engine.Run(0.2f);
		Assert.Equal("fumaca", Assert.Single(sound.played).clip.name);
		Assert.True(enemy.Anime.GetBool("morre"));
		Assert.Equal(1, PlayerController.pontuacao);
		// Leaving and re-entering the weapon must not score the dying enemy a second time.
		weapon.gameObject.SetActive(false);
		Engine.Frame();
		weapon.gameObject.SetActive(true);
		Engine.Run(0.2f);
		Assert.Equal(1, PlayerController.pontuacao);
		Assert.True(enemy.gameObject);
		Engine.Run(0.2f);
		Assert.False(enemy.gameObject);
	}

	[Fact]
	public void EnemyGoesPastItsBoundsAndMovesUpOrDownWhenItsChanceComes()
	{
		Random.InitState(1);
		var enemy = Enemy(0, 0);
		enemy.minX = -2;
		enemy.chanceDeMovimento = 100;
		enemy.timeToMoviment = 0.3f;
		enemy.motionDuration = 0.2f;
		Engine.Run(0.3f);
		Assert.Equal(0, enemy.transform.position.y);
		Engine.Run(0.24f);
		// Seed 1 fixes the direction, and 0.2 s of motion at 3 units a second gives |y| of 0.6.
		Assert.Equal(3 * 0.2f, System.Math.Abs(enemy.transform.position.y), 0.07f);
		Engine.Run(0.5f);
		// Moving left at 3 units a second from 0, it passes minX -2 after about 0.67 s and is
		// expected gone by 1.04 s.
		Assert.False(enemy.gameObject);
	}

	[Theory]
	[InlineData("Player", 2)]
	[InlineData("Player3", 5)]
	[InlineData("Arma", -1)]
	public void FlagSavesAndOpensTheNextStageOfThePlayerThatReachesIt(string tag, int stage)
	{
		Engine.levels = new[] { "titulo", "transition0", "fase1", "fase2", "fase3", "fase4" };
		var flag = Add<bandeira>("bandeira");
		flag.proximaFase = 2;
		flag.proximaFase3 = 5;
		flag.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		var runner = Add<Rigidbody2D>(tag, -3, 0);
		runner.gameObject.tag = tag;
		runner.gravityScale = 0;
		runner.velocity = new Vector2(5, 0);
		runner.gameObject.AddComponent<CircleCollider2D>();
		// The radius 0.5 circle meets the flag's half-width of 0.5 when the centres are 1 apart,
		// at x -1 after 0.4 s. An Arma runner loads nothing, so loadedLevel stays -1 and faseSalva
		// reads the default 0.
		Engine.Run(1);
		Assert.Equal(stage, Application.loadedLevel);
		Assert.Equal(System.Math.Max(stage, 0), PlayerPrefs.GetInt("faseSalva"));
	}

	[Theory]
	[InlineData("Player", 3)]
	[InlineData("Player1", 0)]
	public void CheckpointSavesWithoutOpening(string tag, int saved)
	{
		Engine.levels = new[] { "titulo", "transition0", "fase1", "fase2" };
		Add<forcedSave>("checkpoint").proximaFase = 3;
		GameObject.Find("checkpoint").AddComponent<BoxCollider2D>().isTrigger = true;
		Add<Rigidbody2D>("corpo").gameObject.tag = tag;
		GameObject.Find("corpo").AddComponent<CircleCollider2D>();
		Engine.Frame();
		// Player saves proximaFase 3 at once, while Player1 saves nothing and leaves the default
		// 0; neither loads a level.
		Assert.Equal(saved, PlayerPrefs.GetInt("faseSalva"));
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void OneWayPlatformIsSolidOnlyFromAbove()
	{
		var platform = Add<BoxCollider2D>("plataforma");
		platform.size = new Vector2(4, 0.5f);
		var way = platform.gameObject.AddComponent<onWay>();
		way.colider = platform;
		way.topo = Child(platform, "topo", 0.15f);
		var body = Add<Rigidbody2D>("Player", 0, -1.5f);
		body.gameObject.AddComponent<CircleCollider2D>();
		Child(body, "GroundCheck", -0.5f);
		body.velocity = new Vector2(0, 8);
		Engine.Run(0.1f);
		Assert.False(platform.enabled);
		Engine.Run(2);
		Assert.True(platform.enabled);
		// Resting on top, the radius 0.5 circle's centre sits at the platform's top of 0.25 plus
		// 0.5.
		Assert.Equal(0.75f, body.transform.position.y, 3);
		Assert.Equal(0, body.velocity.y);
	}
}
