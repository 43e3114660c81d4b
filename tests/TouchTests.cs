/*
 * Drives the touch buttons by pressing and releasing screen points at y 648, then checks the
 * button flags, the ninja's animator and the sounds played. The first test shows that each flag
 * holds only while its button is pressed. The others show a double jump with no third jump in the
 * air, a landing back at -3.08, a slide lasting slideTemp and a short throw.
 */
using UnityEngine;
using Xunit;

public class TouchTests : Scene
{
	static bool[] Flags() => new[] { controle.botaoe, controled.botaod, controlet.botaot };

	[Fact]
	public void EachButtonSetsItsFlagWhilePressedAndNoneBesideThem()
	{
		Buttons();
		Engine.Frame();
		float[] buttons = { 64, 1072, 1216 };
		for (int i = 0; i < 3; i++)
		{
			Engine.Press(new Vector2(buttons[i], 648));
			Engine.Frame();
			Assert.True(Flags()[i]);
			Engine.Release();
			Engine.Frame();
			Assert.Equal(new bool[3], Flags());
		}
		Engine.Press(new Vector2(640, 648));
		Engine.Frame();
		Assert.Equal(new bool[3], Flags());
	}

	[Fact]
	public void JumpTwiceInTheAirThenLandAndJumpAgain()
	{
		var sound = Sound();
		Ground();
		var player = Player();
		Buttons();
		Engine.Frame();
		Tap(64);
		Engine.Run(0.1f);
		Assert.True(player.transform.position.y > -3);
		Assert.False(player.Anime.GetBool("ground"));
		Assert.True(player.Anime.GetFloat("Vspeed") > 0);
		Assert.Equal(("jump", 1f), (sound.played[0].clip.name, sound.played[0].volume));

		Engine.Run(0.3f);
		// The second tap in the air plays a second jump sound and the third plays nothing, so only
		// two jumps are allowed before landing.
		Tap(64);
		Assert.Equal(2, sound.played.Count);
		Assert.True(player.Anime.GetFloat("Vspeed") > 5);
		Tap(64);
		Assert.Equal(2, sound.played.Count);

		Engine.Run(3);
		Assert.True(player.Anime.GetBool("ground"));
		Assert.Equal(-3.08f, player.transform.position.y, 0.01f);
		Tap(64);
		Assert.Equal(3, sound.played.Count);

		Engine.Run(0.3f);
		// Holding the button jumps once, and staying pressed through the landing starts no further
		// jump, so the sound count only reaches 4.
		Engine.Press(new Vector2(64, 648));
		Engine.Run(3);
		Assert.True(player.Anime.GetBool("ground"));
		Assert.Equal(4, sound.played.Count);
	}

	[Fact]
	public void SlideForSlideTempSecondsAndThrowForAMoment()
	{
		var sound = Sound();
		Ground();
		var player = Player();
		Buttons();
		Engine.Frame();
		var colisor = player.colisor.position;
		Tap(1072);
		Assert.Equal(("slash", 0.5f), (sound.played[0].clip.name, sound.played[0].volume));
		Assert.True(player.Anime.GetBool("slide"));
		Assert.NotEqual(colisor, player.colisor.position);
		// With slideTemp 0.5 the slide is still on after 0.44 s more and off 0.04 s later, and the
		// collider is back where it started.
		Engine.Run(0.44f);
		Assert.True(player.Anime.GetBool("slide"));
		Engine.Run(0.04f);
		Assert.False(player.Anime.GetBool("slide"));
		Assert.Equal(colisor.x, player.colisor.position.x, 0.001f);
		Assert.Equal(colisor.y, player.colisor.position.y, 0.001f);

		// Holding throw sets joga within 0.06 s, and joga clears again within 0.26 s.
		Engine.Press(new Vector2(1216, 648));
		Engine.Run(0.06f);
		Assert.True(player.Anime.GetBool("joga"));
		Engine.Run(0.2f);
		Assert.False(player.Anime.GetBool("joga"));
	}
}
