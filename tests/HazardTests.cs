/*
 * Checks the hazard and scenery spawners against a stepped clock: each test places spawners at x
 * 10, wires their prefabs and heights, runs the engine for set spans and counts the spawned
 * objects by name. The first test pins when each spawner first fires and where its copy appears.
 * The other two check that the star spawners and the score-driven spawners fire faster over time
 * and, at a count or a score, drop a flag and remove themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : Scene
{
	[Fact]
	public void EachSpawnerMakesItsPrefabAfterItsHeadStartAtItsOwnXAndHeight()
	{
		// Seeding the random generator keeps the random heights and lane choices the same on every
		// run.
		UnityEngine.Random.InitState(3);
		Transform low = Point("minY", 0, -2), high = Point("maxY", 0, 2);
		var estrela = Add<spawEstrela>("spawEstrela", 10);
		estrela.estrelaNinjaPrefab = Prefab("estrela");
		(estrela.posA, estrela.posB, estrela.posC) = (-3, -1, 1);
		var randon = Add<estrelaRandon>("estrelaRandon", 10);
		randon.estrelaPrefab = Prefab("estrela2");
		(randon.minY, randon.maxY) = (low, high);
		var randon1 = Add<spawnestrelarandon>("spawnestrelarandon", 10);
		randon1.estrela1Prefab = Prefab("estrela1");
		(randon1.minY, randon1.maxY) = (low, high);
		var dragao = Add<spawDragao>("spawDragao", 10);
		dragao.dragaoPrefab = Prefab("dragao");
		(dragao.minY, dragao.maxY) = (low, high);
		var fire = Add<spawnFire>("spawnFire", 10);
		fire.firePrefab = Prefab("fogo");
		fire.posY = -2.74f;
		var helice = Add<spawnHelice>("spawnHelice", 10);
		helice.helicePrefab = Prefab("helice");
		var bambu = Add<spawBambu>("spawBambu", 10);
		bambu.bambuPrefab = Prefab("bambu");
		bambu.posA = -2;
		var cenario = Add<spawncenario>("spawncenario", 10);
		cenario.arvorePrefab = Prefab("arvore");
		cenario.y = 1;
		// Every rate is 10 s, so by the last check at about 10.1 s each spawner has fired once,
		// except the scenery one, which fires at once and again near 10 s.
		estrela.rateSpawn = randon.rateSpawn = randon1.rateSpawn = dragao.rateSpawn = fire.rateSpawn = helice.rateSpawn = bambu.rateSpawn = cenario.rateSpawn = 10;
		string[] made = { "estrela", "estrela2", "estrela1", "dragao", "fogo", "helice", "bambu", "arvore" };
		int[] Counts() => made.Select(name => All(name).Count).ToArray();

		// The checks come after one frame, then at about 2.1, 5.1 and 10.1 s, so the expected
		// counts place the propeller's head start at 2.1 s or less, bambu's between 2.1 and 5.1 s
		// and the others' between 5.1 and 10.1 s.
		Engine.Frame();
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 1 }, Counts());
		Engine.Run(2.1f);
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0, 1 }, Counts());
		Engine.Run(3);
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1 }, Counts());
		Engine.Run(5);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 2 }, Counts());
		var spawned = made.Select(name => All(name)[0].transform.position).ToArray();
		Assert.All(spawned, p => Assert.Equal(10, p.x));
		// The fixed-lane star lands on one of posA, posB or posC, and the three random spawners
		// stay between the points at -2 and 2.
		Assert.Contains(spawned[0].y, new[] { -3f, -1f, 1f });
		Assert.All(spawned.Skip(1).Take(3), p => Assert.InRange(p.y, -2, 2));
		// Fire takes posY, the propeller keeps the spawner's own height 0, bambu takes posA and
		// the tree takes y.
		Assert.Equal(new[] { -2.74f, 0, -2, 1 }, spawned.Skip(4).Select(p => p.y));
	}

	[Fact]
	public void StarSpawnersSpeedUpAtTheirCountsAndEndWithTheirFlag()
	{
		var estrela = Add<spawEstrela>("spawEstrela", 10);
		estrela.estrelaNinjaPrefab = Prefab("estrela");
		estrela.bandeira = Prefab("bandeira");
		estrela.rateSpawn = 2;
		var randon = Add<estrelaRandon>("estrelaRandon", 10);
		randon.estrelaPrefab = Prefab("estrela1");
		randon.bandeira = estrela.bandeira;
		randon.rateSpawn = 2;
		randon.minY = randon.maxY = randon.transform;

		// A steady 2 s rate would need about 40 s for 20 stars, so 20 by about 33.1 s shows the
		// interval shortening as the count grows; the twentieth star brings the flag.
		Engine.Run(32.7f);
		Assert.Equal((19, 0), (All("estrela1").Count, All("bandeira").Count));
		Engine.Run(0.4f);
		Assert.Equal((20, 1), (All("estrela1").Count, All("bandeira").Count));
		// A destroyed object converts to false, so this checks that the spawner removed itself
		// after its flag.
		Assert.False(randon.gameObject);
		// The fixed-lane spawner keeps going until it has 40 stars at about 42.6 s, and only then
		// drops its own flag.
		Engine.Run(9.1f);
		Assert.Equal((39, 1), (All("estrela").Count, All("bandeira").Count));
		Engine.Run(0.4f);
		Assert.Equal((40, 2), (All("estrela").Count, All("bandeira").Count));
		Assert.False(estrela.gameObject);
	}

	[Fact]
	public void SpawnersSpeedUpAndEndWithTheirFlagAtTheScoresTheyName()
	{
		var flag = Prefab("bandeira");
		var randon = Add<spawnestrelarandon>("spawnestrelarandon", 10);
		randon.estrela1Prefab = Prefab("estrela1");
		randon.minY = randon.maxY = randon.transform;
		var dragao = Add<spawDragao>("spawDragao", 10);
		dragao.dragaoPrefab = Prefab("dragao");
		dragao.minY = dragao.maxY = dragao.transform;
		var fire = Add<spawnFire>("spawnFire", 10);
		fire.firePrefab = Prefab("fogo");
		var helice = Add<spawnHelice>("spawnHelice", 10);
		helice.helicePrefab = Prefab("helice");
		randon.bandeira = dragao.bandeira = fire.bandeira = helice.bandeira = flag;
		randon.rateSpawn = dragao.rateSpawn = fire.rateSpawn = helice.rateSpawn = 2;

		// Score 4 ends the propeller spawner within one frame: one propeller, one flag and its
		// removal.
		PlayerController.pontuacao = 4;
		Engine.Frame();
		Assert.Equal((1, 1), (All("helice").Count, All("bandeira").Count));
		Assert.False(helice.gameObject);
		PlayerController.pontuacao = 10;
		Engine.Run(2.1f);
		Assert.Equal((1, 2), (All("fogo").Count, All("bandeira").Count));
		Assert.False(fire.gameObject);
		Engine.Run(2.5f);
		Assert.Equal((2, 2), (All("dragao").Count, All("estrela1").Count));
		// After two of each in about 4.6 s, score 15 yields a third of each within 0.5 s, so both
		// spawners fire faster from there.
		PlayerController.pontuacao = 15;
		Engine.Run(0.5f);
		Assert.Equal((3, 3), (All("dragao").Count, All("estrela1").Count));
		// Score 20 ends the dragon spawner; only score 30 ends the random-star one, with the
		// fourth flag.
		PlayerController.pontuacao = 20;
		Engine.Run(0.9f);
		Assert.Equal((4, 3), (All("dragao").Count, All("bandeira").Count));
		Assert.False(dragao.gameObject);
		Engine.Run(1.5f);
		Assert.Equal(5, All("estrela1").Count);
		PlayerController.pontuacao = 30;
		Engine.Run(0.9f);
		Assert.Equal((6, 4), (All("estrela1").Count, All("bandeira").Count));
		Assert.False(randon.gameObject);
	}
}
