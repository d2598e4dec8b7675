// One test a job, through the example's scenes: the stand-in's scene is shared, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	PlayerScript player;
	EnemyScript enemy;

	public JobTests()
	{
		Load(0);
	}

	void Load(int level)
	{
		Scenes.Register();
		MApplication.instance.currentLevel = level;
		Application.LoadLevel("Game");
		Engine.Run(Engine.frame);
		player = GameObject.Find("player1").GetComponent<PlayerScript>();
		enemy = GameObject.Find("Enemy").GetComponent<EnemyScript>();
	}

	static int State(GameObject robot)
	{
		return robot.GetComponent<Animator>().GetInteger("state");
	}

	static bool Tap(string name)
	{
		return Program.Mouse(name, "OnMouseDown", "OnMouseUpAsButton");
	}

	[Fact]
	public void StrikeAndKickHitTheEnemyInReachOnlyWithACooldown()
	{
		Assert.True(Tap("kickBtn"));
		Engine.Run(0.3f);
		Assert.Equal(100, enemy.hp);
		Engine.Run(5);
		Assert.True(Tap("strikeBtn"));
		Assert.Equal(4, State(player.robot));
		Assert.False(Tap("strikeBtn"));
		Engine.Run(0.3f);
		Assert.InRange(enemy.hp, 10, 50);
		Assert.True(enemy.hitAnim.GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(0.8f);
		Assert.True(Tap("strikeBtn"));
	}

	[Fact]
	public void DamageToTheEnemyIsScaledDownByLevel()
	{
		Load(3);
		Engine.Run(5);
		Tap("strikeBtn");
		Engine.Run(0.3f);
		Assert.InRange(enemy.hp, 77.5f, 87.5f);
	}

	[Fact]
	public void BlockHeldTakesNoDamageUntilReleasedOrCancelled()
	{
		Program.Mouse("blockBtn", "OnMouseDown");
		Engine.Run(6);
		Assert.Equal(100, player.hp);
		Program.Mouse("blockBtn", "OnMouseUpAsButton");
		Assert.Equal(0, State(player.robot));
		Program.Mouse("blockBtn", "OnMouseDown");
		Assert.Equal(6, State(player.robot));
		Program.Mouse("blockBtn", "OnMouseExit");
		Assert.Equal(0, State(player.robot));
		Engine.Run(1);
		Assert.True(player.hp < 100);
	}

	[Fact]
	public void CarAttackShowsTheCarForTwoSeconds()
	{
		Tap("carBtn");
		Assert.True(player.conteiners[0].activeSelf);
		Assert.False(player.robot.activeSelf);
		Engine.Run(2.1f);
		Assert.False(player.conteiners[0].activeSelf);
		Assert.True(player.robot.activeSelf);
		Assert.Equal(0, State(player.robot));
		Assert.False(Tap("carBtn"));
		Engine.Run(13);
		Assert.True(Tap("carBtn"));
	}

	[Fact]
	public void WebAttackFiresAWebTheWayTheRobotFaces()
	{
		Tap("webBtn");
		Assert.Equal(8, State(player.robot));
		GameObject web = GameObject.Find("web");
		Assert.Equal(10, web.rigidbody2D.velocity.x);
		Engine.Run(1.1f);
		Assert.True(web.transform.position.x > 4);
		Assert.Equal(0, State(player.robot));
	}

	[Fact]
	public void PlayerMovesStopsAndJumps()
	{
		player.move(new Vector3(1, 0, 0));
		Engine.Run(1);
		Assert.Equal(1, State(player.robot));
		Assert.InRange(player.transform.position.x, -4.1f, -3.9f);
		player.stopMove();
		Assert.Equal(0, State(player.robot));
		player.jump();
		Assert.Equal(2, State(player.robot));
		Engine.Run(0.8f);
		Assert.True(player.transform.position.y > 0);
		Engine.Run(1.5f);
		Assert.Equal(0, player.transform.position.y);
		Assert.Equal(0, State(player.robot));
	}

	[Fact]
	public void EnemyFacesWalksUpAndHitsInReach()
	{
		Assert.Equal(-1, enemy.GetComponent<MSprite>().scaleX);
		enemy.stopMove();
		Assert.Equal(0, enemy.rigidbody2D.velocity.x);
		enemy.jump();
		Assert.Equal(2, State(enemy.robot));
		Engine.Run(0.52f);
		Assert.True(enemy.robot.rigidbody2D.velocity.y > 6);
		Engine.Run(1.5f);
		Assert.Equal(1, State(enemy.robot));
		Engine.Run(4.5f);
		Assert.True(enemy.transform.position.x < -1);
		Assert.Equal(95, player.hp);
	}

	[Fact]
	public void PlayerDeathShowsTheFinishPopupTwoSecondsLaterWithoutStars()
	{
		player.hp = 5;
		Engine.Run(5);
		Assert.Equal(7, State(player.robot));
		Assert.Null(GameObject.Find("finishPopup"));
		Engine.Run(2);
		Assert.NotNull(GameObject.Find("finishPopup"));
		Assert.Null(GameObject.Find("star1"));
	}

	[Fact]
	public void EnemyDeathShowsTheFinishPopupAtOnce()
	{
		enemy.hp = 1;
		Engine.Run(5);
		Tap("strikeBtn");
		Engine.Run(0.3f);
		Assert.Equal(7, State(enemy.robot));
		Assert.NotNull(GameObject.Find("star1"));
		Assert.True(PlayerScript.flagDie);
	}

	[Fact]
	public void FinishPopupFillsAtMostThreeStarsThenStopsTimeAndLeaves()
	{
		Camera.main.GetComponent<Game>().Complete(true, 5);
		Engine.Run(1.1f);
		Assert.NotNull(GameObject.Find("starFill1"));
		Assert.Null(GameObject.Find("starFill2"));
		Assert.True(GameObject.Find("star1").transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(3.1f);
		Assert.NotNull(GameObject.Find("starFill3"));
		Assert.Equal(0, Time.timeScale);
		foreach (string[] leave in new[] { new[] { "menuBtn", "Menu" }, new[] { "resumeBtn", "Levels" }, new[] { "replayBtn", "Game" } })
		{
			Load(0);
			Camera.main.GetComponent<Game>().Complete(true, 0);
			Engine.Run(Engine.frame);
			Assert.True(Tap(leave[0]));
			Assert.Equal(leave[1], Application.loadedLevelName);
		}
	}

	[Fact]
	public void PausePopupPausesResumesAndLeaves()
	{
		Tap("PauseBtn");
		Engine.Run(Engine.frame);
		Assert.True(MApplication.instance.pause);
		Assert.Equal("Pause", GameObject.Find("label").GetComponent<tk2dTextMesh>().text);
		Assert.False(Tap("PauseBtn"));
		Tap("resumeBtn");
		Assert.Null(GameObject.Find("pausePopup"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Tap("PauseBtn"));
		foreach (string[] leave in new[] { new[] { "menuBtn", "Menu" }, new[] { "replayBtn", "Game" } })
		{
			Load(0);
			Tap("PauseBtn");
			Engine.Run(Engine.frame);
			Tap(leave[0]);
			Assert.Equal(leave[1], Application.loadedLevelName);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void RateDialogFillsTheRatingAndOpensTheStoreAtFive()
	{
		MApplication.instance.profile.rating = 0;
		Application.LoadLevel("Menu");
		Engine.Run(0.2f);
		RateScript rate = GameObject.Find("rateDialog").GetComponent<RateScript>();
		Assert.Equal(MApplication.instance.worldViewArea.width * 0.7f / 20, rate.scaleX);
		Tap("star3");
		Assert.Equal(3, MApplication.instance.profile.rating);
		Assert.True(rate.stars[2].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
		Assert.False(rate.stars[3].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("Rate us:", rate.rateLabel.text);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Tap("star5");
		Console.SetOut(console);
		Assert.Equal("Your Rating:", rate.rateLabel.text);
		Assert.Contains((Resources.Load("AppURL") as TextAsset).text, output.ToString());
	}

	[Fact]
	public void TerrainGrowsWithTheLevel()
	{
		Load(1);
		TerrainEditor2D terrain = GameObject.Find("terrain").GetComponent<TerrainEditor2D>();
		Assert.Equal(300, terrain.Width);
		Assert.Equal(30, terrain.RndHillsCount);
		Assert.Equal("MadTransporter/Material2", terrain.MainMaterial.name);
		Assert.Equal("MadTransporter/Material3", terrain.CapMaterial.name);
		Assert.Equal(310, terrain.GetComponent<TerrainRandomScript>().finishTerrain.transform.position.x);
		Assert.Equal(301, terrain.GetComponent<EdgeCollider2D>().points.Length);
		Assert.Equal(51, GameObject.Find("startTerrain").GetComponent<EdgeCollider2D>().points.Length);
	}

	class Rocket : MonoBehaviour
	{
		public static List<Rigidbody2D> fired = new List<Rigidbody2D>();

		void Start()
		{
			fired.Add(rigidbody2D);
		}
	}

	[Fact]
	public void PlaneHurtsThePlayerUntilTheFinishAndFiresFourRockets()
	{
		GameObject plane = new GameObject("plane");
		plane.transform.position = player.transform.position;
		plane.AddComponent<CircleCollider2D>();
		plane.AddComponent<MSprite>();
		PlaneScript script = plane.AddComponent<PlaneScript>();
		script.rocket = new GameObject("rocket");
		script.rocket.AddComponent<MSprite>();
		script.rocket.AddComponent<Rigidbody2D>().gravityScale = 0;
		script.rocket.AddComponent<Rocket>();
		script.rocket.SetActive(false);
		Engine.Run(Engine.frame);
		Assert.Equal(85, player.hp);
		finishScript.finish = true;
		plane.transform.position = new Vector3(-20, 0, 0);
		Engine.Run(1);
		plane.transform.position = player.transform.position;
		Engine.Run(Engine.frame);
		finishScript.finish = false;
		Assert.Equal(85, player.hp);
		script.createRockets();
		Engine.Run(0.35f);
		Assert.Single(Rocket.fired);
		Engine.Run(1);
		Assert.Equal(4, Rocket.fired.Count);
		Assert.All(Rocket.fired, rocket => Assert.Equal(20, rocket.velocity.x));
	}

	[Fact]
	public void LabelsFollowTheirTextAndSorting()
	{
		GameObject parent = new GameObject("parent");
		parent.transform.position = new Vector3(2, 0, 0);
		GameObject resized = new GameObject("resized", parent);
		MLabel label = resized.AddComponent<MLabel>();
		label.text = "abc";
		resized.AddComponent<LabelResize>();
		Engine.Run(Engine.frame);
		Assert.Equal(2 + 0.6f + 0.45f, resized.transform.position.x, 3);
		label.text = "abcdef";
		Engine.Run(Engine.frame);
		Assert.Equal(2 + 0.6f + 0.9f, resized.transform.position.x, 3);

		GameObject up = new GameObject("up");
		MeshRenderer mesh = up.AddComponent<MeshRenderer>();
		LabelUpUi ui = up.AddComponent<LabelUpUi>();
		ui.sortingLayerName = "ui";
		ui.order = 4;
		ui.layer = 5;
		Engine.Run(Engine.frame);
		Assert.Equal("ui", mesh.sortingLayerName);
		Assert.Equal(4, mesh.sortingOrder);
		Assert.Equal(5, mesh.sortingLayerID);
	}

	[Fact]
	public void EffectsSortOnThePopupLayerAndPlayWithTheirChildren()
	{
		Application.LoadLevel("Game");
		player = GameObject.Find("player1").GetComponent<PlayerScript>();
		GameObject spark = new GameObject("spark", player.hitAnim);
		spark.AddComponent<SpriteRenderer>();
		spark.AddComponent<ParticleSystem>();
		Engine.Run(Engine.frame);
		Assert.Equal("popup", player.hitAnim.renderer.sortingLayerName);
		Assert.Equal(6, player.hitAnim.renderer.sortingLayerID);
		Assert.Equal(6, spark.renderer.sortingOrder);
		player.dmg(1);
		Assert.True(player.hitAnim.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(spark.GetComponent<ParticleSystem>().isPlaying);
	}
}
