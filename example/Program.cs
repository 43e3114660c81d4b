// The start: plays the host's part through the engine stand-in. It builds each scene that the run opens
// as the scene would hold it, plays from the title through one stage with taps on the three buttons, and
// prints what happens until the game-over screen.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Set by Build as each level's scene is made, and read by Main, Tap and Step. A later build
	/// replaces only what it makes, so player and arma keep pointing at the stage's objects once
	/// they are removed.
	/// </summary>
	static startGame menu;
	static PlayerController player;
	static GameObject arma;
	static AudioSource sound;
	static gameOver screen;
	/// <summary>
	/// Starts empty so that Step prints the first level to load.
	/// </summary>
	static string level = "";
	static int heard, score;

	static void Main()
	{
		// A fixed seed makes the game's Random.Range calls, and so the printed run, the same every
		// time.
		UnityEngine.Random.InitState(7);
		// The order gives each level its index: transition0's proximaFase of 2 below points at
		// fase1.
		Engine.levels = new[] { "titulo", "transition0", "fase1", "gameover", "creditos", "creditos1" };
		Engine.build = Build;
		// This only queues the load; the title is built at the end of the first frame that Step
		// runs.
		Application.LoadLevel("titulo");
		Step(0.1f);
		Say("new game");
		menu.Reinicia();
		Step(1.5f);
		// Screen x 64 at y 648 maps through the camera to world (-8, 4), the jump button: (64 /
		// 1280 - 0.5) × 10 × 1280 / 720 = -8 and (648 / 720 - 0.5) × 10 = 4. Likewise, 1072 gives
		// x 6 for the slide button and 1216 gives x 8 for the throw button.
		Tap("jump", 64);
		Step(0.4f);
		Tap("jump", 64);
		Step(2.5f);
		Tap("slide", 1072);
		Step(2.9f);
		Tap("throw", 1216);
		// Waits frame by frame until the game-over scene exists with its score text set, stopping
		// at 30 s of game time if it never does.
		while ((screen == null || screen.pontos.text == null) && Time.time < 30)
			Step(0.02f);
		Say("game over screen: score " + screen.pontos.text + ", record " + screen.recorde.text);
	}

	static void Say(string text) => Console.WriteLine($"{Time.time,6:F2}s  {text}");

	/// <summary>
	/// Holds the press for one frame, so touchInput sees the button go down and, a frame later,
	/// come up.
	/// </summary>
	static void Tap(string button, float x)
	{
		Say("tap " + button + ", ninja at height " + player.transform.position.y.ToString("F2"));
		Engine.Press(new Vector2(x, 648));
		Step(0.02f);
		Engine.Release();
		Step(0.02f);
	}

	// Runs frames, doing what the scene's clips do (the weapon is out while "joga" is set) and printing what changed.
	static void Step(float seconds)
	{
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
		{
			Engine.Frame();
			if (Application.loadedLevelName != level)
				Say("level " + (level = Application.loadedLevelName));
			// False until Stage builds the weapon, and false again once a level change destroys
			// it, so the animator is read only while the stage exists.
			if (arma)
				arma.SetActive(player.Anime.GetBool("joga"));
			while (sound && heard < sound.played.Count)
				Say("sound " + sound.played[heard++].clip.name);
			if (score != PlayerController.pontuacao)
				Say("score " + (score = PlayerController.pontuacao));
		}
	}

	static T Make<T>(string name, float x = 0, float y = 0) where T : Component, new()
	{
		var gameObject = new GameObject(name);
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject.AddComponent<T>();
	}

	/// <summary>
	/// The parent setter keeps the world position, so the child stays at the given offset from the
	/// player and then moves with it.
	/// </summary>
	static Transform Child(string name, float x, float y)
	{
		var child = new GameObject(name).transform;
		child.position = player.transform.position + new Vector3(x, y, 0);
		child.parent = player.transform;
		return child;
	}

	static void Build(string name)
	{
		switch (name)
		{
		case "titulo":
			menu = Make<startGame>("menu");
			break;
		case "transition0":
			Make<transitions>("transicao").proximaFase = 2;
			break;
		case "fase1":
			Stage();
			break;
		case "gameover":
			screen = Make<gameOver>("gameover");
			screen.pontos = Make<Text>("pontos");
			screen.recorde = Make<Text>("recorde");
			break;
		}
	}

	// The camera sees x -8.9 to 8.9 and y -5 to 5; the buttons sit at its top, the ground's top is at y -3.5.
	static void Stage()
	{
		var view = Make<Camera>("Main Camera");
		view.gameObject.tag = "MainCamera";
		view.gameObject.AddComponent<camera>();
		view.gameObject.AddComponent<touchInput>();
		// Triggers let touchInput's OverlapPoint find the buttons, and they keep the buttons out
		// of the ground that the physics step lands bodies on.
		Make<controle>("pulo", -8, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Make<controled>("desliza", 6, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Make<controlet>("arremesso", 8, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		// Its top is at -4 + 0.5 = -3.5; layer 8 is the bit set in the player's whatIsGround.
		Make<BoxCollider2D>("chao", 0, -4).size = new Vector2(40, 1);
		GameObject.Find("chao").layer = 8;

		// With the collider's offset of 0.08 and radius of 0.5, its bottom is -3.08 + 0.08 - 0.5 =
		// -3.5, so the ninja starts on the ground.
		player = Make<PlayerController>("Player", -5, -3.08f);
		player.gameObject.tag = "Player";
		player.Anime = player.gameObject.AddComponent<Animator>();
		player.playerRigidBody = player.gameObject.AddComponent<Rigidbody2D>();
		player.gameObject.AddComponent<CircleCollider2D>().offset = new Vector2(0.1f, 0.08f);
		player.groundCheck = Child("GroundCheck", 0, -0.5f);
		player.colisor = Child("colisor", 0, 0);
		player.whatIsGround = 1 << 8;
		player.pontos = Make<Text>("pontos");
		player.forceJump = 300;
		player.slideTemp = 0.5f;
		arma = Child("arma", 1.2f, 0).gameObject;
		arma.tag = "Arma";
		arma.AddComponent<BoxCollider2D>().isTrigger = true;
		arma.SetActive(false);

		var som = Make<soundController>("som");
		sound = som.Audio = som.gameObject.AddComponent<AudioSource>();
		som.slash = new AudioClip { name = "slash" };
		som.jump = new AudioClip { name = "jump" };
		som.fumaca = new AudioClip { name = "fumaca" };
		som.explosion = new AudioClip { name = "explosion" };
		Make<infoGlobal>("infoGlobal");
		var fade = Make<Fade>("fade");
		fade.fadeOutTexture = new Texture2D();
		fade.fadeSpeed = 1;
		var vida = Make<VIDA>("vida");
		vida.Sangue = new Texture2D();
		vida.Contorno = new Texture2D();
		var fundo = Make<Renderer>("fundo");
		fundo.material.mainTexture = new Texture2D();
		fundo.gameObject.AddComponent<moveOffset>().speed = 0.2f;

		// Out of the scene, the template never runs or collides; only copies made by Instantiate
		// join the scene.
		var inimigo = Engine.Prefab(new GameObject("inimigo"));
		inimigo.tag = "inimigo";
		inimigo.AddComponent<Rigidbody2D>().gravityScale = 0;
		inimigo.AddComponent<CircleCollider2D>().isTrigger = true;
		var ia = inimigo.AddComponent<iaInimigo>();
		ia.Anime = inimigo.AddComponent<Animator>();
		ia.maxSpeed = -4;
		ia.minX = -10;
		ia.maxX = 12;
		ia.timeToMoviment = 1;
		ia.motionDuration = 0.5f;
		var ondas = Make<SpawnControler>("ondas");
		ondas.timeSpawn = 30;
		ondas.bandeira = Engine.Prefab(new GameObject("bandeira"));
		ondas.bandeira.AddComponent<bandeira>();
		ondas.bandeira.AddComponent<BoxCollider2D>().isTrigger = true;
		ondas.spawner = new GameObject[4];
		float[] heights = { -3, -1.5f, 0, -3 };
		for (int i = 0; i < 4; i++)
		{
			var spawner = Make<SpawnInimigo>("spawner" + i, 10);
			spawner.y = heights[i];
			spawner.rateSpawn = 2;
			spawner.timedospawn = 1;
			spawner.maxSpawnTubes = 3;
			spawner.tubePrefab = inimigo;
			ondas.spawner[i] = spawner.gameObject;
		}
	}
}
