/*
 * Switches the UI from menu stage to input stage: SubmitBodyDate hides menu buttons and the body
 * holder, shows input buttons and cloth markers, and enables both season groups.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEvent : MonoBehaviour
{
	public GameObject[] currentBut;//菜单阶段
	public GameObject[] otherBut;//输入阶段
	public GameObject BodyDnaHolder;

	public CanvasGroup summer;
	public CanvasGroup winter;
	//衣服编辑状态贴点，开关
	public GameObject cloth1;
	public GameObject cloth2;

	private int animCount;
    
    void Start()
    {
    }
    public void SubmitBodyDate()
	{
		for (int i = 0; i < currentBut.Length; i++)
		{
			currentBut[i].SetActive(false);
		}
		for (int i = 0; i < otherBut.Length; i++)
		{
			otherBut[i].SetActive(true);
		}
		BodyDnaHolder.SetActive(false);
		summer.interactable = true;
		winter.interactable = true;
		cloth1.SetActive(true);
		cloth2.SetActive(true);
    }
	public void ChangePose()
	{
		// Only increments the counter; no code here reads it.
		animCount++;
	}
}
