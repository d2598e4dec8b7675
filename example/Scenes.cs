// The host's part of Unity's scene files: the Game and Menu scenes built in code, registered for LoadLevel.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Game"] = GameScene;
		Engine.scenes["Menu"] = MenuScene;
	}

	static void GameScene()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		Game game = camera.AddComponent<Game>();
		game.pauseBtn = Button("PauseBtn", null, 0);

		GameObject start = new GameObject("startTerrain");
		start.AddComponent<EdgeCollider2D>();
		start.AddComponent<TerrainEditor2D>();
		start.AddComponent<MyTerrainScript>();
		GameObject terrain = new GameObject("terrain");
		terrain.AddComponent<EdgeCollider2D>();
		terrain.AddComponent<TerrainEditor2D>().RightFixedPoint = 25;
		terrain.AddComponent<TerrainRandomScript>().finishTerrain = new GameObject("finishTerrain");

		GameObject player1 = new GameObject("player1");
		player1.tag = "Player";
		player1.transform.position = new Vector3(-6, 0, 0);
		player1.AddComponent<Rigidbody2D>();
		player1.AddComponent<CircleCollider2D>().radius = 1;
		PlayerScript player = player1.AddComponent<PlayerScript>();
		player.conteiners = Robot(player1, out player.hitAnim);
		player.robot = player.conteiners[1];
		player.createBulletPos = new GameObject("bulletPos", player1);
		player.web = new GameObject("web");
		player.web.AddComponent<Rigidbody2D>().gravityScale = 0;
		player.web.AddComponent<MSprite>();
		player.web.SetActive(false);
		player.strikeBtn = Button("strikeBtn", null, 2);
		player.kickBtn = Button("kickBtn", null, 4);
		player.blockBtn = Button("blockBtn", null, 6);
		player.transformToCar = Button("carBtn", null, 8);
		player.transformToPlane = Button("webBtn", null, 10);
		player.hpSlider = new GameObject("playerHp").AddComponent<MSlider>();

		GameObject enemyObj = new GameObject("Enemy");
		enemyObj.transform.position = new Vector3(6, 0, 0);
		enemyObj.AddComponent<Rigidbody2D>();
		CircleCollider2D reach = enemyObj.AddComponent<CircleCollider2D>();
		reach.radius = 3;
		reach.isTrigger = true;
		enemyObj.AddComponent<MSprite>();
		EnemyScript enemy = enemyObj.AddComponent<EnemyScript>();
		enemy.conteiners = Robot(enemyObj, out enemy.hitAnim);
		enemy.robot = enemy.conteiners[1];
		enemy.robot.AddComponent<Rigidbody2D>();
		enemy.player = player.robot;
		player.enemyrobot = enemy.robot;
		enemy.hpSlider = new GameObject("enemyHp").AddComponent<MSlider>();

		game.pausePopup = Popup<MPause>("pausePopup");
		game.finishPopup = Popup<MFinish>("finishPopup");
		MFinish finish = game.finishPopup.GetComponent<MFinish>();
		finish.stars = new GameObject[3];
		finish.starsFill = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			finish.stars[i] = new GameObject("star" + (i + 1), game.finishPopup);
			Effect("effect", finish.stars[i]);
			finish.starsFill[i] = new GameObject("starFill" + (i + 1), game.finishPopup);
			finish.starsFill[i].SetActive(false);
		}
	}

	static void MenuScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject dialog = new GameObject("rateDialog");
		RateScript rate = dialog.AddComponent<RateScript>();
		rate.width = 20;
		rate.rateLabel = new GameObject("rateLabel", dialog).AddComponent<MLabel>();
		rate.rateLabel.text = "Rate us:";
		rate.stars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			rate.stars[i] = Button("star" + (i + 1), dialog, 2 * i).gameObject;
			new GameObject("fill", rate.stars[i]).AddComponent<SpriteRenderer>().enabled = false;
		}
	}

	// the car (inactive) and the robot of a fighter, and its hit effect
	static GameObject[] Robot(GameObject owner, out GameObject hit)
	{
		GameObject[] conteiners = { new GameObject("car", owner), new GameObject("robot", owner) };
		foreach (GameObject conteiner in conteiners)
		{
			conteiner.AddComponent<Animator>();
			conteiner.AddComponent<MSprite>();
		}
		conteiners[0].SetActive(false);
		hit = Effect("hit", owner);
		return conteiners;
	}

	static GameObject Effect(string name, GameObject parent)
	{
		GameObject effect = new GameObject(name, parent);
		effect.AddComponent<SpriteRenderer>();
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<MyCfxScrip>();
		return effect;
	}

	// buttons stand apart, below the fight, so that their colliders touch nothing
	static MButton Button(string name, GameObject parent, float x)
	{
		GameObject button = new GameObject(name, parent);
		button.transform.position = new Vector3(x, -20, 0);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<CircleCollider2D>();
		return button.AddComponent<MButton>();
	}

	// MPause and MFinish have the same label, buttons and back
	static GameObject Popup<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject popup = new GameObject(name);
		dynamic script = popup.AddComponent<T>();
		script.label = new GameObject("label", popup).AddComponent<tk2dTextMesh>();
		script.menuBtn = Button("menuBtn", popup, 0);
		script.resumeBtn = Button("resumeBtn", popup, 2);
		script.replayBtn = Button("replayBtn", popup, 4);
		GameObject back = new GameObject("back", popup);
		back.AddComponent<SpriteRenderer>();
		back.AddComponent<MSprite>();
		script.back = back;
		popup.SetActive(false);
		return popup;
	}
}
