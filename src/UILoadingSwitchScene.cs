/*
 * Loading screen for the scene named in DataInGame.Instance._LoadSceneName. Six background sprites
 * scroll right at random speeds and wrap around. Meanwhile a coroutine loads the scene
 * asynchronously and moves a slider one percent per frame. It only lets the scene activate once
 * the slider reaches 100.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
public class UILoadingSwitchScene : MonoBehaviour {
	
	private AsyncOperation _Async;
	private UISlider _SliderLoading;
	private Transform _SpirteBgList;
	/// <summary>
	/// Both arrays are indexed together and hold six entries, matching the loops in Awake and
	/// FixedUpdate.
	/// </summary>
	private Transform []_SpriteBg=new Transform[6];
	private float []_SpriteBgSpeed=new float[6];


	// Use this for initialization
	void Awake () {
		Transform _uiRoot=GameObject.Find ("UI Root").transform;
        _SpirteBgList = GameObject.Find("SpriteBgList").transform;
		for (int i=0; i<6; i++) {
			_SpriteBg [i] = _SpirteBgList.Find("dipingxian_"+(i+1)+"Sprite");
			_SpriteBgSpeed [i] = UnityEngine.Random.Range (0.02f, 0.1f);
		}
		UILabel LabelLoading = _uiRoot.Find ("Label").GetComponent<UILabel> ();
		LabelLoading.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LOADING);
		_SliderLoading=_uiRoot.Find("Progress").GetComponent<UISlider>();
		// With int arguments, Random.Range excludes the upper bound, so index is 0 to 3 and one of
		// the four explicit cases is chosen.
		int index=UnityEngine.Random.Range(0, 4);
		switch(index)
		{
		case 0:
			_SliderLoading.transform.Find("Foreground").GetComponent<UISprite>().color=new Color(255f/255f,126f/255f,126f/255f);
			break;
		case 1:
			_SliderLoading.transform.Find("Foreground").GetComponent<UISprite>().color=new Color(202f/255f,143f/255f,255f/255f);
			break;
		case 2:
			_SliderLoading.transform.Find("Foreground").GetComponent<UISprite>().color=new Color(126f/255f,175f/255f,255f/255f);
			break;
		case 3:
			_SliderLoading.transform.Find("Foreground").GetComponent<UISprite>().color=new Color(255f/255f,255f/255f,128f/255f);
			break;
		default:
			_SliderLoading.transform.Find("Foreground").GetComponent<UISprite>().color=new Color(255f/255f,126f/255f,126f/255f);
			break;
		}
	}
	void Start ()
	{
		StartCoroutine ("LoadScene");
	}
	// Update is called once per frame
	void Update () {
		
	}
    void FixedUpdate() {
        for (int i=0; i<6; i++) {
			_SpriteBg[i].Translate (new Vector3 (_SpriteBgSpeed[i], 0, 0), Space.Self);
			// A sprite that passes x 18 jumps to -18 and gets a new random speed, so it loops
			// endlessly across a 36-unit strip.
			if (_SpriteBg[i].localPosition.x > 18f) {
				_SpriteBg[i].localPosition = new Vector3 (-18f, _SpriteBg[i].localPosition.y, 0);
				_SpriteBgSpeed[i] = UnityEngine.Random.Range (0.02f, 0.1f);
			}
		}
    }
	int progress, toProgress;
	IEnumerator LoadScene ()
	{
		_Async = Application.LoadLevelAsync (DataInGame.Instance._LoadSceneName);

		// With activation held off, the reported progress stops at 0.9. That is why the first loop
		// waits for 0.9 and the remaining percent is filled by hand.
		_Async.allowSceneActivation = false;
		//等场景加载.9
		while (_Async.progress < 0.9f) {
			toProgress = (int)(_Async.progress * 100);
			// The slider climbs one step per frame toward the load's value, so a jump from 0 to 45
			// takes 45 frames instead of snapping.
			while (progress < toProgress) {
				++progress;
				_SliderLoading.value = progress * 1.0f / 100;
				yield return new WaitForEndOfFrame ();
			}
			yield return null;
		}
		toProgress = 100;
		while (progress < toProgress) {
			++progress;
			_SliderLoading.value = progress * 1.0f / 100;
			yield return new WaitForEndOfFrame ();
		}
		// Activation is allowed only after the slider shows 100, so the bar always visibly
		// completes first.
		_Async.allowSceneActivation = true;
		yield return _Async;
	}
}
