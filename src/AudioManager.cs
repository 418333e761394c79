using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音 BGM SE Class
/// </summary>
public class AudioManager : MonoBehaviour {

	//真っ黒くろけの確認用
	[SerializeField]
	private bool isDebug;


	/// <summary>
	/// The PlayerPrefs keys for the saved volumes. Both default to 1 when nothing is saved yet.
	/// </summary>
	public const string ALL_BGM_VOLUME_KEY = "AllBGMVolumeKey";
	public const string ALL_SE_VOLUME_KEY = "AllSEVolumeKey";

	//インスタンス
	static AudioManager _instance = null;
	public static AudioManager instance { get { return _instance; } }

	//すべてのBGM音量
	public float allBGMVolume { get { return PlayerPrefs.GetFloat(ALL_BGM_VOLUME_KEY, 1); } set { SetAllBGMVolume (value, true); } }

	//すべてのSE音量
	float allSEVolume { get { return PlayerPrefs.GetFloat(ALL_SE_VOLUME_KEY, 1); } set { SetAllSEVolume(value, true); } }

	//BGM名 ー＞　AudioSource
	private Dictionary<string, AudioSource> audioDicBGM;
	//SE名 ーー＞ AudioSource
	private Dictionary<string, AudioSource> audioDicSE;

	private Dictionary<string, AudioSource> audioDicAll;

	string PlayingBGMName = string.Empty; //今再生中のBGMの名前を格納

	[System.NonSerialized]
	public bool executeUpdate;

	/// <summary>
	/// Registers every AudioSource under the BGM and SE children by clip name. Each child needs an
	/// AudioSource with a clip, and a clip name repeated anywhere makes audioDicAll.Add throw.
	/// </summary>
	void Awake () {
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (gameObject);
			audioDicBGM = new Dictionary<string, AudioSource>();
			audioDicSE = new Dictionary<string, AudioSource>();
			audioDicAll = new Dictionary<string, AudioSource>();

			//初期化
			{
				Transform t = transform.Find ("BGM");
				if (t != null) {
					//子を全探索して音を全て登録
					for (int i = 0;i < t.childCount; i++) {
						var audio = t.GetChild (i).GetComponent<AudioSource> ();
						audioDicBGM.Add (audio.clip.name, audio);
						audioDicAll.Add (audio.clip.name, audio);
						Stop (audio.clip.name);
					}
				}
				t = transform.Find ("SE");
				if (t != null) {
					//子を全探索して音を全て登録
					for (int i = 0;i < t.childCount; i++) {
						var audio = t.GetChild (i).GetComponent<AudioSource>();
						audioDicSE.Add (audio.clip.name, audio);
						audioDicAll.Add (audio.clip.name, audio);
						Stop (audio.clip.name);
					}
				}

				//音量を読み込んでセットする
				allBGMVolume = PlayerPrefs.GetFloat(ALL_BGM_VOLUME_KEY, 1);
				// Setting through the properties applies the saved volume to every source and
				// saves it again.
				allSEVolume = PlayerPrefs.GetFloat(ALL_SE_VOLUME_KEY, 1);

			}
		} else {
			Destroy (gameObject);
		}

