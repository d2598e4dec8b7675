using UnityEngine;

public class Game : MScene
{
	public	MButton		pauseBtn;
	public	GameObject	pausePopup;
	public	GameObject	finishPopup;

	void Start()
	{
		pauseBtn.onClick = (MButton a) =>
		{
			pauseBtn.collider2D.enabled = false;
			MApplication.instance.pause = true;
			pausePopup.SetActive(true);
		};
	}
	public void Complete(bool complete, int stars)
	{
		finishPopup.SetActive(true);
		finishPopup.GetComponent<MFinish>().showStars(stars, complete);
	}
}
