using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadNextScene : MonoBehaviour {
	public Slider mProgressBar;

	AsyncOperation async;

	// Use this for initialization
	void Start()
	{
		async = SceneManager.LoadSceneAsync("MyScene");
	}

	// Update is called once per frame
	void Update()
	{
		// Copies load progress, from 0 to 1, into the bar each frame.
		mProgressBar.value = async.progress;
	}
}