		//update　で処理させるようにする
		executeUpdate = true;
	}

	/// <summary>
	/// SEの再生
	/// </summary>
	/// <param name="name">SEの名前</param>
	/// <param name="isLoop">ループ再生するかどうか</param>
	public void PlaySE(string name, bool isLoop=false)
	{
		AudioSource se;
		audioDicSE.TryGetValue (name, out se);

		//名前がなかったら呼ばない
		if (se == null) {
			Debug.LogError (name + "はありません");
			return;
		}

		//ループ再生状態
		se.loop = isLoop;
		// A one-shot ignores loop, so a looping sound plays on the source itself.
		if (isLoop) {
			se.Play();
			return;
		}
		// PlayOneShot lets repeated calls overlap. A scale of 1 keeps the source volume set by
		// SetAllSEVolume.
		se.PlayOneShot(se.clip, 1f); //再生
	}

	/*BGM再生*/
	/// <summary>
	/// BGMの再生
	/// </summary>
	/// <param name="name">BGMの名前</param>
	/// <param name="isLoop">ループ再生するかどうか</param>
	public void PlayBGM(string name, bool isLoop)
	{
		AudioSource bgm;
		audioDicBGM.TryGetValue (name, out bgm);

		if (bgm == null) {
			Debug.LogError (name + "はありません");
			return;
		}

		//今なっているBGMの名前
		PlayingBGMName = name;
		bgm.loop = isLoop;
		bgm.Play ();
	}

	/// <summary>
	/// BGMで今流れているかどうか
	/// </summary>
	/// <returns><c>true</c>, if playing BG was ised, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public bool IsPlayingBGM(string name){
		bool IsPlaying = false;

		AudioSource bgm;
		audioDicBGM.TryGetValue (name, out bgm);

		if (bgm == null) {
			Debug.LogError (name + "はありません");
			return false;
		}

		IsPlaying = bgm.isPlaying;

		return IsPlaying;
	}

	/*停止*/
	/// <summary>
	/// 停止
	/// </summary>
	/// <param name="name">止めたい音の名前</param>
	public void Stop(string name) {
		// Unknown names throw KeyNotFoundException here, while the Play methods only log an error.
		audioDicAll[name].Stop();
	}

	/// <summary>
	/// 今流れているBGM停止
	/// </summary>
	public void PlayingBGMStop(){
		// Empty means no BGM has been started yet.
		if (PlayingBGMName == string.Empty) {
			return;
		}
		audioDicAll [PlayingBGMName].Stop ();
	}



	/// <summary>
	/// 指定した時間かけてフェードアウトした後停止させます。
	/// </summary>
	/// <param name="clipName">停止させたい音の名前</param>
	/// <param name="fadeTime">かけたい時間</param>
	public void Stop(string clipName,float fadeTime) {
		StartCoroutine(FadeOutSound(audioDicAll[clipName],fadeTime));
	}

	IEnumerator FadeOutSound(AudioSource source,float fadeTime) {
		float time = 0;
		float startVolume = source.volume;
		// 音量を徐々に下げる
		while(time <= fadeTime) {
			// The fade starts from the source's volume (the user's setting). With volume 1 and
			// fadeTime 2, the volume is 0.75 after 0.5 seconds.
			source.volume = Mathf.Lerp(startVolume, 0f, (time / fadeTime));
			time += Time.deltaTime;
			yield return null;
		}
		// The source gets its volume back once stopped, so the next play is heard.
		source.Stop();
		source.volume = startVolume;
	}

	/// <summary>
	/// SEの音量を変更する VolumeKeyを元に格納、格納するのしないのフラグ
	/// </summary>
	/// <param name="volume">Volume.</param>
	/// <param name="isSave">If set to <c>true</c> is save.</param>
	public void SetAllSEVolume(float volume, bool isSave = true) {
		foreach (AudioSource au in audioDicSE.Values) {
	    	au.volume = volume;
		}
		if (isSave) {
			PlayerPrefs.SetFloat (ALL_SE_VOLUME_KEY, volume);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// BGMの音量を変更する
	/// </summary>
	/// <param name="volume">Volume.</param>
	/// <param name="isSave">If set to <c>true</c> is save.</param>
	public void SetAllBGMVolume(float volume, bool isSave = true) {
		foreach (AudioSource au in audioDicBGM.Values) {
			au.volume = volume;
		}
		if (isSave) {
			PlayerPrefs.SetFloat (ALL_BGM_VOLUME_KEY, volume);
			PlayerPrefs.Save ();
		}
	}


	//音量調整を楽にするためのやつ
	void LateUpdate(){
		// Runs once after Awake sets executeUpdate. In debug mode both volumes become 0, and that
		// 0 is also saved to PlayerPrefs.
		if (executeUpdate) {
			if (isDebug) {
				allSEVolume = 0;
				allBGMVolume = 0;
			} 

			SetAllBGMVolume (allBGMVolume);
			SetAllSEVolume (allSEVolume);

			executeUpdate = false;
		}
	}

	public void NekoSoundPlay(NekoData dat){
		PlaySE (dat.nekoSoundKey, false);
	}

}
