/*
 * On enable, shows stars from the level time: three at or under the three-star limit, two at or
 * under the two-star limit, otherwise one.
 */
using UnityEngine;

public class StarsCalculate : MonoBehaviour
{
	public int levelTime;
	public GameObject[] Stars;
	void OnEnable(){
		levelTime = GameManager.GM.intTime;
		if(levelTime <= GameManager.GM._threeStars)
		{
			for(int i =0; i < 3; i++)
			{
				Stars[i].SetActive(true);
			}
		}
		else if(levelTime <= GameManager.GM._twoStars)
		{
			for(int i =0; i < 2; i++)
			{
				Stars[i].SetActive(true);
			}
		}
		else
		{
			for(int i =0; i < 1; i++)
			{
				Stars[i].SetActive(true);
			}
		}
	}

	void Update(){
	}
}
