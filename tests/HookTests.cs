/*
 * Checks the hook: it takes one crate, ignores others while one hangs or while the detach window
 * is open, lets go when the drop zone is tapped, and shows a warning when it tilts. Play.HookCrate
 * does the hooking, since a bare contact between hook and crate is shown not to attach.
 */
using UnityEngine;
using Xunit;

public class HookTests {
	[Fact]
	public void AnEmptyHookTakesOneCrateAndADropZoneTapReleasesIt() {
		Game.Level(1);
		csHookRopeController rope = Play.Rope();
		csCrateAttatch hook = rope.Hook.GetComponent<csCrateAttatch>();
		GameObject crate = Game.Crate("CRATE1"), other = Game.Crate("CRATE2");
		Host.Contact(rope.Hook.gameObject, crate);
		Assert.False(Global.fCrateAttatched);

		// Once hooked, the hook gives way to the rope's AttatchRope, the crate's own rope hides, a
		// HingeJoint holds the crate with its mesh at HookPos, and HangH records the rope length.
		Play.HookCrate(crate);
		Assert.True(Global.fCrateAttatched);
		Assert.Same(crate.transform, Global.tAttatchedCrate);
		Assert.False(rope.Hook.gameObject.activeSelf);
		Assert.True(rope.AttatchRope.activeSelf);
		Assert.False(crate.transform.FindChild("AttatchRope").gameObject.activeSelf);
		Assert.NotNull(crate.GetComponent<HingeJoint>());
		csCrate c = crate.GetComponent<csCrate>();
		Assert.Equal(hook.HookPos.position, c.CreateMesh.position);
		Assert.InRange(crate.transform.position.y, 1.2f, 1.4f);
		Assert.Equal(rope.RopePivot.localScale.y, c.HangH);
		csHookRopeLink link = Host.Find<csHookRopeLink>();
		Assert.Equal(Vector3.Distance(link.Rope1.position, link.TargetPos1.position), link.Rope1.localScale.z, 3);

		// A second crate touching the hook is ignored while one hangs.
		other.transform.position = hook.HookPos.position;
		Host.Contact(rope.Hook.gameObject, other);
		Assert.Same(crate.transform, Global.tAttatchedCrate);

		// Lowered where no collider lies below, the crate is pulled back in.
		GameObject ground = GameObject.Find("Ground");
		ground.SetActive(false);
		Host.Hold(KeyCode.Q, 10);
		Assert.InRange(crate.transform.position.y, 1.1f, 1.4f);
		ground.SetActive(true);

		// A tap at 30% of the width leaves the crate on; at 55% it lets go, and the hook returns
		// to AttatchPos.
		Host.Tap(0.3f, 0.9f);
		Assert.True(Global.fCrateAttatched);
		Host.Tap(0.55f, 0.9f);
		Assert.False(Global.fCrateAttatched);
		Assert.Null(crate.GetComponent<HingeJoint>());
		Assert.True(rope.Hook.gameObject.activeSelf);
		Assert.Equal(rope.AttatchPos.position, rope.Hook.position);
		Assert.True(crate.transform.FindChild("AttatchRope").gameObject.activeSelf);
		Assert.InRange(c.DropingH, 0.7f, 1f);
		// The frame after release opens the detach window and resets HangH to 10; a crate touching
		// the hook then is not taken.
		Host.Frame();
		Assert.True(Global.fDeattatching);
		Assert.Equal(10f, c.HangH);

		other.transform.position = hook.HookPos.position;
		Host.Contact(rope.Hook.gameObject, other);
		Assert.False(Global.fCrateAttatched);
	}

	[Fact]
	public void TiltingTheHookFlashesTheCatchWarningWhichFades() {
		Game.Level(1);
		csCatchEffect effect = Host.Find<csCatchEffect>();
		effect.lbl.alpha = effect.sprit.alpha = 0;
		// A 9-degree tilt does not flash; 10.5 does, and ten frames later both alphas have faded
		// to about 0.9.
		Play.Rope().Hook.localEulerAngles = new Vector3(9, 0, 0);
		Host.Frame();
		Assert.Equal(0f, effect.lbl.alpha);
		Play.Rope().Hook.localEulerAngles = new Vector3(10.5f, 0, 0);
		Host.Frame();
		Play.Rope().Hook.localEulerAngles = Vector3.zero;
		Host.Frames(10);
		Assert.InRange(effect.lbl.alpha, 0.89f, 0.91f);
		Assert.Equal(effect.lbl.alpha, effect.sprit.alpha);
	}
}
