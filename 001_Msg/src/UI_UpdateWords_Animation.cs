/*
 * Runs the loading screen hint. Awake finds three dot images and fills a language-to-message map.
 * Start shows the message for the client's language and then clears the map. OnEnable starts a
 * looping fade of the dots, but only the first time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Shade;

public class UI_UpdateWords_Animation : MonoBehaviour {
	private Image image__Dian1 = null;
	private Image image__Dian2 = null;
	private Image image__Dian3 = null;
	private Sequence sequenceDian = null;
	Text text__loading;
	bool isPlayed = false;

	//多语言配置
	private Dictionary<int, string> contentDic = new Dictionary<int, string>();
	void Awake() {
		image__Dian1 = this.transform.Find("Tween_Point/image__point_1").GetComponent<Image>();
		image__Dian2 = this.transform.Find("Tween_Point/image__point_2").GetComponent<Image>();
		image__Dian3 = this.transform.Find("Tween_Point/image__point_3").GetComponent<Image>();
		InitConfig();
	}
	private void InitConfig() {
		contentDic.Add((int)LanguageEnum.English, "Loading server list and version information，please wait");
		contentDic.Add((int)LanguageEnum.TraditionalChinese, "正在載入伺服器清單和版本資訊。請稍候");
		contentDic.Add((int)LanguageEnum.SimplifiedChinese, "正在加载服务器列表和版本信息。请稍候");
	}
	private void OnEnable() {
		ShowAnimation();
	}
	void Start() {
		text__loading = this.transform.Find("s_text__loading").GetComponent<Text>();
		int language = (int)ClientDateBase.Instance().ClientLanguageEnum;
		string value = string.Empty;
		// A language with no entry gets empty text.
		if (contentDic.ContainsKey(language)) {
			value = contentDic[language];
		}
		text__loading.text = value;
		// The map is used only once, in this Start, so it is emptied afterwards.
		contentDic.Clear();
	}

	void ShowAnimation() {
		// Because isPlayed stays true, later enables do not build a second sequence on top of the
		// looping one.
		if (isPlayed) {
			return;
		}
		sequenceDian = DOTween.Sequence();
		// The dots fade in 0.4 seconds apart, each over 0.3 seconds, so one pass lasts 1.1
		// seconds.
		sequenceDian.Insert(0f, image__Dian1.DOFade(1f, 0.3f));
		sequenceDian.Insert(0.4f, image__Dian2.DOFade(1f, 0.3f));
		sequenceDian.Insert(0.8f, image__Dian3.DOFade(1f, 0.3f));
		// A loop count of -1 repeats the sequence forever.
		sequenceDian.SetLoops(-1);
		isPlayed = true;
	}
}
