/*
 * Posts the top ranking score to the user's Facebook feed on click. OnClick builds the message
 * and, with a valid session, flags the request as completed; otherwise it starts authorization,
 * and the plugin reports back through FacebookDelegate. Update watches that shared flag and posts
 * to the feed once per "completed" result.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShareScore : MonoBehaviour {
	private const string FACEBOOK_APPLICATION_ID = "YOUR_FACEBOOK_APP_ID";
	private int myScore;
	private Facebook _facebook;
	private string post_message = string.Empty;
	private string _requestResult = string.Empty;

	private void Start() {
		_facebook = Facebook.GetFacebook();
		_facebook.Initialize(FACEBOOK_APPLICATION_ID);
		// Registers this object by name so the plugin can send its results to FacebookDelegate.
		_facebook.SetResultDelegate(this.gameObject.name, "FacebookDelegate");
	}
	
	private void Update() {
		// Facebook から値が戻ってきたら
		if (string.Equals(_requestResult, "completed")) {
			// フィードに投稿
			this.StartRequestFeed();
			
			// リクエスト結果を破棄
			_requestResult = string.Empty;
		}
	}
	private void OnClick() {
		if (RankingLife.checkRankLife) {
			myScore = PlayerPrefs.GetInt("mode_"+(int)GameMode.MODE_LIFE+"_score_0");
			post_message = "You has reached " + myScore.ToString() + " scores in Life Mode.";
		}
		
		// Checked after life mode, so if both flags are set the time-mode score is posted.
		if (RankingTime.checkRankTime) {
			myScore = PlayerPrefs.GetInt("mode_"+(int)GameMode.MODE_TIME+"_score_0");
			post_message = "You has reached " + myScore.ToString() + " scores in Time Mode.";
		}
		// 認証済みであればフィードに投稿、でなければ認証を開始する
		if (_facebook.sessionValid) {
			// Reuses the Update path so the post runs next frame, the same way as after
			// authorization.
			_requestResult = "completed";
		}
		else {
			this.StartAuthorize();
		}
	}
	
	public void FacebookDelegate(string result) {
		_requestResult = result;
	}
	
	// 認証を開始
	private void StartAuthorize() {
		string[] permissions = new string[] { "publish_stream", "read_stream", "offline_access" };
		
		StartCoroutine(_facebook.Authorize(permissions));
	}
	
	// ユーザー情報を取得
	private void StartRequestMe() {
		StartCoroutine(_facebook.Request("me", null, "GET"));
	}
	// フィードに投稿
	private void StartRequestFeed() {
		var parameters = new Dictionary<string, string>() {
			{ "message", post_message },
			{ "link", "https://play.google.com/store/apps/details?id=valtevia.net.SkeetShooter" },
			{ "picture", "https://lh3.ggpht.com/3F1mO-rK8Gjurek7jJiNNW7y5lsYBn8hNqdS3VmV4DYeeGqToBjX5IPn2kb52ce94Q=w124" }
		};
		
		StartCoroutine(_facebook.Request("me/feed", parameters, "POST"));
	}
}
