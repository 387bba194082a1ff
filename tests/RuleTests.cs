/*
 * Checks the rules and edge cases the jobs depend on: unknown or other flag values, sound off, a
 * missing shader, a swipe within the limit, and re-enabling. Most tests run commands through
 * Scene.Play. The others build the objects directly after Engine.Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests {

	[Fact]
	public void EachLockFlagDrivesOnlyItsOwnImages () {
		// Each frame gives the three modes of a level, and neighbouring levels, different flags: 0
		// locked, 1 unlocked, 2 left as it was. In four frames every flag goes from 0 to 1.
		var modes = new[] { ("IS_LEVEL{0}_LOCKED", "cir", 10), ("IS_SURVIVAL{0}_LOCKED", "sur", 10), ("Objective{0}_Lock", "obj", 8) };
		// For level 2 in mode 0, the flag is 2, 0, 1, 2 over the four frames: left, locked,
		// unlocked, left.
		string commands = "add LevelSelectionManager\n";
		for (int frame = 0; frame < 4; frame++) {
			for (int mode = 0; mode < 3; mode++)
				for (int level = 2; level <= modes[mode].Item3; level++)
					commands += "pref " + string.Format (modes[mode].Item1, level) + " " + (level + mode + frame) % 3 + "\n";
			commands += "frames 1\nshow\n";
		}
		string[] shows = Play (commands);
		// Holds the state of the last flag that was 0 or 1. Until one is set, both images are
		// expected to show.
		var locked = new Dictionary<string, (bool lockShown, bool unlockShown)> ();
		for (int frame = 0; frame < 4; frame++)
			for (int mode = 0; mode < 3; mode++)
				for (int level = 2; level <= modes[mode].Item3; level++) {
					string image = modes[mode].Item2 + "_" + level;
					int flag = (level + mode + frame) % 3;
					if (flag < 2)
						locked[image] = (flag == 0, flag == 1);
					(bool lockShown, bool unlockShown) = locked.GetValueOrDefault (image, (true, true));
					Assert.Contains ($"\n{image}_LockImg: {(lockShown ? "active" : "inactive")}\n", shows[frame]);
					Assert.Contains ($"\n{image}_UnLockImg: {(unlockShown ? "active" : "inactive")}\n", shows[frame]);
				}
	}

	[Fact]
	public void OtherFlagValuesLeaveImagesAndLockModes () {
		// A flag value of 2 leaves sur_5 as the earlier 1 set it. SurvivalMode 2 and ObjectiveMode
		// 2 show both modes as locked.
		string[] shows = Play ("pref IS_SURVIVAL5_LOCKED 1\npref SurvivalMode 1\nadd LevelSelectionManager\nframes 1\n"
			+ "pref IS_SURVIVAL5_LOCKED 2\npref SurvivalMode 2\npref ObjectiveMode 2\nframes 1\nshow");
		Assert.Contains ("sur_5_LockImg: inactive\n", shows[0]);
		Assert.Contains ("sur_5_UnLockImg: active\n", shows[0]);
		Assert.Contains ("survivalLockImg: active\nsurvivalButton: inactive\n", shows[0]);
		Assert.Contains ("ObjectiveLockImg: active\nObjectButton: inactive\n", shows[0]);
	}

	[Fact]
	public void EscapeLoadsTheShopAndBlocksInApp () {
		// Escape starts loading Shop, so the later InApp click changes nothing.
		string shown = Play ("add LevelSelectionManager\nkey Escape\nframes 1\nclick LoadInAppScene\nframes 70\nshow")[0];
		Assert.Contains ("scene: Shop,", shown);
	}

	[Fact]
	public void UnknownFailReasonLeavesTheText () {
		// "Engine Off" is not a known reason, so the earlier CRASHED! stays.
		string shown = Play ("pref LEVEL_FAILED_REASON Destroyed\nadd FailManager\nframes 1\npref LEVEL_FAILED_REASON Engine Off\nframes 1\nshow")[0];
		Assert.Contains ("TextFeild: text CRASHED!\n", shown);
	}

	[Fact]
	public void CashTallyWithoutSoundKeepsCoinsOff () {
		// The tally still counts down, reaching 265 after these frames, but neither coin sound
		// turns on.
		string shown = Play ("pref CURRENT_CASH 345\nadd CashStatsManager\nframes 1\nframes 1 0.8\nframes 2\nshow")[0];
		Assert.Contains ("ECash: text 265\n", shown);
		Assert.Contains ("CoinSoundSource: inactive\nCoinSoundSource2: inactive\n", shown);
	}

	static bool StaysOn (bool supportsImageEffects, Shader shader) {
		// Returns whether the effect is still enabled after one frame, which is the frame where
		// Start runs.
		Engine.Reset ();
		SystemInfo.supportsImageEffects = supportsImageEffects;
		var effect = new GameObject ("Camera").AddComponent<ImageEffectBase> ();
		effect.shader = shader;
		Engine.Frame (1 / 60f);
		return effect.enabled;
	}

	[Fact]
	public void ImageEffectTurnsOffWithoutSupportOrShader () {
		Assert.False (StaysOn (false, new Shader ()));
		Assert.False (StaysOn (true, null));
		Assert.False (StaysOn (true, new Shader { isSupported = false }));
	}

	[Fact]
	public void MuteTakesItsOwnAudioSource () {
		Engine.Reset ();
		PlayerPrefs.SetInt ("SOUND", 1);
		var music = new GameObject ("Music");
		AudioSource own = music.AddComponent<AudioSource> ();
		// The script is added after the music object's own AudioSource, on the same object.
		var mute = music.AddComponent<SoundCheckForMute> ();
		mute.SoundSource = new GameObject ("Other").AddComponent<AudioSource> ();
		mute.MaxVolume = 0.8f;
		Engine.Frame (1 / 60f);
		Assert.Equal (0.8f, own.volume);
		// The script replaces the SoundSource set from outside with its own object's AudioSource.
		Assert.Same (own, mute.SoundSource);
	}

	[Fact]
	public void SwipeWithinDistanceTurnsNothingAndCancelEndsIt () {
		// A move of exactly 20 with a limit of 20 does not turn. The label reads a single space.
		string[] shows = Play ("add TouchCode\nset swape_distt 20\ntouch Began 100 100 0 0\nframes 1\ntouch Moved 120 100 20 0\nframes 1\nshow\n"
			+ "touch Canceled 120 100 0 0\nframes 1\nshow");
		Assert.Contains ("rotation: (0, 0, 0)\nlabel:  \n", shows[0]);
		Assert.Contains ("label: No Touch !\n", shows[1]);
	}

	[Fact]
	public void EnablingTheNoticeAgainRestartsFadeAndTimer () {
		// Deactivating and reactivating the object restarts the fade: 0.4 s later the notice is
		// half faded, at 1.4 s it is still shown, and at 2.6 s it is hidden.
		string[] shows = Play ("add insufCashCon\nset MyColor2 1 0 0 1\nset enabled false\nset enabled true\nframes 1 2\n"
			+ "set gameObject.active false\nset gameObject.active true\nframes 1 0.4\nshow\nframes 1 1\nshow\nframes 1 1.2\nshow");
		Assert.Contains ("color (1, 0, 0, 0.5)\n", shows[0]);
		Assert.Contains ("active: True,", shows[1]);
		Assert.Contains ("active: False,", shows[2]);
	}
}
