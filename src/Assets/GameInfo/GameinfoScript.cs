/*
 * Holds static state that outlives scene loads: the challenged stage, countdown values, ending
 * flags and an ad spot ID. Only the cleared stage goes through PlayerPrefs, under one key, and
 * reads 0 before anything is saved.
 */
using UnityEngine;

// ゲーム全体で共有する情報を格納するスクリプト
public static class GameinfoScript {

	// Variables -----------------------------------
	// 挑戦中のステージ番号（新しいゲームはステージ１から）
	public static int challengeStageNum = 1;
	// カウントダウンの残り秒数
	public static int CountNo;
	// カウントダウン中フラグ
	public static bool bCountDownFlg;
	// バッドエンドフラグ
	public static bool bBadEndFlg;
	// 通常エンド①フラグ
	public static bool bNomalEnd1Flg;
	// 通常エンド②フラグ
	public static bool bNomalEnd2Flg;
	// トゥルーエンドフラグ
	public static bool bTrueEndFlg;
	// i-mobile 広告のスポットID（本物のIDは無いので空）
	public static string imobileSpotId = "";

	// クリアしたステージ番号の保存キー
	const string CLEAR_STAGE_KEY = "ClearStage";

	// クリアした一番大きいステージ番号を取得（シーンをまたいで残す）
	public static int getClearStage() {
		return PlayerPrefs.GetInt(CLEAR_STAGE_KEY, 0);
	}

	// クリアしたステージ番号を保存
	public static void setClearStage(int stageNum) {
		// Overwrites whatever is stored, so a caller that wants to keep the largest stage must
		// compare first.
		PlayerPrefs.SetInt(CLEAR_STAGE_KEY, stageNum);
	}
}
