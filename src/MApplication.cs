using UnityEngine;

public class MApplication
{
	public	static	MApplication	instance = new MApplication();
	public	int		currentLevel = 0;
	public	Profile	profile = new Profile();

	public bool pause
	{
		get { return Time.timeScale == 0; }
		set { Time.timeScale = value ? 0 : 1; }
	}
	// what the main camera sees
	public Rect worldViewArea
	{
		get
		{
			Camera camera = Camera.main;
			float height = 2 * camera.orthographicSize;
			float width = height * camera.aspect;
			Vector3 center = camera.transform.position;
			return new Rect(center.x - width / 2, center.y - height / 2, width, height);
		}
	}
}
