using System.IO;
using Example;
using UnityEngine;
using Xunit;
using static Play;

// One test a job of DESIGN.md, through the example's scene loader and commands.
public class JobTests {
	[Fact]
	public void LevelSelectPagesAndLoads() {
		Fresh("load 5", "run 1", "click btn.left", "run 1", "run 1");
		Drew("Label 1. Basic Training 101");
		Drew("Label level.0");
		for (int i = 0; i < 4; i++) Do("click btn.right", "run 1");
		Do("run 1");
		Drew("Label 5. Target Practice 101");
		Drew("Texture lock.cover");
		Do("click btn.play", "run 2");
		Assert.Equal(5, Engine.loadedLevel);
		Do("click btn.left", "run 1", "click btn.play", "run 2");
		Assert.Equal(13, Engine.loadedLevel);
		Do("load 5", "click btn.menu", "run 1");
		Assert.Equal(0, Engine.loadedLevel);
	}
}
