/*
 * Star-rating panel. Start shrinks it uniformly if it is wider than 70% of the world view, then
 * calls init after 0.1 s. init fills and disables the first rating stars, and assigns each of the
 * five stars a click handler that stores ratings 1 to 5 and reruns init. The fifth star also opens
 * the URL read from the "AppURL" text asset. stars needs at least five entries.
 */
using UnityEngine;

public class RateScript : MUIComponent
{
	public	GameObject[]	stars;
	public	MLabel			rateLabel;
		
	void Start()
	{
		if (width > MApplication.instance.worldViewArea.width * 0.7f)
		{
			// Example: with a view width of 10 and a panel width of 10, the scale becomes 10 * 0.7
			// / 10 = 0.7.
			scaleX = scaleY = MApplication.instance.worldViewArea.width * 0.7f / width;	
		}

		Invoke("init",0.1f);
	}
	void init()
	{
		if (MApplication.instance.profile.rating > 0)
		{
			// Stars are only ever filled and disabled here, never cleared, so a filled star stays
			// filled and cannot be clicked again.
			for (int i = 0; i < MApplication.instance.profile.rating ; i++)
			{
				stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				stars[i].GetComponent<MButton>().collider2D.enabled = false;
			}
		}
		if (MApplication.instance.profile.rating == 5)
		{
			// The label changes only at the top rating of 5.
			rateLabel.text = "Your Rating:";	
		}
		stars[0].GetComponent<MButton>().onClick = (MButton a) => 
		{
			MApplication.instance.profile.rating = 1; 
			init();
		};
		
		stars[1].GetComponent<MButton>().onClick = (MButton a) => 
		{
			MApplication.instance.profile.rating = 2;  
			init();
		};
		stars[2].GetComponent<MButton>().onClick = (MButton a) => 
		{
			MApplication.instance.profile.rating = 3;
			init();
		};
		stars[3].GetComponent<MButton>().onClick = (MButton a) => 
		{
			MApplication.instance.profile.rating = 4; 
			init();
		};
		stars[4].GetComponent<MButton>().onClick = (MButton a) => 
		{
			MApplication.instance.profile.rating = 5; 
			init();
			TextAsset asset =  Resources.Load("AppURL") as TextAsset;
			Application.OpenURL(asset.text);
		};
	}
	void Update()
	{
	}
}
