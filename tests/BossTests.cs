/*
 * Runs a cabecaDragao boss frame by frame and checks, at set times, where it stands, which
 * animator flags it holds, what it spawns, how far its health bar shrinks per hit, and when it
 * plays the explosion and opens the credits.
 */
using UnityEngine;
using Xunit;

public class BossTests : Scene
{
	[Fact]
	public void BossShuttlesBreathesFireOrThrowsFireballsAndDiesToTwentyHitsWithItsMouthOpen()
	{
		Engine.levels = new[] { "creditos" };
		var sound = Sound();
		var boss = Add<cabecaDragao>("dragao", 0, 1);
		boss.MinX = 2;
		boss.MaxX = 6;
		boss.tempoEspera = 1;
		boss.speed = 4;
		boss.firePrefab = Prefab("fogo");
		boss.fogoPrefab = Prefab("bola");
		boss.rateSpawn = boss.rateSpawnFogo = 0.5f;
		boss.minY = Point("minY", 0, -2);
		boss.maxY = Point("maxY", 0, 2);
		boss.Anime = boss.gameObject.AddComponent<Animator>();
		boss.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		boss.gameObject.AddComponent<CircleCollider2D>();
		var weapon = Add<BoxCollider2D>("arma");
		weapon.isTrigger = true;
		weapon.size = new Vector2(20, 20);
		weapon.gameObject.tag = "Arma";
		// Switching the weapon off for one frame and back on lets the physics step report a fresh
		// trigger entry, so each call is one hit.
		void Hit()
		{
			weapon.gameObject.SetActive(false);
			Engine.Frame();
			weapon.gameObject.SetActive(true);
			Engine.Frame();
		}

		Engine.Run(0.96f);
		Assert.Equal(2, boss.transform.position.x);
		Assert.True(boss.Anime.GetBool("boca"));
		Engine.Run(1.04f);
		Assert.Equal(6, boss.transform.position.x, 0.1f);
		var fire = All("fogo");
		Assert.Equal(4, fire.Count);
		Assert.Equal(2 - 1.5f, fire[0].transform.position.x);
		Assert.Equal(-2.74f, fire[0].transform.position.y);

		Engine.Run(0.96f);
		Assert.Equal(6, boss.transform.position.x, 0.1f);
		Assert.False(boss.Anime.GetBool("boca"));
		Hit();
		// A hit taken with the mouth shut is expected to leave the bar at 1280 / 7.9 ≈ 162.03
		// pixels, and the next hit to take 5% off that.
		Assert.Equal(1280 / 7.9f, GUI.draws[0].position.width, 0.01f);
		Engine.Run(1.1f);
		Assert.Equal(2, boss.transform.position.x, 0.1f);
		var fireballs = All("bola");
		Assert.Equal(4, fireballs.Count);
		Assert.All(fireballs, b => Assert.InRange(b.transform.position.y, -2, 2));
		Assert.NotEqual(fireballs[0].transform.position.y, fireballs[1].transform.position.y);
		Assert.Equal(6, fireballs[0].transform.position.x, 0.1f);

		Engine.Run(0.24f);
		Hit();
		Assert.Equal(1280 / 7.9f * 0.95f, GUI.draws[0].position.width, 0.01f);
		// Nineteen more hits make twenty counted ones, which at 5% each is the whole bar.
		for (int i = 1; i < 20; i++)
			Hit();
		Assert.True(boss.Anime.GetBool("morte"));
		Engine.Run(0.9f);
		Assert.Empty(sound.played);
		Engine.Run(0.2f);
		Assert.Equal("explosion", Assert.Single(sound.played).clip.name);
		// The load is expected 4.9 to 5.1 seconds after death, and loadedLevel stays -1 until a
		// queued load is applied at a frame's end.
		Engine.Run(3.8f);
		Assert.Equal(-1, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal("creditos", Application.loadedLevelName);
	}
}
