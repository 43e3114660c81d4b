using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the scripts keep static state: the tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
	protected Scene()
	{
		Engine.Reset();
		PlayerController.pontuacao = 0;
		controle.botaoe = controled.botaod = controlet.botaot = false;
	}

	protected static Transform Point(string name, float x, float y)
	{
		var point = new GameObject(name).transform;
		point.position = new Vector3(x, y, 0);
		return point;
	}

	protected static T Add<T>(string name = "objeto", float x = 0, float y = 0) where T : Component, new() => Point(name, x, y).gameObject.AddComponent<T>();

	protected static GameObject Prefab(string name) => Engine.Prefab(new GameObject(name));

	// The objects of that name now in the scene.
	protected static List<GameObject> All(string name) => Engine.scene.Where(g => g.name == name).ToList();

	protected static Transform Child(Component parent, string name, float y)
	{
		var child = Point(name, parent.transform.position.x, parent.transform.position.y + y);
		child.parent = parent.transform;
		return child;
	}

	// The ground's top is at y -3.5, on layer 8.
	protected static void Ground()
	{
		Add<BoxCollider2D>("chao", 0, -4).size = new Vector2(40, 1);
		GameObject.Find("chao").layer = 8;
	}

	// The ninja standing on the ground at x -5, its collider where the jumps put it back.
	protected static PlayerController Player()
	{
		var player = Add<PlayerController>("Player", -5, -3.08f);
		player.gameObject.tag = "Player";
		player.Anime = player.gameObject.AddComponent<Animator>();
		player.playerRigidBody = player.gameObject.AddComponent<Rigidbody2D>();
		player.gameObject.AddComponent<CircleCollider2D>().offset = new Vector2(0.1f, 0.08f);
		player.groundCheck = Child(player, "GroundCheck", -0.5f);
		player.colisor = Child(player, "colisor", 0);
		player.whatIsGround = 1 << 8;
		player.pontos = player.gameObject.AddComponent<Text>();
		player.forceJump = 300;
		player.slideTemp = 0.5f;
		return player;
	}

	protected static iaInimigo Enemy(float x, float y)
	{
		var enemy = Add<iaInimigo>("inimigo", x, y);
		enemy.gameObject.tag = "inimigo";
		enemy.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		enemy.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
		enemy.Anime = enemy.gameObject.AddComponent<Animator>();
		enemy.maxSpeed = -3;
		enemy.minX = -10;
		enemy.maxX = 10;
		enemy.chanceDeMovimento = -1;
		enemy.timeToMoviment = 1;
		return enemy;
	}

	// The camera sees x -8.9 to 8.9 and y -5 to 5; the jump, slide and throw buttons sit at its top, at screen x 64, 1072 and 1216.
	protected static void Buttons()
	{
		var camera = Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.gameObject.AddComponent<touchInput>();
		Add<controle>("pulo", -8, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Add<controled>("desliza", 6, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		Add<controlet>("arremesso", 8, 4).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
	}

	protected static void Tap(float x)
	{
		Engine.Press(new Vector2(x, 648));
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	protected static AudioSource Sound()
	{
		var sound = Add<soundController>("som");
		sound.Audio = sound.gameObject.AddComponent<AudioSource>();
		sound.slash = new AudioClip { name = "slash" };
		sound.jump = new AudioClip { name = "jump" };
		sound.fumaca = new AudioClip { name = "fumaca" };
		sound.explosion = new AudioClip { name = "explosion" };
		return sound.Audio;
	}
}
