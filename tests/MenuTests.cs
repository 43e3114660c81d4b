/*
 * Checks the title menu, the stage transition and the screen fade against a short level list.
 * Continue opens the stage saved in PlayerPrefs, and a new game opens the first transition and
 * forgets that stage, so a later continue falls back to level 0. A transition opens its stage
 * after about a second, and a fade built on each level load clears at fadeSpeed and darkens again
 * after BeginFade.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void NewGameForgetsTheSavedStageAndContinueOpensIt()
	{
		Engine.levels = new[] { "titulo", "transition0", "fase1" };
		var menu = Add<startGame>("menu");
		PlayerPrefs.SetInt("faseSalva", 2);
		menu.Continuar();
		Engine.Frame();
		Assert.Equal("fase1", Application.loadedLevelName);

		menu.Reinicia();
		Engine.Frame();
		Assert.Equal("transition0", Application.loadedLevelName);
		menu.Continuar();
		Engine.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TransitionOpensItsStageAfterOneSecond()
	{
		Engine.levels = new[] { "titulo", "transition0", "fase1" };
		Add<transitions>().proximaFase = 2;
		Engine.Run(0.9f);
		Assert.Equal(-1, Application.loadedLevel);
		Engine.Run(0.2f);
		Assert.Equal("fase1", Application.loadedLevelName);
	}

	[Fact]
	public void FadeClearsAfterALevelLoadsAndComesBackWhenAsked()
	{
		Fade fade = null;
		var texture = new Texture2D();
		Engine.levels = new[] { "fase1" };
		// The build hook runs when a level loads, so the fade exists only after LoadLevel.
		Engine.build = name =>
		{
			fade = Add<Fade>("fade");
			fade.fadeSpeed = 0.5f;
			fade.fadeOutTexture = texture;
		};
		Application.LoadLevel("fase1");
		Engine.Run(1.02f);
		var draw = Assert.Single(GUI.draws);
		Assert.Equal((0f, 0f, 1280f, 720f), (draw.position.x, draw.position.y, draw.position.width, draw.position.height));
		Assert.Same(texture, draw.image);
		Assert.Equal(-1000, draw.depth);
		// Alpha falls from 1 at 0.5 per second, so it is about 0.5 after 1.02 s and 0 by 2.52 s;
		// BeginFade(1) returns 0.5, the fadeSpeed set here.
		Assert.Equal(0.5f, draw.color.a, 2);

		Engine.Run(1.5f);
		Assert.Equal(0f, GUI.draws[0].color.a);
		Assert.Equal(0.5f, fade.BeginFade(1));
		Engine.Run(3);
		Assert.Equal(1f, GUI.draws[0].color.a);
	}
}
