using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void IntroShowsOneMoreCharacterEvery50msThenEnablesPlay ()
	{
		Scenes.Open (1);
		var story = Get<Text> ("Story");
		var full = story.text;
		var play = Get<Button> ("PlayButton");
		Frames.Step (0.005f);
		Frames.Run (0.025f, 0.005f);
		Assert.Equal (full.Substring (0, 1), story.text);
		Frames.Run (0.05f, 0.005f);
		Assert.Equal (full.Substring (0, 2), story.text);
		Frames.Run (0.05f * (full.Length - 2), 0.005f);
		Assert.Equal (full, story.text);
		Assert.False (play.interactable);
		Frames.Run (0.05f, 0.005f);
		Assert.True (play.interactable);
	}
}
