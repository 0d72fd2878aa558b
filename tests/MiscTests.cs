/*
 * Drives whole scenes through Program.Load and Program.Send and checks the hint popup, the hint
 * scene, the gallery, magic effects, audio and screen fitting. Each test starts with Play.NewGame,
 * then loads a scene and sends button messages by name. Time is advanced with Engine.Run and
 * Engine.Frame. Side effects are read from the ad stub counters, AudioSource.played and the active
 * object tree.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// ヒント・ヒントシーン・ギャラリー・魔法・音・画面合わせ
public class MiscTests
{
	/// <summary>
	/// Scenes are built with a root named "UI Root" that carries the scene scripts; Find gives null
	/// once that root is destroyed or inactive.
	/// </summary>
	static GameObject Root() { return GameObject.Find("UI Root"); }

	/// <summary>
	/// A missing child on a non-placeholder gives a null Transform, so this throws a
	/// NullReferenceException rather than failing an assertion.
	/// </summary>
	static string SpriteOf(GameObject go, string child) { return go.transform.FindChild(child).GetComponent<UISprite>().spriteName; }

	// ヒント: 部屋のヒント 1 ページ目（ステージ 7 は専用アトラス）、スーパーヒントとページ送りは部屋のページ数まで、閉じるとキャンセル音
	[Fact]
	public void RoomHintStepsThroughItsPagesAndCloses()
	{
		Play.NewGame();
		Program.Load("Room007");
		// The Aid stub only counts calls, so ad checks compare against the count taken before the
		// hint opens.
		int ads = Aid.dialogCount;
		Program.Send("callHint");
		var hint = Play.Find("Hint(Clone)");
		var message = hint.transform.FindChild("Message").GetComponent<UISprite>();
		Assert.Equal("Hint7_1", message.spriteName);
		Assert.Same(Root().GetComponent<GameManager>().goStage7HintAtlas.GetComponent<UIAtlas>(), message.atlas);
		Assert.Equal(ads + 1, Aid.dialogCount);

		Program.Send("showSuperHint");
		Assert.Equal("Hint7_2", message.spriteName);
		Assert.False(hint.transform.FindChild("SuperHint").gameObject.activeSelf);
		Assert.Equal(ads + 2, Aid.dialogCount);

		// Starting from page 2, two Plus steps end on page 3 with Next hidden, so paging stops at
		// the room's last page; one Minus returns to page 2, where Back is hidden.
		Play.Path("moveHintPage Plus x2");
		Assert.Equal("Hint7_3", message.spriteName);
		Assert.False(hint.transform.FindChild("Next").gameObject.activeSelf);
		Assert.True(hint.transform.FindChild("Back").gameObject.activeSelf);
		Program.Send("moveHintPage Minus");
		Assert.Equal("Hint7_2", message.spriteName);
		Assert.True(hint.transform.FindChild("Next").gameObject.activeSelf);
		Assert.False(hint.transform.FindChild("Back").gameObject.activeSelf);

		// Cleared so that only the close sound is left to compare.
		AudioSource.played.Clear();
		Program.Send("delHintObj");
		Assert.Null(Play.Find("Hint(Clone)"));
		Assert.Equal(new[] { "asCancelSE" }, AudioSource.played);
	}

	// ズーム中はヒントを出さない（広告も呼ばない）
	[Fact]
	public void NoHintWhileZoomed()
	{
		Play.NewGame();
		Program.Load("Room002");
		int ads = Aid.dialogCount;
		Play.Path("zoomStartClick 1,Desc; callHint");
		Assert.Null(Play.Find("Hint(Clone)"));
		Assert.Equal(ads, Aid.dialogCount);
	}

	// ヒントシーン: 挑戦中のステージの hintNN_A（6 から Message2）、もっとヒントで hintNN_B とタイトル切り替え、i-mobile を毎回
	[Theory]
	[InlineData(3, "goMessage")]
	[InlineData(6, "goMessage2")]
	public void HintSceneShowsHintForStageTried(int stage, string shown)
	{
		Play.NewGame();
		// Set before the scene loads, because the hint shown is taken from the stage being tried.
		GameinfoScript.challengeStageNum = stage;
		int shows = IMobileSdkAdsUnityPlugin.showCount;
		Program.Load("HintScene");
		Assert.Equal("hint0" + stage + "_A", Play.Sprite(shown));
		// Stages 6 and above show the hint in goMessage2 with goMessage inactive; stage 3 keeps
		// goMessage active.
		Assert.Equal(stage < 6, Root().GetComponent<HintSceneController>().goMessage.activeSelf);
		Assert.Equal(shows + 1, IMobileSdkAdsUnityPlugin.showCount);

		Program.Send("changeMoreHint");
		Assert.Equal("hint0" + stage + "_B", Play.Sprite(shown));
		Assert.Null(Play.Find("goMorehint"));
		Assert.Null(Play.Find("goHintTitle"));
		Assert.NotNull(Play.Find("goMorehintTitle"));
		Assert.Equal(shows + 2, IMobileSdkAdsUnityPlugin.showCount);
		Assert.Equal(GameinfoScript.imobileSpotId, IMobileSdkAdsUnityPlugin.lastSpotId);
	}

	// ギャラリー: フラグの立った物は写真、立っていない物は鍵。詳細は 1 枚目はそのまま、2 枚目からは差し替え、閉じると消える
	[Fact]
	public void GalleryShowsPhotosForFlagsAndDetail()
	{
		Play.NewGame();
		// Only flags 1 and 3 are set, so slots 2 and 4 get the lock icon, whose prefab is named
		// Photo1_Lock for every slot.
		PlayerPrefs.SetInt("Gallery1Flg", 1);
		PlayerPrefs.SetInt("Gallery3Flg", 1);
		Program.Load("GalleryScene");
		var icons = Play.Find("goUIPanel").transform;
		Assert.Equal(new[] { "Photo1(Clone)", "Photo1_Lock(Clone)", "Photo3(Clone)", "Photo1_Lock(Clone)" },
			Enumerable.Range(0, icons.childCount).Select(i => icons.GetChild(i).name));
		// The second column sits at x 190.6, the first row at y 30 and the second row at y
		// -168.83.
		Assert.Equal(new Vector3(190.6f, 30f, 0), icons.GetChild(1).localPosition);
		Assert.Equal(new Vector3(0, -168.83f, 0), icons.GetChild(2).localPosition);
		Assert.Equal(new Vector3(190.6f, -168.83f, 0), icons.GetChild(3).localPosition);

		Program.Send("galleryDetail 1");
		Assert.Equal("", SpriteOf(Play.Find("GalleryDetail(Clone)"), "Img"));
		Program.Send("delGalleryDetailObj");
		Assert.Null(Play.Find("GalleryDetail(Clone)"));
		Program.Send("galleryDetail 4");
		Assert.Equal("GalleryD", SpriteOf(Play.Find("GalleryDetail(Clone)"), "Img"));
		Program.Send("delGalleryDetailObj");
		Assert.Null(Play.Find("GalleryDetail(Clone)"));
	}

	// 写真ギャラリー: 取った写真の鍵を隠し、seePhoto で写真が拡大して出て、clearPhoto で隠して戻す
	[Fact]
	public void PhotoGalleryUnlocksAndZoomsPhoto()
	{
		Play.NewGame();
		PlayerPrefs.SetInt("photoGetNo2", 1);
		PlayerPrefs.SetInt("photoGetNo5", 1);
		Program.Load("GalleryScene");
		// Photos 2 and 5 were taken, so loc2 and loc5 are hidden and only the other three locks
		// are found active.
		Assert.Equal(new[] { "loc1", "loc3", "loc4" }, new[] { "loc1", "loc2", "loc3", "loc4", "loc5" }.Where(n => Play.Find(n) != null));

		// シーンと同じく、写真は隠れていて TweenScale は 0 から 1 へ（止まっている）
		var gallery = Root().GetComponent<GalleryScene>();
		var photo = gallery.goPhoto3;
		var tween = photo.GetComponent<TweenScale>();
		tween.from = Vector3.zero;
		tween.to = Vector3.one;
		tween.duration = 1f;
		tween.enabled = false;
		tween.Reset();
		photo.SetActive(false);

		Program.Send("seePhoto 3");
		Assert.True(photo.activeSelf);
		// After 0.5 s of the 1 s tween the scale is about half, checked loosely between 0.3 and
		// 0.7; after 1.1 s in all the tween has ended at exactly 1.
		Engine.Run(0.5f);
		Assert.InRange(photo.transform.localScale.x, 0.3f, 0.7f);
		Engine.Run(0.6f);
		Assert.Equal(Vector3.one, photo.transform.localScale);

		// clearPhoto hides both photo 3 and photo 1 and puts photo 3 back at scale zero.
		Program.Send("clearPhoto");
		Assert.False(photo.activeSelf);
		Assert.False(gallery.goPhoto1.activeSelf);
		Assert.Equal(Vector3.zero, photo.transform.localScale);
	}

	// 魔法: 選んだ魔法のエフェクトをタップした所に音と共に置き、光が回り、2 秒で消える。描画キューは 4000
	[Theory]
	[InlineData(1, "m_targetPrefabFire(Clone)", "asMagicFireSE")]
	[InlineData(2, "m_targetPrefabIce(Clone)", "asMagicIceSE")]
	[InlineData(3, "m_targetPrefabFlush(Clone)", "asMagicFlashSE")]
	public void MagicTapPutsEffectAtTapPoint(int magic, string effectName, string se)
	{
		Play.NewGame();
		Screen.width = 640;
		Screen.height = 1136;
		Program.Load("Room007");
		Program.Send("magicChoiceOn " + magic);
		// 描画を持たない子（まとめ用の空オブジェクト）があっても、ほかの子は前に描く
		var stage = Root().GetComponent<GameManager>();
		foreach (var prefab in new[] { stage.m_targetPrefabFire, stage.m_targetPrefabIce, stage.m_targetPrefabFlush }) {
			new GameObject("Group").transform.parent = prefab.transform;
		}
		AudioSource.played.Clear();
		// The tap is 480 - 640/2 = 160 pixels right of the centre and 240 - 1136/2 = -328 from it
		// vertically, which is the local position checked below.
		Input.Tap(480, 240);
		Engine.Frame();
		var effect = Play.Find(effectName);
		Assert.Same(Play.Find("m_targetPanel").transform, effect.transform.parent);
		// UIRoot は画面の高さ 1136 を 2 に縮めるので、パネルの中では画面中央からのピクセル数
		Assert.Equal(new Vector3(160f, -328f, 0), effect.transform.localPosition);
		Assert.Equal(new[] { se }, AudioSource.played);

		Engine.Frame();
		var light = effect.transform.FindChild("MagicLight");
		Assert.Equal(4000, effect.renderer.material.renderQueue);
		Assert.Equal(4000, light.gameObject.renderer.material.renderQueue);
		Engine.Run(1f);
		Assert.NotEqual(0f, light.localRotation.eulerAngles.z);
		// The effect is still present 1.8 s later and gone by 2.1 s, bracketing its two-second
		// lifetime.
		Engine.Run(0.8f);
		Assert.NotNull(Play.Find(effectName));
		Engine.Run(0.3f);
		Assert.Null(Play.Find(effectName));
	}

	// 魔法を選んでいなければ、タップしても何も置かない
	[Fact]
	public void TapWithoutMagicPlacesNothing()
	{
		Play.NewGame();
		Program.Load("Room007");
		AudioSource.played.Clear();
		Input.Tap(320, 480);
		Engine.Frame();
		Assert.Equal(0, Play.Find("m_targetPanel").transform.childCount);
		Assert.Empty(AudioSource.played);
	}

	// 音: BGM はループ（ステージ開始は 1 回）、効果音は名前で、火と沸騰はループして止まる
	[Fact]
	public void AudioMngPlaysBgmEffectsAndLoops()
	{
		Play.NewGame();
		Program.Load("TopScene");
		var sources = Root().GetComponents<AudioSource>();
		Program.Send("playBGM asTrueEndSE");
		Assert.Equal(("asTrueEndSE", true, true), (sources[0].clip.name, sources[0].loop, sources[0].isPlaying));
		Program.Send("playBGM asStageStartSE");
		Assert.Equal(("asStageStartSE", false, true), (sources[0].clip.name, sources[0].loop, sources[0].isPlaying));
		Program.Send("playSE asItemGetSE");
		Assert.Equal(new[] { "asItemGetSE" }, AudioSource.played);

		Program.Send("playFire");
		Program.Send("playBoiling");
		// Fire and boiling are expected on the third and fourth AudioSource of the root, after the
		// BGM and SE sources, hence Skip(2).
		var loops = Root().GetComponents<AudioSource>().Skip(2).ToArray();
		Assert.Equal(new[] { "asFireSE", "asBoilingSE" }, loops.Select(a => a.clip.name));
		Assert.True(loops.All(a => a.loop && a.isPlaying));
		Program.Send("stopFire");
		Program.Send("stopBoiling");
		Assert.True(loops.All(a => !a.isPlaying));
	}

	// 画面合わせ: 640:960 より細長い画面では UIRoot の高さが伸びる。3:2 の画面の判定（Awake で決まる）と配置
	[Fact]
	public void ScreenFitAndDeviceJudge()
	{
		Play.NewGame();
		Screen.width = 640;
		Screen.height = 1136;
		// The device flag is static and decided in Awake, so it is reset before each load that
		// must judge the screen again.
		StartAppAgain();
		Program.Load("TopScene");
		var uiRoot = Root().GetComponent<UIRoot>();
		// 640x1136 is taller than 640:960, so the root is fixed at the full 1136 height and the
		// screen is not judged as 3:2.
		Assert.Equal((UIRoot.Scaling.FixedSize, 1136), (uiRoot.scalingStyle, uiRoot.manualHeight));
		Assert.False(JudgeDeviceController.getFlag4s());

		Screen.width = 768;
		Screen.height = 1024;
		// 768x1024 is 3:4, wider than 640:960, so after one frame the height goes back to 960.
		Engine.Frame();
		Assert.Equal(960, uiRoot.manualHeight);

		Screen.width = 640;
		Screen.height = 960;
		StartAppAgain();
		Program.Load("TopScene");
		Assert.True(JudgeDeviceController.getFlag4s());
		var go = Play.Find("Panel");
		JudgeDeviceController.ObjectPositionSetting(go, new Vector3(10, 20, 0), new Vector3(0, 0, 90), new Vector3(2, 2, 1));
		Assert.Equal(new Vector3(10, 20, 0), go.transform.localPosition);
		// The rotation goes through a quaternion, so its Euler angle is compared to 3 decimal
		// places.
		Assert.Equal(90f, go.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(new Vector3(2, 2, 1), go.transform.localScale);
	}

	// アプリを起動し直す: 判定結果は static なので、起動中はずっと残る
	static void StartAppAgain()
	{
		// Reflection writes the private static flag4s back to false; the target is null because
		// the field is static.
		typeof(JudgeDeviceController).GetField("flag4s", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
	}
}
