// What a player does in a level, through the host's input and contacts. The truck is set where its
// driving would take it.
using UnityEngine;

public static class Play {
	public static csHookRopeController Rope() { return Host.Find<csHookRopeController>(); }

	static Transform HookPos() { return Host.Find<csCrateAttatch>().HookPos; }

	// Moves the crane set, unless a joint pins the truck.
	static void MoveCrane(Vector3 delta) {
		csCraneMove truck = Host.Find<csCraneMove>();
		if(truck.GetComponent<FixedJoint>() != null) return;
		truck.transform.parent.position += new Vector3(delta.x, 0, delta.z);
		Host.Frame();
	}

	// Brings the hook over the crate, lowers it until it touches, and reports the contact.
	public static void HookCrate(GameObject crate) {
		MoveCrane(crate.transform.position - HookPos().position);
		Input.keys.Add(KeyCode.Q);
		for(int i = 0; i < 400 && HookPos().position.y - crate.transform.position.y > 0.4f; i++) Host.Frame();
		Input.keys.Remove(KeyCode.Q);
		Host.Contact(Rope().Hook.gameObject, crate);
		Host.Frames(30);
	}

	// Carries the hooked crate over the target and taps the drop zone.
	public static void DropOn(GameObject crate, GameObject target) {
		MoveCrane(target.transform.position - crate.transform.position);
		Host.Tap(0.55f, 0.9f);
	}

	// The released crate falls onto the target.
	public static void Land(GameObject crate, GameObject target) {
		crate.transform.position = target.transform.position + new Vector3(0, 0.55f, 0);
		Host.Contact(crate, target);
	}
}
