/*
 * Checks each script's job by playing host commands through Scene.Play and matching text in the
 * show outputs. Part k of the output holds everything up to the k-th show, and the part after the
 * last show is dropped where values are gathered. Tests that build objects directly call
 * Engine.Reset themselves, since the engine state is static and is otherwise reset only by
 * Host.Run.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>One test a job, each played through the start.</summary>
public class JobTests {

	[Fact]
	public void MusicVolumeFollowsSound () {
		// Volume stays 0 while SOUND is unset, and becomes MaxVolume 0.6 once SOUND is 1.
		string[] shows = Play ("add AudioSourceVolumeManager\nset MaxVolume 0.6\nframes 1\nshow\npref SOUND 1\nframes 1\nshow");
		Assert.Contains ("SoundSource: volume 0\n", shows[0]);
		Assert.Contains ("SoundSource: volume 0.6\n", shows[1]);
	}

	[Fact]
	public void ClickSoundPlaysOnlyWithSound () {
		// The "sound:" line names the wired clip by its field name, ButtonClickSound.
		string[] shows = Play ("add ButtonSoundManager\nclick PlayClickSound\nshow\npref SOUND 1\nclick PlayClickSound\nshow");
		Assert.DoesNotContain ("sound:", shows[0]);
		Assert.Contains ("sound: ButtonClickSound\n", shows[1]);
	}

	[Fact]
	public void CarShowsAfterOneSecond () {
		// Elapsed time: 1/60 + 0.9 ≈ 0.917 s shows the car inactive, and adding 0.2 gives about
		// 1.117 s, past one second, so it shows active.
		string[] shows = Play ("add Car2Activator\nframes 1\nframes 1 0.9\nshow\nframes 1 0.2\nshow");
		Assert.Contains ("Car: inactive\n", shows[0]);
		Assert.Contains ("Car: active\n", shows[1]);
	}

	[Fact]
	public void CashTallyCountsEarnedIntoTotal () {
		string commands = "pref SOUND 1\npref CURRENT_CASH 345\npref TOTAL_CASH 1000\nadd CashStatsManager\nframes 1\npref TOTAL_CASH\nshow\nframes 1 0.8\n";
		// The setup ends with one frame of 0.8 s, then 16 frames of 1/60 s each get a show, making
		// 17 shows in all.
		string[] shows = Play (commands + string.Concat (Enumerable.Repeat ("frames 1\nshow\n", 16)));
		Assert.Contains ("TOTAL_CASH = 1345\n", shows[0]);
		Assert.Contains ("CoinSoundSource: inactive\n", shows[0]);
		Assert.Contains ("CoinSoundSource: active\n", shows[2]);
		// The earned readout drops by 80, then by 40 per frame while it can, then by 4 per frame,
		// reaching 0. A part with no match gives an empty string.
		Assert.Equal ("345 345 265 225 185 145 105 65 25 21 17 13 9 5 1 0 0",
			string.Join (" ", shows.SkipLast (1).Select (s => Regex.Match (s, "ECash: text (\\d+)").Groups[1].Value)));
		Assert.Contains ("TCash: text 1345\n", shows[16]);
		Assert.Contains ("CoinSoundSource2: inactive\n", shows[16]);
	}

	[Fact]
	public void FailReasonShowsItsText () {
		// Before any reason is set, the text reads "...". The reason strings are stored as strings
		// because they are not ints.
		string[] shows = Play ("add FailManager\nframes 1\nshow\npref LEVEL_FAILED_REASON Fuel Ended\nframes 1\nshow\npref LEVEL_FAILED_REASON Destroyed\nframes 1\nshow");
		Assert.Contains ("TextFeild: text ...\n", shows[0]);
		Assert.Contains ("TextFeild: text OUT OF FUEL!\n", shows[1]);
		Assert.Contains ("TextFeild: text CRASHED!\n", shows[2]);
	}

	[Fact]
	public void HealthPercentRoundsByScene () {
		string commands = "add HealthPercDisp\n";
		foreach (string step in new[] { "Scene1 0.476", "Scene2 0.479", "Scene3 0.47", "Scene4 0.43", "Shop 0.9" })
			commands += "load " + step.Split (' ')[0] + "\nset HealBar.fillAmount " + step.Split (' ')[1] + "\nframes 1\nshow\n";
		string[] shows = Play (commands);
		string[] texts = shows.SkipLast (1).Select (s => Regex.Match (s, "HealtText: text (.*)\n").Groups[1].Value).ToArray ();
		// The same kind of fill rounds differently in each scene: 0.47 reads 50% in Scene3, but
		// 0.43 reads 40% in Scene4. In Shop, 0.9 leaves the previous 40%.
		Assert.Equal (new[] { "48%", "47%", "50%", "40%", "40%" }, texts);
	}

	class Effect : ImageEffectBase {
		/// <summary>
		/// Gives the test access to the inherited material property.
		/// </summary>
		public Material Made { get { return material; } }
	}

	[Fact]
	public void ImageEffectMakesOneHiddenMaterialAndFreesIt () {
		// The scene is built directly, so the engine is reset here rather than by Host.Run.
		Engine.Reset ();
		var effect = new GameObject ("Camera").AddComponent<Effect> ();
		effect.shader = new Shader ();
		Engine.Frame (1 / 60f);
		Assert.True (effect.enabled);
		Material made = effect.Made;
		// Reading twice gives the same instance, so the material is made only once.
		Assert.Same (made, effect.Made);
		Assert.Same (effect.shader, made.shader);
		Assert.Equal (HideFlags.HideAndDontSave, made.hideFlags);
		effect.enabled = false;
		// Disabling destroys the material, so the old reference now tests false.
		Assert.False (made);
		effect.enabled = true;
		Assert.True (effect.Made);
	}

	[Fact]
	public void LerpCheckerPrintsAboutTenASecond () {
		// Each 0.1 s frame prints one line, so three frames print 1 to 3.
		string output = Play ("add LerpChecker\nframes 3 0.1")[0];
		Assert.Equal ("tempp : 1\ntempp : 2\ntempp : 3\n", output);
	}

	[Theory]
	[InlineData ("ActiveCirMode", "CircuitMode")]
	[InlineData ("ActiveObjMode", "ObjectiveMode")]
	[InlineData ("ActiveSurMode", "SurvivalMode")]
	public void LevelMenuShowsOneModePanel (string activator, string panel) {
		// The "set Time.timeScale" runs before add, so it goes to UnityEngine.Time.
		string[] shows = Play ("set Time.timeScale 0\nadd LevelSelectionManager\nset GameMode.active false\nset LoadingMode.active false\nframes 1\nshow\n"
			+ "click " + activator + "\nshow\nclick ModeSelection\nshow");
		Assert.Contains ("GameMode: active\n", shows[0]);
		Assert.Contains ("time scale: 1\n", shows[0]);
		foreach (string mode in new[] { "CircuitMode", "ObjectiveMode", "SurvivalMode" })
			Assert.Contains (mode + (mode == panel ? ": active\n" : ": inactive\n"), shows[1]);
		Assert.Contains ("LoadingMode: active\n", shows[1]);
		Assert.Contains ("GameMode: inactive\n", shows[1]);
		Assert.Contains ("GameMode: active\n", shows[2]);
		Assert.Contains (panel + ": inactive\n", shows[2]);
	}

	[Fact]
	public void LevelMenuShowsLocks () {
		// Level 3 is flagged unlocked. Level 4 is unset and stays locked.
		string shown = Play ("pref IS_LEVEL3_LOCKED 1\npref SurvivalMode 1\nadd LevelSelectionManager\nframes 1\nshow")[0];
		Assert.Contains ("cir_3_LockImg: inactive\ncir_4_LockImg: active\n", shown);
		Assert.Contains ("cir_3_UnLockImg: active\ncir_4_UnLockImg: inactive\n", shown);
		Assert.Contains ("survivalLockImg: inactive\nsurvivalButton: active\n", shown);
		Assert.Contains ("ObjectiveLockImg: active\nObjectButton: inactive\n", shown);
	}

	[Fact]
	public void LevelButtonLoadsItsSceneWithReadout () {
		// 30 frames of 1/60 s bring the load to 0.5, shown as 50%. After 70 frames in all, the
		// load is done.
		string[] shows = Play ("add LevelSelectionManager\nset LoadingObjects.active false\nclick LoadScene3\nframes 30\nshow\nframes 40\nshow");
		Assert.Contains ("LoadingObjects: active\n", shows[0]);
		Assert.Contains ("LoadingText: text 50%\n", shows[0]);
		Assert.Contains ("scene: level3,", shows[1]);
	}

	[Fact]
	public void ShopAndInAppLoadOnlyTheFirst () {
		// The second load request has no effect; the first scene is the one loaded.
		string shown = Play ("add LevelSelectionManager\nclick LoadInAppScene\nclick LoadShopScene\nframes 70\nshow")[0];
		Assert.Contains ("scene: BundleInAppScene,", shown);
	}

	[Fact]
	public void MuteFollowsSoundAndPause () {
		string[] shows = Play ("pref SOUND 1\nadd SoundCheckForMute\nset MaxVolume 0.8\nframes 1\nshow\npref IS_PAUSED 1\nframes 1\nshow");
		Assert.Contains ("SoundSource: volume 0.8\n", shows[0]);
		Assert.Contains ("SoundSource: volume 0\n", shows[1]);
	}

	[Fact]
	public void SwipeTurnsAndLabels () {
		// Rotation is printed after Rotate wraps it into 0–360.
		string[] shows = Play ("add TouchCode\nset swape_distt 20\ntouch Began 100 100 0 0\nframes 1\ntouch Moved 130 100 20 0\nframes 1\nshow\n"
			+ "touch Moved 100 100 30 0\nframes 1\nshow\ntouch Ended 100 100 0 0\nframes 1\nshow");
		Assert.Contains ("rotation: (0, 260, 0)\nlabel: RIGHT\n", shows[0]);
		Assert.Contains ("rotation: (0, 50, 0)\nlabel: LEFT\n", shows[1]);
		Assert.Contains ("label: No Touch !\n", shows[2]);
	}

	[Fact]
	public void NoticeFadesAndHides () {
		// With MyColor2 red, the notice is half faded 0.4 s after re-enabling, and hidden once 2.6
		// s have passed.
		string[] shows = Play ("add insufCashCon\nset MyColor2 1 0 0 1\nset enabled false\nset MyColor 0 0 1 1\nset enabled true\nframes 1 0.4\nshow\nframes 1 2.2\nshow");
		Assert.Contains ("active: True,", shows[0]);
		Assert.Contains ("color (1, 0, 0, 0.5)\n", shows[0]);
		Assert.Contains ("active: False,", shows[1]);
	}
}
